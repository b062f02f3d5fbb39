/*
 * Shared enums for MTP analysis: pixel tags for selection matrices, core circle tone, whether
 * diagonal neighbours are included, and scratch tone.
 */
namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
	/// <summary>
	/// Tags below PixelNotSelected (120) are treated as background by the labeling; dark and white
	/// selected pixels are 128 and 129.
	/// </summary>
	internal enum PixelTag
	{
		VeryDarkPixel = 40,
		VeryWhitePixel = 41,

		ZoneAroundVeryDarkPixel = 30,
		ZoneAroundVeryWhitePixel = 31,

		PixelNotSelected = 120,

		DarkSelectedPixel = 128,
		WhiteSelectedPixel = 129,

		ZoneAroundDarkSelectedPixel = 64,
		ZoneAroundWhiteSelectedPixel = 65,

        DoNotAnalyze = 35
    }

    internal enum CoreCircleColor
    {
        CoreCicleColorUknown = 0,
        CoreCicleDark = 1,
        CoreCicleWhite = 2
    }

    internal enum Diagonals
    {
        With,
        Without
    }

    internal enum ScratchTone
    {
        Uknown = 0,
        White = 1,
        Dark = 2
    }
}
