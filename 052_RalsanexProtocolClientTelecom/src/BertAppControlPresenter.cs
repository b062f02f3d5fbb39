using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Reporting;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.TelecomExtension.Ftb1.Resources;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TTSonetSdhDsnPdhBert;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes.Ftb1;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes.Ftb1;
using Ralsanex.Protocol.Instrument.FrameworkTypes.FT1Ftb1TSStandard;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Instrument.FrameworkTypes.FT1Ftb1TSStandard.OptionalFunctions;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Utils.Reporting;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.TFConnectorTypes.Ftb1;


namespace Ralsanex.Protocol.Client.Telecom
{
#region BertSummaryView 

    /// <summary>
    /// Summary page contract, internal to this assembly. It combines view item containment, content
    /// and event contracts with the pass/fail, injection, disruption, frequency offset and bit
    /// error rate meter items.
    /// </summary>
    internal interface IBertSummaryView : IApplicationView<IApplicationUIFactory>, IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationViewContent, IApplicationViewEvents
    {
        /// <summary>
        /// Gets the pass/fail BER meter alarm view item.
        /// </summary>
        /// <value>The pass/fail BER meter alarm view item.</value>
        IAlarmViewItem PassFailBerMeter
        {
            get;
        }

        /// <summary>
        /// Gets the pass/fail alarm view item.
        /// </summary>
        /// <value>The pass/fail alarm view item.</value>
        IAlarmViewItem StatusPassFail
        {
            get;
        }

        /// <summary>
        /// Gets the pass/fail SDT alarm view item.
        /// </summary>
        /// <value>The pass/fail SDT alarm view item.</value>
        IAlarmViewItem PassFailSdt
        {
            get;
        }

        /// <summary>
        /// Gets the alarm error appendage view item for pattern loss.
        /// </summary>
        /// <value>The alarm error appendage view item for pattern loss.</value>
        IAlarmErrorAppendageViewItem PatternLoss
        {
            get;
        }

        /// <summary>
        /// Gets the alarm error appendage view item for bit error alarm.
        /// </summary>
        /// <value>The alarm error appendage view item for bit error alarm.</value>
        IAlarmErrorAppendageViewItem BitErrorAlarm
        {
            get;
        }

        /// <summary>
        /// Gets the alarm list view for logger full.
        /// </summary>
        /// <value>The alarm list view for logger full.</value>
        IAlarmListViewViewItem LoggerFull
        {
            get;
        }

        /// <summary>
        /// Sets the injection mode.
        /// </summary>
        /// <value>The injection mode.</value>
        GlobalInjectionMode InjectionMode
        {
            // Set-only. The view receives the injection mode but exposes no way to read it back,
            // so the presenter is the only holder of the current mode.
            set;
        }

        /// <summary>
        /// Set-only visibility switch for the global injection controls. Like InjectionMode it
        /// cannot be queried back from the view.
        /// </summary>
        bool GlobalInjectionVisible
        {
            set;
        }

        /// <summary>
        /// Gets the bit error view item.
        /// </summary>
        /// <value>The bit error view item.</value>
        IListViewItem BitError
        {
            get;
        }

        /// <summary>
        /// Gets the amount view item.
        /// </summary>
        /// <value>The amount view item.</value>
        ITextViewItem Amount
        {
            get;
        }

        /// <summary>
        /// Gets the rate view item.
        /// </summary>
        /// <value>The rate view item.</value>
        ITextViewItem Rate
        {
            get;
        }

        /// <summary>
        /// Gets the inject button view item.
        /// </summary>
        /// <value>The inject button view item.</value>
        IButtonViewItem InjectButton
        {
            get;
        }

        /// <summary>
        /// Boolean item, unlike InjectButton, which is a plain button. This lets the continuous
        /// injection state be toggled on and off, while InjectButton triggers a single action.
        /// </summary>
        IBooleanViewItem ContinuousInjectionButton
        {
            get;
        }
                
        /// <summary>
        /// Gets the status error view item.
        /// </summary>
        /// <value>The status error view item.</value>
        ITextViewItem Status
        {
            get;
        }

        /// <summary>
        /// Gets the start time error view item.
        /// </summary>
        /// <value>The start time error view item.</value>
        ITextViewItem StartTime
        {
            get;
        }

        /// <summary>
        /// Gets the power recovery count error view item.
        /// </summary>
        /// <value>The power recovery count error view item.</value>
        ITextViewItem PowerRecoveryCount
        {
            get;
        }

        /// <summary>
        /// Gets the BER threshold error view item.
        /// </summary>
        /// <value>The BER threshold error view item.</value>
        ITextViewItem BerThreshold
        {
            get;
        }

        /// <summary>
        /// Gets the disruption count error view item.
        /// </summary>
        /// <value>The disruption count error view item.</value>
        ITextViewItem DisruptionCount
        {
            get;
        }

        /// <summary>
        /// Gets the SDT threshold error view item.
        /// </summary>
        /// <value>The SDT threshold error view item.</value>
        ITextViewItem SdtThreshold
        {
            get;
        }

        /// <summary>
        /// Gets the RX freq value error view item.
        /// </summary>
        /// <value>The RX freq value error view item.</value>
        ITextViewItem RxFreqValue
        {
            get;
        }

        /// <summary>
        /// Gets the offset value error view item.
        /// </summary>
        /// <value>The offset value error view item.</value>
        IAlarmViewItem OffsetValue
        {
            // The offset values are alarm items rather than plain text items, unlike RxFreqValue
            // just above. This lets them carry an alarm state in addition to a value.
            get;
        }

        /// <summary>
        /// Gets the max. neg. offset value error view item.
        /// </summary>
        /// <value>The max. neg. offset value error view item.</value>
        IAlarmViewItem MaxNegOffsetValue
        {
            get;
        }

