/*
 * Combines the Tx and Rx publisher contracts with the setup-report, spare-bit, adaptive-content
 * and DS0/E0 fractional report providers. The result is the single type that a two-direction
 * publisher implements.
 */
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
    public interface IDsnPdhPresentationModelPublisherTxRx : IDsnPdhPresentationModelPublisherTx, IDsnPdhPresentationModelPublisherRx,
        IDsnPdhTxRxSetupReportModelProvider, ISpareBitsModelProvider, IDsnPdhFeatureAdaptiveContentModelProvider,
        IDs0FractionalConfigurationReportModelProvider, IE0FractionalConfigurationReportModelProvider
    {
        // The members that several of the bases above declare, named once here for the publishers' callers (052).
        new IModelID Ds1StatisticRxID { get; }
        /// <summary>
        /// A declaration with new hides the base ones, so access through this interface is not
        /// ambiguous. A class with one public property of this name and type implicitly satisfies
        /// this declaration and every base declaration at once.
        /// </summary>
        new IModelID Ds3StatisticRxID { get; }
        new IDsnPdhCapabilities DsnPdhCapabilities { get; set; }
        new IModelID DsnPdhSetupID { get; }
        new IModelID DsnPdhSetupRxID { get; }
        new IModelID DsnPdhSetupTxID { get; }
        new IModelID E1StatisticRxID { get; }
        new IModelID E2StatisticRxID { get; }
        new IModelID E3StatisticRxID { get; }
        new IModelID E4StatisticRxID { get; }
        new IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }

        #region Methods - Public

        ITADsnPdhPersistentSettings DsnPdhPersistentSettingsBrowser { set; }

        /// <summary>
        /// Set-only flag that is configured on the publisher alongside
        /// DsnPdhPersistentSettingsBrowser and cannot be read back through this interface.
        /// </summary>
        bool UseDsnPdhPersistentSettings { set; }
        
        #endregion
    }
}
