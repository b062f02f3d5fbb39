/*
 * Declares the contracts that tie the DSn/PDH client feature together. Model publishers and
 * providers hand out setup, statistic and report models. Layout organizers place report sections
 * and zoom-in pages by view ID. A model browser and container expose database processors and
 * dependency controllers, and a small helper covers field editing. The dual-receiver publisher
 * builds on the base publisher by combining many provider interfaces and adding a second
 * receiver's browser and setup controller. Most configuration members are set-only, so a host
 * pushes in values such as the direction configuration, the dual-receiver flag and workspace IDs,
 * while the getters expose IDs and processors to consumers.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    #region Helpers

    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. It lets an editing control report
    /// focus moving between its fields and take a validity flag for each field from its owner.
    /// </summary>
    interface IDsnPdhEditionControl
    {
        /// <summary>
        /// Raised by the implementer when focus changes between fields. The handler type comes from
        /// the application core, which defines the event arguments.
        /// </summary>
        event Application.Core.FieldFocusChangedEventHandler FieldFocusChanged;
        /// <summary>
        /// The contract sets no range for fieldIndex, so the implementation decides what an
        /// out-of-range index does.
        /// </summary>
        void SetFieldValidState(int fieldIndex, bool isValid);
    }

    #endregion
    #region IDsnPdhDualRxPresentationModelPublisher

    /// <summary>
    /// Combines every provider contract the dual-receiver presentation needs, so one object can be
    /// passed to any presenter that asks for just one of them. IDsnPdhDualRxSetupModelProvider is
    /// listed directly and also arrives through IDsnPdhPresentationModelPublisher; an interface
    /// inherited twice still contributes its members only once.
    /// </summary>
    public interface IDsnPdhDualRxPresentationModelPublisher
        : IDsnPdhPresentationModelPublisherTxRx,
          ISpareBitsTxModelProvider,
          ITxFramingConfigurationModelProvider,
          IDsnPdhPresentationModelPublisherRx,
          IDsnPdhPresentationModelPublisher,
          IDsnPdhDualRxSetupModelProvider,
          ISpareBitsRxModelProvider,
          IRxFramingConfigurationModelProvider,
          IDsnSignalAutoDetectModelProvider,
          IE3E2AlarmsErrorsZoomInBoxModelProvider,
          IE4E3E2AlarmsErrorsZoomInModelProvider,
          IE4E3E2AlarmsErrorsZoomInBoxModelProvider,
          IE4AlarmsErrorsModelProvider,
          IE4ErrorsModelProvider,
          IE2AlarmsErrorsModelProvider,
          IDS3AlarmsErrorsZoomInModelProvider,
          IDS3ErrorsModelProvider,
          IDS1AlarmsErrorsZoomInModelProvider,
          IDS1ErrorsModelProvider,
          IE1AlarmsErrorsZoomInModelProvider,
          IE1ErrorsModelProvider,
          IE3AlarmsErrorsZoomInModelProvider,
          Ralsanex.Protocol.Application.Core.IAlarmErrorModelProvider,
          IE3AlarmsErrorsModelProvider,
          IE3AlarmsModelProvider,
      IE3ErrorsModelProvider,
          IDsnPdhTxRxSetupReportModelProvider,
          IDsnPdhTxSetupReportModelProvider,
          IDsnPdhSetupReportModelProvider,
          IDsnPdhRxSetupReportModelProvider,
          ISpareBitsModelProvider,
          IDsnPdhFeatureAdaptiveContentModelProvider,
          IDs0FractionalConfigurationReportModelProvider,
          IE0FractionalConfigurationReportModelProvider
    {
        // Set-only, so the publisher is told whether a second receiver is active but cannot be
        // asked through this interface.
        bool                            IsDualRx
        {
            set;
        }

        // Set-only browser for the receive path named Rx2.
        ITFDsnPdhBrowserRx              DsnPdhRx2Browser
        {
            set;
        }
    }

    /// <summary>
    /// Gathers the setup and statistic provider contracts for transmit, receive and both together.
    /// It adds one getter for the second receiver's setup controller.
    /// </summary>
    public interface IDsnPdhDualRxSetupModelProvider
        : IDsnPdhTxRxSetupModelProvider,
          IDsnPdhTxSetupModelProvider,
          IDsnPdhRxSetupModelProvider,
          IDsnPdhSetupModelProvider,
          IDsnPdhTxRxStatisticModelProvider,
          IDsnPdhTxStatisticModelProvider,
          IDsnPdhRxStatisticModelProvider,
          IDsnPdhStatisticModelProvider,
          Framework.Types.IModelProvider
    {
        /// <summary>
        /// Get-only setup controller for Rx2, alongside the setup members that the inherited
        /// providers declare.
        /// </summary>
        IDbDsnPdhSetupCtrl              DsnPdhSetupRx2Ctrl
        {
            get;
        }
    }
    #endregion

    #region FeatureDsnContent
    /// <summary>
    /// Gives adaptive content what it needs to choose layouts: separate setup model IDs for receive
    /// and transmit, the instrument capabilities, and the layer-and-mapping globalization
    /// processor.
    /// </summary>
    public interface IDsnPdhFeatureAdaptiveContentModelProvider
        : Framework.Types.IModelProvider
    {
        IModelID                        DsnPdhSetupRxID
        {
            get;
        }

        IModelID                        DsnPdhSetupTxID
        {
            get;
        }

        IDsnPdhCapabilities             DsnPdhCapabilities
        {
            get;
        }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get;
        }
    }

    /// <summary>
    /// Adaptive content split into a receive half and a transmit half, plus the same globalization
    /// processor type that the provider exposes. Consumers can read both directions from one
    /// object.
    /// </summary>
    public interface IDsnPdhFeatureAdaptiveContent : Client.Framework.IAdaptiveContent
    {
        IDsnPdhAdaptiveContent          RxDsnPdh
        {
            get;
        }

        IDsnPdhAdaptiveContent          TxDsnPdh
        {
            get;
        }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get;
        }
    }

    /// <summary>
    /// Lays out the feature's report sections. For each section the host sets a workspace ID, and
    /// for each rate a uint position inside that section. It then asks for mapping-type layouts to
    /// be updated or invalidated.
    /// </summary>
    public interface IDsnPdhFeatureReportLayoutOrganizer
        : Application.Core.IApplicationCoreReportLayoutOrganizer
    {
        bool                            IsDualRx
        {
            set;
        }

        /// <summary>
        /// Workspace that holds the alarm report section. The six alarm positions that follow place
        /// each rate's alarm report inside it.
        /// </summary>
        Kernos.UI.Framework.ViewID      AlarmsSectionWorkspaceID
        {
            set;
        }

        /// <summary>
        /// Positions are uint, so a negative value cannot be passed. The implementation decides how
        /// a position value is read.
        /// </summary>
        uint                            Ds3AlarmReportPosition
        {
            set;
        }

        uint                            Ds1AlarmReportPosition
        {
            set;
        }

        uint                            E4AlarmReportPosition
        {
            set;
        }

        uint                            E3AlarmReportPosition
        {
            set;
        }

        uint                            E2AlarmReportPosition
        {
            set;
        }

        uint                            E1AlarmReportPosition
        {
            set;
        }


        /// <summary>
        /// Follows the alarm section's pattern: one workspace plus one position per rate, here for
        /// error reports.
        /// </summary>
        Kernos.UI.Framework.ViewID      ErrorsSectionWorkspaceID
        {
            set;
        }

        uint                            Ds3ErrorReportPosition
        {
            set;
        }

        uint                            Ds1ErrorReportPosition
        {
            set;
        }

        uint                            E4ErrorReportPosition
        {
            set;
        }

        uint                            E3ErrorReportPosition
        {
            set;
        }

        uint                            E2ErrorReportPosition
        {
            set;
        }

        uint                            E1ErrorReportPosition
        {
            set;
        }


        /// <summary>
        /// Same pattern again, for performance-monitoring reports.
        /// </summary>
        Kernos.UI.Framework.ViewID      PerformanceMonitoringSectionWorkspaceID
        {
            set;
        }

        uint                            Ds3PerformanceMonitoringReportPosition
        {
            set;
        }

        uint                            Ds1PerformanceMonitoringReportPosition
        {
            set;
        }

        uint                            E4PerformanceMonitoringReportPosition
        {
            set;
        }

        uint                            E3PerformanceMonitoringReportPosition
        {
            set;
        }

        uint                            E2PerformanceMonitoringReportPosition
        {
            set;
        }

        uint                            E1PerformanceMonitoringReportPosition
        {
            set;
        }


        /// <summary>
        /// The functions section has only one position setter, the FDL report position below.
        /// </summary>
        Kernos.UI.Framework.ViewID      FunctionsSectionWorkspaceID
        {
            set;
        }

        uint                            FdlReportPosition
        {
            set;
        }


        /// <summary>
        /// Set-only layout controller for the feature's adaptive content.
        /// </summary>
        Framework.IAdaptiveContentLayoutController DsnPdhAdaptiveContentController
        {
            set;
        }

        /// <summary>
        /// Takes the combined receive and transmit content so the layouts can follow the current
        /// mapping type. The parameterless Invalidate method below discards them.
        /// </summary>
        void UpdateDsnPdhMappingTypeLayouts(IDsnPdhFeatureAdaptiveContent adaptiveContent);
        void InvalidateDsnPdhMappingTypeLayouts();
    }

    #endregion

    #region LayoutOrganizer

    /// <summary>
    /// Organizer for the main DSn/PDH pages. It receives the direction configuration, the
    /// dual-receiver flag and the tab workspace IDs, and it exposes the page ID of each
    /// alarms-and-errors zoom-in page.
    /// </summary>
    public interface IDsnPdhLayoutOrganizer
        : Client.Framework.ILayoutOrganizer
    {
        Application.ModelServices.DirectionConfiguration DirectionConfiguration
        {
            set;
        }

        bool                     IsDualRx
        {
            set;
        }

        /// <summary>
        /// The only member of this interface with both a getter and a setter, so a caller can read
        /// back the zoom-in workspace it assigned.
        /// </summary>
        Kernos.UI.Framework.ViewID                  ZoomInWorkspaceID
        {
            get;
            set;
        }

        /// <summary>
        /// The zoom-in page IDs are get-only. The organizer owns them and callers read them to
        /// refer to those pages.
        /// </summary>
        Kernos.UI.Framework.ViewID                  E3E2AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  E4E3AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  E4E3E2AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  DS3AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  DS1AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  E1AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  E3AlarmsErrorsZoomInPageID
        {
            get;
        }

        Kernos.UI.Framework.ViewID                  E4AlarmsErrorsZoomInPageID
        {
            get;
        }


        /// <summary>
        /// The content deck and tab workspace IDs below are set-only inputs to the organizer.
        /// </summary>
        Kernos.UI.Framework.ViewID                  EpmsContentDeckWorkspaceID
        {
            set;
        }

        Kernos.UI.Framework.ViewID                  FunctionsTabWorkspaceID
        {
            set;
        }

        Kernos.UI.Framework.ViewID                  SetupTabWorkspaceID
        {
            set;
        }

        Kernos.UI.Framework.ViewID                  ResultsTabWorkspaceID
        {
            set;
        }


        /// <summary>
        /// Transmit content comes first and receive content second. Both parameters have the same
        /// type, so swapping the arguments still compiles.
        /// </summary>
        void UpdateDsnPdhAdaptiveContent(IDsnPdhAdaptiveContent adaptiveContentTx, IDsnPdhAdaptiveContent adaptiveContentRx);
        /// <summary>
        /// Parameterless counterpart of the update method above.
        /// </summary>
        void InvalidateDsnPdhAdaptiveContent();

        /// <summary>
        /// Set-only layout controller. It has the same type as the report organizer's
        /// DsnPdhAdaptiveContentController.
        /// </summary>
        Framework.IAdaptiveContentLayoutController  DsnPdhAdaptiveContent
        {
            set;
        }
    }

    /// <summary>
    /// Layout parameter provider with one parameterless loader per rate for the
    /// performance-monitoring pages. The implementation decides what loading a page involves.
    /// </summary>
    public interface IDsnPdhPerformanceMonitoringLayoutParam
           : Application.ModelViewPresenter.ILayoutParameterProvider
    {
        void LoadE1PerformanceMonitoringPage();
        void LoadE2PerformanceMonitoringPage();
        void LoadE3PerformanceMonitoringPage();
        void LoadE4PerformanceMonitoringPage();
        void LoadDs1PerformanceMonitoringPage();
        void LoadDs3PerformanceMonitoringPage();
    }

    #endregion

    #region Model Browser
    /// <summary>
    /// Read access to the database objects the feature relies on. These are the fractional T1/E1
    /// settings, by ID and by processor, the layer-and-mapping globalization processor, and one
    /// dependency controller per processor.
    /// </summary>
    public interface IDsnPdhModelBrowser
        : Application.FrameworkTypes.IModelBrowser
    {
        Instrument.DatabaseTypes.IDbObjectID    FractionalT1E1SettingsID
        {
            get;
        }

        IDbFractionalT1E1SettingsProcessor      FractionalT1E1SettingsProcessor
        {
            get;
        }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor DbDsnPdhLayerAndMappingGlobalizationProcessor
        {
            get;
        }

        /// <summary>
        /// Each dependency controller is generic over the dependencies provider of its own
        /// processor, so passing the wrong provider type fails at compile time.
        /// </summary>
        Application.ModelServices.IDbModelProcessorDependenciesController<IDbDsnPdhGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbGlobalE4InjectionDependenciesModelProvider> GlobalE4InjectionProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbGlobalE3InjectionDependenciesModelProvider> GlobalE3InjectionProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbGlobalE2InjectionDependenciesModelProvider> GlobalE2InjectionProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbGlobalE1InjectionDependenciesModelProvider> GlobalE1InjectionProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbGlobalDs3InjectionDependenciesModelProvider> GlobalDs3InjectionProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbGlobalDs1InjectionDependenciesModelProvider> GlobalDs1InjectionProcessorDependenciesProvider
        {
            get;
        }

        Application.ModelServices.IDbModelProcessorDependenciesController<IDbFractionalT1E1SettingsDependenciesModelProvider> FractionalT1E1SettingDependenciesProvider
        {
            get;
        }
    }
    #endregion

    #region Model Container

    /// <summary>
    /// Joins the framework model container with the browser so that one object both holds the
    /// models and serves them.
    /// </summary>
    public interface IDsnPdhModelContainer
        : Framework.IModelContainer,
          IDsnPdhModelBrowser
    {
        /// <summary>
        /// Set-only flag. What managing the interface involves is left to the implementation.
        /// </summary>
        bool                            ManageInterface
        {
            set;
        }
    }
    #endregion

    #region IDsnPdhPresentationModelPublisher

    /// <summary>
    /// Base publisher for the feature. The host sets the direction configuration, the model
    /// browser, the globalization browser and the capabilities. Setup and statistic models come
    /// back through the inherited providers.
    /// </summary>
    public interface IDsnPdhPresentationModelPublisher
        : Framework.IModelPublisher,
          IDsnPdhDualRxSetupModelProvider
    {
        Application.ModelServices.DirectionConfiguration DirectionConfiguration
        {
            set;
        }

        IDsnPdhModelBrowser                 DsnPdhModelBrowser
        {
            set;
        }

        Application.Core.IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser
        {
            set;
        }

        /// <summary>
        /// IDsnPdhFeatureAdaptiveContentModelProvider declares the same property name as a getter.
        /// A class that implements both, as the dual-receiver publisher does, can satisfy them with
        /// one read-write property.
        /// </summary>
        Instrument.TFDsnTypes.IDsnPdhCapabilities            DsnPdhCapabilities
        {
            set;
        }
    }
    #endregion
}