        /// <summary>
        /// Gets the max. pos. offset value error view item.
        /// </summary>
        /// <value>The max. pos. offset value error view item.</value>
        IAlarmViewItem MaxPosOffsetValue
        {
            get;
        }

        /// <summary>
        /// Gets the disruption time total value view item.
        /// </summary>
        /// <value>The disruption time total value view item.</value>
        ITextViewItem DisruptionTimeTotalValue
        {
            get;
        }

        /// <summary>
        /// Gets the disruption time average value view item.
        /// </summary>
        /// <value>The disruption time average value view item.</value>
        ITextViewItem DisruptionTimeAverageValue
        {
            get;
        }

        /// <summary>
        /// Gets the disruption time last value view item.
        /// </summary>
        /// <value>The disruption time last value view item.</value>
        ITextViewItem DisruptionTimeLastValue
        {
            get;
        }

        /// <summary>
        /// Gets the disruption time shortest value view item.
        /// </summary>
        /// <value>The disruption time shortest value view item.</value>
        ITextViewItem DisruptionTimeShortestValue
        {
            get;
        }

        /// <summary>
        /// Gets the disruption time longest value view item.
        /// </summary>
        /// <value>The disruption time longest value view item.</value>
        ITextViewItem DisruptionTimeLongestValue
        {
            get;
        }

        /// <summary>
        /// Gets the bit error rate measurement bar view item.
        /// </summary>
        /// <value>The bit error rate measurement bar view item.</value>
        IMeterBarViewItem MeterBar
        {
            // Meter bar for the bit error rate. The five ScaleStep items below are separate text
            // items, so the scale labels are set independently of the bar.
            get;
        }

        /// <summary>
        /// Gets the scale step1 view item.
        /// </summary>
        /// <value>The scale step1 view item.</value>
        ITextViewItem ScaleStep1
        {
            get;
        }

        /// <summary>
        /// Gets the scale step2 view item.
        /// </summary>
        /// <value>The scale step2 view item.</value>
        ITextViewItem ScaleStep2
        {
            get;
        }

        /// <summary>
        /// Gets the scale step3 view item.
        /// </summary>
        /// <value>The scale step3 view item.</value>
        ITextViewItem ScaleStep3
        {
            get;
        }

        /// <summary>
        /// Gets the scale step4 view item.
        /// </summary>
        /// <value>The scale step4 view item.</value>
        ITextViewItem ScaleStep4
        {
            get;
        }

        /// <summary>
        /// Gets the scale step5 view item.
        /// </summary>
        /// <value>The scale step5 view item.</value>
        ITextViewItem ScaleStep5
        {
            get;
        }

        /// <summary>
        /// Gets the bit error rate view item.
        /// </summary>
        /// <value>The bit error rate view item.</value>
        ITextViewItem BitErrorRate
        {
            get;
        }

    }
 
    #endregion

#region ClockSyncAppControlView

    public interface IClockSyncAppControlView : IApplicationViewContent
    {
        /// <summary>
        /// Gets the clock mode view item.
        /// </summary>
        /// <value>The clock mode view item.</value>
        IListViewItem ClockMode
        {
            get;
        }
    }

#endregion

#region CoupledDSnPDHMuxedAppControlView

    /// <summary>
    /// The application control view for the coupled DS1-/DS3-PLR application user interface.
    /// </summary>
    public interface ICoupledDSnPDHMuxedAppControlView : IDsnPdhMuxedAppControlView, IApplicationViewContent
    {
       /// <summary>
       /// Coupled variant: a single channel label and entry serve both Tx and Rx. Compare
       /// ChannelLabelTx/ChannelLabelRx in the decoupled control view.
       /// </summary>
       ITextViewItem ChannelLabel
        {
            get;
        }

        /// <summary>
        /// Gets the tx channel label view item.
        /// </summary>
        /// <value>The tx channel label view item.</value>
        ITextViewItem ChannelEntry
        {
            get;
        }

        /// <summary>
        /// Updates the layout.
        /// </summary>
        /// <param name="mappingType">Type of the mapping.</param>
        void UpdateLayout(DsnPdhMapping mappingType);
    }

#endregion

#region CoupledDSnPDHMuxedReportView

    /// <summary>
    /// The report view for the coupled DS1-/DS3-PLR application.
    /// </summary>
    public interface ICoupledDSnPDHMuxedReportView : IDsnPdhMuxedReportView, IApplicationViewContent
    {
        /// <summary>
        /// Gets the rx channel label view item.
        /// </summary>
        /// <value>The rx channel label view item.</value>
        ITextViewItem ChannelEntry
        {
            get;
        }

        /// <summary>
        /// Both DS0 and E0 fractional report views are exposed. The AddDs0Section and AddE0Section
        /// flags choose which ones appear in the report.
        /// </summary>
        IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get;
        }

        /// <summary>
        /// Relayout hook for the report sections. It is presumably called after the Add*Section
        /// flags change, since those flags are set-only and the view is not told of changes any
        /// other way.
        /// </summary>
        void UpdateReportSectionLayout();

        IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get;
        }

        /// <summary>
        /// Set-only. It decides whether the DS0 fractional section goes into the report, and it
        /// cannot be read back.
        /// </summary>
        bool AddDs0Section
        {
            set;
        }

        bool AddE0Section
        {
            set;
        }
    }

#endregion

#region CoupledDSnPhysicalInterfaceConfigurationControlView

    /// <summary>
    /// Adds the line build-out (LBO) list to the coupled interface control view. The DSn-specific
    /// setup is added here rather than in the shared coupled base.
    /// </summary>
    public interface ICoupledDsnPhysicalInterfaceConfigurationControlView : ICoupledPhysicalInterfaceConfigurationControlView, IPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        IListViewItem LBO
        {
	       get;
        }
    }

