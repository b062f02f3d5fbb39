namespace Ralsanex.Kernos.Platform.Detection
{
	/// <summary>
	/// Maps a bus address on card 100 with unit 0 to a USB alias, keeping the address's link as
	/// Data1 and its slot as Data2.
	/// </summary>
	internal class RalleLixAddressAlias
	{
		#region Constant

		/// <summary>
		/// Card number that marks an address as an alias, used both to recognize an alias and to
		/// rebuild its address.
		/// </summary>
		private const int AliasMapping_CardId = 100;

		#endregion

		#region Data

		private RalleLixAddressAliasType aliasType;
		private int data1;
		private int data2;

		#endregion

		#region Constructor

		public RalleLixAddressAlias(RalleLixAddressAliasType aliasType, int data1, int data2)
		{
			this.aliasType = aliasType;
			this.data1 = data1;
			this.data2 = data2;
		}

		#endregion

		#region Method

		/// <summary>
		/// Returns null for a null address and for any address that is not on card 100 with unit 0.
		/// </summary>
		public static RalleLixAddressAlias GetAddressAlias(Kernos.IO.RalleLix.Address address)
		{
			if (address != null && address.Card == AliasMapping_CardId && address.Unit == 0)
			{
				return new RalleLixAddressAlias(RalleLixAddressAliasType.USB, address.Link, address.Slot);
			}

			return null;
		}

		/// <summary>
		/// Builds an address from card 100, Data1, the alias type's integer value and Data2, in
		/// that constructor argument order.
		/// </summary>
		public Kernos.IO.RalleLix.Address GetRalleLixAddress()
		{
			return new Kernos.IO.RalleLix.Address(AliasMapping_CardId, data1, (int)aliasType, data2);
		}

		#endregion

		#region Property

		public RalleLixAddressAliasType AliasType
		{
			get
			{
				return aliasType;
			}
		}

		public int Data1
		{
			get
			{
				return data1;
			}
		}

		public int Data2
		{
			get
			{
				return data2;
			}
		}

		#endregion

	}
}
