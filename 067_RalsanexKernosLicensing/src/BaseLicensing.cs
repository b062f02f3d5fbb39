using System;
using Ralsanex.Kernos.Licensing.Data;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// Expiry date and expiry type that a verified licence gives a unit.
	/// </summary>
	[Serializable]
	public class BaseLicensing
	{
		DateTime expiryDate;
		ExpiryDateType expiryDateType;


		public BaseLicensing(DateTime expiryDate, ExpiryDateType expiryDateType)
		{
			this.expiryDate = expiryDate;
			this.expiryDateType = expiryDateType;
		}


		public DateTime ExpiryDate { get { return this.expiryDate; } }

		public ExpiryDateType ExpiryDateType { get { return this.expiryDateType; } }
	}
}