#endregion

#region CoupledDSnPhysicalInterfaceConfigurationReportView

    /// <summary>
    /// Report variant with LBO and a DS0 fractional section. Unlike the coupled muxed report view,
    /// it has no E0 section.
    /// </summary>
    public interface ICoupledDsnPhysicalInterfaceConfigurationReportView : ICoupledPhysicalInterfaceConfigurationReportView, IPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        IListViewItem LBO
        {
            get;
        }

        bool AddDs0Section
        {
            set;
        }

        IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
        {
            get;
        }
    }

#endregion

#region CoupledOpticalTransportPerPortStatusModelProvider

    /// <summary>
    /// Adds the model IDs for optical connector injection and optical connector Rx statistics on
    /// top of the electrical Rx per-port status providers.
    /// </summary>
    public interface ICoupledOpticalTransportPerPortStatusModelProvider : IRxElectricalTransportPerPortStatusModelProvider, IRxTransportPerPortStatusModelProvider, Client.Telecom.IPerPortStatusModelProvider, IModelProvider
    {
        IModelID OpticalConnectorInjectionID
        {
            get;
        }

        IModelID OpticalConnectorStatisticRxID
        {
            get;
        }
    }

#endregion

#region CoupledSignalStructureAreaModelProvider

    /// <summary>
    /// Coupled provider: one connector setup ID and one interface setup ID cover both directions.
    /// The decoupled provider has separate Tx and Rx IDs instead.
    /// </summary>
    public interface ICoupledSignalStructureAreaModelProvider : ISignalStructureAreaModelProvider, IModelProvider
    {
        /// <summary>
        /// Gets the connector setup ID.
        /// </summary>
        /// <value>The connector setup ID.</value>
        IModelID ConnectorSetupID
        {
            get;
        }

        /// <summary>
        /// Gets the interface setup ID.
        /// </summary>
        /// <value>The interface setup ID.</value>
        IModelID InterfaceSetupID
        {
            get;
        }

        /// <summary>
        /// Gets the interface connector name globalization processor.
        /// </summary>
        /// <value>The interface connector name globalization processor.</value>
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get;
        }
    }

#endregion

#region CoupledSignalStructureAreaReportView

    /// <summary>
    /// Report-side twin of ICoupledSignalStructureAreaView with identical members. It inherits only
    /// IApplicationViewContent and not ISignalStructureAreaView, so the report cannot stand in
    /// where the on-screen view type is expected.
    /// </summary>
    public interface ICoupledSignalStructureAreaReportView : IApplicationViewContent
    {
        string ConnectorText
        {
            set;
        }

        string RateText
        {
            set;
        }

        string Mapping1Text
        {
            set;
        }

        string Mapping2Text
        {
            set;
        }

        string Mapping3Text
        {
            set;
        }

        bool UseMapping3
        {
            set;
        }

        bool UseMapping2
        {
            set;
        }
    }

#endregion

#region CoupledSignalStructureAreaView

    /// <summary>
    /// Coupled signal structure view: a single connector, rate and set of mapping texts serve both
    /// directions. Every member is set-only, so the presenter pushes values and never reads them
    /// back.
    /// </summary>
    internal interface ICoupledSignalStructureAreaView : ISignalStructureAreaView, IApplicationViewContent
    {
        string ConnectorText
        {
            set;
        }

        string RateText
        {
            set;
        }

        string Mapping1Text
        {
            set;
        }

        string Mapping2Text
        {
            set;
        }

        string Mapping3Text
        {
            set;
        }

        /// <summary>
        /// Mapping1Text has no enable flag here, while levels 2 and 3 each have one. This indicates
        /// the first mapping level is always shown and the deeper levels are optional.
        /// </summary>
        bool UseMapping3
        {
            set;
        }

        bool UseMapping2
        {
            set;
        }
    }

#endregion

#region CoupledPdhPhysicalInterfaceConfigurationReportView

    /// <summary>
    /// PDH report variant. It carries only the E0 fractional section, mirroring the DSn variant,
    /// which carries only DS0.
    /// </summary>
    public interface ICoupledPdhPhysicalInterfaceConfigurationReportView : ICoupledPhysicalInterfaceConfigurationReportView, IPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        /// <summary>
        /// Gets or sets a value indicating whether to add the e0 section to the report.
        /// </summary>
        /// <value><c>true</c> if the e0 section should be added; <c>false</c> otherwise.</value>
        bool AddE0Section
        {
            set;
        }

        /// <summary>
        /// Gets the u/e0 fractional configuration report view.
        /// </summary>
        /// <value>The view.</value>
        IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get;
        }
    }


    #endregion

#region CoupledPhysicalInterfaceConfigurationControlView

 /// <summary>
 /// Shared coupled interface controls. The DSn variant adds LBO on top of these.
 /// </summary>
 public interface ICoupledPhysicalInterfaceConfigurationControlView : IPhysicalInterfaceConfigurationControlView, IApplicationViewContent
 {
     /// <summary>
     /// Gets the termination.
     /// </summary>
     /// <value>The termination.</value>
     IListViewItem Termination
     {
         get;
     }

     /// <summary>
     /// Gets the select line code.
     /// </summary>
     /// <value>The select line code.</value>
     IListViewItem SelectionLineCoding
     {
         get;
     }

     /// <summary>
     /// Gets the framing.
     /// </summary>
     /// <value>The framing.</value>
     IListViewItem Framing
     {
         get;
     }

     /// <summary>
     /// Gets the channel payload content.
     /// </summary>
     /// <value>The channel payload content.</value>
     ITextViewItem ChannelPayloadContent
     {
         // Text item showing the channel payload content. FractionalStatus and FractionalConfig
         // below are the toggle and the button for the same fractional payload.
         get;
     }
     /// <summary>
     /// Gets the sending channel payload general enable.
     /// </summary>
     /// <value>The sending channel payload general enable.</value>
     IBooleanViewItem FractionalStatus
     {
         get;
     }

     /// <summary>
     /// Gets the channel payload configuration.
     /// </summary>
     /// <value>The channel payload configuration.</value>
     IButtonViewItem FractionalConfig
     {
         get;
     }
 }

