/*
 * Enumerates power units; dB is the zero default value.
 */
namespace Ralsanex.Umm
{
	internal enum PowerUnit
	{
		dB,
		dBm,
		Watt,
		WattRatio,
	}
}
