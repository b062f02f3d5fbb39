/*
 * Describes the coupled SONET/DSn scenario to the framework: its name, its installer and two
 * presentation units, one for the UI and one for the report. Each unit pairs a unit installer with
 * seven feature presentation installers covering pattern, connector, DSn/PDH, SONET/SDH,
 * performance monitoring, clock sync and test case handler. The UI unit uses the Tx/Rx connector
 * installer and the report unit uses the plain connector one. No feature installers are associated
 * with the scenario itself.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.Framework;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetDsnCoupledScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, ISonetDsnCoupledScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Returned as the scenario name by the Name property.
        /// </summary>
        public const string Scenario = "SonetDsnCoupled";

        /// <summary>
        /// The three unit installers are created once per descriptor, and the same instances are
        /// handed out on every property read.
        /// </summary>
        private IClientInstaller m_installer = new SonetDsnCoupledScenarioInstaller();
        private IClientInstaller m_ftb1UIInstaller = new SonetDsnCoupledScenarioFtb1UIInstaller();
        private IClientInstaller m_ftb1ReportInstaller = new SonetDsnCoupledScenarioFtb1ReportInstaller();

        protected override string Name
        { get { return Scenario; } }

        protected override IClientInstaller Installer
        { get { return m_installer; } }

        /// <summary>
        /// Builds a new list with new feature installer instances on every read; only the unit
        /// installers are shared between reads.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return
                    new List<IUnitPresentationSupportProviderDescriptor>()
                    {
                        new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                            "SonetDsnCoupledFtb1UI", m_ftb1UIInstaller,
                            new IFeaturePresentationInstaller[] 
                            {
                                new PatternFeatureUIInstaller(), new ConnectorTxRxFeatureUIInstaller(), new DsnPdhFeatureUIInstaller(), 
                                new SonetSdhFeatureUIInstaller(), new PerformanceMonitoringFeatureUIInstaller(), new ClockSyncFeatureUIInstaller(),
                                new TestCaseHandlerFeatureUIInstaller()
                            }
                        ),
                        new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>(
                            "SonetDsnCoupledFtb1Report", m_ftb1ReportInstaller,
                            new IFeaturePresentationInstaller[]
                            {
                                new SonetSdhFeatureReportInstaller(), new DsnPdhFeatureReportInstaller(), new ConnectorFeatureReportInstaller(),
                                new PatternFeatureReportInstaller(), new ClockSyncFeatureReportInstaller(),
                                new TestCaseHandlerFeatureReportInstaller(), new PerformanceMonitoringFeatureReportInstaller()
                            }
                        )
                    };
            }
        }

        /// <summary>
        /// Returns a new empty list on each read, so the scenario adds no feature installers of its
        /// own.
        /// </summary>
        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get { return new List<IFeatureInstaller>(); }
        }
    }
}
