using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ralsanex.TestFlow.Utility
{
    /// <summary>
    /// Symmetric encryption of the text files the job manager keeps on disk (Rijndael/AES, CBC, PKCS7).
    /// </summary>
    public static class Cryptography
    {
        /// <summary>
        /// Returns the encrypted UTF-8 bytes of the text, as Base64.
        /// </summary>
        public static string EncryptUsingRijndael(string plainText, byte[] key, byte[] vector)
        {
            using (var rijndael = new RijndaelManaged { Key = key, IV = vector })
            using (var output = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(output, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(plainText);
                    cryptoStream.Write(bytes, 0, bytes.Length);
                }

                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// Reverses EncryptUsingRijndael; a wrong key or damaged text throws.
        /// </summary>
        public static string DecryptUsingRijndael(string cipherText, byte[] key, byte[] vector)
        {
            using (var rijndael = new RijndaelManaged { Key = key, IV = vector })
            using (var input = new MemoryStream(Convert.FromBase64String(cipherText)))
            using (var cryptoStream = new CryptoStream(input, rijndael.CreateDecryptor(), CryptoStreamMode.Read))
            using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
