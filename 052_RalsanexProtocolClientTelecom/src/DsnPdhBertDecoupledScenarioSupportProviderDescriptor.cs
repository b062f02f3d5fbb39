using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Describes the decoupled DSN/PDH BERT scenario: its name, its client installer, and the two
    /// presentation units (UI and report) with the feature installers each one pulls in.
    /// </summary>
    internal sealed class DsnPdhBertDecoupledScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IDsnPdhBertDecoupledScenarioSupportProviderDescriptor
    {
        #region Private variables
        /// <summary>
        /// The three installers are created once per descriptor, so every read of the properties
        /// below hands out the same instances.
        /// </summary>
        private IClientInstaller m_installer = new DsnPdhBertDecoupledScenarioInstaller();
        private IClientInstaller m_ftb1UIInstaller = new DsnPdhBertDecoupledScenarioFtb1UIInstaller();
        private IClientInstaller m_ftb1ReportInstaller = new DsnPdhBertDecoupledScenarioFtb1ReportInstaller();
        #endregion

        #region Public constant scenario (unit) name
        /// <sumary>
        /// Constant "DsnPdhBertDecoupled" for the scenario supporting the SDH/SONET-DSN/PDH-BERT-Dual-Tx-Rx-Measurement application.
        /// </sumary>
        public const string Scenario = "DsnPdhBertDecoupled";
        #endregion

        #region Scenario support provider installer descriptor
        /// <sumary>
        /// Name of the scenario support provider used for configuration.
        /// </sumary>
        protected override string Name 
        { 
            get 
            {
                return Scenario;
            }
        }

        /// <sumary>
        /// For client side units: Installer registering to the container a client model, a mounting processor,
        /// the scenario support provider for the ControlledTestSetup, and installs a model container if needed at the same location client model was installed.
        /// </sumary>
        protected override IClientInstaller Installer 
        { 
            get 
            {
                return m_installer;
            }
        }

        /// <sumary>
        /// For presentation units: Support provider descriptor for managing the view presenter/model provider for the topology diagram, a layout organizer, 
        /// a model publisher to remote presentation, and an installer registering menu item presentation model and   main menu view layout organizer on background layers.
        /// </sumary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        { 
            get 
            {
                // A new list is built on every read, so changes a caller makes to it do not carry
                // over to later reads.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                        "DsnPdhBertDecoupledFtb1UI", m_ftb1UIInstaller, 
                        new PatternFeatureUIInstaller(),
                        new ConnectorTxRxFeatureUIInstaller(),
                        new DsnPdhFeatureUIInstaller(),
                        new ClockSyncFeatureUIInstaller(),
                        new PerformanceMonitoringFeatureUIInstaller(),
                        new TestCaseHandlerFeatureUIInstaller()
                    ),
                    new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>(
                        "DsnPdhBertDecoupledFtb1Report", m_ftb1ReportInstaller,
                        // Order is important because divergence in the CTRL log normally comes from DSN/PDH setup.
                        new DsnPdhFeatureReportInstaller(),
                        new ConnectorFeatureReportInstaller(),  
                        new PatternFeatureReportInstaller(), 
                        new ClockSyncFeatureReportInstaller() , 
                        new TestCaseHandlerFeatureReportInstaller(),
                        new PerformanceMonitoringFeatureReportInstaller()
                    )
                };
            }
        }

        /// <sumary>
        /// For applications: Installers registering their View's presenter/model provider at the unit level.
        /// </sumary>
        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        { 
            get 
            {
                // This scenario adds no unit-level feature installers; an empty list is returned
                // instead of null.
                return new List<IFeatureInstaller>();
            }
        }
        #endregion
    }
}
