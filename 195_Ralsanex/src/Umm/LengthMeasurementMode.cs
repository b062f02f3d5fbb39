/*
 * Enumerates length measurement modes; None is the zero default value.
 */
namespace Ralsanex.Umm
{
	internal enum LengthMeasurementMode
	{
		None,
		Manual,
		Otdr,
		SheathMarking,
		FasTest,
	}
}
