using System;
using System.Security.Cryptography;
using System.Text;

namespace WeldaLio
{
    /// <summary>
    /// Helpers of the Smart1 (SOAP) packet codec in protocol.cs, written from its callers: SHA-1 as
    /// lower-case hex (the packet key is a slice of it), Base64, the packet cipher (3DES with the
    /// 8-character key: all three DES keys the same, so DES/ECB/PKCS7) and the log.
    /// </summary>
    public static class tools
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(tools));

        public static string SHA1(string text, Encoding encoding)
        {
            using (var sha = System.Security.Cryptography.SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(encoding.GetBytes(text));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        public static byte[] Encrypt3DES(byte[] data, string key)
        {
            using (var des = CreateCipher(key))
            using (var enc = des.CreateEncryptor())
            {
                return enc.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static byte[] Decrypt3DES(byte[] data, string key)
        {
            using (var des = CreateCipher(key))
            using (var dec = des.CreateDecryptor())
            {
                return dec.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static DES CreateCipher(string key)
        {
            var des = DES.Create();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Encoding.ASCII.GetBytes(key.PadRight(8).Substring(0, 8));
            return des;
        }

        public static string EncodeBase64Frombyte(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public static byte[] DecodeBase64(string data)
        {
            return Convert.FromBase64String(data);
        }

        /// <summary>The answer the SOAP method returns to the device: the packet, logged.</summary>
        public static string ResponseR(string packet)
        {
            AddLog("response " + packet);
            return packet;
        }

        public static void AddLog(string message)
        {
            log.Info(message);
        }
    }
}
