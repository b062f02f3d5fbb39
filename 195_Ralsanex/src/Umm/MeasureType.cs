/*
 * Enumerates measurement kinds; None, the zero value, is the default.
 */
namespace Ralsanex.Umm
{
	internal enum MeasureType
	{
		None,
		FasTest,
		ORL,
		InsertionLoss,
		PM,
		PMCertification,
		PPM,
		OPM,
		CD,
		PMD,
		OSA,
		OTDR,
	}
}
