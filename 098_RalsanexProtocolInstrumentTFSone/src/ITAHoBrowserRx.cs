/*
 * Groups the Ho receive browsers: the Fg receive view and the Tcm receive view.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAHoBrowserRx : IBrowser
	{
		ITAHoRx Fg
		{
			get;
		}

		ITATcmHoRx Tcm
		{
			get;
		}
	}
}
