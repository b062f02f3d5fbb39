/*
 * Test mode codes 0 to 4. They differ from ETestMode2, so a cast between the two enums changes the
 * meaning.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	public enum ETestMode
	{
		TestModeCoupled = 0,
		TestModeThroughMode = 1,
		TestModeDualRx = 2,
		TestModeDecoupled = 3,
		TestModeNiCsuEmulation = 4,
	}
}
