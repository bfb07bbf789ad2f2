/*
 * Polls a Modbus RTU device on a background worker. The UI asks to read or write holding registers
 * by setting flags, and the worker loop sends the matching request over the serial port set in
 * ClassData.MainData. A read fetches 120 registers from address 0 with function 3, and a write
 * sends the given values with function 16; each frame ends in the Modbus CRC-16, low byte first.
 * Outcomes come back through ReportProgress, with the percentage used as the report kind, and
 * workerProgress calls the matching stored callback if one is set. start must run first; stop
 * clears the flags and ends the loop, which then closes the port.
 */
using RS08Application.Properties;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace RS08Application
{
    public class ClassTaskModbus
    {
        public delegate void OnGet(UInt16[] regs);
        public delegate void OnSet();
        public delegate void OnFail(String fail);

        private OnGet onGet;
        private OnSet onSet;
        private OnFail onFail;

        private BackgroundWorker bgWorker = null;
        private bool isRunning = false;

        /// <summary>
        /// Set by setRegisters and cleared by the worker; slaveAddr, slaveCount and slaveRegs hold
        /// the pending write and are read after the worker sees this flag.
        /// </summary>
        private bool setRegistersFlag = false;
        private UInt16 slaveAddr;
        private UInt16 slaveCount;
        private UInt16[] slaveRegs;

        /// <summary>
        /// Once set, this flag stays set, so the worker reads the registers on every pass until
        /// stop.
        /// </summary>
        private bool getRegistersFlag = false;

        private const int REPORT_FAIL = 0;
        private const int REPORT_GET = 1;
        private const int REPORT_SET = 2;

        public ClassTaskModbus()
        {
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork += new DoWorkEventHandler(workerTask);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(workerProgress);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerCompleted);
        }

        public bool start(OnFail onFail)
        {
            try
            {
                if (bgWorker.IsBusy)
                {
                    return false;
                }
                isRunning = true;
                this.onFail = onFail;
                bgWorker.RunWorkerAsync();
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "ERRO");
                return true;
            }
            
        }

        /// <summary>
        /// Queues a write of regs starting at register addr. count goes into the quantity field as
        /// given, while the byte count and data come from regs.Length. Returns false when the loop
        /// is not running.
        /// </summary>
        public bool setRegisters(UInt16 addr, UInt16 count, UInt16[] regs, OnSet onSet)
        {
            if (isRunning == false) return false;

            slaveAddr = addr;
            slaveCount = count;
            slaveRegs = regs;
            this.onSet = onSet;
            setRegistersFlag = true;

            return true;
        }

        /// <summary>
        /// Turns on register polling and stores the callback that receives each read; returns false
        /// when the loop is not running.
        /// </summary>
        public bool getRegisters(OnGet onGet)
        {
            if (isRunning == false) return false;

            this.onGet = onGet;
            getRegistersFlag = true;
            return true;
        }

        public void stop()
        {
            setRegistersFlag = false;
            getRegistersFlag = false;
            isRunning = false;
        }

        /// <summary>
        /// Modbus CRC-16 over indexes pos up to, but not including, len. It starts at 0xFFFF, XORs
        /// in each byte, then shifts right eight times, XORing 0xA001 after each shift that drops a
        /// 1 bit.
        /// </summary>
        private UInt16 calculateCRC(Byte[] data, int pos, int len)
        {
            UInt16 crc = 0xFFFF;
            for (int i = pos; i < len; i++)
            {
                crc ^= data[i];
                for (int j = 8; j != 0; j--)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                        crc >>= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// Waits up to about 3 seconds (301 sleeps of 10 ms) for the first byte, then until ms
        /// milliseconds pass with no new byte; it returns silently on a timeout.
        /// </summary>
        private void waitSerialBytesTimeout(SerialPort uart, int ms)
        {
            int time = 300;
            while (uart.BytesToRead == 0)
            {
                Thread.Sleep(10);
                if (time > 0) time--;
                else
                    return;
            }

            while (true)
            {
                int last = uart.BytesToRead;
                Thread.Sleep(ms);
                if (last == uart.BytesToRead)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Builds a function 3 (read holding registers) request from the device ID, function code,
        /// and the start address and count big-endian, followed by the CRC low byte first. It
        /// always returns 8, the frame length.
        /// </summary>
        private Int32 createModbusF03Packet(Byte[] buffer, Byte id, UInt16 addr, UInt16 count)
        {
            UInt16 crc = 0;
            buffer[0] = id;
            buffer[1] = 0x03;
            buffer[2] = (Byte)((addr >> 8) & 0xFF);
            buffer[3] = (Byte)((addr >> 0) & 0xFF);
            buffer[4] = (Byte)((count >> 8) & 0xFF);
            buffer[5] = (Byte)((count >> 0) & 0xFF);
            crc = calculateCRC(buffer, 0, 6);
            buffer[6] = (Byte)((crc >> 0) & 0xFF);
            buffer[7] = (Byte)((crc >> 8) & 0xFF);
            return 8;
        }

        /// <summary>
        /// Same layout as the function 3 request, but with function 6 (write single register) and
        /// one register value in place of the count.
        /// </summary>
        private Int32 createModbusF06Packet(Byte[] buffer, Byte id, UInt16 addr, UInt16 value)
        {
            UInt16 crc = 0;
            buffer[0] = id;
            buffer[1] = 0x06;
            buffer[2] = (Byte)((addr >> 8) & 0xFF);
            buffer[3] = (Byte)((addr >> 0) & 0xFF);
            buffer[4] = (Byte)((value >> 8) & 0xFF);
            buffer[5] = (Byte)((value >> 0) & 0xFF);
            crc = calculateCRC(buffer, 0, 6);
            buffer[6] = (Byte)((crc >> 0) & 0xFF);
            buffer[7] = (Byte)((crc >> 8) & 0xFF);
            return 8;
        }

        /// <summary>
        /// Validates a function 3 reply and copies its registers into regs at indexes addr to addr
        /// + count - 1, returning count, or 0 on the first mismatch. The checks run in this order:
        /// minimum length, CRC over all but the last two bytes, device ID, exact length count*2 +
        /// 5, the byte count field, then the function code. For example, 120 registers need a
        /// 245-byte reply with 240 in byte 2.
        /// </summary>
        private Int32 readModbusF03Packet(UInt16[] regs, Byte[] buffer, Int32 retBytes, Byte id, UInt16 addr, UInt16 count)
        {
            UInt16 check = 0;
            UInt16 crc = 0;
            if (retBytes < 7)
            {
                return 0;
            }
            crc = calculateCRC(buffer, 0, retBytes - 2);
            check = (UInt16)((buffer[retBytes - 1] << 8) | (buffer[retBytes - 2] << 0));
            if (crc != check)
            {
                return 0;
            }
            if (id != buffer[0])
            {
                return 0;
            }
            if(retBytes != ((count * 2) + 5))
            {
                return 0;
            }
            if(buffer[2] != (count * 2))
            {
                return 0;
            }
            if(buffer[1] != 0x03)
            {
                return 0;
            }
            Int32 pos = 3;
            for (int i = addr; i < (addr+count); i++)
            {
                // Each register arrives as two bytes, high byte first, starting at offset 3.
                regs[i] = (UInt16)((buffer[pos] << 8) | (buffer[pos + 1] << 0));
                pos += 2;
            }
            return count;
        }

        /// <summary>
        /// Returns 1 when a reply's CRC, device ID and function code 6 all match, else 0; the
        /// echoed address and value are not compared.
        /// </summary>
        private Int32 readModbusF06Packet(UInt16[] regs, Byte[] buffer, Int32 retBytes, Byte id, UInt16 addr)
        {
            UInt16 check = 0;
            UInt16 crc = 0;
            if (retBytes < 7)
            {
                return 0;
            }
            crc = calculateCRC(buffer, 0, retBytes - 2);
            check = (UInt16)((buffer[retBytes - 1] << 8) | (buffer[retBytes - 2] << 0));
            if (crc != check)
            {
                return 0;
            }
            if (id != buffer[0])
            {
                return 0;
            }
            if (buffer[1] != 0x06)
            {
                return 0;
            }
            return 1;
        }

        private void serialTask()
        {
            // The buffer holds both the 8-byte read request and the 245-byte reply for 120
            // registers. regs is reused on every poll, so a clone is what gets reported.
            Byte[] buffer = new Byte[256];
            UInt16[] regs = new UInt16[120];
            SerialPort uart = null;
            UInt16 crc = 0;
            UInt16 check = 0;
            bool fail;
            Int32 length;
            UInt16 addr;
            UInt16 count;

            try
            {
                uart = new SerialPort(ClassData.MainData.serialPort, (int)ClassData.MainData.serialBaudRate, ClassData.MainData.serialParity, 8, ClassData.MainData.serialStopBits);
                uart.WriteTimeout = 1000;
                uart.ReadTimeout = 1000;

                uart.Open();
                uart.DiscardOutBuffer();
                uart.DiscardInBuffer();
            }
            catch (Exception err)
            {
                isRunning = false;
                bgWorker.ReportProgress(REPORT_FAIL, err.Message);
                return;
            }
            while (isRunning)
            {
                // fail is reset on every pass; only the write branch sets it.
                fail = false;
                try
                {
                    if (setRegistersFlag)
                    {
                        Int32 k = 0;
                        // The flag is cleared before the registers are checked, so a rejected
                        // write is reported once and not retried.
                        setRegistersFlag = false;
                        // An empty or null list, or one over the 123 registers whose packet fits the
                        // buffer, is not sent and is reported as a failure.
                        if (slaveRegs == null || slaveRegs.Length == 0 || slaveRegs.Length >= 124)
                        {
                            fail = true;
                        }
                        else
                        {
                            // Function 16 (write multiple registers) frame: device ID, function
                            // code, start address and quantity big-endian, the byte count taken
                            // from regs.Length, then each value high byte first.
                            buffer[0] = ClassData.MainData.modbusDeviceID;
                            buffer[1] = 0x10;
                            buffer[2] = (Byte)((slaveAddr >> 8) & 0xFF);
                            buffer[3] = (Byte)((slaveAddr >> 0) & 0xFF);
                            buffer[4] = (Byte)((slaveCount >> 8) & 0xFF);
                            buffer[5] = (Byte)((slaveCount >> 0) & 0xFF);
                            buffer[6] = (Byte)((slaveRegs.Length * 2) & 0xFF);
                            for (Int32 i = 0; i < slaveRegs.Length; i++)
                            {
                                buffer[7 + k] = (Byte)((slaveRegs[i] >> 8) & 0xFF);
                                buffer[8 + k] = (Byte)((slaveRegs[i] >> 0) & 0xFF);
                                k += 2;
                            }
                            // k grows by 2 per register, so the CRC covers 7 + k bytes and the
                            // frame is 9 + k bytes; for example, 3 registers give a 15-byte frame.
                            crc = calculateCRC(buffer, 0, (7 + k));
                            buffer[7 + k] = (Byte)((crc >> 0) & 0xFF);
                            buffer[8 + k] = (Byte)((crc >> 8) & 0xFF);
                            uart.Write(buffer, 0, (9 + k));
                            waitSerialBytesTimeout(uart, 50);
                            length = uart.Read(buffer, 0, buffer.Length);
                            // A function 16 reply is 8 bytes long. Only its length and CRC are
                            // checked, not its ID, function code or echoed fields.
                            if (length != 8)
                            {
                                fail = true;
                            }
                            else
                            {
                                crc = calculateCRC(buffer, 0, 6);
                                check = (UInt16)((buffer[7] << 8) | (buffer[6] << 0));
                                if (crc != check)
                                {
                                    fail = true;
                                }
                            }
                            // Success is reported here, and failure is reported after the try
                            // block through fail.
                            if(fail == false)
                            {
                                bgWorker.ReportProgress(REPORT_SET);
                            }
                        }
                    }

                    if (getRegistersFlag)
                    {
                        addr = 0;
                        count = 120;
                        length = createModbusF03Packet(buffer, ClassData.MainData.modbusDeviceID, addr, count);
                        uart.Write(buffer, 0, length);                  // Envia
                        waitSerialBytesTimeout(uart, 50);               // Espera resposta
                        length = uart.Read(buffer, 0, buffer.Length);   // Recebe resposta
                        // An empty read, or a reply that fails validation below, raises
                        // REPORT_FAIL with no message. continue then skips to the next pass, which
                        // also skips the 50 ms pause.
                        if (length == 0)
                        {
                            bgWorker.ReportProgress(REPORT_FAIL);
                            continue;
                        }
                        length = readModbusF03Packet(regs, buffer, length, ClassData.MainData.modbusDeviceID, addr, count);
                        if(length == 0)
                        {
                            bgWorker.ReportProgress(REPORT_FAIL);
                            continue;
                        }
                        // Notifica um sucesso
                        // ------------------------------------------------------------------------
                        bgWorker.ReportProgress(REPORT_GET, regs.Clone());
                        // ------------------------------------------------------------------------
                    }
                }
                catch
                {
                    // Serial timeouts and any other exceptions are reported as a failure with no
                    // message, and polling continues.
                    bgWorker.ReportProgress(REPORT_FAIL);
                }
                if(fail == true)
                {
                    bgWorker.ReportProgress(REPORT_FAIL);
                }
                // Paces the loop, so a standing read request repeats about every 50 ms plus the
                // time of the exchange.
                Thread.Sleep(50);
            }
            // Close and Dispose are tried separately, and errors from either are ignored.
            try
            {
                uart.Close();
            }
            catch
            {

            }
            try
            {
                uart.Dispose();
            }
            catch
            {

            }
        }

        private void tcpTask()
        {

        }

        /// <summary>
        /// Picks the link type on the worker thread; for a type with no case, the worker returns at
        /// once.
        /// </summary>
        private void workerTask(object sender, DoWorkEventArgs e)
        {
            switch (ClassData.MainData.commType)
            {
                case ClassData.CommType.COMM_TYPE_SERIAL:
                    serialTask();
                    break;
                case ClassData.CommType.COMM_TYPE_TCPIP:
                    tcpTask();
                    break;
            }
        }
        /// <summary>
        /// Each callback is null-checked, so a report of a kind with no stored callback is dropped.
        /// </summary>
        private void workerProgress(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case REPORT_GET:
                    if(onGet != null)
                    {
                        onGet((UInt16[])e.UserState);
                    }
                    break;
                case REPORT_SET:
                    if(onSet != null)
                    {
                        onSet();
                    }
                    break;
                case REPORT_FAIL:
                    if(onFail != null)
                    {
                        onFail((String)e.UserState);
                    }
                    break;
            }
        }

        private void workerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
    }
}
