using System;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// What LicenseManager.GetLicensingInformation reads from the unit's licensing storage.
	/// </summary>
	[Serializable]
	public class LicensingInformation
	{
		BaseLicensing platform;


		public LicensingInformation(BaseLicensing platform)
		{
			this.platform = platform;
		}


		public BaseLicensing Platform { get { return this.platform; } }
	}
}
