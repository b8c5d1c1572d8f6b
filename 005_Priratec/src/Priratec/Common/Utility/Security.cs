using System;
using System.Text;

namespace Priratec.Common.Utility
{
    /// <summary>
    /// Reversible encoding of passwords and of the data the client hands to the web site
    /// (winKey): the text's UTF-8 bytes mixed with the key's, written as Base64.
    /// </summary>
    public static class Security
    {
        private const string PswdKey = "PRIRATEC";

        public static string EncodingCompData(string data, string key)
        {
            if (string.IsNullOrEmpty(data))
                return string.Empty;
            return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(data), key));
        }

        public static string DecodingCompData(string data, string key)
        {
            if (string.IsNullOrEmpty(data))
                return string.Empty;
            return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(data), key));
        }

        public static string EncodingPswd(string pswd)
        {
            return EncodingCompData(pswd, PswdKey);
        }

        public static string DecodingPswd(string pswd)
        {
            return DecodingCompData(pswd, PswdKey);
        }

        private static byte[] Mix(byte[] bytes, string key)
        {
            byte[] k = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(key) ? PswdKey : key);
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] ^= (byte)(k[i % k.Length] + i);
            return bytes;
        }
    }
}
