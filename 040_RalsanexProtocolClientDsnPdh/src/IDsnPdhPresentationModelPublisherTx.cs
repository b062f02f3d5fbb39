/*
 * Declares the transmit-side counterpart of the Rx publisher. It adds the spare-bit and framing Tx
 * providers and the same publish, setup, unpublish and cleanup shape for Tx model IDs and
 * processors built from IDsnPdhAdaptiveContent.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// IDsnPdhPresentationModelPublisherTx
    /// DSN/PDH Tx Presentation model publisher.
    /// </summary>
    public interface IDsnPdhPresentationModelPublisherTx : IDsnPdhPresentationModelPublisher,
        ISpareBitsTxModelProvider, ITxFramingConfigurationModelProvider
    {
        #region Methods - Public

        void PublishDsnPdhTxModelIDs(IDsnPdhAdaptiveContent content);

        void PublishDsnPdhTxProcessors(IDsnPdhAdaptiveContent content);

        void UnpublishDsnPdhTxProcessors();

        void UnpublishDsnPdhTxModelIDs();

        void SetupDsnPdhTxModels(IDsnPdhAdaptiveContent content);

        void CleanupDsnPdhTxModels();
        
        /// <summary>
        /// This and GlobalInjectionModelBrowser are set-only dependencies handed to the publisher,
        /// and nothing on this interface exposes them again.
        /// </summary>
        ITFDsnPdhBrowserTx DsnPdhTxBrowser { set; }        

        IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { set; }

        #endregion
    }
}
