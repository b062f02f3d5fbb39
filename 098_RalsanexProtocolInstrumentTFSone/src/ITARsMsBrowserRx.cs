/*
 * Bundles the Rs and Ms receive browsers under one object.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITARsMsBrowserRx : IBrowser
	{
		ITARsRx Rs
		{
			get;
		}

		ITAMsRx Ms
		{
			get;
		}
	}
}
