namespace Ralsanex.Protocol.RemoteControl.Instrument	{   

	/// <summary>
	/// Contains member ids for the IInstrument system used by the Remote Control protocol
	/// </summary>
	public class MemberIdsRemoteControl
	{
		/// <summary>Membed Id for Bias.</summary>
		public const string Bias = "Bias";
		/// <summary>Membed Id for StandardBias.</summary>
		public const string StandardBias = "StandardBias";
		/// <summary>Membed Id for StandardName.</summary>
		public const string StandardName = "StandardName";
		/// <summary>Membed Id for StandardDate.</summary>
		public const string StandardDate = "StandardDate";
		/// <summary>Membed Id for DaylightBias.</summary>
		public const string DaylightBias = "DaylightBias";
		/// <summary>Membed Id for DaylightName.</summary>
		public const string DaylightName = "DaylightName";
		/// <summary>Membed Id for DaylightDate.</summary>
		public const string DaylightDate = "DaylightDate";
		/// <summary>Membed Id for UserInformation.</summary>
		public const string UserInformation = "UserInformation";
		/// <summary>Membed Id for ConnectionCount.</summary>
		public const string ConnectionCount = "ConnectionCount";
	}	
}