#endregion

#region CoupledPhysicalInterfaceConfigurationReportView

 /// <summary>
 /// Report-side list items for termination, line coding and framing. The control view names its
 /// line coding item SelectionLineCoding, while this report view names it LineCoding.
 /// </summary>
 public interface ICoupledPhysicalInterfaceConfigurationReportView : IPhysicalInterfaceConfigurationControlView, IApplicationViewContent
 {
     /// <summary>
     /// Gets the termination status.
     /// </summary>
     /// <value>The termination status.</value>
     IListViewItem Termination
     {
         get;
     }

     /// <summary>
     /// Gets the line coding selection.
     /// </summary>
     /// <value>The line coding selection.</value>
     IListViewItem LineCoding
     {
         get;
     }

     /// <summary>
     /// Gets the framing.
     /// </summary>
     /// <value>The framing.</value>
     IListViewItem Framing
     {
         get;
     }
 }

#endregion

#region DbNICSUDs1Loopback

 /// <summary>
 /// DS1 loopback database object for NI/CSU emulation. Mode, type, active flag and loop code are
 /// valid-list data, meaning they have a set of permitted values. The down and up codes and the two
 /// status flags are plain data.
 /// </summary>
 public interface IDbNICSUDs1Loopback : IDbObject
{
    IDbDataValidList<Ds1LoopbackMode> Ds1LoopbackMode
    {
        get;
    }

    IDbDataValidList<Ds1LoopbackType> Ds1LoopbackType
    {
        get;
    }

    IDbDataValidList<bool> LoopbackActive
    {
        get;
    }

    IDbDataValidList<LoopcodeId> Ds1LoopcodeId
    {
        get;
    }

    IDbData<string> Ds1DownCode
    {
        get;
    }

    IDbData<string> Ds1UpCode
    {
        get;
    }

    /// <summary>
    /// LoopbackActiveStatus is separate from the LoopbackActive valid-list entry, so a status value
    /// and a selection are both held for the active state.
    /// </summary>
    IDbData<bool> LoopbackActiveStatus
    {
        get;
    }

    IDbData<bool> LoopcodeReceivedStatus
    {
        get;
    }


}

#endregion

#region DbNICSUDs1LoopbackCtrl

/// <summary>
/// Controller and processor for the DS1 loopback object. The loopback settings are write-only here;
/// reading them back goes through IDbNICSUDs1Loopback.
/// </summary>
public interface IDbNICSUDs1LoopbackCtrl : IDbModelObjectController<INICSUEmulationDs1LoopbackModelProvider>,
                                           IDbModelObjectProcessor<INICSUEmulationDs1LoopbackModelProvider>
{
    /// <summary>
    /// A forced release is distinct from Release, so the two calls have separate entry points.
    /// </summary>
    void ForcedLoopbackRelease();

    void Activate();

    void Release();

    Ds1LoopbackMode Ds1LoopbackMode
    {
        set;
    }

    Ds1LoopbackType Ds1LoopbackType
    {
        set;
    }

    LoopcodeId Ds1LoopcodeId
    {
        set;
    }
}

#endregion

#region DbTelecomPassFailVerdictSettings

    /// <summary>
    /// Interface for telecom bert applications pass/fail verdict settings database object.
    /// </summary>
    public interface IDbTelecomPassFailVerdictSettings : IDbObject
    {
        /// <summary>
        /// Gets the bit error pass fail verdict.
        /// </summary>
        /// <value>The bit error pass fail verdict.</value>
        IDbDataValidList<BitErrorPassFailVerdict> BitErrorPassFailVerdict
        {
            get;
        }

        /// <summary>
        /// Gets the SDT pass fail verdict.
        /// </summary>
        /// <value>The SDT pass fail verdict.</value>
        IDbDataValidList<SdtPassFailVerdict> SdtPassFailVerdict
        {
            get;
        }
    }

#endregion

#region DbTelecomPassFailVerdictSettingsDependenciesProvider

    /// <summary>
    /// The database object pass/fail verdict dependency provider for telecom BERT applications.
    /// </summary>
    public interface IDbTelecomPassFailVerdictSettingsDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the expert mode injection ID.
        /// </summary>
        /// <value>The expert mode injection ID.</value>
        IModelID ExpertModeInjectionID
        {
            get;
        }

        /// <summary>
        /// Gets the expert mode injection.
        /// </summary>
        /// <value>The expert mode injection.</value>
        Instrument.FrameworkTypes.BaseApplication.IDbExpertModeInjectionCtrl ExpertModeInjection
        {
            get;
        }

        /// <summary>
        /// Gets the pattern threshold injection ID.
        /// </summary>
        /// <value>The pattern threshold injection ID.</value>
        IModelID PatternThresholdInjectionID
        {
            get;
        }

        /// <summary>
        /// Gets the pattern threshold injection.
        /// </summary>
        /// <value>The pattern threshold injection.</value>
        Instrument.TFPatternTypes.IDbPatternThresholdInjectionCtrl PatternThresholdInjection
        {
            get;
        }

        /// <summary>
        /// Second pattern threshold controller. Unlike the first, it has no matching model ID
        /// member.
        /// </summary>
        Instrument.TFPatternTypes.IDbPatternThresholdInjectionCtrl PatternThresholdInjection2
        {
            get;
        }
    }

