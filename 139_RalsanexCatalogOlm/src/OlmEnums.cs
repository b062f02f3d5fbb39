namespace Ralsanex.Catalog.Olm
{
	public class OlmEnums
	{
		/// <summary>
		/// Converts the OTDR.SplitterRatio to a Ralsanex.Otdr.Helper.SplitterRatio.
		/// </summary>
		public static Ralsanex.Otdr.Helper.SplitterRatio ConvertSplitterRatio(int ratio)
		{
			// 2 to 128 map to the matching ratio and 0 maps to EUnknown. Any other number,
			// negative or not a power of two, gives ENone, so ENone and EUnknown are told apart
			// here.
			switch (ratio)
			{
				case 2:
					return Ralsanex.Otdr.Helper.SplitterRatio.ETwo;
				case 4:
					return Ralsanex.Otdr.Helper.SplitterRatio.EFour;
				case 8:
					return Ralsanex.Otdr.Helper.SplitterRatio.EEight;
				case 16:
					return Ralsanex.Otdr.Helper.SplitterRatio.ESixteen;
				case 32:
					return Ralsanex.Otdr.Helper.SplitterRatio.EThirtyTwo;
				case 64:
					return Ralsanex.Otdr.Helper.SplitterRatio.ESixtyFour;
				case 128:
					return Ralsanex.Otdr.Helper.SplitterRatio.EOneTwentyEight;
				case 0:
					return Ralsanex.Otdr.Helper.SplitterRatio.EUnknown;
				default:
					return Ralsanex.Otdr.Helper.SplitterRatio.ENone;
			}
		}

		/// <summary>
		/// Converts the Ralsanex.Otdr.Helper.SplitterRatio to a OTDR.SplitterRatio.
		/// </summary>
		public static int ConvertSplitterRatio(Ralsanex.Otdr.Helper.SplitterRatio splitterRatio)
		{
			// EUnknown, ENone and any other value all give 0, so converting ENone back and forth
			// comes out as EUnknown.
			switch (splitterRatio)
			{
				case Ralsanex.Otdr.Helper.SplitterRatio.ETwo:
					return 2;
				case Ralsanex.Otdr.Helper.SplitterRatio.EFour:
					return 4;
				case Ralsanex.Otdr.Helper.SplitterRatio.EEight:
					return 8;
				case Ralsanex.Otdr.Helper.SplitterRatio.ESixteen:
					return 16;
				case Ralsanex.Otdr.Helper.SplitterRatio.EThirtyTwo:
					return 32;
				case Ralsanex.Otdr.Helper.SplitterRatio.ESixtyFour:
					return 64;
				case Ralsanex.Otdr.Helper.SplitterRatio.EOneTwentyEight:
					return 128;
				default:
					return 0;
			}
		}
	}
}
