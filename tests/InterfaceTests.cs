namespace RS08Application.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Xunit;

    public class InterfaceTests : IDisposable
    {
        private Board board = new Board(1);
        private ClassTaskInterface task = new ClassTaskInterface();
        private List<string> files = new List<string>();
        private string failure;
        private bool finished;

        /// <summary>
        /// xUnit creates and disposes a new instance for each test, so every test gets its own
        /// Board and task. stop runs here even after a finished session, and every recorded
        /// temporary file is deleted.
        /// </summary>
        public void Dispose()
        {
            task.stop();
            files.ForEach(File.Delete);
        }

        private void finish()
        {
            task.stop();
            finished = true;
        }

        // Uma sessao como a janela a faz: start, o pedido, e stop no resultado ou na falha
        private string run(Action request)
        {
            failure = null;
            finished = false;
            // start is the done condition, so it runs while the board's context is current and is
            // retried until it returns true. A null error becomes "sem resposta", so run still
            // returns a failure.
            board.waitFor(() => task.start(error => { failure = error ?? "sem resposta"; finish(); }));
            request();
            board.waitFor(() => finished);
            return failure;
        }

        // Firmware no formato de getBinaries: magic, tipo, blocos (magic, endereco, tamanho, dados), checksum
        private string firmware(ushort type, byte nblocks, uint blockMagic = 0xAA55AA55, byte magic = 0xED, byte checksumXor = 0)
        {
            List<byte> data = new List<byte> { magic };
            data.AddRange(BitConverter.GetBytes(type));
            data.Add(nblocks);
            for (int i = 0; i < nblocks; i++)
            {
                // The first block holds 600 bytes and each later block holds 40. Seeding Random
                // with the block index gives the same contents on every run. Block i is placed at
                // 0x08004000 + 0x1000·i, so block 1 sits at 0x08005000.
                byte[] binary = new byte[i == 0 ? 600 : 40];
                new Random(i).NextBytes(binary);
                data.AddRange(BitConverter.GetBytes(blockMagic));
                data.AddRange(BitConverter.GetBytes(0x08004000u + 0x1000u * (uint)i));
                data.AddRange(BitConverter.GetBytes((uint)binary.Length));
                data.AddRange(binary);
            }
            // The last byte is 0xEF XORed with every earlier byte. A nonzero checksumXor flips
            // those bits so the file fails its checksum, as 0x01 does in
            // getBinariesRefusesBrokenFiles.
            byte checksum = 0xEF;
            data.ForEach(b => checksum ^= b);
            data.Add((byte)(checksum ^ checksumXor));
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, data.ToArray());
            files.Add(file);
            return file;
        }

        private string writeFlash(string file, List<string> statuses)
        {
            int successes = 0;
            // The session ends on the second success callback. Each progress report is stored as
            // "writing/total percent", for example "1/2 100".
            return run(() => task.writeFlash(file, () => { if (++successes == 2) finish(); },
                data => statuses.Add(data.writingNum + "/" + data.binariesNum + " " + data.percent)));
        }

        private ClassTaskInterface.ReadData readStatus()
        {
            ClassTaskInterface.ReadData read = null;
            Assert.Null(run(() => task.readStatus(data => { read = data; finish(); })));
            return read;
        }

        [Fact]
        public void writesFirmwareOfTwoBinaries()
        {
            List<string> statuses = new List<string>();
            Assert.Null(writeFlash(firmware(Board.DEVICE_TYPE, 2), statuses));
            Assert.Contains("1/2 100", statuses);
            Assert.Contains("2/2 100", statuses);
        }

        [Fact]
        public void refusesForeignOrMissingFile()
        {
            Assert.Contains("nao pode ser gravado nesse dispositivo", writeFlash(firmware(0x0999, 2), new List<string>()));
            Assert.Contains("Não foi possivel abrir", writeFlash("/tmp/sem-arquivo.bin", new List<string>()));
        }

        [Fact]
        public void readsStatusAndRestarts()
        {
            ClassTaskInterface.ReadData before = readStatus();
            Assert.Equal(Board.DEVICE_TYPE, before.devType);
            Assert.Equal(0x0102, before.devVer);
            Assert.Equal(0x12345678u, before.chipId);
            int softwareResets = before.sysSoftwareRstCnt;

            bool restarted = false;
            Assert.Null(run(() => task.restartDevice(() => { restarted = true; finish(); })));
            Assert.True(restarted);
            ClassTaskInterface.ReadData after = readStatus();
            // One restart must add exactly one to the software reset count that was read before
            // it.
            Assert.Equal(softwareResets + 1, after.sysSoftwareRstCnt);
            Assert.Equal(2, after.sysDevMode);
            Assert.Equal(1, after.sysResetReason);
        }

        [Fact]
        public void getBinariesRefusesBrokenFiles()
        {
            string[] broken =
            {
                firmware(Board.DEVICE_TYPE, 1, checksumXor: 0x01),
                firmware(Board.DEVICE_TYPE, 1, magic: 0xEC),
                firmware(Board.DEVICE_TYPE, 0),
                firmware(Board.DEVICE_TYPE, 1, blockMagic: 0x55AA55AA)
            };
            foreach (string file in broken)
            {
                Assert.Equal(ClassUtilsBinary.FileError.INVALID_FILE, ClassUtilsBinary.getBinaries(file, Board.DEVICE_TYPE).fileError);
            }
            // Arquivo so com o cabecalho: o tipo ocupa os dois ultimos bytes antes do checksum
            string header = Path.GetTempFileName();
            files.Add(header);
            File.WriteAllBytes(header, new byte[] { 0xED, 0x99, 0x09, 0xEF ^ 0xED ^ 0x99 ^ 0x09 });
            Assert.Equal(ClassUtilsBinary.FileError.INVALID_TYPE, ClassUtilsBinary.getBinaries(header, Board.DEVICE_TYPE).fileError);
        }
    }
}