#endregion

#region DbTelecomPassFailVerdictSettingsProcessor
    /// <summary>
    /// Interface for telecom bert applications pass/fail verdict settings database object processor.
    /// </summary>
    public interface IDbTelecomPassFailVerdictSettingsProcessor : IDbModelObjectController<IDbTelecomPassFailVerdictSettingsDependenciesProvider>, IDbModelObjectProcessor<IDbTelecomPassFailVerdictSettingsDependenciesProvider>
    {
        /// <summary>
        /// Sets the bit error pass fail verdict.
        /// </summary>
        /// <value>The bit error pass fail verdict.</value>
        BitErrorPassFailVerdict BitErrorPassFailVerdict
        {
            set;
        }

        /// <summary>
        /// Sets the SDT pass fail verdict.
        /// </summary>
        /// <value>The SDT pass fail verdict.</value>
        SdtPassFailVerdict SdtPassFailVerdict
        {
            set;
        }
    }
#endregion

#region DecoupledDSnMuxedReportView

    /// <summary>
    /// The report view for the decoupled DS1-/DS3-PLR applications.
    /// </summary>
    public interface IDecoupledDsnMuxedReportView : IDecoupledDsnPdhMuxedReportView, IDsnPdhMuxedReportView, IApplicationViewContent
  {
      IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView
      {
          get;
      }

      bool AddDs0Section
      {
          set;
      }
  
    IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get;
        }

        bool AddE0Section
        {
            set;
        }
  
    }
#endregion

#region DecoupledDSnPDHMuxedAppControlView

    /// <summary>
    /// The application control view for the decoupled DS1-/DS3-PLR application user interface.
    /// </summary>
    public interface IDecoupledDsnPdhMuxedAppControlView : IDsnPdhMuxedAppControlView, IApplicationViewContent
    {
        /// <summary>
        /// Gets the tx channel label view item.
        /// </summary>
        /// <value>The tx channel label view item.</value>
        ITextViewItem ChannelLabelTx
        {
            get;
        }

        /// <summary>
        /// Gets the tx channel label view item.
        /// </summary>
        /// <value>The tx channel label view item.</value>
        ITextViewItem ChannelEntryTx
        {
            get;
        }

        /// <summary>
        /// Gets the rx channel label view item.
        /// </summary>
        /// <value>The rx channel label view item.</value>
        ITextViewItem ChannelLabelRx
        {
            get;
        }

        /// <summary>
        /// Gets the rx channel label view item.
        /// </summary>
        /// <value>The rx channel label view item.</value>
        ITextViewItem ChannelEntryRx
        {
            get;
        }

        /// <summary>
        /// Updates the layout.
        /// </summary>
        /// <param name="mappingTx">The mapping TX.</param>
        /// <param name="mappingRx">The mapping RX.</param>
        void UpdateLayout(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx);
    }

#endregion

#region DecoupledDSnPDHMuxedReportView

    /// <summary>
    /// The report view for the decoupled DS1-/DS3-PLR applications.
    /// </summary>
    public interface IDecoupledDsnPdhMuxedReportView : IDsnPdhMuxedReportView, IApplicationViewContent
    {
        /// <summary>
        /// Gets the tx channel label view item.
        /// </summary>
        /// <value>The tx channel label view item.</value>
        ITextViewItem ChannelEntryTx
        {
            get;
        }

        /// <summary>
        /// Gets the rx channel label view item.
        /// </summary>
        /// <value>The rx channel label view item.</value>
        ITextViewItem ChannelEntryRx
        {
            get;
        }


        /// <summary>
        /// Updates the layout.
        /// </summary>
        /// <param name="mappingTx">The mapping TX.</param>
        /// <param name="mappingRx">The mapping RX.</param>
        void UpdateLayout(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx);
    }

#endregion

#region DecoupledDSnPhysicalInterfaceConfigurationControlView

    /// <summary>
    /// Adds LBO to the decoupled interface control view.
    /// </summary>
    public interface IDecoupledDsnPhysicalInterfaceConfigurationControlView : IDecoupledPhysicalInterfaceConfigurationControlView, IBaseDecoupledPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        IListViewItem LBO
	    {
		    get;
	    }
    }

#endregion

#region DecoupledDSnPhysicalInterfaceConfigurationReportView

    /// <summary>
    /// Adds LBO to the decoupled interface report view.
    /// </summary>
    public interface IDecoupledDsnPhysicalInterfaceConfigurationReportView : IDecoupledPhysicalInterfaceConfigurationReportView, IBaseDecoupledPhysicalInterfaceConfigurationControlReportView, IApplicationViewContent
    {
        IListViewItem LBO
        {
            get;
        }
    }

#endregion

#region DecoupledPdhMuxedReportView

    /// <summary>
    /// The report view for the decoupled DS1-/DS3-PLR applications.
    /// </summary>
    public interface IDecoupledPdhMuxedReportView : IDecoupledDsnPdhMuxedReportView, IDsnPdhMuxedReportView, IApplicationViewContent
    {
        IE0FractionalConfigurationReportView E0FractionalConfigurationReportView
        {
            get;
        }

        bool AddE0Section
        {
            set;
        }

    }

    #endregion

