using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alvolix.Utils
{
    /// <summary>
    /// Crypto - AES-256-CBC keyed by a pass phrase. The key is the SHA-256 of the phrase's UTF-8
    /// bytes; each message gets a fresh random IV.
    /// </summary>
    public class Crypto
    {
        private readonly byte[] key;

        public Crypto(string passPhrase)
        {
            using (SHA256 sha = SHA256.Create())
            {
                key = sha.ComputeHash(Encoding.UTF8.GetBytes(passPhrase ?? ""));
            }
        }

        /// <summary>
        /// Base64 of IV (16 bytes) followed by the PKCS7-padded cipher text of the UTF-8 text.
        /// </summary>
        public string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText ?? "");
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

    }// End Crypto.
}
