/*
 * Declares enum, view and model-provider contracts for the telecom client's physical-interface,
 * muxed-channel, test-report, port-status, signal-structure and decoupled-scenario screens. View
 * interfaces expose list, text, boolean and incremental items for presenters to fill, and model
 * providers expose IModelID keys and nested providers. Most screens come as a control view and a
 * report view with overlapping members. Tx and Rx variants differ only in which side carries
 * hop/lop or SONET/SDH setup members. No behaviour or state lives here; implementers supply it
 * all.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Protocol.Client.Framework.Types;

using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// No explicit values are given, so Enabled is 0 and Disabled is 1; reordering the members
    /// changes any stored integer.
    /// </summary>
    public enum SdtPassFailVerdict
    {
        Enabled,
        Disabled
    };

    /// <summary>
    /// Adds through-mode items to the shared physical interface control view: list items for
    /// termination, line coding selection and framing, and plain text items for frequency and
    /// offset.
    /// </summary>
    public interface IThroughPhysicalInterfaceConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem Termination { get; }
        IListViewItem SelectionLineCoding { get; }
        ITextViewItem Frequency { get; }
        ITextViewItem Offset { get; }
        IListViewItem Framing { get; }
    }

    /// <summary>
    /// Inherits the control view base, not a report base, so an implementer must supply every
    /// member of IPhysicalInterfaceConfigurationControlView as well as these read-only items.
    /// </summary>
    public interface IThroughPhysicalInterfaceConfigurationReportView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem Termination { get; }
        IListViewItem LineCoding { get; }
        IListViewItem Framing { get; }
    }

    /// <summary>
    /// Extends the through control view with a single LBO list item; the report counterpart below
    /// does the same for the report view.
    /// </summary>
    public interface IThroughDsnPhysicalInterfaceConfigurationControlView : IThroughPhysicalInterfaceConfigurationControlView
    {
        IListViewItem LBO { get; }
    }
    
    public interface IThroughDsnPhysicalInterfaceConfigurationReportView : IThroughPhysicalInterfaceConfigurationReportView
    {
        IListViewItem LBO { get; }
    }
    
    /// <summary>
    /// UpdateLayout takes the DsnPdhMapping so the implementation can rearrange the channel label
    /// and entry items for that mapping.
    /// </summary>
    public interface IThroughDSnPDHMuxedAppControlView : IDsnPdhMuxedAppControlView
    {
        ITextViewItem ChannelLabel { get; }
        ITextViewItem ChannelEntry { get; }
        void UpdateLayout(DsnPdhMapping mappingType);
    }
    
    /// <summary>
    /// Holds fractional DS0 and E0 sub-report views next to write-only flags that add or drop each
    /// section.
    /// </summary>
    public interface IThroughDSnPDHMuxedReportView : IDsnPdhMuxedReportView
    {
        ITextViewItem ChannelEntry { get; }
        void UpdateLayout(DsnPdhMapping mappingType);
        
        IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView { get; }
        /// <summary>
        /// Write-only, so a presenter can set the flag but cannot read the current state back
        /// through this interface.
        /// </summary>
        bool AddDs0Section { set; }

        IE0FractionalConfigurationReportView E0FractionalConfigurationReportView { get; }
        bool AddE0Section { set; }
    }

    /// <summary>
    /// Groups read-only items for bit error, monitored defect, SDT and synchronization settings, so
    /// the report section can show a whole test configuration.
    /// </summary>
    public interface ITestConfigReportSectionView : IApplicationViewContent
    {
        IListViewItem BitErrorVerdictViewItem { get; }
        ITextViewItem BitErrorBerThresholdViewItem { get; }
        IListViewItem MonitoredDefectViewItem { get; }
        ITextViewItem SdtNoDefectTimeViewItem { get; }
        IListViewItem SdtVerdictViewItem { get; }
        ITextViewItem SdtThresholdViewItem { get; } 
        IListViewItem ReiLComputationMethodViewItem { get; }
        /// <summary>
        /// The only boolean item in this section; every other member is a list or text item.
        /// </summary>
        IBooleanViewItem OverwriteSTS1FixedStuffColumnsViewItem { get; }
        IListViewItem SynchronizationStatusMessageViewItem { get; }

        /// <summary>
        /// The single flag passed here is the only layout input this interface offers.
        /// </summary>
        void UpdateLayout(bool showTableOther);
    }

    public interface ITxPerPortStatusLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// The fully qualified type name ties PortPosition to the Connectors namespace, whatever
        /// other imported namespaces declare.
        /// </summary>
        Ralsanex.Protocol.Client.Connectors.PortPosition TxPortPosition { get; }
    }

    public interface ITxElectricalTransportPerPortStatusModelProvider : IPerPortStatusModelProvider
    {
        IModelID InterfaceSetupTxID { get; }
    }

    /// <summary>
    /// Matches the electrical provider above and adds an ID for optical connector injection.
    /// </summary>
    public interface ITxOpticalTransportPerPortStatusModelProvider : IPerPortStatusModelProvider
    {
        IModelID InterfaceSetupTxID { get; }
        IModelID OpticalConnectorInjectionID { get; }
    }

    /// <summary>
    /// Offers line coding twice: a text item for display and a list item for selection, which the
    /// implementer chooses between.
    /// </summary>
    public interface ITxDsnPhysicalConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem LBO { get; }
        ITextViewItem FieldDisplayLineCoding { get; }
        IListViewItem SelectionLineCoding { get; }
        ITextViewItem Frequency { get; }
        /// <summary>
        /// Offset is an incremental text item here, while the through views use a plain text item.
        /// </summary>
        IIncrementalTextViewItem Offset { get; }
        IListViewItem Framing { get; }
    }

    /// <summary>
    /// Same as the DSn transmit view but without the LBO item.
    /// </summary>
    public interface ITxPdhPhysicalConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        ITextViewItem FieldDisplayLineCoding { get; }
        IListViewItem SelectionLineCoding { get; }
        ITextViewItem Frequency { get; }
        IIncrementalTextViewItem Offset { get; }
        IListViewItem Framing { get; }
    }

    /// <summary>
    /// Has no line coding or framing items, only LBO, frequency and offset.
    /// </summary>
    public interface ITxDualRxPhysicalConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem LBO { get; }
        ITextViewItem Frequency { get; }
        IIncrementalTextViewItem Offset { get; }
    }

    /// <summary>
    /// Adds model IDs for connector and interface setup and a processor for globalized interface
    /// names.
    /// </summary>
    public interface IThroughSignalStructureAreaModelProvider : ISignalStructureAreaModelProvider
    {
        IModelID ConnectorSetupID { get; }
        IModelID InterfaceSetupID { get; }
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor { get; }
    }

    /// <summary>
    /// Internal and setter-only: a presenter can push strings into the report but cannot read them
    /// back.
    /// </summary>
    interface IThroughSignalStructureAreaReportView : IApplicationViewContent
    {
        /// <summary>
        /// The same five text setters and two flags appear in the editable view below; only the
        /// base interface differs.
        /// </summary>
        string ConnectorText { set; }
        string RateText { set; }
        string Mapping1Text { set; }
        string Mapping2Text { set; }
        string Mapping3Text { set; }

        /// <summary>
        /// Write-only flags for whether the second and third mapping rows are used.
        /// </summary>
        bool UseMapping3 { set; }
        bool UseMapping2 { set; }
    }

    /// <summary>
    /// Editable counterpart of the report view above, built on ISignalStructureAreaView.
    /// </summary>
    interface IThroughSignalStructureAreaView : ISignalStructureAreaView
    {
        string ConnectorText { set; }
        string RateText { set; }
        string Mapping1Text { set; }
        string Mapping2Text { set; }
        string Mapping3Text { set; }

        bool UseMapping3 { set; }
        bool UseMapping2 { set; }
    }

    /// <summary>
    /// Transmitter excluding rx configuration - overridden for hop/ lop
    /// </summary>
    public interface ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider : ISonetDsnDecoupledScenarioParameterSettingsModelProvider
    {
        /// <summary>
        /// Only the receive side gets a hop/lop model provider in this Tx-DSn, Rx-SONET pairing.
        /// </summary>
        IHopLopRxInterfaceConfigurationModelProvider RxHopLopInterfaceModelProvider { get; }
    }

    /// <summary>
    /// Transmitter excluding rx configuration - overridden for hop/ lop
    /// </summary>
    interface ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView : ISonetDsnDecoupledScenarioParameterSettingsView
    {

        /// <summary>
        /// View side of the same pairing: a single hop/lop control view for receive.
        /// </summary>
        IHopLopInterfaceConfigurationControlView RxHopLopControlView { get; }
    }


    public interface ITxDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider : ISonetDsnDecoupledSignalStructureAreaModelProvider
    {
        /// <summary>
        /// Exposes the SONET/SDH setup ID only for receive, matching the receive-only hop/lop
        /// members.
        /// </summary>
        IModelID SonetSdhSetupRxID { get; }

    }

    /// <summary>
    /// Transmitter excluding rx configuration - overridden for hop/ lop
    /// </summary>
    public interface ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsModelProvider : ISonetDsnDecoupledScenarioParameterSettingsModelProvider
    {
        /// <summary>
        /// Mirror of the pairing above: only the transmit side carries a hop/lop provider.
        /// </summary>
        IHopLopTxInterfaceConfigurationModelProvider TxHopLopInterfaceModelProvider { get; }
    }

    /// <summary>
    /// Transmitter excluding rx configuration - overridden for hop/ lop
    /// </summary>
    interface ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsView : ISonetDsnDecoupledScenarioParameterSettingsView
    {
        IHopLopInterfaceConfigurationControlView TxHopLopControlView { get; }
    }

    public interface ITxSonetDsnRxDsnDecoupledSignalStructureAreaModelProvider : ISonetDsnDecoupledSignalStructureAreaModelProvider
    {
        IModelID SonetSdhSetupTxID { get; }

    }
    
    /// <summary>
    /// Transmitter excluding rx configuration - overridden for hop/ lop
    /// </summary>
    public interface ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider : ISonetDsnDecoupledScenarioParameterSettingsModelProvider
    {
        /// <summary>
        /// When both sides are SONET, both transmit and receive hop/lop providers are exposed.
        /// </summary>
        IHopLopTxInterfaceConfigurationModelProvider TxHopLopInterfaceModelProvider { get; }
        IHopLopRxInterfaceConfigurationModelProvider RxHopLopInterfaceModelProvider { get; }
    }

    /// <summary>
    /// Transmitter excluding rx configuration - overridden for hop/ lop
    /// </summary>
    interface ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsView : ISonetDsnDecoupledScenarioParameterSettingsView
    {
        IHopLopInterfaceConfigurationControlView TxHopLopControlView { get; }
        IHopLopInterfaceConfigurationControlView RxHopLopControlView { get; }
    }

    /// <summary>
    /// Exposes SONET/SDH setup IDs for both directions, joining the Tx-only and Rx-only signal
    /// structure providers above.
    /// </summary>
    public interface ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider : ISonetDsnDecoupledSignalStructureAreaModelProvider
    {
        IModelID SonetSdhSetupTxID { get; }
        IModelID SonetSdhSetupRxID { get; }
    }
}
