/*
 * Set-only configuration that hands a publisher its collaborators: the clock sync model browser,
 * the clock sync, test case and external timing Rx and Tx browsers, and the interface
 * capabilities. These values can be injected through this interface but never read back through
 * it.
 */
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncModelPublisherConfiguration
    {
        IClockSyncModelBrowser ClockSyncModelBrowser { set; }
        IClockSync ClockSyncBrowser { set; }
        ITATestCaseHandler TestCaseBrowser { set; }
        ITAExternalTimingRx ExternalTimingRxBrowser { set; }
        ITAExternalTimingTx ExternalTimingTxBrowser { set; }
        IInterfaceCapabilities InterfaceCapabilities { set; }
    }
}
