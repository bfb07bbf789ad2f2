namespace RS08Application.Tests
{
    using System;
    using System.Linq;
    using Xunit;

    public class ModbusTests : IDisposable
    {
        private ClassTaskModbus task;
        private int failures;

        public void Dispose()
        {
            task.stop();
        }

        // Uma sessao como a janela a conecta, para o ID dado
        private Board connect(Byte deviceID)
        {
            Board board = new Board(deviceID);
            task = new ClassTaskModbus();
            failures = 0;
            board.waitFor(() => task.start(error => failures++));
            return board;
        }

        [Fact]
        public void writtenRegistersComeBackInTheNextPoll()
        {
            UInt16[] written = { 0x1234, 0xABCD, 65535 };
            UInt16[] polled = null;
            bool set = false;
            Board board = connect(1);
            // Polls that arrive before the write succeeds are ignored. The clone keeps the first
            // registers seen after the write, where registers 10 to 12 must hold the written
            // values and register 9 stays 0.
            task.getRegisters(regs => { if (set) polled = (UInt16[])regs.Clone(); });
            task.setRegisters(10, (UInt16)written.Length, written, () => set = true);
            board.waitFor(() => polled != null);
            Assert.Equal(written, polled.Skip(10).Take(3));
            Assert.Equal(0, polled[9]);
            Assert.Equal(0, failures);
        }

        [Fact]
        public void reportsEmptyWritesAndUnansweredPolls()
        {
            bool set = false;
            Board board = connect(1);
            task.setRegisters(0, 0, new UInt16[0], () => set = true);
            board.waitFor(() => failures > 0);
            Assert.False(set);
            task.stop();

            // Um ID que o dispositivo nao atende
            int polls = 0;
            // A fresh connect resets failures, so the wait below sees only errors for device ID 7,
            // and these must come without any poll result.
            board = connect(7);
            task.getRegisters(regs => polls++);
            board.waitFor(() => failures > 0);
            Assert.Equal(0, polls);
        }
    }
}