#region DecoupledPhysicalInterfaceConfigurationControlView

    /// <summary>
    /// Decoupled interface controls. Unlike the coupled ones, they add frequency, an incremental
    /// offset and an offset toggle.
    /// </summary>
    public interface IDecoupledPhysicalInterfaceConfigurationControlView : IBaseDecoupledPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        /// <summary>
        /// Gets the termination.
        /// </summary>
        /// <value>The termination.</value>
        IListViewItem Termination
        {
            get;
        }

        /// <summary>
        /// Gets the line coding.
        /// </summary>
        /// <value>The line coding.</value>
        IListViewItem LineCoding
        {
            get;
        }

        /// <summary>
        /// Gets the e0 frequency.
        /// </summary>
        /// <value>The e0 frequency.</value>
        ITextViewItem Frequency
        {
            get;
        }

        /// <summary>
        /// Gets the framing.
        /// </summary>
        /// <value>The framing.</value>
        IListViewItem Framing
        {
            get;
        }

        /// <summary>
        /// Gets the offset value view item.
        /// </summary>
        /// <value>The offset value view item.</value>
        IIncrementalTextViewItem  IncrementalOffset
        {
            // The offset has both an incremental item and a plain TextOffset item, with
            // OffsetStatus to enable it.
            get;
        }

        /// <summary>
        /// Gets the offset status.
        /// </summary>
        /// <value>The offset status.</value>
        IBooleanViewItem OffsetStatus
        {
            get;
        }

        /// <summary>
        /// Gets the text offset.
        /// </summary>
        /// <value>The text offset.</value>
        ITextViewItem TextOffset
        {
            get;
        }
    }

#endregion

#region DecoupledPhysicalInterfaceConfigurationReportView

    public interface IDecoupledPhysicalInterfaceConfigurationReportView : IBaseDecoupledPhysicalInterfaceConfigurationControlReportView, IApplicationViewContent
    {
        /// <summary>
        /// Gets the termination status.
        /// </summary>
        /// <value>The termination status.</value>
        IListViewItem Termination
        {
            get;
        }

        /// <summary>
        /// Gets the line coding selection.
        /// </summary>
        /// <value>The line coding selection.</value>
        IListViewItem LineCoding
        {
            get;
        }

        /// <summary>
        /// Gets the framing.
        /// </summary>
        /// <value>The framing.</value>
        IListViewItem Framing
        {
            get;
        }
    }

#endregion

#region DecoupledSignalStructureAreaModelProvider

    /// <summary>
    /// Decoupled provider: connector and interface setup IDs come in Tx and Rx pairs, while the
    /// globalization processor is shared by both directions.
    /// </summary>
    public interface IDecoupledSignalStructureAreaModelProvider : ISignalStructureAreaModelProvider, IModelProvider
    {


        /// <summary>
        /// Gets the connector setup Tx ID.
        /// </summary>
        /// <value>The connector setup Tx ID.</value>
        IModelID ConnectorSetupTxID
        {
            get;
        }

        /// <summary>
        /// Gets the interface setup Tx ID.
        /// </summary>
        /// <value>The interface setup tx ID.</value>
        IModelID InterfaceSetupTxID
        {
            get;
        }

        /// <summary>
        /// Gets the setup Rx ID.
        /// </summary>
        /// <value>The connector setup Rx ID.</value>
        IModelID ConnectorSetupRxID
        {
            get;
        }

        /// <summary>
        /// Gets the interface setup Rx ID.
        /// </summary>
        /// <value>The interface setup rx ID.</value>
        IModelID InterfaceSetupRxID
        {
            get;
        }

        /// <summary>
        /// Gets the interface connector name globalization processor.
        /// </summary>
        /// <value>The interface connector name globalization processor.</value>
        IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get;
        }
    }

#endregion

#region DecoupledSignalStructureAreaReportView

    /// <summary>
    /// Report-side twin of the decoupled signal structure area view, with the same Tx/Rx member
    /// pairs. It inherits only IApplicationViewContent, so unlike the on-screen view it is not an
    /// ISignalStructureAreaView. Code written against ISignalStructureAreaView cannot be handed
    /// this report view.
    /// </summary>
    public interface IDecoupledSignalStructureAreaReportView : IApplicationViewContent
    {
        string ConnectorTxText
        {
            set;
        }

        string ConnectorRxText
        {
            set;
        }

        string RateTxText
        {
            set;
        }

        string Mapping1TxText
        {
            set;
        }

        string Mapping2TxText
        {
            set;
        }

        string Mapping3TxText
        {
            set;
        }

        /// <summary>
        /// Mapping levels are switched on per direction, so Tx and Rx may show different mapping
        /// depths at the same time.
        /// </summary>
        bool UseMapping3Tx
        {
            set;
        }

        bool UseMapping2Tx
        {
            set;
        }

        string RateRxText
        {
            set;
        }

        string Mapping1RxText
        {
            set;
        }

        string Mapping2RxText
        {
            set;
        }

        string Mapping3RxText
        {
            set;
        }

        /// <summary>
        /// Rx counterpart of UseMapping3Tx. Setting one direction's flag has no bearing on the
        /// other direction.
        /// </summary>
        bool UseMapping3Rx
        {
            set;
        }

        bool UseMapping2Rx
        {
            set;
        }

    }

#endregion

#region DecoupledSignalStructureAreaView

    /// <summary>
    /// Decoupled counterpart of the coupled signal structure view. Every text and flag exists
    /// twice, once for Tx and once for Rx, so that the two directions can show different
    /// connectors, rates and mappings. Members are set-only, so a presenter cannot read back what
    /// the view shows and must keep its own copy of each direction's state.
    /// </summary>
    internal interface IDecoupledSignalStructureAreaView : ISignalStructureAreaView, IApplicationViewContent
    {
        string ConnectorTxText
        {
            set;
        }

        string RateTxText
        {
            set;
        }

        string Mapping1TxText
        {
            set;
        }

        string Mapping2TxText
        {
            set;
        }

        string Mapping3TxText
        {
            set;
        }

        bool UseMapping3Tx
        {
            set;
        }

        bool UseMapping2Tx
        {
            set;
        }

        string ConnectorRxText
        {
            set;
        }

        string RateRxText
        {
            set;
        }

        string Mapping1RxText
        {
            set;
        }

        string Mapping2RxText
        {
            set;
        }

        string Mapping3RxText
        {
            set;
        }

        bool UseMapping3Rx
        {
            set;
        }

        bool UseMapping2Rx
        {
            set;
        }
    }

