/*
 * RSA for the login server's messages: text is encrypted in 117-byte UTF-8 blocks with a 1024-bit
 * XML key and sent as hex (the same scheme as CMMain.EncryptRSA), and an answer is decrypted
 * block by block back to text. The login server's keys are not in the first commit: both keys
 * are placeholders, so the login-server path fails until real keys are set here.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Priratec.Windows.Forms
{
    public static class OSHelper
    {
        /// <summary>登錄服務器公鑰 (RSA XML)</summary>
        public static string RsaPublicKey = "RSA_PUBLIC_KEY_PLACEHOLDER";
        /// <summary>客戶端私鑰 (RSA XML)</summary>
        public static string RsaKey = "RSA_PRIVATE_KEY_PLACEHOLDER";

        public static string EncryptRSA(string text, string xmlKey)
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                rsa.FromXmlString(xmlKey);
                byte[] contents = Encoding.UTF8.GetBytes(text);
                var sb = new StringBuilder();
                for (int i = 0; i == 0 || i < contents.Length; i += 117)
                {
                    byte[] block = new byte[Math.Min(117, contents.Length - i)];
                    Array.Copy(contents, i, block, 0, block.Length);
                    sb.Append(BitConverter.ToString(rsa.Encrypt(block, false)).Replace("-", string.Empty));
                }
                return sb.ToString();
            }
        }

        public static string DecryptRSA(string hexText, string xmlKey)
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                rsa.FromXmlString(xmlKey);
                int blockChars = rsa.KeySize / 8 * 2;
                var ms = new MemoryStream();
                for (int i = 0; i < hexText.Length; i += blockChars)
                {
                    byte[] block = new byte[blockChars / 2];
                    for (int j = 0; j < block.Length; j++)
                        block[j] = Convert.ToByte(hexText.Substring(i + j * 2, 2), 16);
                    byte[] plain = rsa.Decrypt(block, false);
                    ms.Write(plain, 0, plain.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
