/*
 * Joins the Tx and Rx setup report providers and the statistic providers, adds the combined setup
 * model ID, and hands out the DS0 and E0 fractional report providers as separate objects.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// properties defined by this class might not all be available depending on the DSN/PDH configuration.
    /// </summary>
    public interface IDsnPdhTxRxSetupReportModelProvider : IDsnPdhTxSetupReportModelProvider, IDsnPdhRxSetupReportModelProvider,
        IDsnPdhTxRxStatisticModelProvider, IDsnPdhTxStatisticModelProvider
    {
        #region Properties - Public

        /// <summary>
        /// IDsnPdhPresentationModelPublisherTxRx also redeclares this with new, so one property on
        /// the publisher satisfies both.
        /// </summary>
        IModelID DsnPdhSetupID { get; }
        
        IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider { get; }

        IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider { get; }

        #endregion
    }
}