#endregion

#region DS1DualRxAlarmsErrorsZoomInBoxLayoutParam

        /// <summary>
        /// Interface for DS1 Dual Rx (Port1 and Port2) detailed alarms error zoom in application layout parameter provider interface.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
        {
            /// <summary>
            /// Gets the ds1 dual rx zoom in box layout param.
            /// </summary>
            /// <value>The ds1 dual rx zoom in box layout param.</value>
            IZoomInBoxLayoutParam Ds1DualRxZoomInBoxLayoutParam
            {
                get;
            }
        }

#endregion

#region DS1DualRxAlarmsErrorsZoomInBoxModelProvider

        /// <summary>
        /// Interface for DS1 Dual Rx (Port1 and Port2) detailed alarms error zoom in box model provider interface.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInBoxModelProvider : IModelProvider
        {
            /// <summary>
            /// Gets the DS1 alarms model provider P1.
            /// </summary>
            /// <value>The DS1 alarms model provider P1.</value>
            IDS1AlarmsModelProvider DS1AlarmsModelProviderP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 errors model provider P1.
            /// </summary>
            /// <value>The DS1 errors model provider P1.</value>
            IDS1ErrorsModelProvider DS1ErrorsModelProviderP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 alarms model provider P2.
            /// </summary>
            /// <value>The DS1 alarms model provider P2.</value>
            IDS1AlarmsModelProvider DS1AlarmsModelProviderP2
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 errors model provider P2.
            /// </summary>
            /// <value>The DS1 errors model provider P2.</value>
            IDS1ErrorsModelProvider DS1ErrorsModelProviderP2
            {
                get;
            }

            /// <summary>
            /// Gets the layer and mapping globalization processor.
            /// </summary>
            /// <value>The layer and mapping globalization processor.</value>
            IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
            {
                get;
            }
        }

#endregion

