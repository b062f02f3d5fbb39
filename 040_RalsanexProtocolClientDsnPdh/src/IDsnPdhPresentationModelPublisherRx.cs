/*
 * Declares the receive-side DSN/PDH publisher contract. It gathers every Rx model provider that
 * the alarm, error, zoom-in, auto-detect, spare-bit and framing screens look up, and adds calls
 * that publish and set up Rx model IDs, processors and models from an IDsnPdhAdaptiveContent. The
 * matching unpublish and cleanup calls take no argument, so undoing them relies on state the
 * implementation kept from the earlier calls.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Several bases declare the same member. IE1AlarmsModelProvider and IE1ErrorsModelProvider
    /// both declare E1StatisticRxID, and several providers declare
    /// LayerAndMappingGlobalizationProcessor. Reading such a member through this type alone is
    /// ambiguous in C#, so a caller casts to one base or uses
    /// IDsnPdhPresentationModelPublisherTxRx.
    /// </summary>
    public interface IDsnPdhPresentationModelPublisherRx : IDsnPdhPresentationModelPublisher,
        ISpareBitsRxModelProvider, IRxFramingConfigurationModelProvider, IDsnSignalAutoDetectModelProvider,
        IE3E2AlarmsErrorsZoomInBoxModelProvider, IE3E2AlarmsErrorsZoomInModelProvider,
        IE4AlarmsErrorsZoomInModelProvider, IE4AlarmsErrorsZoomInBoxModelProvider,
        IE4E3E2AlarmsErrorsZoomInBoxModelProvider, IE4E3E2AlarmsErrorsZoomInModelProvider,
        IE4AlarmsErrorsModelProvider, IE4AlarmsModelProvider, IE4ErrorsModelProvider,
        IE2AlarmsErrorsModelProvider,
        IDS3AlarmsErrorsZoomInModelProvider, IDS3AlarmsErrorsModelProvider, IDS3AlarmsModelProvider, IDS3ErrorsModelProvider,
        IDS1AlarmsErrorsZoomInModelProvider, IDS1AlarmsErrorsModelProvider, IDS1AlarmsModelProvider, IDS1ErrorsModelProvider,
        IE1AlarmsErrorsZoomInModelProvider, IE1AlarmsErrorsModelProvider, IE1AlarmsModelProvider, IE1ErrorsModelProvider,
        IE3AlarmsErrorsZoomInModelProvider, IAlarmErrorModelProvider,
        IE3AlarmsErrorsModelProvider, IE3AlarmsModelProvider, IE3ErrorsModelProvider
    {
        #region Methods - Public

        void PublishDsnPdhRxModelIDs(IDsnPdhAdaptiveContent content);

        void PublishDsnPdhRxProcessors(IDsnPdhAdaptiveContent content);

        void UnpublishDsnPdhRxModelIDs();
        void UnpublishDsnPdhRxProcessors();

        void SetupDsnPdhRxModels(IDsnPdhAdaptiveContent content);

        void CleanupDsnPdhRxModels();
        
        /// <summary>
        /// Set-only: the implementation receives the Rx browser, and callers cannot read it back
        /// through this interface.
        /// </summary>
        ITFDsnPdhBrowserRx DsnPdhRxBrowser { set; }

        #endregion
    }
}
