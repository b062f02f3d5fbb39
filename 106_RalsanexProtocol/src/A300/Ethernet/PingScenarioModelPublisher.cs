/*
 * Supplies the models that the ping scenario's presenters read. These are page models for ping,
 * Ethernet port, module inventory, electrical RJ45, optical and Rsc, plus a quick ping service,
 * instrument statistic and alarm objects, and a report generator. On optical interfaces it also
 * supplies the optical connector models. Model lifetimes follow the base class hooks. Page models
 * and quick ping are created on initialize. Statistic and alarm objects and the report popup
 * action are created on activate and released on deactivate. Quick ping is released on
 * uninitialize. An interface-type listener publishes the optical connector models when the current
 * type is optical and releases them on unpublish. Instrument objects come from GetInstance and go
 * back through BaseObject.ReleaseInstance, after which the property is set to null so the same
 * object is not released twice.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Ping.Report;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Action = Ralsanex.Kernos.Framework.Core.Action;

using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Besides its scenario interface, it directly implements the optical status indicator provider
    /// through the two optical connector properties at the end.
    /// </summary>
    internal sealed class PingScenarioModelPublisher : ApplicationSinglePortScenarioPresentationModelPublisher, IPingScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider
    {
        private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;

        private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        /// <summary>
        /// The constructor fills its publish and unpublish lists; OnSinglePortAppPreInitialize
        /// registers it with the controller.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

        public PingScenarioModelPublisher(OrganizationID testScenarioId, ApplicationCoreUnitPresentationFamily presentationFamily, ICompatibilityAppDirectorResources directorPresentationResources,
                                         IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
                                         ICommonServicesProvider servicesProvider, IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
                                         IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory,
                                         IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
                                         IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {
            // All three dependencies are checked before anything is stored, so a null argument
            // throws before any state is set.
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
        
            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;

            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            // These hooks only run once the listener is registered in
            // OnSinglePortAppPreInitialize.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

            // Created once in the constructor with this publisher and the services, so the report
            // exists for the object's whole lifetime.
            ReportGenerator = new PingReport(this, Services, "PING","Ping");

        }
        /// <summary>
        /// Fetches the optical connector models for port 1 only on the optical types. For example,
        /// 10GIG_WAN publishes both models, while Electrical or null content publishes nothing and
        /// leaves both properties unchanged.
        /// </summary>
        private void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }
            switch (adaptiveContent.CurrentInterfaceType)
            {
                case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_100_M:
                case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_1GIG:
                case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                    OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                    break;
            }
        }
        /// <summary>
        /// The null checks skip anything never published or already released, so repeated unpublish
        /// calls do nothing further. The casts to BaseObject match what ReleaseInstance takes.
        /// </summary>
        private void UnpublishIntefaceTypeBasedModels()
        {
            if (OpticalConnectorStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)OpticalConnectorStatisticRxModel);
                OpticalConnectorStatisticRxModel = null;
            }
            if (OpticalConnectorInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)OpticalConnectorInjectionModel);
                OpticalConnectorInjectionModel = null;
            }
        }
        protected override void OnSinglePortAppPreInitialize()
        {
            // Links the interface-type listener, with this publisher as provider, before
            // initialization creates any models.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
        }
        protected override void OnSinglePortAppInitialize()
        {
            // Each page model gets the exception observer, a PageModelID built from its own type
            // with index 1, and its own string, configuration and interface loaders.
            PingModel = new PingPageModel(Services.ExceptionObserver, new PageModelID(typeof(PingPageModel), 1),
                                                              new PingStringLoader(Services.Globalization),
                                                              new PingConfigurationLoader(new OperationConfirmation()),
                                                              new PingInterfaceLoader());



            RegisterPageModel(PingModel);
            // The port model stays in a local variable because it is only needed again for the
            // quick ping manager at the end of this method.
            var PortModel = new EthernetPortPageModel(Services.ExceptionObserver, new PageModelID(typeof(EthernetPortPageModel), 1),
                                                                   new EthernetPortStringLoader(Services.Globalization),
                                                                   new EthernetPortConfigurationLoader(new OperationConfirmation(), Services.Globalization),
                                                                   new EthernetPortInterfaceLoader());
            RegisterPageModel(PortModel);
 
            // Unlike the other page models, the module inventory model also takes the
            // ModuleManifest.
            ModuleInventoryModel = new ModuleInventoryPageModel(Services.ExceptionObserver, new PageModelID(typeof(ModuleInventoryPageModel), 1),
                                                                new ModuleInventoryStringLoader(Services.Globalization),
                                                                new ModuleInventoryConfigurationLoader(),
                                                                new ModuleInventoryInterfaceLoader(), ModuleManifest);
            
            RegisterPageModel(ModuleInventoryModel);

            RegisterPageModel(new ElectricalRJ45PageModel(Services.ExceptionObserver, new PageModelID(typeof(ElectricalRJ45PageModel), 1),
                                                               new ElectricalRJ45StringLoader(Services.Globalization),
                                                               new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()),
                                                               new ElectricalRJ45InterfaceLoader()));

            RegisterPageModel(new OpticalPageModel(Services.ExceptionObserver, new PageModelID(typeof(OpticalPageModel), 1),
                                                       new OpticalStringLoader(Services.Globalization),
                                                       new OpticalConfigurationLoader(new OperationConfirmation()),
                                                       new OpticalInterfaceLoader()));

            RegisterPageModel(new RscPageModel(Services.ExceptionObserver, new PageModelID(typeof(RscPageModel), 1),
                                                   new RscStringLoader(Services.Globalization),
                                                   new RscConfigurationLoader(new OperationConfirmation()),
                                                   new RscInterfaceLoader()));
            
            // Created last because it needs both the ping model and the port model built above.
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(PingModel, PortModel);
        }
        protected override void OnSinglePortAppActivate()
        {
            // All three instrument objects are filtered to test number 1 and fetched again on
            // every activation; OnSinglePortAppDeactivate releases them.
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);

            // A fresh popup action is created on each activation and is returned through the same
            // factory on deactivation.
            ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();
        }
        protected override void OnSinglePortAppDeactivate()
        {
            // Each release is guarded by a null check, so properties that were never set on
            // activation are skipped.
            if (TestStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)TestStatisticModel);
                TestStatisticModel = null;
            }
            if (AlarmSummaryModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)AlarmSummaryModel);
                AlarmSummaryModel = null;
            }
            if (ExpertModeStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)ExpertModeStatisticModel);
                ExpertModeStatisticModel = null;
            }
            if (ReportPopUpLauncherAction != null)
            {
                // The factory's Release takes the concrete ReportPopUpLauncherAction type, which
                // is why the property is cast.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
                ReportPopUpLauncherAction = null;
            }
        }
        /// <summary>
        /// Only quick ping goes back through its factory. The ping and module inventory properties
        /// are just set to null.
        /// </summary>
        protected override void OnSinglePortAppUninitialize()
        {
            PingModel = null;
            ModuleInventoryModel = null;

            // Quick ping is released before its property is cleared, because Release needs the
            // instance.
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            QuickPingModel = null;
        }

        #region IPingStartStopModelProvider Members
        /// <summary>
        /// The only public setter in this group, so presenters can record whether the full-page
        /// alarm indicator is loaded.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }
        public ITestStatistic TestStatisticModel { get; private set; }
        public IAlarmSummary AlarmSummaryModel { get; private set; }
        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }
     
        /// <summary>
        /// Fixed values: alarms and verdicts are reported as unsupported, and the tool selection is
        /// always ping.
        /// </summary>
        public bool IsAlarmSupported { get { return false; } }
        public bool IsVerdictSupported { get { return false; } }
        public EToolSelection ToolSelection { get { return EToolSelection.TestToolSelectionPing; } } 
        public PingPageModel PingModel { get; private set; }
        #endregion

        #region IReportGenerationModelProvider Members

        /// <summary>
        /// Assigned once in the constructor and never replaced.
        /// </summary>
        public IReportGenerator ReportGenerator { get; private set; }

        /// <summary>
        /// Non-null only between OnSinglePortAppActivate and OnSinglePortAppDeactivate.
        /// </summary>
        public Action ReportPopUpLauncherAction { get; private set; }
        #endregion

        #region IModuleInventoryModelProvider Members

        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }

        #endregion

        #region IQuickPingServiceModelProvider Members

        /// <summary>
        /// Set in OnSinglePortAppInitialize and released and cleared in
        /// OnSinglePortAppUninitialize.
        /// </summary>
        public IQuickPingService QuickPingModel { get; private set; }

        #endregion


        #region IDatacomOpticalPortStatusIndicatorModelProvider Members
        /// <summary>
        /// Both optical properties stay null unless an optical interface type is published, and
        /// return to null on unpublish.
        /// </summary>
        public IOpticalConnectorInjection OpticalConnectorInjectionModel { get; private set; }
        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; private set; }

        #endregion

    }
}
