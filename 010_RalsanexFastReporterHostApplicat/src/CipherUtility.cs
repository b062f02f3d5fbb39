using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts and decrypts a stored password with a symmetric algorithm whose key and IV are derived from a pass
/// phrase and a salt (PBKDF2). The text is kept as base 64.
/// </summary>
internal static class CipherUtility
{
    internal static string Encrypt<T>(string value, string password, string salt) where T : SymmetricAlgorithm, new()
    {
        using (T algorithm = Create<T>(password, salt))
        using (var stream = new MemoryStream())
        {
            using (var crypto = new CryptoStream(stream, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
            {
                byte[] bytes = Encoding.Unicode.GetBytes(value ?? string.Empty);
                crypto.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(stream.ToArray());
        }
    }

    /// <summary>The text encrypted by <see cref="Encrypt{T}"/>; empty for an empty text.</summary>
    internal static string Decrypt<T>(string text, string password, string salt) where T : SymmetricAlgorithm, new()
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        using (T algorithm = Create<T>(password, salt))
        using (var stream = new MemoryStream())
        {
            using (var crypto = new CryptoStream(stream, algorithm.CreateDecryptor(), CryptoStreamMode.Write))
            {
                byte[] bytes = Convert.FromBase64String(text);
                crypto.Write(bytes, 0, bytes.Length);
            }
            return Encoding.Unicode.GetString(stream.ToArray());
        }
    }

    private static T Create<T>(string password, string salt) where T : SymmetricAlgorithm, new()
    {
        var algorithm = new T();
        using (var derive = new Rfc2898DeriveBytes(password, Encoding.Unicode.GetBytes(salt)))
        {
            algorithm.Key = derive.GetBytes(algorithm.KeySize >> 3);
            algorithm.IV = derive.GetBytes(algorithm.BlockSize >> 3);
        }
        return algorithm;
    }
}
