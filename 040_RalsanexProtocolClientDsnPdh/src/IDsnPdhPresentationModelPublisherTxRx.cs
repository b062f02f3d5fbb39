using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Combines the Tx and Rx publishers with the report, spare-bits, adaptive-content and
    /// fractional report providers, so that one object can serve both directions.
    /// </summary>
    public interface IDsnPdhPresentationModelPublisherTxRx : IDsnPdhPresentationModelPublisherTx, IDsnPdhPresentationModelPublisherRx,
        IDsnPdhTxRxSetupReportModelProvider, ISpareBitsModelProvider, IDsnPdhFeatureAdaptiveContentModelProvider,
        IDs0FractionalConfigurationReportModelProvider, IE0FractionalConfigurationReportModelProvider
    {
        #region Methods - Public

        /// <summary>
        /// Write-only hook through which the persistent settings browser is injected.
        /// </summary>
        ITADsnPdhPersistentSettings DsnPdhPersistentSettingsBrowser { set; }

        /// <summary>
        /// Write-only switch that selects whether the persistent settings are used.
        /// </summary>
        bool UseDsnPdhPersistentSettings { set; }
        
        #endregion
    }
}
