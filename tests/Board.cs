namespace RS08Application.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.IO.Ports;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// The board stand-in started by stubs/run, reached as frmXMain reaches it: ClassData.MainData
    /// set as the window sets it, and the workers' callbacks run one at a time on the test thread,
    /// as on the window's thread. A session must start inside waitFor, where this context is set.
    /// </summary>
    internal class Board : SynchronizationContext
    {
        public const ushort DEVICE_TYPE = 0x0108;

        private BlockingCollection<Action> posted = new BlockingCollection<Action>();

        public Board(Byte deviceID)
        {
            ClassData.MainData.commType = ClassData.CommType.COMM_TYPE_SERIAL;
            ClassData.MainData.serialPort = Environment.GetEnvironmentVariable("RS08_PORT") ?? "/tmp/ttyRS08";
            ClassData.MainData.serialBaudRate = 115200;
            ClassData.MainData.serialParity = Parity.None;
            ClassData.MainData.serialStopBits = StopBits.One;
            ClassData.MainData.modbusDeviceID = deviceID;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            posted.Add(() => d(state));
        }

        // Executa os callbacks ate done(); falha apos 30 s. O contexto do xunit volta ao final.
        public void waitFor(Func<bool> done)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(this);
            try
            {
                DateTime end = DateTime.Now.AddSeconds(30);
                while (!done())
                {
                    Action callback;
                    Assert.True(DateTime.Now < end, "Sem resposta do dispositivo");
                    if (posted.TryTake(out callback, 50))
                    {
                        callback();
                    }
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }
}