#region DS1DualRxAlarmsErrorsZoomInBoxPresenterFactory
        /// <summary>
        /// Presenter factory interface for DS1 Rx detailed alarms error zoom in box application.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
        {
            /// <summary>
            /// Creates the DS1 alarms condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 alarms condensed presenter.</returns>
            DS1AlarmsCondensedPresenter CreateDS1AlarmsCondensedPresenterP1(IDS1AlarmsView view, IDS1AlarmsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS1 errors condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 errors condensed presenter.</returns>
            DS1ErrorsCondensedPresenter CreateDS1ErrorsCondensedPresenterP1(IDS1ErrorsView view, IDS1ErrorsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS1 alarms condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 alarms condensed presenter.</returns>
            DS1AlarmsCondensedPresenter CreateDS1AlarmsCondensedPresenterP2(IDS1AlarmsView view, IDS1AlarmsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS1 errors condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 errors condensed presenter.</returns>
            DS1ErrorsCondensedPresenter CreateDS1ErrorsCondensedPresenterP2(IDS1ErrorsView view, IDS1ErrorsModelProvider modelProvider);            
        }

#endregion

#region DS1DualRxAlarmsErrorsZoomInBoxView
        /// <summary>
        /// Interface for ds1 detailed alarms error zoom in box application.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInBoxView : IApplicationViewContent
        {
            /// <summary>
            /// Gets the DS1 Alarms views.
            /// </summary>
            /// <value>The alarms group</value>
            IDS1AlarmsView DS1AlarmsP1View
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Errors views.
            /// </summary>
            /// <value>The errors group</value>
            IDS1ErrorsView DS1ErrorsP1View
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Alarms views.
            /// </summary>
            /// <value>The alarms group</value>
            IDS1AlarmsView DS1AlarmsP2View
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Errors views.
            /// </summary>
            /// <value>The errors group</value>
            IDS1ErrorsView DS1ErrorsP2View
            {
                get;
            }

            /// <summary>
            /// Gets the ds1 zoom box.
            /// </summary>
            /// <value>The ds1 zoom box.</value>
            IZoomInBox Ds1DualRxZoomBox
            {
                get;
            }
        }

#endregion

#region DS1DualRxAlarmsErrorsZoomInModelProvider
        /// <summary>
        /// Interface for DS1 detailed alarms error zoom in model provider interface.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInModelProvider : IAlarmErrorModelProvider, IModelProvider
        {
            /// <summary>
            /// Gets the DS1 alarms model provider.
            /// </summary>
            /// <value>The DS1 alarms model provider.</value>
            IDS1AlarmsModelProvider DS1AlarmsModelProviderP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 errors model provider.
            /// </summary>
            /// <value>The DS1 errors model provider.</value>
            IDS1ErrorsModelProvider DS1ErrorsModelProviderP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 alarms model provider.
            /// </summary>
            /// <value>The DS1 alarms model provider.</value>
            IDS1AlarmsModelProvider DS1AlarmsModelProviderP2
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 errors model provider.
            /// </summary>
            /// <value>The DS1 errors model provider.</value>
            IDS1ErrorsModelProvider DS1ErrorsModelProviderP2
            {
                get;
            }

            /// <summary>
            /// Gets the layer and mapping globalization processor.
            /// </summary>
            /// <value>The layer and mapping globalization processor.</value>
            IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor 
            {
                get;
            }
        }
#endregion

#region DS1DualRxAlarmsErrorsZoomInPagePresenterFactory
        /// <summary>
        /// Presenter factory interface for DS1 Rx detailed alarms error zoom in application.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
        {
            /// <summary>
            /// Creates the DS1 alarms detailed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 alarms detailed presenter.</returns>
            DS1AlarmsDetailedPresenter CreateDS1AlarmsDetailedPresenterP1(IDS1AlarmsView view, IDS1AlarmsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS1 errors detailed presenter. 
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 error detailed presenter.</returns>
            DS1ErrorsDetailedPresenter CreateDS1ErrorsDetailedPresenterP1(IDS1ErrorsView view, IDS1ErrorsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS1 alarms detailed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 alarms detailed presenter.</returns>
            DS1AlarmsDetailedPresenter CreateDS1AlarmsDetailedPresenterP2(IDS1AlarmsView view, IDS1AlarmsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS1 errors detailed presenter. 
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS1 error detailed presenter.</returns>
            DS1ErrorsDetailedPresenter CreateDS1ErrorsDetailedPresenterP2(IDS1ErrorsView view, IDS1ErrorsModelProvider modelProvider);
        }

#endregion

#region DS1DualRxAlarmsErrorsZoomInView
        /// <summary>
        /// Interface for DS1 detailed alarms error zoom in application.
        /// </summary>
        public interface IDs1DualRxAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
        {
            /// <summary>
            /// Gets the port 1 title view item.
            /// </summary>
            /// <value>The port 1 title view item.</value>
            ITextViewItem Port1Title 
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Alarms views.
            /// </summary>
            /// <value>The alarms group</value>
            IDS1AlarmsView DS1AlarmsViewP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Errors views.
            /// </summary>
            /// <value>The errors group</value>
            IDS1ErrorsView DS1ErrorsViewP1
            {
                get;
            }

            /// <summary>
            /// Gets the port 2 title view item.
            /// </summary>
            /// <value>The port 2 title view item.</value>
            ITextViewItem Port2Title
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Alarms views.
            /// </summary>
            /// <value>The alarms group</value>
            IDS1AlarmsView DS1AlarmsViewP2
            {
                get;
            }

            /// <summary>
            /// Gets the DS1 Errors views.
            /// </summary>
            /// <value>The errors group</value>
            IDS1ErrorsView DS1ErrorsViewP2
            {
                get;
            }
        }
#endregion

#region DS3DualRxAlarmsErrorsZoomInBoxLayoutParam

        /// <summary>
        /// Interface for DS3 Dual Rx (Port1 and Port2) detailed alarms error zoom in application layout parameter provider interface.
        /// </summary>
        public interface IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
        {
            /// <summary>
            /// Gets the ds3 dual rx zoom in box layout param.
            /// </summary>
            /// <value>The ds3 dual rx zoom in box layout param.</value>
            IZoomInBoxLayoutParam Ds3DualRxZoomInBoxLayoutParam
            {
                get;
            }
        }

#endregion

#region DS3DualRxAlarmsErrorsZoomInBoxModelProvider

        /// <summary>
        /// Interface for DS3 Dual Rx (Port1 and Port2) detailed alarms error zoom in box model provider interface.
        /// </summary>
        public interface IDs3DualRxAlarmsErrorsZoomInBoxModelProvider : IModelProvider
        {
            /// <summary>
            /// Gets the DS3 alarms model provider P1.
            /// </summary>
            /// <value>The DS3 alarms model provider.</value>
            IDS3AlarmsModelProvider DS3AlarmsModelProviderP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS3 errors model provider P1.
            /// </summary>
            /// <value>The DS3 errors model provider.</value>
            IDS3ErrorsModelProvider DS3ErrorsModelProviderP1
            {
                get;
            }

            /// <summary>
            /// Gets the DS3 alarms model provider P2.
            /// </summary>
            /// <value>The DS3 alarms model provider.</value>
            IDS3AlarmsModelProvider DS3AlarmsModelProviderP2
            {
                get;
            }

            /// <summary>
            /// Gets the DS3 errors model provider P2.
            /// </summary>
            /// <value>The DS3 errors model provider.</value>
            IDS3ErrorsModelProvider DS3ErrorsModelProviderP2
            {
                get;
            }

            /// <summary>
            /// Gets the layer and mapping globalization processor.
            /// </summary>
            /// <value>The layer and mapping globalization processor.</value>
            IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
            {
                get;
            }
        }

#endregion

#region DS3DualRxAlarmsErrorsZoomInBoxPresenterFactory
        /// <summary>
        /// Presenter factory interface for DS3 Rx detailed alarms error zoom in box application.
        /// </summary>
        public interface IDs3DualRxAlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
        {
            /// <summary>
            /// Creates the DS3 alarms condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS3 alarms condensed presenter.</returns>
            DS3AlarmsCondensedPresenter CreateDS3AlarmsCondensedPresenterP1(IDS3AlarmsView view, IDS3AlarmsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS3 errors condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS3 errors condensed presenter.</returns>
            DS3ErrorsCondensedPresenter CreateDS3ErrorsCondensedPresenterP1(IDS3ErrorsView view, IDS3ErrorsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS3 alarms condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS3 alarms condensed presenter.</returns>
            DS3AlarmsCondensedPresenter CreateDS3AlarmsCondensedPresenterP2(IDS3AlarmsView view, IDS3AlarmsModelProvider modelProvider);

            /// <summary>
            /// Creates the DS3 errors condensed presenter.
            /// </summary>
            /// <param name="view">The view.</param>
            /// <param name="modelProvider">The model provider.</param>
            /// <returns>DS3 errors condensed presenter.</returns>
            DS3ErrorsCondensedPresenter CreateDS3ErrorsCondensedPresenterP2(IDS3ErrorsView view, IDS3ErrorsModelProvider modelProvider);
        }

#endregion
}
