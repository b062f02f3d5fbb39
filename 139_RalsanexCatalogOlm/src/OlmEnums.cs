/*
 * Converts between integer split counts and SplitterRatio values, in both directions.
 */
namespace Ralsanex.Catalog.Olm
{
	public class OlmEnums
	{
		/// <summary>
		/// Converts the OTDR.SplitterRatio to a SplitterRatio.
		/// </summary>
		public static SplitterRatio ConvertSplitterRatio(int ratio)
		{
			// Only the powers of two from 2 to 128 map to a ratio. Zero gives EUnknown, and any
			// other number, such as 3 or 256, gives ENone.
			switch (ratio)
			{
				case 2:
					return SplitterRatio.ETwo;
				case 4:
					return SplitterRatio.EFour;
				case 8:
					return SplitterRatio.EEight;
				case 16:
					return SplitterRatio.ESixteen;
				case 32:
					return SplitterRatio.EThirtyTwo;
				case 64:
					return SplitterRatio.ESixtyFour;
				case 128:
					return SplitterRatio.EOneTwentyEight;
				case 0:
					return SplitterRatio.EUnknown;
				default:
					return SplitterRatio.ENone;
			}
		}

		/// <summary>
		/// Converts the SplitterRatio to a OTDR.SplitterRatio.
		/// </summary>
		public static int ConvertSplitterRatio(SplitterRatio splitterRatio)
		{
			// EUnknown, ENone and any other value all map to 0. So EUnknown survives a round trip,
			// but ENone goes to 0 and comes back as EUnknown.
			switch (splitterRatio)
			{
				case SplitterRatio.ETwo:
					return 2;
				case SplitterRatio.EFour:
					return 4;
				case SplitterRatio.EEight:
					return 8;
				case SplitterRatio.ESixteen:
					return 16;
				case SplitterRatio.EThirtyTwo:
					return 32;
				case SplitterRatio.ESixtyFour:
					return 64;
				case SplitterRatio.EOneTwentyEight:
					return 128;
				default:
					return 0;
			}
		}
	}
}
