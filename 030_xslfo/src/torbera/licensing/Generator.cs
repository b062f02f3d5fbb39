namespace torbera.licensing {
	public sealed class Generator {
		/// <summary>Name of license file</summary>
		internal static readonly string DefaultLicenseFileName = "torbera.lic";

		private static string licenseFilePath = DefaultLicenseFileName;

		private static bool _locationSet = false;

		public static string LicenseFileLocation {
			get {
				return GetLicenseFileLocation();
			}
			set {
				SetLicenseFileLocation(value);
			}
		}

		internal static bool IsLicenseLocationSet() {
			return _locationSet;
		}

		internal static string GetLicenseFileLocation() {
			return licenseFilePath;
		}

		internal static void SetLicenseFileLocation(string location) {
			_locationSet = true;
			licenseFilePath = location;
		}

		/// <summary>
		/// set the runtime key for this machine
		/// </summary>
		/// <param name="secret"></param>
		public static void setRuntimeKey(string secret) {
			LicenseManager.SetRuntimeKey(secret);
		}

		/// <summary>
		/// gets the current version of the application
		/// </summary>
		public static string GetVersion() {
			return DocumentIdGenerator.GetVersionNumber();
		}
	}
}
