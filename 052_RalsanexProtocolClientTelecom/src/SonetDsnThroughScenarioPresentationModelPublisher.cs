/*
 * Publishes the models of the SONET/DSn through test scenario, which is built in receive-only
 * direction. Every per-technology publisher and controller goes to the base class. This class has
 * no state of its own and only re-exposes those base publishers under the narrower provider
 * interfaces that pages, report sections and forms ask for. Members that the class can reach under
 * more than one interface are written as explicit implementations, and each of them forwards to
 * the matching base value.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Defines the presentation model publisher per test scenario
    /// </summary>
    internal sealed class SonetDsnThroughScenarioPresentationModelPublisher : SonetDsnScenarioPresentationModelPublisher,
                                                                            ISonetDsnThroughScenarioPresentationModelPublisher,
                                                                            IGlobalSetupModelProvider,
                                                                            IDbTelecomPassFailVerdictSettingsDependenciesProvider,
                                                                            IThroughSignalStructureAreaReportModelProvider,
                                                                            IThroughSignalStructureAreaModelProvider,
                                                                            ISignalStructureAreaModelProvider,
                                                                            IRxThroughOpticalTransportPerPortStatusModelProvider,
                                                                            ISonetDsnThroughScenarioParameterSettingsModelProvider,
        // The model providers of its pages, report sections and forms.
        IInterfaceAndRsMsAlarmsErrorsZoomInModelProvider, ISfpModelProvider, ISonetDsnThroughSignalStructureAreaModelProvider, ISonetDsnThroughSignalStructureAreaReportModelProvider, ISonetSdhDsnPdhAlarmErrorModelProvider, IInterfaceAndRsMsAlarmsErrorsZoomInBoxModelProvider
    {
        /// <summary>
        /// Every argument is passed straight to the base constructor, along with
        /// DirectionConfiguration.RxOnly and a literal true. The body is empty, so this class adds
        /// no argument checks or extra setup.
        /// </summary>
        public SonetDsnThroughScenarioPresentationModelPublisher(
                                                   OrganizationID testScenarioId,
                                                   ApplicationCoreUnitPresentationFamily presentationFamily,
                                                   IApplicationCoreDirectorResources directorPresentationResources,
                                                   IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
                                                   IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher,
                                                   ISonetSdhModelPublisherTxRx sonetSdhModelPublisher,
                                                   IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
                                                   IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
                                                   ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
                                                   IClockSyncModelPublisher clockSyncModelPublisher,
                                                   ISonetDsnScenarioAdaptiveModelContentController sonetDsnScenarioAdaptiveModelContentController,
                                                   IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioActivatorStatusAdaptiveContent,
                      dsnPdhModelPublisher, sonetSdhModelPublisher, connectorTxRxModelPublisher, patternTxRxModelPublisher,
                      testCaseHandlerModelPublisher, clockSyncModelPublisher, sonetDsnScenarioAdaptiveModelContentController,
                      patternRxLiveAdaptiveContentModelController, DirectionConfiguration.RxOnly, true) { }

        /// <summary>
        /// Adapts a concrete ConnectorTxRxModelPublisher to TxRx setup model provider.
        /// </summary>
        public IConnectorTxRxSetupModelProvider ConnectorModelProvider
        {
            get
            {
                // The base publisher is returned as is, with no wrapper. It converts to
                // IConnectorTxRxSetupModelProvider without a cast, so its declared type already
                // implements that interface. The parameter settings presenter reads this property
                // to build its through-interface configuration child.
                return this.ConnectorModelPublisher;
            }
        }

        /// <summary>
        /// Adapts a concrete DsnPdhModelPublisherTxRx to TxRx setup model provider.
        /// </summary>
        public IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider
        {
            get
            {
                // This works the same way as ConnectorModelProvider: the DsnPdh publisher from the
                // base class is narrowed to its setup interface, and no adapter object is created.
                return this.DsnPdhModelPublisher;
            }
        }

        /// <summary>
        /// Adapts a concrete SonetSdhModelPublisherTxRx to hop/lop rx interface configuration model provider.
        /// </summary>
        public IHopLopRxInterfaceConfigurationModelProvider HopLopRxInterfaceModelProvider
        {
            get
            {
                // The SonetSdh publisher is exposed only through its hop/lop receive configuration
                // view. The parameter settings presenter reads this property to feed its hop/lop
                // child presenter.
                return this.SonetSdhModelPublisher;
            }
        }

        /// <summary>
        /// This is explicit because ISignalStructureAreaModelProvider declares a TestActivationID
        /// as well. Both implementations return the same base identifier, so the two interfaces
        /// always report one activation ID.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get
            {
                return base.TestActivationID;
            }
        }

        /// <summary>
        /// The explicit form keeps this identifier off the class's public surface. Callers reach it
        /// only through IDbTelecomPassFailVerdictSettingsDependenciesProvider, and the value comes
        /// unchanged from the base class.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get
            {
                return base.ExpertModeInjectionID;
            }
        }

        /// <summary>
        /// This returns the base expert-mode injection control itself, giving pass/fail verdict
        /// settings the same control object the base class holds.
        /// </summary>
        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get
            {
                return base.ExpertModeInjection;
            }
        }

        /// <summary>
        /// This mirrors the IGlobalSetupModelProvider implementation above. Changing only one of
        /// them would let the two interfaces report different activation IDs.
        /// </summary>
        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get 
            {
                return base.TestActivationID;
            }
        }
    }
}
