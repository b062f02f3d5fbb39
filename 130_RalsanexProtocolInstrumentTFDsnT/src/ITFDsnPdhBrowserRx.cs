/*
 * Receive-direction browser that offers one Rx test area for each signal, Ds1, Ds3 and E1 through
 * E4, on top of the shared setup controller.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITFDsnPdhBrowserRx : ITFDsnPdhBrowser
    {
        #region Properties

        ITADs1Rx Ds1 { get; }

        ITADs3Rx Ds3 { get; }

        ITAE1Rx E1 { get; }

        ITAE2Rx E2 { get; }

        ITAE3Rx E3 { get; }

        ITAE4Rx E4 { get; }

        #endregion

    }
}
