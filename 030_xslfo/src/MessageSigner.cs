/*
 * Makes and checks RSA PKCS#1 v1.5 signatures over the MD5 digest of a string's UTF-8 bytes, using
 * base64 for the signature text. SignData loads an XML-form private key from a fixed file, while
 * VerifySignature2 builds the public key from XML embedded in the code. Failures during signing
 * give an empty string, failures during checking give false, and both print the stack trace.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

class MessageSigner
{
	
	static byte[] CreateMessageDigest(System.String text)
	{
		
		// Convert the text to UTF-8 bytes.
		UTF8Encoding ByteConverter = new UTF8Encoding();
		
		byte[] data1 = ByteConverter.GetBytes(text);
		
		// Create a new instance of the MD5CryptoServiceProvider object and generate a hash value from the text.
		System.Security.Cryptography.MD5CryptoServiceProvider hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
		// The result is the 16-byte MD5 digest, which both methods pass to the formatter as an
		// already-computed hash.
		byte[] result = hash.ComputeHash(data1);
		return result;
	}
	
	public static System.String SignData(System.String text)
	{
		byte[] digest = CreateMessageDigest(text);
		
		//Read in the private key value
		System.IO.FileStream stream2 = new System.IO.FileStream("d:\\torbera\\security\\dotnet.private.key", System.IO.FileMode.Open);
		// The key file is opened and read outside the try block, so a missing or unreadable file
		// throws to the caller instead of returning an empty string.
		System.IO.StreamReader r = new System.IO.StreamReader(stream2);
		
		System.String keyText = r.ReadToEnd();
		r.Close();
		System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider();
		
		rsa.FromXmlString(keyText);
		
		
		System.Security.Cryptography.RSAPKCS1SignatureFormatter rsaFormatter = new System.Security.Cryptography.RSAPKCS1SignatureFormatter();
		// The formatter's hash name must match the digest, because the formatter signs the hash it
		// is given and does not hash it again.
		rsaFormatter.SetHashAlgorithm("MD5");
		rsaFormatter.SetKey(rsa);
		
		System.String s = "";
		
		try
		{
			
			byte[] sig = rsaFormatter.CreateSignature(digest);
			s = Convert.ToBase64String(sig);
		}
		catch (System.Exception e)
		{
			// A signing failure prints the stack trace and returns the initial empty string.
			System.Console.WriteLine(e.StackTrace);
		}
		return s;
	}
	
	public static bool VerifySignature2(System.String text, System.String signature)
	{
		bool result = false;
		
		byte[] data2 = CreateMessageDigest(text);
		
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		// The public key is assembled as RSAKeyValue XML with a modulus and an exponent, in the
		// form FromXmlString expects.
		buf.Append("<RSAKeyValue><Modulus>");
		buf.Append("xo4IhTaNOwi8z95qVYa20kGlATlAokPw9mFktCe6pO6RR8Wp+q46ZHx4");
		buf.Append("LYEAt8OPq8WjvCp8/qArWYe5s108aTfj6FUGbAvmfa22cFUgtBOGW9lk");
		buf.Append("/6zk/6ZHNBFjO1HmIQ34fm45PniAn6OgyLamciwIRju/tQis/VDO1c6x");
		buf.Append("zfc=");
		buf.Append("</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
		
		System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider();
		
		System.String keyText = buf.ToString();
		
		rsa.FromXmlString(keyText);
		
		System.Security.Cryptography.RSAPKCS1SignatureDeformatter rsaDeformatter = new System.Security.Cryptography.RSAPKCS1SignatureDeformatter();
		rsaDeformatter.SetHashAlgorithm("MD5");
		rsaDeformatter.SetKey(rsa);
		
		try
		{
			// Bad base64 throws FormatException, which the catch turns into false. A well-formed
			// signature that does not match also leaves the result false.
			byte[] sig = System.Convert.FromBase64String(signature);
			//Verify the signature.
			if (rsaDeformatter.VerifySignature(data2, sig))
			{
				result = true;
			}
		}
		catch (System.Exception e)
		{
			System.Console.WriteLine(e.StackTrace);
		}
		return result;
	}
}
