/*
 * Loads a container file into memory, checks its trailing checksum, its leading marker byte and
 * its device type, then splits the rest into address-tagged data blocks. getBinaries reads the
 * whole file into a byte array first and parses it with the little-endian readers in
 * ClassUtilsCopy. Every outcome goes back through FileResult, so callers should check fileError
 * before using binaryData.
 */
namespace RS08Application
{
    using System.Collections.Generic;
    using System.IO;

    class ClassUtilsBinary
    {
        public enum FileError
        {
            FILE_OK = 0,
            INVALID_FILE = 1,
            INVALID_TYPE = 2,
            OPEN_FILE = 3
        }

        /// <summary>
        /// Seed for the XOR checksum taken over every byte except the last.
        /// </summary>
        private const byte XOR_INIT = 0xEF;
        private const byte MAGIC_NUM = 0xED;
        /// <summary>
        /// Marker that must open each block header.
        /// </summary>
        private const uint BIN_MAGIC = 0xAA55AA55;

        public class FileResult
        {
            public FileError            fileError;
            public List<BinaryData> binaryData;
        }
        public class BinaryData
        {
            public uint address;
            public byte[] binary;
        }

        //-----------------------------------------------------------------
        internal static FileResult getBinaries(string fileName, ushort deviceType)
        {
            FileResult r = new FileResult();
            // Starting as OPEN_FILE means any exception ends as OPEN_FILE, including index errors
            // from an empty or truncated file.
            r.fileError = FileError.OPEN_FILE;
            r.binaryData = null;

            try
            {

                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                if (!fs.CanRead) return r;

                byte[] file = new byte[fs.Length];

                for (int i = 0; i < fs.Length; i++) file[i] = (byte)fs.ReadByte();

                fs.Close();
                fs = null;

                byte nchk = XOR_INIT;
                // The checksum is the XOR of every byte but the last, seeded with XOR_INIT. For
                // example, the bytes {0xED, x} pass only when x is 0xEF ^ 0xED = 0x02.
                for (int i = 0; i < file.Length - 1; i++) nchk ^= file[i];

                if ((nchk != file[file.Length - 1]) || (file[0] != MAGIC_NUM))
                {
                    r.fileError = FileError.INVALID_FILE;
                    return r;
                }

                // Header layout: byte 0 is the marker, bytes 1-2 are the device type
                // (little-endian) and byte 3 is the block count. Blocks start at offset 4.
                ushort dt = ClassUtilsCopy.bytesToUint16(file, 1);
                byte nblocks = file[3];

                if (dt != deviceType)
                {
                    r.fileError = FileError.INVALID_TYPE;
                    return r;
                }

                // nblocks is a byte, so this check only rejects zero.
                if (nblocks <= 0)
                {
                    r.fileError = FileError.INVALID_FILE;
                    return r;
                }

                r.binaryData = new List<BinaryData>();

                int filePos = 4;
                for (int i = 0; i < nblocks; i++)
                {
                    // Each block has a 12-byte header of marker, load address and size, each a
                    // little-endian uint, followed by size data bytes.
                    uint magic = ClassUtilsCopy.bytesToUint32(file, filePos);
                    if (magic != BIN_MAGIC)
                    {
                        r.binaryData.Clear();
                        r.binaryData = null;
                        r.fileError = FileError.INVALID_FILE;
                        return r;
                    }

                    filePos += 4;
                    uint address = ClassUtilsCopy.bytesToUint32(file, filePos);

                    filePos += 4;
                    uint size = ClassUtilsCopy.bytesToUint32(file, filePos);
                    byte[] buffer = new byte[size];

                    filePos += 4;
                    // A size that runs past the end of the file throws here, and the catch reports
                    // it as OPEN_FILE.
                    for (int j = 0; j < size; j++)
                        buffer[j] = file[filePos + j];

                    BinaryData bd = new BinaryData();
                    bd.address = address;
                    bd.binary = buffer;
                    r.binaryData.Add(bd);

                    filePos += (int)size;
                }

                r.fileError = FileError.FILE_OK;

            }
            catch
            {
                r.fileError = FileError.OPEN_FILE;
            }

            return r;
        }

    }
}
