/*
 * Builds and tears down the models that the through-mode Ethernet scenario exposes to its UI and
 * report. Page models and the quick-ping service are created in OnAppInitialize. Instrument-backed
 * test statistics, alarms and the report launcher are acquired in OnAppActivate and released in
 * OnAppDeactivate. Per-port receive statistics and optical models are swapped in and out by two
 * adaptive-content listeners. Every model taken from the instrument with GetInstance is handed
 * back through BaseObject.ReleaseInstance, and its property is nulled so a repeated release finds
 * nothing to do.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.ModuleInventory.Instrument;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.ThroughMode.Report;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.InterfaceSetup.Instrument;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Pcs.Instrument;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Publisher for one through-mode scenario; besides its own model interface it serves as the
    /// provider for the interface-type, port, running-status and general status indicator adaptive
    /// contents passed to RegisterAdaptiveContent.
    /// </summary>
    internal sealed class ThroughModeScenarioModelPublisher : CompatibleAppScenarioPresentationModelPublisher,
        IThroughModeScenarioModelPublisher, IDatacomInterfaceTypeSettingAdaptiveContentModelProvider, IDatacomPortSettingAdaptiveContentModelProvider, IRunningStatusSettingAdaptiveContentModelProvider,
        IDatacomGeneralStatusIndicatorModelProvider
    {
        #region Private Attribute
        /// <summary>
        /// Creates the quick-ping service in OnAppInitialize and must also release it in
        /// OnAppUninitialize, so the same factory instance is kept for both calls.
        /// </summary>
        readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
        /// <summary>
        /// Produces the report pop-up launcher action on activate and takes it back on deactivate.
        /// </summary>
        readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;
        readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        readonly IAdaptiveContentModelController<IDatacomPortSettingAdaptiveContent> m_portSettingAdaptiveContentController;
        readonly IAdaptiveContentModelController<IRunningStatusSettingAdaptiveContent> m_runningStatusSettingAdaptiveContentController;
        /// <summary>
        /// Listener for interface-type changes; its publish and unpublish action lists are filled
        /// in the constructor, and it is attached to the interface-type content in
        /// OnAppPreInitialize.
        /// </summary>
        readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener = new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        /// <summary>
        /// Listener for port changes, wired the same way as the interface-type listener; the
        /// running-status content gets no listener, so no models here follow it.
        /// </summary>
        readonly IAdaptiveContentModelListener<IDatacomPortSettingAdaptiveContent> m_portSettingModelListener = new AdaptiveContentModelListener<IDatacomPortSettingAdaptiveContent>();
        #endregion

        #region Constructor
        public ThroughModeScenarioModelPublisher(OrganizationID testScenarioId, ApplicationCoreUnitPresentationFamily presentationFamily, ICompatibilityAppDirectorResources directorPresentationResources, IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent, ICommonServicesProvider servicesProvider, IScenarioUIElementsProvider scenarioUIElementsProvider, IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory, IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory, IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController, IAdaptiveContentModelController<IDatacomPortSettingAdaptiveContent> portSettingAdaptiveContentController, IAdaptiveContentModelController<IRunningStatusSettingAdaptiveContent> runningStatusSettingAdaptiveContentController, IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {
            // Each collaborator is checked before any is stored, so a null argument throws without
            // leaving a partly built publisher.
            Guard.ThrowIfParamNull(scenarioUIElementsProvider, "scenarioUIElementsProvider");
            Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
            Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");
            Guard.ThrowIfParamNull(portSettingAdaptiveContentController, "portSettingAdaptiveContent");
            Guard.ThrowIfParamNull(runningStatusSettingAdaptiveContentController, "runningStatusSettingAdaptiveContentController");

            ScenarioUIElementsProvider = scenarioUIElementsProvider;
            m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
            m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_portSettingAdaptiveContentController = portSettingAdaptiveContentController;
            m_runningStatusSettingAdaptiveContentController = runningStatusSettingAdaptiveContentController;

            // Publish actions receive the current adaptive content, while unpublish actions take
            // no argument and release whatever the matching publish created.
            m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
            m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

            m_portSettingModelListener.PublishModelsActionList.Add(PublishPortBasedModels);
            m_portSettingModelListener.UnpublishModelsActionList.Add(UnpublishPortBasedModels);
            // The report generator is built once here and is not replaced or cleared anywhere in
            // this class, unlike the models tied to activation.
            ReportGenerator = new ThroughModeReport(this, Services, "THRU", "ThroughMode");
        }
        #endregion

        protected override void OnAppPreInitialize()
        {
            // The interface-type content is registered with the port-setting content as its only
            // listed dependency, matching the fact that its publish step also picks models by
            // port.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, new IAdaptiveContentDependency[] { m_portSettingAdaptiveContentController.Content }, m_interfaceTypeSettingModelListener);
            RegisterAdaptiveContent(m_portSettingAdaptiveContentController, this, null, m_portSettingModelListener);
            // Running-status content is registered with no dependencies and a null listener, so
            // changes to it trigger no publish or unpublish here.
            RegisterAdaptiveContent(m_runningStatusSettingAdaptiveContentController, this, null, null);
        }

        protected override void OnAppInitialize()
        {
            // Kept in a local as well as registered, because the quick-ping manager built at the
            // end of this method needs the port status page model.
            var throughModeEthernetPortStatusPageModel = new EthernetPortPageModel(Services.ExceptionObserver, new PageModelID(typeof(EthernetPortPageModel), 1), new EthernetPortStringLoader(Services.Globalization), new EthernetPortConfigurationLoader(new OperationConfirmation(), Services.Globalization), new EthernetPortInterfaceLoader());
            RegisterPageModel(throughModeEthernetPortStatusPageModel);
            // Stored in ModuleInventoryModel so it can be exposed to consumers; it receives the
            // ModuleManifest from the base class and is cleared again in OnAppUninitialize.
            ModuleInventoryModel = new ModuleInventoryPageModel(Services.ExceptionObserver, new PageModelID(typeof(ModuleInventoryPageModel), 1), new ModuleInventoryStringLoader(Services.Globalization), new ModuleInventoryConfigurationLoader(), new ModuleInventoryInterfaceLoader(), ModuleManifest);
            RegisterPageModel(ModuleInventoryModel);
            RegisterPageModel(new ElectricalRJ45PageModel(Services.ExceptionObserver, new PageModelID(typeof(ElectricalRJ45PageModel), 1), new ElectricalRJ45StringLoader(Services.Globalization), new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()), new ElectricalRJ45InterfaceLoader()));
            RegisterPageModel(new OpticalPageModel(Services.ExceptionObserver, new PageModelID(typeof(OpticalPageModel), 1), new OpticalStringLoader(Services.Globalization), new OpticalConfigurationLoader(new OperationConfirmation()), new OpticalInterfaceLoader()));
            RegisterPageModel(new RscPageModel(Services.ExceptionObserver, new PageModelID(typeof(RscPageModel), 1), new RscStringLoader(Services.Globalization), new RscConfigurationLoader(new OperationConfirmation()), new RscInterfaceLoader()));
            RegisterPageModel(new TestStatisticsPageModel(Services.ExceptionObserver, new PageModelID(typeof(TestStatisticsPageModel), 1), new TestStringLoader(Services.Globalization), new TestStatisticsConfigurationLoader(new OperationConfirmation()), new TestStatisticsInterfaceLoader()));
            RegisterPageModel(new MacPageModel(Services.ExceptionObserver, new PageModelID(typeof(MacPageModel), 1), new MacStringLoader(Services.Globalization), new MacConfigurationLoader(new OperationConfirmation()), new MacInterfaceLoader()));
            // The port 1 and port 2 MAC and PCS page models all share ThroughModeStringLoader for
            // their text, unlike the other pages, which each have their own string loader.
            RegisterPageModel(new MacPort1PageModel(Services.ExceptionObserver, new PageModelID(typeof(MacPort1PageModel), 1), new ThroughModeStringLoader(Services.Globalization), new MacPort1ConfigurationLoader(new OperationConfirmation()), new MacPort1InterfaceLoader()));
            RegisterPageModel(new MacPort2PageModel(Services.ExceptionObserver, new PageModelID(typeof(MacPort2PageModel), 1), new ThroughModeStringLoader(Services.Globalization), new MacPort2ConfigurationLoader(new OperationConfirmation()), new MacPort2InterfaceLoader()));
            RegisterPageModel(new PcsPort1PageModel(Services.ExceptionObserver, new PageModelID(typeof(PcsPort1PageModel), 1), new ThroughModeStringLoader(Services.Globalization), new PcsPort1ConfigurationLoader(new OperationConfirmation()), new PcsPort1InterfaceLoader()));
            RegisterPageModel(new PcsPort2PageModel(Services.ExceptionObserver, new PageModelID(typeof(PcsPort2PageModel), 1), new ThroughModeStringLoader(Services.Globalization), new PcsPort2ConfigurationLoader(new OperationConfirmation()), new PcsPort2InterfaceLoader()));
            RegisterPageModel(new ThroughModeElectricalRJ45PageModel(Services.ExceptionObserver, new PageModelID(typeof(ThroughModeElectricalRJ45PageModel), 1), new ThroughModeElectricalRJ45StringLoader(Services.Globalization), new ThroughModeElectricalRJ45ConfigurationLoader(new OperationConfirmation()), new ThroughModeElectricalRJ45InterfaceLoader()));
            RegisterPageModel(new ThroughModeOpticalPageModel(Services.ExceptionObserver, new PageModelID(typeof(ThroughModeOpticalPageModel), 1), new ThroughModeOpticalStringLoader(Services.Globalization), new ThroughModeOpticalConfigurationLoader(new OperationConfirmation()), new ThroughModeOpticalInterfaceLoader()));
            // Like the port status model, the ping page model is kept in a local so it can be
            // passed to the quick-ping factory below.
            var throughModeEhternetPortPingPageModel = new PingPageModel(Services.ExceptionObserver, new PageModelID(typeof(PingPageModel), 1), new PingStringLoader(Services.Globalization), new PingConfigurationLoader(new OperationConfirmation()), new PingInterfaceLoader());
            RegisterPageModel(throughModeEhternetPortPingPageModel);
            // Quick ping is composed from the ping page and the Ethernet port status page, so both
            // must be created before this call; the result is released through the same factory in
            // OnAppUninitialize.
            QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(throughModeEhternetPortPingPageModel, throughModeEthernetPortStatusPageModel);
        }

        protected override void OnAppActivate()
        {
            // Each of these five models is fetched for test number 1 from the current Instrument
            // and is paired with a ReleaseInstance call in OnAppDeactivate.
            AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            NetworkConfigurationModel = NetworkConfiguration.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestConditionStatisticModel = TestConditionStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            // Created per activation and returned to the same factory on deactivate.
            ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();
            // The provider is nulled in OnAppUninitialize, so the check keeps activation from
            // failing after that point.
            if (ScenarioUIElementsProvider != null)
            {
                // Connection happens last, after every activation model and the launcher action
                // are assigned, so the UI sees populated properties when it binds to this
                // publisher.
                ScenarioUIElementsProvider.ConnectModels(this);
            }
        }

        protected override void OnAppDeactivate()
        {
            // The UI is disconnected first so it stops using the models before they are released
            // and nulled below.
            if (ScenarioUIElementsProvider != null)
            {
                ScenarioUIElementsProvider.DisconnectModels();
            }
            // Each release is guarded and followed by nulling the property, so a second deactivate
            // finds nulls and skips every release.
            if (TestStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(TestStatisticModel));
                TestStatisticModel = null;
            }
            if (AlarmSummaryModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(AlarmSummaryModel));
                AlarmSummaryModel = null;
            }
            if (ExpertModeStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(ExpertModeStatisticModel));
                ExpertModeStatisticModel = null;
            }
            if (NetworkConfigurationModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(NetworkConfigurationModel));
                NetworkConfigurationModel = null;
            }
            if (TestConditionStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(TestConditionStatisticModel));
                TestConditionStatisticModel = null;
            }
            if (ReportPopUpLauncherAction != null)
            {
                // The factory's Release expects the concrete ReportPopUpLauncherAction type, so
                // the stored action is cast back; an action of another type would make the cast
                // throw.
                m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
                ReportPopUpLauncherAction = null;
            }
        }

        protected override void OnAppUninitialize()
        {
            // Clears what OnAppInitialize created; the page models passed to RegisterPageModel are
            // not touched here.
            ModuleInventoryModel = null;
            ScenarioUIElementsProvider = null;
            // QuickPingModel is released without a null check, relying on OnAppInitialize having
            // set it.
            m_quickPingCreatorTypeFactory.Release(QuickPingModel);
            QuickPingModel = null;
        }


        #region Private Method
        /// <summary>
        /// Publishes optical connector models only for the electrical and 1G optical interface
        /// types; any other interface type publishes nothing and leaves these properties null.
        /// </summary>
        void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }

            switch (adaptiveContent.CurrentInterfaceType)
            {
                case EInterfaceType.TestInterfaceTypeElectrical:
                case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    {
                        // The port comes from SimplifiedTestConfigurationModel, not from the
                        // adaptive content argument; if it matches neither case, the receive
                        // models stay unset but the injection model below is still acquired.
                        switch (SimplifiedTestConfigurationModel.PortId)
                        {
                            case EPortId.PortId1:
                                {
                                    Port1OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                                    Port2OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
                                    break;
                                }
                            // Port 2 swaps the mapping, so Port1OpticalConnectorStatisticRxModel
                            // reads physical port 2 and Port2 reads port 1; the "Port1" properties
                            // therefore always show the selected port.
                            case EPortId.PortId2:
                                {
                                    Port1OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
                                    Port2OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                                    break;
                                }
                        }
                        // Injection is always taken from port number 1, whatever port is selected.
                        PortOpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Releases each optical model only if it was published, so this also works after a publish
        /// that hit the default case and created nothing.
        /// </summary>
        void UnpublishIntefaceTypeBasedModels()
        {
            if (Port1OpticalConnectorStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(Port1OpticalConnectorStatisticRxModel));
                Port1OpticalConnectorStatisticRxModel = null;
            }

            if (Port2OpticalConnectorStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(Port2OpticalConnectorStatisticRxModel));
                Port2OpticalConnectorStatisticRxModel = null;
            }

            if (PortOpticalConnectorInjectionModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(PortOpticalConnectorInjectionModel));
                PortOpticalConnectorInjectionModel = null;
            }
        }

        /// <summary>
        /// Follows the same port mapping as the optical models; for example, with CurrentPortID
        /// PortId2, Port1PcsStatisticRxModel reads port number 2 and Port2PcsStatisticRxModel reads
        /// port number 1. Any other port ID publishes nothing.
        /// </summary>
        void PublishPortBasedModels(IDatacomPortSettingAdaptiveContent adaptiveContent)
        {
            if (adaptiveContent == null)
            {
                return;
            }

            switch (adaptiveContent.CurrentPortID)
            {
                case EPortId.PortId1:
                    {
                        Port1PcsStatisticRxModel = PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                        Port2PcsStatisticRxModel = PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
                        break;
                    }
                case EPortId.PortId2:
                    {
                        Port1PcsStatisticRxModel = PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
                        Port2PcsStatisticRxModel = PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
                        break;
                    }
            }
        }

        /// <summary>
        /// Counterpart of PublishPortBasedModels: releases and nulls both PCS receive models when
        /// present.
        /// </summary>
        void UnpublishPortBasedModels()
        {
            if (Port1PcsStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(Port1PcsStatisticRxModel));
                Port1PcsStatisticRxModel = null;
            }

            if (Port2PcsStatisticRxModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)(Port2PcsStatisticRxModel));
                Port2PcsStatisticRxModel = null;
            }
        }
        #endregion
        #region IThroughModeScenarioModelPublisher Members
        /// <summary>
        /// Plain settable flag with no logic in this class; other code reads and writes it.
        /// </summary>
        public Boolean IsFullPageAlarmIndicatorLoaded { get; set; }

        public ITestStatistic TestStatisticModel { get; private set; }

        public IAlarmSummary AlarmSummaryModel { get; private set; }

        public IExpertModeStatistic ExpertModeStatisticModel { get; private set; }

        /// <summary>
        /// Fixed capabilities of this scenario: alarms are supported, verdicts are not, and no test
        /// tool is selected.
        /// </summary>
        public Boolean IsAlarmSupported
        {
            get { return true; }
        }

        public Boolean IsVerdictSupported
        {
            get { return false; }
        }

        public EToolSelection ToolSelection
        {
            get { return EToolSelection.TestToolSelectionNone; }
        }

        public IReportGenerator ReportGenerator { get; private set; }

        /// <summary>
        /// Fully qualified because the using for System would otherwise make Action ambiguous with
        /// System.Action.
        /// </summary>
        public Ralsanex.Kernos.Framework.Core.Action ReportPopUpLauncherAction { get; private set; }

        #endregion

        #region IThroughModeScenarioModelProvider Members

        /// <summary>
        /// Acquired on activate for test number 1 and released on deactivate, like the other
        /// statistic models.
        /// </summary>
        public ITestConditionStatistic TestConditionStatisticModel { get; private set; }

        #endregion

        /// <summary>
        /// Set in OnAppActivate and cleared in OnAppDeactivate, so it is null while the scenario is
        /// inactive.
        /// </summary>
        public INetworkConfiguration NetworkConfigurationModel { get; private set; }

        #region IModuleInventoryModelProvider Members

        public ModuleInventoryPageModel ModuleInventoryModel { get; private set; }

        #endregion

        #region IQuickPingServiceModelProvider Members

        /// <summary>
        /// Exists from OnAppInitialize until OnAppUninitialize, which is a longer span than the
        /// activation models.
        /// </summary>
        public IQuickPingService QuickPingModel { get; private set; }

        #endregion

        #region IThroughModeDatacomDualPortStatusIndicatorModelProvider Members

        /// <summary>
        /// Refers to the selected port's PCS receive statistics, not necessarily physical port 1;
        /// it is set and cleared only by the port-setting listener actions.
        /// </summary>
        public IPcsStatisticRx Port1PcsStatisticRxModel { get; private set; }

        public IPcsStatisticRx Port2PcsStatisticRxModel { get; private set; }

        #endregion

        #region IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider Members

        /// <summary>
        /// Published only for electrical or 1G optical interface types, and always bound to port
        /// number 1.
        /// </summary>
        public IOpticalConnectorInjection PortOpticalConnectorInjectionModel { get; private set; }

        /// <summary>
        /// Holds the selected port's optical receive statistics under the same swap rule as the PCS
        /// models.
        /// </summary>
        public IOpticalConnectorStatisticRx Port1OpticalConnectorStatisticRxModel { get; private set; }

        public IOpticalConnectorStatisticRx Port2OpticalConnectorStatisticRxModel { get; private set; }

        #endregion

        /// <summary>
        /// Assigned in the constructor and nulled in OnAppUninitialize, which is why activate and
        /// deactivate check it before use.
        /// </summary>
        public IScenarioUIElementsProvider ScenarioUIElementsProvider { get; private set; }
    }
}
