/*
 * Base for the SONET/SDH receive and transmit browsers. It adds a setup control to the setup-ID
 * browser and IBrowser contracts it inherits.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhBrowser.
	/// </summary>
	public interface ITFSonetSdhBrowser : ITFSetupIDBrowser, IBrowser
	{
		IDbSonetSdhSetupCtrl Setup
		{
			get;
		}
	}
}
