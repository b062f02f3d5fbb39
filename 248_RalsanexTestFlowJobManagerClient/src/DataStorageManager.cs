/*
 * Stores one object per file. It serializes the object to JSON, encrypts the text with Rijndael
 * using static key and vector bytes, and writes it as a length-prefixed string; reading reverses
 * these steps. Static fields belong to each closed generic type, so every T has its own key,
 * vector and lock. Saves, reads and deletes for the same T therefore run one at a time, while
 * different T types do not block each other. A file that cannot be read back is deleted and
 * treated as absent.
 */
using Ralsanex.TestFlow.Utility;
using Newtonsoft.Json;
using System;
using System.IO;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Data manager for caching and saving any objects
    /// </summary>
    internal static class DataStorageManager<T>
    {
        #region Members
        /// <summary>
        /// Encryption key to encrypt caches
        /// </summary>
        private static byte[] encryptionKey = new byte[32];

        /// <summary>
        /// Encryption vector to encrypt caches
        /// </summary>
        private static byte[] encryptionVector = new byte[16];


        /// <summary>
        /// Locker object
        /// </summary>
        private static object lockObj = new object();

        #endregion

        #region Methods

        /// <summary>
        /// Creates any missing parent directory, then writes the encrypted JSON of data to filePath
        /// while holding the per-type lock.
        /// </summary>
        public static void SaveData(string filePath, T data)
        {
            lock (lockObj)
            {
                string dir = Path.GetDirectoryName(filePath);
                // A bare file name gives an empty directory part, meaning the current directory,
                // so nothing is created.
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string str = Cryptography.EncryptUsingRijndael(JsonConvert.SerializeObject(data), encryptionKey, encryptionVector);

                using (FileStream fs = File.Open(filePath, FileMode.OpenOrCreate))
                {
                    BinaryWriter bw = new BinaryWriter(fs);
                    // BinaryWriter.Write(string) prefixes the text with its length, which
                    // ReadString in ReadData depends on to read the same text back.
                    bw.Write(str);
                    bw.Flush();
                    fs.Close();
                }
            }
        }

        public static T ReadData(string filePath)
        {
            lock (lockObj)
            {
                try
                {
                    // A missing file yields default(T), which is null for reference types, rather
                    // than an exception.
                    if (!File.Exists(filePath))
                    {
                        return default(T);
                    }

                    using (FileStream fs = File.Open(filePath, FileMode.Open))
                    {
                        BinaryReader br = new BinaryReader(fs);
                        string str = br.ReadString();
                        fs.Close();

                        return JsonConvert.DeserializeObject<T>(Cryptography.DecryptUsingRijndael(str, encryptionKey, encryptionVector));
                    }
                }
                catch (Exception)
                {
                    // Any failure in opening, reading, decrypting or deserializing lands here. The
                    // file is deleted so later reads return default(T) at once, and a failure of
                    // that delete is ignored.
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    return default(T);
                }
            }
        }

        /// <summary>
        /// Does nothing when the file is absent, and takes the same lock so it cannot interleave
        /// with a save or read of the same T.
        /// </summary>
        public static void DeleteData(string filePath)
        {
            lock (lockObj)
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        #endregion
    }
}
