using System;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// An installed software package, as LicenseManager.Apply checks it against the licence.
	/// </summary>
	[Serializable]
	public class Package
	{
		string softwareProductShortName;
		int licensingSystemVersion;
		DateTime releaseDate;


		public string SoftwareProductShortName { get { return this.softwareProductShortName; } set { this.softwareProductShortName = value; } }

		public int LicensingSystemVersion { get { return this.licensingSystemVersion; } set { this.licensingSystemVersion = value; } }

		public DateTime ReleaseDate { get { return this.releaseDate; } set { this.releaseDate = value; } }
	}
}
