/*
 * Extends the base publisher for the transmit direction, adding the Tx interface configuration
 * provider and a set-only transmit browser. Several contracts it lists are already inherited
 * through ISonetSdhModelPublisher, so repeating them adds nothing.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    public interface ISonetSdhModelPublisherTx : ISonetSdhModelPublisher, ITraceLabelTxRxSetupModelProvider, ITraceLabelTxSetupModelProvider, ITraceLabelResultModelProvider, ITraceLabelRxSetupModelProvider, IOhOverrideGeneralStatusModelProvider, IHopLopTxInterfaceConfigurationModelProvider, IModelPublisher
    {
        ITFSonetSdhBrowserTx SonetSdhTxBrowser { set; }

        /// <summary>
        /// The methods come in pairs for IDs, processors and models. The Publish and Setup halves
        /// take the adaptive content, while the Unpublish and Cleanup halves take no argument.
        /// </summary>
        void PublishTxSonetSdhAndLopTypeChangeModelIDs(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent);
        void UnpublishTxSonetSdhAndLopTypeChangeModelIDs();

        void PublishTxSonetSdhAndLopTypeChangeModelProcessors(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent);
        void UnpublishTxSonetSdhAndLopTypeChangeProcessors();

        void SetupTxSonetSdhAndLopTypeChangeModels(ISonetSdhAndLopTypeChangeAdaptiveContent sonetSdhAdaptiveContent);
        void CleanupTxSonetSdhAndLopTypeChangeModels();
    }
}
