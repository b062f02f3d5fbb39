/*
 * Describes the coupled DSn/PDH BERT scenario to the client framework: its name, its scenario
 * installer and the two presentation families it supports. The FTB1 UI family combines its
 * scenario UI installer with pattern, connector, DSn/PDH, clock sync, performance monitoring and
 * test case handler feature UI installers. The FTB1 report family pairs its report installer with
 * the matching six feature report installers. The base ScenarioSupportProviderDescriptor reads
 * these through the overridden Name, Installer and AssociatedUnitPresentationSupportProvider
 * members.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements IDsnPdhBertCoupledScenarioSupportProviderDescriptor, the type
    /// DsnPdhBertCoupledScenarioSupportProvider takes in its constructor.
    /// </summary>
    internal sealed class DsnPdhBertCoupledScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IDsnPdhBertCoupledScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// This is the scenario key returned by Name, and it is also the prefix of both
        /// presentation descriptor names below.
        /// </summary>
        public const string Scenario = "DsnPdhBertCoupled";

        /// <summary>
        /// Created once per descriptor, so every read of Installer returns the same instance.
        /// </summary>
        private IClientInstaller m_installer = new DsnPdhBertCoupledScenarioInstaller();

        // Presentation Family
        private IClientInstaller m_ftb1UIInstaller = new DsnPdhBertCoupledScenarioFtb1UIInstaller();
        /// <summary>
        /// The UI and report scenario installers are likewise single instances, reused by each list
        /// the property builds.
        /// </summary>
        private IClientInstaller m_ftb1ReportInstaller = new DsnPdhBertCoupledScenarioFtb1ReportInstaller();

        protected override string Name { get { return Scenario; } }

        protected override IClientInstaller Installer { get { return m_installer; } }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list, with new feature installer instances, is built on every read; only
                // the three scenario installers held in fields are shared between calls.
                return new List<IUnitPresentationSupportProviderDescriptor>
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("DsnPdhBertCoupledFtb1UI",
                                                                                                          m_ftb1UIInstaller,
                                                                                                          new PatternFeatureUIInstaller(),
                                                                                                          new ConnectorTxRxFeatureUIInstaller(),
                                                                                                          new DsnPdhFeatureUIInstaller(),
                                                                                                          new ClockSyncFeatureUIInstaller(),
                                                                                                          new PerformanceMonitoringFeatureUIInstaller(),
                                                                                                          new TestCaseHandlerFeatureUIInstaller()),

                    new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>("DsnPdhBertCoupledFtb1Report",
                                                                                                               m_ftb1ReportInstaller,
                                                                                                               new DsnPdhFeatureReportInstaller(),
                                                                                                               new ConnectorFeatureReportInstaller(),
                                                                                                               new PatternFeatureReportInstaller(),
                                                                                                               new ClockSyncFeatureReportInstaller(),
                                                                                                               new TestCaseHandlerFeatureReportInstaller(),
                                                                                                               new PerformanceMonitoringFeatureReportInstaller())
                };
            }
        }
    }
}
