using System;
using Ralsanex.Kernos.Licensing.Data;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// The platform's licence as read from the unit's licensing storage, with the record of what
	/// the same licence grants beside it.
	/// </summary>
	[Serializable]
	public class UnitStorageLicensingInformation : UnitLicensing
	{
		object record;


		public UnitStorageLicensingInformation(ExpiryDate expiryDate, object record) : base(expiryDate)
		{
			this.record = record;
		}


		public object Record { get { return this.record; } }
	}
}
