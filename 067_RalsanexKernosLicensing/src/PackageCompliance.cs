using System;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// A package to check; LicenseManager.IsPackageCompliant sets Compliant.
	/// </summary>
	[Serializable]
	public class PackageCompliance
	{
		string softwareProductShortName;
		int licensingSystemVersion;
		DateTime releaseDate;
		bool compliant;


		public PackageCompliance(string softwareProductShortName, int licensingSystemVersion, DateTime releaseDate, bool compliant)
		{
			this.softwareProductShortName = softwareProductShortName;
			this.licensingSystemVersion = licensingSystemVersion;
			this.releaseDate = releaseDate;
			this.compliant = compliant;
		}


		public string SoftwareProductShortName { get { return this.softwareProductShortName; } }

		public int LicensingSystemVersion { get { return this.licensingSystemVersion; } }

		public DateTime ReleaseDate { get { return this.releaseDate; } }

		public bool Compliant { get { return this.compliant; } internal set { this.compliant = value; } }
	}
}
