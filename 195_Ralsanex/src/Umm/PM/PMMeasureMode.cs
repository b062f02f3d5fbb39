/*
 * Enumerates measure modes; AbsolutePower is the zero default value.
 */
namespace Ralsanex.Umm.PM
{
	internal enum PMMeasureMode
	{
		AbsolutePower,
		RelativePower,
		InsertionLoss,
	}
}
