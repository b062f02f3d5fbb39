using System;
using Ralsanex.Kernos.Licensing.Data;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// Licence of one unit (the platform or a module), named by its serial number and identifier
	/// as the licence's ExpiryDate entry gives them.
	/// </summary>
	[Serializable]
	public class UnitLicensing : BaseLicensing
	{
		string serialNumber;
		string identifier;


		public UnitLicensing(ExpiryDate expiryDate) : base(expiryDate.Date, expiryDate.Type)
		{
			this.serialNumber = expiryDate.SerialNumber;
			this.identifier = expiryDate.Identifier;
		}


		public string SerialNumber { get { return this.serialNumber; } }

		public string Identifier { get { return this.identifier; } }
	}
}
