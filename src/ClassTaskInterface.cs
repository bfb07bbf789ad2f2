/*
 * Runs a device bootloader session on a background worker thread. The UI thread starts the worker,
 * then asks for work by setting flags that the worker's polling loop picks up. The worker opens
 * the serial port configured in ClassData.MainData. On each pass it handles a pending flash write,
 * then a board status read, then a restart request, exchanging short packets that each end in an
 * XOR check byte. Results go back through BackgroundWorker.ReportProgress, with the progress
 * number used as a report kind that workerProgress turns into a call to the stored callback. start
 * must succeed before writeFlash, readStatus or restartDevice accept a request, and stop ends the
 * loop, after which the port is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace RS08Application
{
    public class ClassTaskInterface
    {
        /// <summary>
        /// Callback types, one per report kind; each is kept in a field below and invoked from
        /// workerProgress when the worker reports that kind.
        /// </summary>
        public delegate void OnSuccess();
        public delegate void OnStatus(StatusData data);
        public delegate void OnRead(ReadData data);
        public delegate void OnRestart();
        public delegate void OnFail(string error);

        /// <summary>
        /// Each callback holds the delegate given by the latest matching request, except onFail,
        /// which start stores; a new request replaces the old delegate.
        /// </summary>
        private OnSuccess onSuccess;
        private OnStatus onStatus;
        private OnRead onRead;
        private OnRestart onRestart;
        private OnFail onFail;

        /// <summary>
        /// Created once in the constructor and reused by every start; its IsBusy check keeps a
        /// second start from running while the loop is still alive.
        /// </summary>
        private BackgroundWorker bgWorker = null;
        /// <summary>
        /// Set by start and cleared by stop or by a failed port open. The worker loop runs while it
        /// is true, and the request methods refuse work while it is false.
        /// </summary>
        private bool isRunning = false;

        /// <summary>
        /// Request flag set on the UI thread and cleared by the worker when it takes the request.
        /// binaryFile is read by the worker only after it sees this flag.
        /// </summary>
        private bool writeFlashFlag = false;
        private string binaryFile;

        /// <summary>
        /// Set by readStatus and cleared by the worker at the start of a status read.
        /// </summary>
        private bool readStatusFlag = false;

        /// <summary>
        /// Set by restartDevice and cleared by the worker before it sends the execute command.
        /// </summary>
        private bool restartFlag = false;

        /// <summary>
        /// Report kinds passed as the ReportProgress percentage. workerProgress switches on them,
        /// so each value must stay distinct and match a case there.
        /// </summary>
        private const int REPORT_FAIL = 0;
        private const int REPORT_SUCCESS = 1;
        private const int REPORT_STATUS = 2;
        private const int REPORT_RESTART = 3;
        private const int REPORT_READ = 4;

        // Dados da comunicacao
        public class ReadData
        {
            /// <summary>
            /// devMode through chipId come from the board-information reply, and the sys fields
            /// come from the information reply of a status read. A single instance is filled by the
            /// worker and reported as is.
            /// </summary>
            public UInt16 devMode;
            public UInt16 devType;
            public UInt16 devVer;
            public UInt32 chipId;
            public UInt16 sysDevMode;
            public UInt16 sysResetReason;
            public UInt16 sysSoftwareRstCnt;
            public UInt16 sysWWatchdogRstCnt;
            public UInt16 sysIWatchdogRstCnt;
            public UInt16 sysPORPDRRstCnt;
            public UInt16 sysLowPowerRstCnt;
            public UInt16 sysOptionByteRstCnt;
            /// <summary>
            /// Signed, so that a reply byte with its top bit set ends up as a negative number
            /// through the sign extension in serialTask.
            /// </summary>
            public Int16 sysExceptionNumber;
            public UInt32 sysStackPinterAddr;
            public UInt32 sysExecutionAddr;
        }

        /// <summary>
        /// Progress of a flash write: binariesNum is the number of images in the file, writingNum
        /// the 1-based image now being sent, binaryAddr and binaryLen that image's start and size,
        /// and percent how much of it is written.
        /// </summary>
        public class StatusData
        {
            public int binariesNum;
            public int writingNum;
            public UInt32 binaryAddr;
            public UInt32 binaryLen;
            public int percent;

            // Cada relatorio leva uma copia, pois o worker segue alterando o original
            public StatusData copy()
            {
                // All fields are value types, so the shallow clone shares nothing with the
                // original.
                return (StatusData)MemberwiseClone();
            }
        }
        

        /// <summary>
        /// Wires the three worker events once. Cancellation is off, so the loop can only be ended
        /// by clearing isRunning.
        /// </summary>
        public ClassTaskInterface()
        {
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork += new DoWorkEventHandler(workerTask);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(workerProgress);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerCompleted);
        }

        /// <summary>
        /// Starts the worker loop unless it is already running. Returns false when busy or when
        /// starting throws, and in that case also shows the error text in a message box. onFail is
        /// stored before the worker starts, so a port-open failure can reach it.
        /// </summary>
        public bool start(OnFail onFail)
        {
            try
            {
                if (bgWorker.IsBusy)
                {
                    return false;
                }
                // Must be set before RunWorkerAsync, because the loop exits at once if it finds
                // isRunning false.
                isRunning = true;
                this.onFail = onFail;
                bgWorker.RunWorkerAsync();
                return true;
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message, "ERRO");
                return false;
            }
            
        }

        /// <summary>
        /// Queues a flash write of file and returns true, but only while the loop is running;
        /// otherwise returns false and queues nothing. The flag is set after the file name and
        /// callbacks are stored.
        /// </summary>
        public bool writeFlash(string file, OnSuccess onSuccess, OnStatus onStatus)
        {
            if(isRunning == true)
            {
                binaryFile = file;
                this.onSuccess = onSuccess;
                this.onStatus = onStatus;
                writeFlashFlag = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Queues one board status read; returns false without queuing when the loop is not
        /// running.
        /// </summary>
        public bool readStatus(OnRead onRead)
        {
            if (isRunning == true)
            {
                this.onRead = onRead;
                readStatusFlag = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Queues one execute command; returns false without queuing when the loop is not running.
        /// </summary>
        public bool restartDevice(OnRestart onRestart)
        {
            if (isRunning == true)
            {
                this.onRestart = onRestart;
                restartFlag = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drops pending requests and asks the loop to end, without waiting for it. A write already
        /// under way runs its current pass to the end, since its inner loops do not test isRunning,
        /// and the worker then closes the port.
        /// </summary>
        public void stop()
        {
            writeFlashFlag = false;
            readStatusFlag = false;
            restartFlag = false;
            isRunning = false;
        }

        /// <summary>
        /// Check byte for every device packet: a fixed start value XORed with each byte from index
        /// pos up to, but not including, index len. With pos 0, len is the count of bytes covered;
        /// for example, a command byte of 0x0F gives 0xEF ^ 0x0F = 0xE0.
        /// </summary>
        private Byte calculateCRC(Byte[] data, int pos, int len)
        {
            Byte crc = 0xEF;
            for(int i = pos; i < len; i++)
            {
                crc ^= data[i];
            }
            return crc;
        }

        /// <summary>
        /// Waits up to about 3 seconds (31 sleeps of 100 ms) for the first reply byte, then keeps
        /// waiting while bytes keep arriving. It returns once ms milliseconds pass with no new
        /// byte. On a timeout it returns silently, and the caller's Read then blocks for the port's
        /// 1000 ms ReadTimeout and throws, which the loop's catch reports.
        /// </summary>
        private void waitSerialBytesTimeout(SerialPort uart, int ms)
        {
            int time = 30;
            while(uart.BytesToRead == 0)
            {
                Thread.Sleep(100);
                if (time > 0) time--;
                else
                    return;
            }

            // This phase has no limit of its own; it ends only when a gap of ms milliseconds
            // passes with BytesToRead unchanged.
            while (true)
            {
                int last = uart.BytesToRead;
                Thread.Sleep(ms);
                if(last == uart.BytesToRead)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Worker loop for a serial link. Each exchange writes a packet, waits for the reply to go
        /// quiet, then takes every buffered byte with a single Read, so a reply's length is judged
        /// by what that one read returned.
        /// </summary>
        private void serialTask()
        {
            SerialPort uart = null;
            ReadData readData = new ReadData();
            StatusData statusData = new StatusData();
            // Shared by every request for both sends and replies. The largest packet built is a
            // 256-byte data block plus 10 header and check bytes.
            Byte[] buffer = new Byte[1024];
            Byte crc;
            // Set when any step of a flash write fails, so the block and binary loops stop and no
            // further packets of that write are sent.
            bool fail = false;
            int readNum;
            try
            {
                // Port name, baud rate, parity and stop bits come from the shared settings; data
                // bits are fixed at 8.
                uart = new SerialPort(ClassData.MainData.serialPort, (int)ClassData.MainData.serialBaudRate, ClassData.MainData.serialParity, 8, ClassData.MainData.serialStopBits);
                uart.WriteTimeout = 1000;
                uart.ReadTimeout = 1000;

                // Both driver buffers are emptied after opening, so the first reply read is not
                // mixed with stale bytes.
                uart.Open();
                uart.DiscardOutBuffer();
                uart.DiscardInBuffer();
            }
            catch(Exception err)
            {
                // Clearing isRunning makes later requests fail, and the open error's text goes to
                // onFail; the worker then ends without entering the loop.
                isRunning = false;
                bgWorker.ReportProgress(REPORT_FAIL, err.Message);
                return;
            }
            while (isRunning)
            {
                try
                {
                    if (writeFlashFlag == true)             // Requisicao de gravacao
                    {
                        // The flag is cleared before the write starts, so a writeFlash call made
                        // during this write sets it again and is served on a later pass.
                        writeFlashFlag = false;
                        fail = false;

                        // Packet: Request Board Informations [Packet #1]
                        // ------------------------------------------------------------------------
                        // Position     Type     Name            Value
                        // ------------------------------------------------------------------------
                        //  0           [Byte]   Command         160 (StatusCommandValue.STATUS_NO_MODE)
                        //  1           [Byte]   CRC             ---
                        buffer[0] = (byte)StatusCommandValue.STATUS_NO_MODE;
                        // The request is the command byte alone, followed by its check byte.
                        crc = calculateCRC(buffer, 0, 1);
                        buffer[1] = crc;
                        uart.Write(buffer, 0, 2);                       // Envia [Packet #1]
                        waitSerialBytesTimeout(uart, 10);               // Espera resposta
                        // Read returns whatever is buffered, up to the size of buffer.
                        readNum = uart.Read(buffer, 0, buffer.Length);  // Recebe resposta
                        // ------------------------------------------------------------------------

                        // Packet: Response Board Informations [Packet #1]
                        // ------------------------------------------------------------------------
                        // Position     Type     Name            Value
                        // ------------------------------------------------------------------------
                        //  0           [Byte]   Mode            X0 (MODE_NO_MODE) or X1 (MODE_BOOTLOADER) or X2 (MODE_BINGRAM)
                        //  1           [UInt16] Type            Board Type
                        //  3           [UInt16] Version         Board Version
                        //  5           [UInt32] Chip ID         CPU Chip ID
                        //  9           [Byte]   CRC             ---
                        if (readNum != 12)
                        {
                            // A reply of any other length ends this request. The message carries
                            // the source line of this check, which is 0 when no debug symbols are
                            // present, and continue goes back to the top of the polling loop.
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Tamanho da resposta Invalida");
                            fail = true;
                            continue;
                        }
                        // The check byte covers bytes 0 to 10 and must equal byte 11.
                        crc = calculateCRC(buffer, 0, 11);
                        if (crc != buffer[11])
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") crc de resposta Invalido");
                            fail = true;
                            continue;
                        }

                        // Fields are taken from offset 2 onward: mode at 2, type at 3, version at
                        // 5 and chip ID at 7, decoded in ClassUtilsCopy's byte order.
                        readData.devMode = buffer[2];
                        readData.devType = ClassUtilsCopy.bytesToUint16(buffer, 3);
                        readData.devVer = ClassUtilsCopy.bytesToUint16(buffer, 5);
                        readData.chipId = ClassUtilsCopy.bytesToUint32(buffer, 7);
                        // ------------------------------------------------------------------------

                        // Testa recebimento de Bootloader
                        // ------------------------------------------------------------------------
                        ClassUtilsBinary.FileResult file = ClassUtilsBinary.getBinaries(binaryFile, readData.devType);
                        // getBinaries is given the board type just read, so a file meant for
                        // another board is refused before any block is sent. Each error kind gets
                        // its own message; any other fileError value goes on to the write.
                        if (file.fileError == ClassUtilsBinary.FileError.INVALID_FILE)
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro: Arquivo binario invalido");
                            fail = true;
                            continue;
                        }
                        if (file.fileError == ClassUtilsBinary.FileError.INVALID_TYPE)
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro: Esse binario nao pode ser gravado nesse dispositivo");
                            fail = true;
                            continue;
                        }
                        if (file.fileError == ClassUtilsBinary.FileError.OPEN_FILE)
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro: Não foi possivel abrir o arquivo binario");
                            fail = true;
                            continue;
                        }
                        // ------------------------------------------------------------------------

                        // Iniciando as gravacoes dos binarios
                        // ------------------------------------------------------------------------
                        statusData.binariesNum = file.binaryData.Count;
                        // A first report with writingNum 0 and percent 0 tells the status callback
                        // how many binaries follow before the first one starts.
                        statusData.percent = 0;
                        statusData.binaryAddr = 0;
                        statusData.writingNum = 0;
                        bgWorker.ReportProgress(REPORT_STATUS, statusData.copy());
                        // ------------------------------------------------------------------------

                        for (int i = 0; i < file.binaryData.Count; i++)  // Pega todos binarios 
                        {
                            // Dados de gravacao da Flash
                            UInt32 binAddress = file.binaryData[i].address;
                            Byte[] binData = file.binaryData[i].binary;
                            UInt32 binSize = (UInt32)binData.Length;
                            // binAddress, binSize and binPosition move together by each block's
                            // size: they are the device address of the next block, the bytes still
                            // to send, and the offset into binData.
                            UInt32 binPosition = 0;

                            // Iniciando envio da informacao da gravacao
                            // ------------------------------------------------------------------------
                            statusData.percent = 0;
                            // A report per binary resets percent to 0 and names the image about to
                            // be sent.
                            statusData.binaryAddr = file.binaryData[i].address;
                            statusData.binaryLen = (UInt32)file.binaryData[i].binary.Length;
                            statusData.writingNum = i + 1;
                            bgWorker.ReportProgress(REPORT_STATUS, statusData.copy());
                            // ------------------------------------------------------------------------

                            // Pega um binario e envia em partes
                            // ------------------------------------------------------------------------
                            while (binSize != 0)
                            {
                                // Blocks are at most 256 bytes and the last one carries the
                                // remainder; for example, a 600-byte binary is sent as 256, 256
                                // and 88 bytes.
                                UInt32 writeSize = binSize < 256 ? binSize : 256;

                                // Packet: Write Flash Block [Packet #2]
                                // -------------------------------------------------------------------------------------
                                // Position     Type        Name            Value
                                // -------------------------------------------------------------------------------------
                                //  0           [Byte]      Command         162 (StatusCommandValue.STATUS_WRITE_BLOCK)
                                //  1           [UInt32]    Address         Flash address
                                //  5           [UInt32]    Size            Data size
                                //  9           [Byte]      Data            
                                //  N           [Byte]      CRC             ---
                                buffer[0] = (byte)StatusCommandValue.STATUS_WRITE_BLOCK;
                                // The address and size go at bytes 1 and 5 in ClassUtilsCopy's
                                // byte order, and the block's data starts at byte 9.
                                ClassUtilsCopy.uint32ToBytes(buffer, 1, binAddress);
                                ClassUtilsCopy.uint32ToBytes(buffer, 5, writeSize);
                                ClassUtilsCopy.bytesToBytes(buffer, 9, binData, (int)binPosition, (int)writeSize);
                                // The check byte covers the command, both words and the data,
                                // writeSize + 9 bytes, and goes right after them; a full 256-byte
                                // block makes a 266-byte packet.
                                crc = calculateCRC(buffer, 0, (int)writeSize + 9);
                                buffer[(int)writeSize + 9] = crc;
                                uart.Write(buffer, 0, (int)writeSize + 10);     // Envia [Packet #2]
                                waitSerialBytesTimeout(uart, 10);               // Espera resposta
                                readNum = uart.Read(buffer, 0, buffer.Length);  // Recebe resposta
                                // -------------------------------------------------------------------------------------

                                // Packet: Response Data for Packet [Packet #2]
                                // -------------------------------------------------------------------------------------
                                // Position     Type     Name            Value
                                // -------------------------------------------------------------------------------------
                                //  0           [Byte]   Status          X0 (WRITE_OK) or X1 (WRITE_ALREADY_FLASHED) or X2 (WRITE_FAIL)
                                //  1           [Byte]   CRC             ---
                                if (readNum != 3)
                                {
                                    // The reply must be 3 bytes. break leaves the block loop with
                                    // fail set, and the test after the loop then leaves the binary
                                    // loop as well.
                                    bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Tamanho da resposta Invalida");
                                    fail = true;
                                    break;
                                }
                                // The check byte covers bytes 0 and 1 and must match byte 2.
                                crc = calculateCRC(buffer, 0, 2);
                                if (crc != buffer[2])
                                {
                                    bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") crc de resposta Invalido");
                                    fail = true;
                                    break;
                                }
                                // Byte 1 is the write status; any nonzero value stops the write
                                // and is shown in the message.
                                if (buffer[1] != 0)
                                {
                                    bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Gravacao[" + buffer[1] + "]");
                                    fail = true;
                                    break;
                                }
                                // -------------------------------------------------------------------------------------

                                binAddress += writeSize;
                                binSize -= writeSize;
                                binPosition += writeSize;

                                // Envia status da gravacao
                                // ------------------------------------------------------------------------
                                // Progress is measured from the binary's start address. Example:
                                // after the second 256-byte block of a 600-byte binary,
                                // (512/600)*100 = 85.3, which is shown as 85.
                                double result = (((double)binAddress - file.binaryData[i].address) / file.binaryData[i].binary.Length) * 100;
                                statusData.percent = (int)result;
                                // A truncated 99 is shown as 100. For example, a 25700-byte binary
                                // after 100 blocks gives 25600/25700*100 = 99.6, which becomes 99
                                // and is then shown as 100.
                                if (statusData.percent == 99) statusData.percent = 100;
                                bgWorker.ReportProgress(REPORT_STATUS, statusData.copy());
                                // ------------------------------------------------------------------------

                            }
                            // A block failure ends the whole request: the remaining binaries, the
                            // MD5 check and the execute command are all skipped.
                            if (fail) break;
                            // Realiza checagem do MD5 e finaliza o update
                            // ------------------------------------------------------------------------
                            // Packet: Request Check Binary [Packet #3]
                            // -------------------------------------------------------------------------------------
                            // Position     Type        Name            Value
                            // -------------------------------------------------------------------------------------
                            //  0           [Byte]      Command         163 (STATUS_CHECK_BINARY) 
                            //  1           [UInt32]    Address         Flash address
                            //  5           [UInt32]    Size            Data size
                            //  9           [Byte]      MD5             MD5 checksum [16 bytes]
                            //  25          [Byte]      CRC             ---
                            ClassUtilsCrypto crypto = new ClassUtilsCrypto();
                            // The 16-byte MD5 digest of the whole binary, computed locally for the
                            // device to compare.
                            Byte[] data = crypto.MD5Hash(binData);
                            buffer[0] = (byte)StatusCommandValue.STATUS_CHECK_BINARY;
                            // The check packet names the binary's start address and full length,
                            // not the advanced block address.
                            ClassUtilsCopy.uint32ToBytes(buffer, 1, file.binaryData[i].address);
                            ClassUtilsCopy.uint32ToBytes(buffer, 5, (UInt32)binData.Length);
                            ClassUtilsCopy.bytesToBytes(buffer, 9, data, 0, 16);
                            // The check byte covers bytes 0 to 24, which hold the command,
                            // address, size and digest, and goes at byte 25.
                            crc = calculateCRC(buffer, 0, 25);
                            buffer[25] = crc;
                            uart.Write(buffer, 0, 26);                      // Envia [Packet #3]
                            waitSerialBytesTimeout(uart, 10);               // Espera resposta
                            readNum = uart.Read(buffer, 0, buffer.Length);  // Recebe resposta
                            // -------------------------------------------------------------------------------------

                            // Packet: Response Data for Packet [Packet #3]
                            // -------------------------------------------------------------------------------------
                            // Position     Type     Name            Value
                            // -------------------------------------------------------------------------------------
                            //  0           [Byte]   Status          X0 (CHECK_OK) or X1 (CHECK_FAIL)
                            //  1           [Byte]   CRC             ---
                            if (readNum != 3)
                            {
                                // Same 3-byte reply rules as a block write; a nonzero status at
                                // byte 1 is reported as a check failure.
                                bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Tamanho da resposta Invalida");
                                fail = true;
                                break;
                            }
                            crc = calculateCRC(buffer, 0, 2);
                            if (crc != buffer[2])
                            {
                                bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") crc de resposta Invalido");
                                fail = true;
                                break;
                            }
                            if (buffer[1] != 0)
                            {
                                bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Check[" + buffer[1] + "]");
                                fail = true;
                                break;
                            }
                            // -------------------------------------------------------------------------------------

                            // Packet: Execute Program  [Packet #4]
                            // -------------------------------------------------------------------------------------
                            // Position     Type        Name            Value
                            // -------------------------------------------------------------------------------------
                            //  0           [Byte]      Command         161 (StatusCommandValue.STATUS_EXECUTE) 
                            //  1           [Byte]      CRC             ---
                            buffer[0] = (byte)StatusCommandValue.STATUS_EXECUTE;
                            // Execute is sent after each verified binary and no reply is read.
                            // With several binaries, execute and REPORT_SUCCESS therefore occur
                            // once per binary.
                            crc = calculateCRC(buffer, 0, 1);
                            buffer[1] = crc;                                // Complete packet
                            uart.Write(buffer, 0, 2);                       // Envia [Packet #4]
                            // The only wait between execute and the next step is this fixed 100 ms
                            // pause.
                            Thread.Sleep(100);                              // Espera processar internamente
                            // -------------------------------------------------------------------------------------

                            // Notifica um sucesso
                            // ------------------------------------------------------------------------
                            bgWorker.ReportProgress(REPORT_SUCCESS);
                            // ------------------------------------------------------------------------
                        }
                        // fail is reset so the next request starts clean, and continue skips the
                        // status and restart checks for this pass.
                        if (fail)
                        {
                            fail = false;
                            continue;
                        }
                    }

                    // Requisicao de leitura de status
                    if (readStatusFlag == true)
                    {
                        // Runs the same board-information exchange as a write. On an error it
                        // reports and moves to the next pass without using fail.
                        readStatusFlag = false;
                        // Packet: Request Board Informations [Packet #1]
                        // ------------------------------------------------------------------------
                        // Position     Type     Name            Value
                        // ------------------------------------------------------------------------
                        //  0           [Byte]   Command         160 (StatusCommandValue.STATUS_NO_MODE)
                        //  1           [Byte]   CRC             ---
                        buffer[0] = (byte)StatusCommandValue.STATUS_NO_MODE;
                        crc = calculateCRC(buffer, 0, 1);
                        buffer[1] = crc;
                        uart.Write(buffer, 0, 2);                       // Envia [Packet #1]
                        waitSerialBytesTimeout(uart, 10);               // Espera resposta
                        readNum = uart.Read(buffer, 0, buffer.Length);  // Recebe resposta
                        // ------------------------------------------------------------------------

                        // Packet: Response Board Informations [Packet #1]
                        // ------------------------------------------------------------------------
                        // Position     Type     Name            Value
                        // ------------------------------------------------------------------------
                        //  0           [Byte]   Mode            X0 (MODE_NO_MODE) or X1 (MODE_BOOTLOADER) or X2 (MODE_BINGRAM)
                        //  1           [UInt16] Type            Board Type
                        //  3           [UInt16] Version         Board Version
                        //  5           [UInt32] Chip ID         CPU Chip ID
                        //  9           [Byte]   CRC             ---
                        if (readNum != 12)
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Tamanho da resposta Invalida");
                            continue;
                        }
                        crc = calculateCRC(buffer, 0, 11);
                        if (crc != buffer[11])
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") crc de resposta Invalido");
                            continue;
                        }

                        readData.devMode = buffer[2];
                        readData.devType = ClassUtilsCopy.bytesToUint16(buffer, 3);
                        readData.devVer = ClassUtilsCopy.bytesToUint16(buffer, 5);
                        readData.chipId = ClassUtilsCopy.bytesToUint32(buffer, 7);
                        // ------------------------------------------------------------------------

                        // Packet: Request Informations [Packet #2]
                        // ------------------------------------------------------------------------
                        // Position     Type     Name            Value
                        // ------------------------------------------------------------------------
                        //  0           [Byte]   Command         176 (StatusCommandValue.STATUS_READ_INFORMATIONS)
                        //  1           [Byte]   CRC             ---
                        buffer[0] = (byte)StatusCommandValue.STATUS_READ_INFORMATIONS;
                        // A second exchange asks for the reset and fault information.
                        crc = calculateCRC(buffer, 0, 1);
                        buffer[1] = crc;
                        uart.Write(buffer, 0, 2);
                        waitSerialBytesTimeout(uart, 10);               // Espera resposta
                        readNum = uart.Read(buffer, 0, buffer.Length);  // Recebe resposta
                        // ------------------------------------------------------------------------

                        // Packet: Response Informations [Packet #2]
                        // ------------------------------------------------------------------------
                        // Position     Type     Name            Value
                        // ------------------------------------------------------------------------
                        //  0           [Byte]   Mode            Reset Mode
                        //  1           [Byte]   ResetReason     Reset Reason
                        //  2           [Byte]   SoftwareRstCnt  Reset Software Counter
                        //  3           [Byte]   WWatchdogRstCnt Reset WWatchdog Counter
                        //  4           [Byte]   IWatchdogRstCnt Reset IWatchdog Counter
                        //  5           [Byte]   PORPDRRstCnt    Reset BOR/PDR Counter
                        //  6           [Byte]   LowPowerRstCnt  Reset Low Power Counter
                        //  7           [Byte]   OptionBytesCnt  Reset Option Bytes Counter
                        //  8           [Byte]   ExceptionNumber Exception Number (disponible if fault)
                        //  9           [UInt32] StackPointerAddr Stack Pointer Address (disponible if fault)
                        //  13          [UInt32] ExecutionAddr   Execution Address (disponible if fault)
                        //  17          [Byte]   CRC             ---
                        if (readNum != 19)
                        {
                            // The information reply must be exactly 19 bytes; any other length
                            // ends this status read.
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") Tamanho da resposta Invalida");
                            continue;
                        }
                        // The check byte covers bytes 0 to 17 and must equal byte 18.
                        crc = calculateCRC(buffer, 0, 18);
                        if (crc != buffer[18])
                        {
                            bgWorker.ReportProgress(REPORT_FAIL, "Erro(" + new System.Diagnostics.StackFrame(0, true).GetFileLineNumber() + ") crc de resposta Invalido");
                            continue;
                        }

                        // Bytes 1 to 8 are read one byte each and widened into the UInt16 members.
                        readData.sysDevMode             = buffer[1];
                        readData.sysResetReason         = buffer[2];
                        readData.sysSoftwareRstCnt      = buffer[3];
                        readData.sysWWatchdogRstCnt     = buffer[4];
                        readData.sysIWatchdogRstCnt     = buffer[5];
                        readData.sysPORPDRRstCnt        = buffer[6];
                        readData.sysLowPowerRstCnt      = buffer[7];
                        readData.sysOptionByteRstCnt    = buffer[8];
                        // Byte 9 is a signed 8-bit exception number. When its top bit is set, the
                        // high byte is filled with ones; for example, 0xF3 becomes 0xFFF3, which
                        // is -13.
                        if((buffer[9] & 0x80) == 0)
                            readData.sysExceptionNumber     = buffer[9];
                        else
                            readData.sysExceptionNumber = (Int16)((buffer[9]) | (0xFF << 8));
                        // The two addresses come from bytes 10 and 14 in ClassUtilsCopy's byte
                        // order.
                        readData.sysStackPinterAddr     = ClassUtilsCopy.bytesToUint32(buffer, 10);
                        readData.sysExecutionAddr       = ClassUtilsCopy.bytesToUint32(buffer, 14);
                        // ------------------------------------------------------------------------

                        bgWorker.ReportProgress(REPORT_READ, readData);
                    }

                    // A restart sends only the execute command, reads no reply, and reports
                    // REPORT_RESTART after a 100 ms pause.
                    if(restartFlag == true)
                    {
                        restartFlag = false;
                        // Packet: Execute Program  [Packet #1]
                        // -------------------------------------------------------------------------------------
                        // Position     Type        Name            Value
                        // -------------------------------------------------------------------------------------
                        //  0           [Byte]      Command         161 (StatusCommandValue.STATUS_EXECUTE) 
                        //  1           [Byte]      CRC             ---
                        buffer[0] = (byte)StatusCommandValue.STATUS_EXECUTE;
                        crc = calculateCRC(buffer, 0, 1);
                        buffer[1] = crc;                                // Complete packet
                        uart.Write(buffer, 0, 2);                       // Envia [Packet #1]
                        Thread.Sleep(100);                              // Espera processar internamente
                        // -------------------------------------------------------------------------------------

                        bgWorker.ReportProgress(REPORT_RESTART);
                    }
                }
                catch{
                    // Any exception in a pass lands here, including a serial read or write
                    // timeout. fail is cleared, REPORT_FAIL is raised with a null message, and the
                    // loop goes on to the next pass.
                    fail = false;
                    bgWorker.ReportProgress(REPORT_FAIL, null);
                }
            }
            try
            {
                // Close and Dispose are tried separately, so a failure in one does not skip the
                // other; errors from either are ignored.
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
        /// Runs on the worker thread and picks the link type from ClassData.MainData.commType. For
        /// a type with no case, the worker returns at once.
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
        /// BackgroundWorker raises ProgressChanged through the context captured when the worker was
        /// started, which is the UI thread for a form, so the callbacks can touch controls. The
        /// percentage carries the report kind and UserState carries its payload.
        /// </summary>
        private void workerProgress(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case REPORT_SUCCESS:
                    onSuccess();
                    break;
                case REPORT_STATUS:
                    onStatus((StatusData)e.UserState);
                    break;
                case REPORT_READ:
                    onRead((ReadData)e.UserState);
                    break;
                case REPORT_RESTART:
                    onRestart();
                    break;
                case REPORT_FAIL:
                    onFail((String)e.UserState);
                    break;
            }
        }

        private void workerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }
    }
}
