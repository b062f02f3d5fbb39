/*
 * Describes the coupled SONET/SDH BERT scenario to the framework: its name, its scenario
 * installer, and two unit presentation descriptors, one for the Ftb1 UI and one for the Ftb1
 * report. Each descriptor pairs a scenario-specific installer with installers for the SonetSdh,
 * pattern, connector, clock-sync, test-case-handler and performance-monitoring features. The three
 * scenario installers are created once per descriptor instance. The feature installers are created
 * anew each time the associated provider list is read.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertCoupledScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, ISonetSdhBertCoupledScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Returned as Name and used as the prefix of both unit presentation names, giving
        /// "SonetSdhBertCoupledFtb1UI" and "SonetSdhBertCoupledFtb1Report".
        /// </summary>
        public const string Scenario = "SonetSdhBertCoupled";

        /// <summary>
        /// Created with the descriptor instance and reused by every read of Installer and
        /// AssociatedUnitPresentationSupportProvider.
        /// </summary>
        private IClientInstaller m_installer =  new SonetSdhBertCoupledScenarioInstaller();
        private IClientInstaller m_ftb1UIInstaller = new SonetSdhBertCoupledScenarioFtb1UIInstaller();
        private IClientInstaller m_ftb1ReportInstaller = new SonetSdhBertCoupledScenarioFtb1ReportInstaller();              

        protected override string Name
        {
            get { return Scenario; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer;}
        }

        /// <summary>
        /// Each get returns a new list with new feature installer instances. Only the two Ftb1
        /// scenario installers are shared between reads.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
               
                // Both descriptors hold seven installers: the scenario installer first, then six
                // feature installers. The UI descriptor uses ConnectorTxRxFeatureUIInstaller for
                // connectors, while the report descriptor uses ConnectorFeatureReportInstaller.
                // The feature order also differs between the two lists.
                return new List<IUnitPresentationSupportProviderDescriptor>
                       {
                           new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(Scenario+"Ftb1UI",
                                                                                                                 m_ftb1UIInstaller,
                                                                                                                 new SonetSdhFeatureUIInstaller(),
                                                                                                                 new PatternFeatureUIInstaller(),
                                                                                                                 new ConnectorTxRxFeatureUIInstaller(),
                                                                                                                 new PerformanceMonitoringFeatureUIInstaller(),
                                                                                                                 new ClockSyncFeatureUIInstaller( ),
                                                                                                                 new TestCaseHandlerFeatureUIInstaller()),
                           new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>(Scenario+"Ftb1Report",
                                                                                                                      m_ftb1ReportInstaller,
                                                                                                                      new SonetSdhFeatureReportInstaller(),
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
