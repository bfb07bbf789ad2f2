/*
 * Computes the MD5 digest of a byte array by streaming it through a MemoryStream, returning 16
 * bytes.
 */
namespace RS08Application
{
    using System.Security.Cryptography;

    class ClassUtilsCrypto
    {
        public byte[] MD5Hash(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            using (System.IO.Stream sd = new System.IO.MemoryStream(data))
            {
                return md5.ComputeHash(sd);
            }
        }
    }
}
