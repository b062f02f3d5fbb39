using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Ralsanex.Kernos.Licensing.Data;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// Checks the signatures of a licensing document with the public keys that the
	/// Ralsanex.Kernos.Licensing.Cryptography resources hold, read through its LicenseResources.
	/// The association resource has one line per licensing system version, "version=name,name",
	/// and the key resource one line per key, "name=RSAKeyValue XML". Each signature is the Base64
	/// RSA (PKCS#1, SHA-256) signature of "version\ndocument type\ndata" by one of the version's
	/// keys. A version with no line is not supported.
	/// </summary>
	internal static class DocumentSignature
	{
		const string LicenseResourcesTypeName = "Ralsanex.Kernos.Licensing.Cryptography.Resources.LicenseResources, Ralsanex.Kernos.Licensing.Cryptography";


		internal static bool IsSupported(int licensingSystemVersion)
		{
			return GetKeyNames(licensingSystemVersion) != null;
		}

		internal static void Verify(LicensingDocument document)
		{
			string[] keyNames = GetKeyNames(document.LicensingSystemVersion);
			if (keyNames == null)
				throw new LicensingSystemVersionNotSupportedException(document.LicensingSystemVersion);

			if (document.Signatures == null  ||  document.Signatures.Length == 0)
				throw new InvalidKeyException();

			Dictionary<string, string> keys = ReadEntries(GetResource("GetExternalPublicKeysResource"));
			byte[] content = Encoding.UTF8.GetBytes(document.LicensingSystemVersion.ToString(CultureInfo.InvariantCulture) + "\n" + document.DocumentType + "\n" + document.Data);

			foreach (string signature in document.Signatures)
			{
				byte[] signatureBytes;
				try
				{
					signatureBytes = Convert.FromBase64String(signature ?? string.Empty);
				}
				catch (FormatException exception)
				{
					throw new InvalidKeyException(exception);
				}

				bool verified = false;
				foreach (string keyName in keyNames)
				{
					string keyXml;
					if (keys.TryGetValue(keyName, out keyXml) == false)
						throw new UnknownKeyException();

					using (RSA rsa = RSA.Create())
					{
						rsa.FromXmlString(keyXml);
						if (rsa.VerifyData(content, signatureBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
						{
							verified = true;
							break;
						}
					}
				}

				if (verified == false)
					throw new InvalidKeyException();
			}
		}

		static string[] GetKeyNames(int licensingSystemVersion)
		{
			string keyNames;
			if (ReadEntries(GetResource("GetLicensingSystemVersionExternalPublicKeysAssociationResource")).TryGetValue(licensingSystemVersion.ToString(CultureInfo.InvariantCulture), out keyNames) == false)
				return null;

			return keyNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		}

		static string GetResource(string methodName)
		{
			try
			{
				return (string)Type.GetType(LicenseResourcesTypeName, true).GetMethod(methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
			}
			catch (TargetInvocationException exception)
			{
				throw exception.InnerException;
			}
		}

		static Dictionary<string, string> ReadEntries(string resource)
		{
			Dictionary<string, string> entries = new Dictionary<string, string>();
			foreach (string line in (resource ?? string.Empty).Split('\n'))
			{
				int separator = line.IndexOf('=');
				if (separator > 0)
					entries[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
			}

			return entries;
		}
	}
}
