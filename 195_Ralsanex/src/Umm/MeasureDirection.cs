/*
 * Enumerates measurement directions; None is the zero default value.
 */
namespace Ralsanex.Umm
{
	internal enum MeasureDirection
	{
		None,
		AtoB,
		BtoA,
		COtoPremises,
		PremisesToCO,
	}
}
