/*
 * Keeps process-wide licensing state in static fields, filled in one of two ways: SetRuntimeKey
 * checks a key string from the caller, and EnsureValidated runs a LicenseValidator under a lock.
 * An accepted runtime key also sets licenseValidated, so a later EnsureValidated returns without
 * running the validator. FindLicenseFile searches a fixed sequence of directories for the license
 * file and returns the first one found as an open read-only stream, or null after logging every
 * place it tried. GetLicensedName and IsRuntimeKeyAccepted report the outcome of the key check.
 */
using System;
using System.Text;

internal class LicenseManager {
	/// <summary>
	/// Assigned at the start of every SetRuntimeKey call, before any check, so it holds the last
	/// key offered even if that key was rejected.
	/// </summary>
	protected internal static string runtimeKeyValue = null;
	/// <summary>
	/// Set by an accepted runtime key or after the validator completes; once true, EnsureValidated
	/// does nothing.
	/// </summary>
	protected internal static bool licenseValidated = false;
	protected internal static bool keyAccepted = false;
	/// <summary>
	/// First 16 characters of the accepted key; while null, GetLicensedName reports "unlicensed".
	/// </summary>
	protected internal static string runtimeKeyId;
	/// <summary>
	/// Empty array used as the monitor object for EnsureValidated's lock.
	/// </summary>
	protected internal static readonly byte[] lockObject = new byte[0];
	/// <summary>
	/// Both the expiry date built from the key and the release date must match this pattern for
	/// ParseExact.
	/// </summary>
	private static string _datePattern = "yyyy-MM-dd";

	public static string GetVersion() {
		return DocumentIdGenerator.GetVersionNumber();
	}

	/// <summary>
	/// try to set the runtime key
	/// </summary>
	/// <param name="secret"></param>
	public static void SetRuntimeKey(string secret) {
		// Every exception raised in this block, including the two thrown below and date parse
		// errors, is caught and discarded, so a rejected key leaves the flags unchanged and the
		// caller sees no error.
		try {
			runtimeKeyValue = secret;
			if (runtimeKeyValue == null) {
				return;
			}

			// Keys shorter than 32 characters are ignored, because the check needs 16 characters
			// of RC4 key and 16 of data before the checksum.
			if (runtimeKeyValue.Length < 16 + 16) {
				return;
			}

			// Keys beginning with "000" also encode an upgrade expiry and are refused when it
			// falls before the release date.
			if (secret.StartsWith("000")) {
				DateTime today = DateTime.Today;
				IFormatProvider prov = PdfStreamWriter.NumberFormat;
				// Characters 3–6, 7–8 and 9–10 become year, month and day, joined with hyphens so
				// the string fits the pattern.
				string expire = secret.Substring(3,4) + "-" +
					secret.Substring(7,2) + "-" +
					secret.Substring(9,2);
				today = DateTime.ParseExact(expire, _datePattern, prov);
				DateTime releaseDate = DateTime.ParseExact(DocumentIdGenerator.ReleaseDate,
					_datePattern, prov);
				// Equal dates pass; only an expiry strictly earlier than the release date throws.
				if ( today < releaseDate ) {
					throw new torbera.exceptions.UpgradeRequiredException
						( "Your license allows" + 
						" free upgrades until " + expire + ", this version of Ibex was " +
						"released on " + DocumentIdGenerator.ReleaseDate + ".  You must upgrade your " +
						"license to run this version." );
				}
			}

			byte[] key = new byte[16];
			byte[] chunk = new byte[16];
			byte[] otherChunk = new byte[runtimeKeyValue.Length - key.Length - chunk.Length];

			// The first 32 characters are the RC4 key plus the data block, and everything after
			// them is the checksum; 16 bytes encode to 24 Base64 characters, so a matching key is
			// 56 characters long.
			string runtime = runtimeKeyValue.Substring(0, 32);
			string checksum = runtimeKeyValue.Substring(32);

			// ASCII encoding yields one byte per character, so bytes 0–15 become the key and bytes
			// 16–31 the block to encrypt.
			byte[] bArr = Encoding.ASCII.GetBytes(runtime);
			Array.Copy(bArr, 0, key, 0, key.Length);
			if (bArr.Length > 16) {
				Array.Copy(bArr, 16, chunk, 0, chunk.Length);
			}

			if (bArr.Length > 32) {
				Array.Copy(bArr, 32, otherChunk, 0, bArr.Length - 32);
			}

			// The state produced by KeySchedule carries the key stream into Crypt, which encrypts
			// the block in place, so the schedule must run first.
			Rc4Cipher.RC4State state = new Rc4Cipher.RC4State();
			Rc4Cipher cipher = new Rc4Cipher();
			cipher.KeySchedule(key, key.Length, state);
			cipher.Crypt(chunk, chunk.Length, state);

			// The comparison ignores case, so the checksum's letter case does not affect
			// acceptance.
			string computedCRC = Convert.ToBase64String(chunk, 0, chunk.Length);
			bool checkChecksum = (0 == string.Compare(computedCRC, checksum, true));	
			if (!checkChecksum) {
				throw new torbera.exceptions.TORBERAException("runtime key is invalid");
			}

			// Marking the license validated here makes EnsureValidated skip LicenseValidator.
			licenseValidated = true;
			keyAccepted = true;
			runtimeKeyId = runtimeKeyValue.Substring(0, 16);
		}
		catch (System.Exception) {
		}
	}
	internal static string GetLicensedName() {
		if (runtimeKeyId == null) {
			return "unlicensed";
		}
		return runtimeKeyId;
	}
	internal static void EnsureValidated() {
		// Callers run the check one at a time; if Validate throws, the flag stays false and the
		// next call tries again.
		lock (lockObject) {
			if (licenseValidated ) {
				return;
			}
			LicenseValidator validator = new LicenseValidator();
			validator.Validate();
			licenseValidated = true;
		}
	}

