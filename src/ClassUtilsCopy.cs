/*
 * Packs and unpacks strings and unsigned integers into byte arrays at given offsets. Every integer
 * routine is little-endian: writers emit the low byte first, and readers start at the highest
 * offset and shift left while walking down, so the two directions agree. Strings map one char to
 * one byte by keeping its low 8 bits. None of the methods checks bounds, so an array that is too
 * short throws IndexOutOfRangeException.
 */
namespace RS08Application
{
    class ClassUtilsCopy
    {

        //----------------------------------------------------------------
        public static void bytesToBytes(byte[] dest, int dpos, byte[] src, int psrc, int len)
        {
            // Copies forward, element by element; a len of zero or less copies nothing.
            for (int i = 0; i < len; i++)
            {
                dest[i + dpos] = src[i + psrc];
            }
        }

        //----------------------------------------------------------------
        public static void stringToBytes(byte[] result, int position, string value, int length)
        {
            int i = 0;
            for (; i < value.Length; i++)
            {
                result[i + position] = (byte)(value[i] & 0xFF);
            }
            // length only sets how far zeros are padded; a string longer than length is still
            // written in full.
            for (; i < length; i++)
            {
                result[i + position] = 0;
            }
        }

        /// <summary>
        /// Unlike the overload above, this writes exactly value.Length bytes and pads nothing.
        /// </summary>
        public static void stringToBytes(byte[] result, int position, string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                result[i + position] = (byte)(value[i] & 0xFF);
            }
        }

        public static byte[] stringToBytes(string value)
        {
            byte[] res = new byte[value.Length];

            for (int i = 0; i < value.Length; i++)
            {
                res[i] = (byte)(value[i] & 0xFF);
            }

            return res;
        }

        public static string BytesToString(byte[] value, int position, int max)
        {
            string r = "";

            for (int i = 0; i < max; i++)
            {
                // Stops at the first zero byte or after max bytes, so a field with no zero yields
                // max chars.
                if (value[i + position] == 0x00)
                    break;

                r += ((char)(value[i + position] & 0xFF)).ToString();
            }

            return r;
        }

        //----------------------------------------------------------------
        public static void uint16ToBytes(byte[] result, int position, ushort value)
        {
            for (int i = 0; i < 2; i++)
            {
                // Low byte first: 0x1234 is stored as 0x34, 0x12.
                result[i + position] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }

        public static byte[] uint16ToBytes(ushort value)
        {
            byte[] res = new byte[2];

            for (int i = 0; i < 2; i++)
            {
                res[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return res;
        }

        public static ushort bytesToUint16(byte[] value)
        {
            ushort res = 0;
            int ptr = 1;

            // Reads byte 1 first and shifts it up, so {0x34, 0x12} gives 0x1234, matching
            // uint16ToBytes.
            for (int i = 0; i < 2; i++)
            {
                res <<= 8;
                res += (ushort)(value[ptr] & 0xFF);
                ptr--;
            }
            return res;
        }

        public static ushort bytesToUint16(byte[] value, int position)
        {
            ushort res = 0;
            // Same as the overload above, offset by position: value[position + 1] becomes the high
            // byte.
            int ptr = 1 + position;

            for (int i = 0; i < 2; i++)
            {
                res <<= 8;
                res += (ushort)(value[ptr] & 0xFF);
                ptr--;
            }
            return res;
        }

        //----------------------------------------------------------------

        public static void uint32ToBytes(byte[] result, int position, uint value)
        {
            for (int i = 0; i < 4; i++)
            {
                result[i + position] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }

        public static byte[] uint32ToBytes(uint value)
        {
            byte[] res = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                res[i] = (byte)(value & 0xFF);
                value >>= 8;
            }

            return res;
        }

        public static uint bytesToUint32(byte[] value)
        {
            uint res = 0;
            // Starts at the top byte, so after four shifts value[3] holds bits 24-31 and value[0]
            // holds bits 0-7.
            int ptr = 3;

            for (int i = 0; i < 4; i++)
            {
                res <<= 8;
                res += (uint)(value[ptr] & 0xFF);
                ptr--;
            }

            return res;
        }

        public static uint bytesToUint32(byte[] value, int position)
        {
            uint res = 0;
            int ptr = 3 + position;

            for (int i = 0; i < 4; i++)
            {
                res <<= 8;
                res += (uint)(value[ptr] & 0xFF);
                ptr--;
            }

            return res;
        }
      
        //----------------------------------------------------------------
        public static void Uint64ToBytes(byte[] result, int position, ulong value)
        {
            for (int i = 0; i < 8; i++)
            {
                // Eight bytes, low first: 0x0102030405060708 becomes 08 07 06 05 04 03 02 01.
                result[i + position] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }

        public static byte[] uint64ToBytes(ulong value)
        {
            byte[] res = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                res[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return res;
        }

        public static ulong bytesToUInt64(byte[] value)
        {
            ulong res = 0;
            int ptr = 7;

            for (int i = 0; i < 8; i++)
            {
                // The 8-bit shift on a ulong keeps all 64 bits, so value[7], read first, ends up
                // in the top byte.
                res <<= 8;
                res += (uint)(value[ptr] & 0xFF);
                ptr--;
            }

            return res;
        }

        public static ulong bytesToUInt64(byte[] value, int position)
        {
            ulong res = 0;
            int ptr = 7 + position;

            for (int i = 0; i < 8; i++)
            {
                res <<= 8;
                // The cast only widens the masked byte, which already fits, before it is added.
                res += (ushort)(value[ptr] & 0xFF);
                ptr--;
            }
            return res;
        }

    }
}
