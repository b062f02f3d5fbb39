using System.Security.Cryptography;

namespace Ralsanex.FastReporter.ElvoNix.Classes
{
  public class EncryptDecryptUsingRsa
  {
    /// <summary>
    /// Returns null instead of throwing when the key import or encryption fails with a
    /// CryptographicException.
    /// </summary>
    public static byte[] Encryption(byte[] data, RSAParameters rsaKey, bool doOaepPadding)
    {
      try
      {
        byte[] encryptedData;
        //Create a new instance of RSACryptoServiceProvider.
        using (var RSA = new RSACryptoServiceProvider())
        {
          //Import the RSA Key information. This only needs
          //toinclude the public key information.
          RSA.ImportParameters(rsaKey);

          //Encrypt the passed byte array and specify OAEP padding.  
          encryptedData = RSA.Encrypt(data, doOaepPadding);
        }
        return encryptedData;
      }
      //Catch and display a CryptographicException  
      //to the console.
      catch (CryptographicException e)
      {
        System.Console.WriteLine(e.Message);

        return null;
      }

    }

    /// <summary>
    /// The key must include the private part. The method returns null on a CryptographicException,
    /// so callers must check for null.
    /// </summary>
    public static byte[] Decryption(byte[] data, RSAParameters rsaKey, bool doOaepPadding)
    {
      try
      {
        byte[] decryptedData;
        //Create a new instance of RSACryptoServiceProvider.
        using (var RSA = new RSACryptoServiceProvider())
        {
          //Import the RSA Key information. This needs
          //to include the private key information.
          RSA.ImportParameters(rsaKey);

          //Decrypt the passed byte array and specify OAEP padding.  
          decryptedData = RSA.Decrypt(data, doOaepPadding);
        }
        return decryptedData;
      }
      //Catch and display a CryptographicException  
      //to the console.
      catch (CryptographicException e)
      {
        System.Console.WriteLine(e.ToString());

        return null;
      }

    }
  }
}