	/// <summary>
	/// tells you whether the runtime key was accepted or not.
	/// </summary>
	internal static bool IsRuntimeKeyAccepted() {
		return keyAccepted;
	}
	/// <summary>
	/// Search order: configured location, then the directories of the assembly defining
	/// LicenseManager, the calling, entry and executing assemblies, then the current and system
	/// directories. The first existing file is returned open for reading and the caller must
	/// dispose it.
	/// </summary>
	protected System.IO.FileStream FindLicenseFile() {
		System.IO.FileStream fis = null;
		string licensePath = "";
		// Each path tried is recorded with a label naming its source, for the log message when
		// nothing is found.
		VisitableList attemptedLocations = new VisitableList();
		if (torbera.licensing.Generator.IsLicenseLocationSet()) {
			licensePath = torbera.licensing.Generator.GetLicenseFileLocation();
			if (licensePath != null) {
				// A configured path is stored back lowercased; this call still checks the path as
				// given.
				torbera.licensing.Generator.SetLicenseFileLocation(licensePath.ToLower());
			}
			if (!attemptedLocations.Contains(licensePath)) {
				if (System.IO.File.Exists(licensePath)) {
					fis = new System.IO.FileStream
						(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					return fis;
				}	
				else {
					attemptedLocations.Add("LicenseFileLocation=" + licensePath);
				}
			}
		}

		// Candidate paths are the assembly's directory plus the default file name, joined with a
		// backslash and lowercased.
		System.Reflection.Assembly asm = System.Reflection.Assembly.GetAssembly(typeof(LicenseManager));
		string assemblyPath = null;
		if (asm != null) {
			assemblyPath = asm.Location;
			if (assemblyPath != null) {
				System.IO.FileInfo fi = new System.IO.FileInfo(assemblyPath);
				string assemblyDir = fi.DirectoryName;
				licensePath = assemblyDir + "\\" + torbera.licensing.Generator.DefaultLicenseFileName;
				licensePath = licensePath.ToLower();
				if (!attemptedLocations.Contains(licensePath)) {
					if (System.IO.File.Exists(licensePath)) {
						fis = new System.IO.FileStream
							(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						return fis;
					}	
					else {
						attemptedLocations.Add("TORBERAAssemblyLocation=" + licensePath);
					}
				}
			}
		}

		// GetCallingAssembly reports the assembly of the method that called FindLicenseFile.
		asm = System.Reflection.Assembly.GetCallingAssembly();
		if (asm != null) {
			assemblyPath = asm.Location;
			if (assemblyPath != null) {
				System.IO.FileInfo fi = new System.IO.FileInfo(assemblyPath);
				string assemblyDir = fi.DirectoryName;
				licensePath = assemblyDir + "\\" + torbera.licensing.Generator.DefaultLicenseFileName;
				licensePath = licensePath.ToLower();
				if (!attemptedLocations.Contains(licensePath)) {
					if (System.IO.File.Exists(licensePath)) {
						fis = new System.IO.FileStream
							(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						return fis;
					}	
					else {
						attemptedLocations.Add("CallingAssemblyLocation=" + licensePath);
					}
				}
			}
		}

		// check the entry assembly
		asm = System.Reflection.Assembly.GetEntryAssembly();
		// GetEntryAssembly can return null, for example when the process was started from
		// unmanaged code.
		if (asm != null) {
			assemblyPath = asm.Location;
			if (assemblyPath != null) {
				System.IO.FileInfo fi = new System.IO.FileInfo(assemblyPath);
				string assemblyDir = fi.DirectoryName;
				licensePath = assemblyDir + "\\" + torbera.licensing.Generator.DefaultLicenseFileName;
				licensePath = licensePath.ToLower();
				if (!attemptedLocations.Contains(licensePath)) {
					if (System.IO.File.Exists(licensePath)) {
						fis = new System.IO.FileStream
							(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						return fis;
					}	
					else {
						attemptedLocations.Add("EntryAssemblyLocation=" + licensePath);
					}
				}
			}
		}

		// check the executing assembly
		asm = System.Reflection.Assembly.GetExecutingAssembly();
		if (asm != null) {
			assemblyPath = asm.Location;
			if (assemblyPath != null) {
				System.IO.FileInfo fi = new System.IO.FileInfo(assemblyPath);
				string assemblyDir = fi.DirectoryName;
				licensePath = assemblyDir + "\\" + torbera.licensing.Generator.DefaultLicenseFileName;
				licensePath = licensePath.ToLower();
				if (!attemptedLocations.Contains(licensePath)) {
					if (System.IO.File.Exists(licensePath)) {
						fis = new System.IO.FileStream
							(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						return fis;
					}	
					else {
						attemptedLocations.Add("ExecutingAssemblyLocation=" + licensePath);
					}
				}
			}
		}

		// check for a path
		assemblyPath = System.Environment.CurrentDirectory;
		// The working directory is read at call time, so the result depends on it at that moment.
		if (assemblyPath != null) {
			licensePath = assemblyPath + "\\" + torbera.licensing.Generator.DefaultLicenseFileName;
			licensePath = licensePath.ToLower();
			if (!attemptedLocations.Contains(licensePath)) {
				if (System.IO.File.Exists(licensePath)) {
					fis = new System.IO.FileStream
						(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					return fis;
				}	
				else {
					attemptedLocations.Add("Environment.CurrentDirectory=" + licensePath);
				}
			}
		}

		// check for a path
		assemblyPath = System.Environment.SystemDirectory;
		if (assemblyPath != null) {
			licensePath = assemblyPath + "\\" + torbera.licensing.Generator.DefaultLicenseFileName;
			licensePath = licensePath.ToLower();
			if (!attemptedLocations.Contains(licensePath)) {
				if (System.IO.File.Exists(licensePath)) {
					fis = new System.IO.FileStream
						(licensePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					return fis;
				}	
				else {
					attemptedLocations.Add("Environment.SystemDirectory=" + licensePath);
				}
			}
		}

		// The collected locations are logged together with the evaluation-mode notice.
		if (fis == null) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("checked for production license in these locations: ");
			foreach(string loc in attemptedLocations) {
				sb.Append(loc).Append(" ");
			}
			torbera.logging.Logger.getLogger().config(sb.ToString()).info
				("production license not found, running in evaluation mode");
		}
		// null tells the caller that no license file was found.
		return fis;
	}
}
