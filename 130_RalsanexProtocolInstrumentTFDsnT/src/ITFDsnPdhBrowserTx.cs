/*
 * Transmit-direction browser that offers one Tx test area for each signal, Ds1, Ds3 and E1 through
 * E4, on top of the shared setup controller.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITFDsnPdhBrowserTx : ITFDsnPdhBrowser
    {
        #region Properties

        ITADs1Tx Ds1 { get; }

        ITADs3Tx Ds3 { get; }

        ITAE1Tx E1 { get; }

        ITAE2Tx E2 { get; }

        ITAE3Tx E3 { get; }

        ITAE4Tx E4 { get; }

        #endregion

    }

}
