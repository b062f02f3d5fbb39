using System.IO;
using torbera.exceptions;

/// <summary>
/// Checks the production licence file that LicenseManager.FindLicenseFile locates. The file's last
/// non-empty line is the Base64 signature of the text before it, checked with MessageSigner. No file
/// or a signature that does not match throws, and the caller then runs in evaluation mode.
/// </summary>
internal class LicenseValidator : LicenseManager {
	internal void Validate() {
		FileStream file = FindLicenseFile();
		if (file == null) {
			throw new TORBERAException("production license not found");
		}
		string text;
		using (StreamReader reader = new StreamReader(file)) {
			text = reader.ReadToEnd();
		}
		string trimmed = text.TrimEnd('\r', '\n', ' ', '\t');
		int lastLine = trimmed.LastIndexOf('\n');
		if (lastLine < 0) {
			throw new TORBERAException("license file has no signature");
		}
		string body = trimmed.Substring(0, lastLine + 1);
		string signature = trimmed.Substring(lastLine + 1).Trim();
		if (!MessageSigner.VerifySignature2(body, signature)) {
			throw new TORBERAException("license file signature is invalid");
		}
	}
}
