/*
 * Lists the allowed DS1 and DS3 framing values, each paired with its localized display text, for
 * use as ValidListReference choice lists.
 */
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// Five DS1 framings are added, Unframed included.
	/// </summary>
	public class ValidListReferenceDsnPdhDs1Framing : ValidListReference<Ds1Framing>
	{
		public ValidListReferenceDsnPdhDs1Framing()
		{
			Add(Ds1Framing.ExtendedSuperframe, LanguageResources.Ds1FramingExtendedSuperframe);
			Add(Ds1Framing.Slc96, LanguageResources.Ds1FramingSlc96);
			Add(Ds1Framing.Superframe, LanguageResources.Ds1FramingSuperframe);
			Add(Ds1Framing.T1Daly, LanguageResources.Ds1FramingT1Daly);
			Add(Ds1Framing.Unframed, LanguageResources.Ds1FramingUnframed);
		}
	}

	/// <summary>
	/// DS3 offers three choices; a Ds3Framing value that is not added here is not in this list.
	/// </summary>
	public class ValidListReferenceDsnPdhDs3Framing : ValidListReference<Ds3Framing>
	{
		public ValidListReferenceDsnPdhDs3Framing()
		{
			Add(Ds3Framing.CBitParity, LanguageResources.Ds3FramingCBitParity);
			Add(Ds3Framing.M13, LanguageResources.Ds3FramingM13);
			Add(Ds3Framing.Unframed, LanguageResources.Ds3FramingUnframed);
		}
	}
}
