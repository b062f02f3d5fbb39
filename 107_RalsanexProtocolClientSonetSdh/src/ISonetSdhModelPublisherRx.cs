/*
 * Extends the base publisher for the receive direction. It adds Hop and Lop alarm, error, Tcm and
 * zoom-in model providers, the Rx interface configuration provider and a set-only receive browser.
 * Several base contracts are listed again here; interface inheritance merges them, so the
 * repetition adds no members.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    public interface ISonetSdhModelPublisherRx : ISonetSdhModelPublisher, ITraceLabelTxRxSetupModelProvider, ITraceLabelTxSetupModelProvider, ITraceLabelResultModelProvider, ITraceLabelRxSetupModelProvider, IOhOverrideGeneralStatusModelProvider, IHopAlarmsErrorsZoomInModelProvider, IHopAlarmsModelProvider, IHopErrorsModelProvider, IHopTcmAlarmsModelProvider, IHopTcmErrorsModelProvider, ILopAlarmsErrorsZoomInModelProvider, IAlarmErrorModelProvider, ILopAlarmsModelProvider, ILopErrorsModelProvider, ILopTcmAlarmsModelProvider, ILopTcmErrorsModelProvider, IModelPublisher, IHopLopRxInterfaceConfigurationModelProvider
    {
        ITFSonetSdhBrowserRx SonetSdhRxBrowser { set; }

        /// <summary>
        /// Each method that takes an adaptive content is paired with a parameterless Unpublish or
        /// Cleanup method, for IDs, processors and models in turn, mirroring the Tx publisher.
        /// </summary>
        void PublishRxSonetSdhAndLopTypeChangeModelIDs(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent);
        void UnpublishRxSonetSdhAndLopTypeChangeModelIDs();

        void PublishRxSonetSdhAndLopTypeChangeModelProcessors(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent);
        void UnpublishRxSonetSdhAndLopTypeChangeProcessors();

        void SetupRxSonetSdhAndLopTypeChangeModels(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent);
        void CleanupRxSonetSdhAndLopTypeChangeModels();
    }
}
