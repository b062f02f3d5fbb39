/*
 * Describes the decoupled SONET/DSN scenario to the framework: its name, the scenario installer,
 * and two unit presentation descriptors, one for the UI family and one for the report family, each
 * listing the feature installers it brings in. The scenario-level feature installer list is empty,
 * so features are installed only through these presentation descriptors.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetDsnDecoupledScenarioSupportProviderDescriptor :
        ScenarioSupportProviderDescriptor,
        ISonetDsnDecoupledScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Serves as Name and as the prefix of the UI descriptor's key, while the report descriptor
        /// is keyed on a language ID instead.
        /// </summary>
        public const string Scenario = "TxSonetDsnRxSonetDsnDecoupled";

        #region ScenarioSupportProviderDescriptor Overriden Properties

        protected sealed override string Name
        {
            get { return Scenario; }
        }

        protected sealed override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        /// <summary>
        /// Each read builds a new list with fresh feature installer instances, while the
        /// scenario-level UI and report installers come from the shared fields below.
        /// </summary>
        protected sealed override IList<IUnitPresentationSupportProviderDescriptor>
            AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor>
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>
                        (Scenario + ApplicationCoreUnitPresentationFamily.UI, m_ftb1UIInstaller,
                         new PatternFeatureUIInstaller(),
                         new ConnectorTxRxFeatureUIInstaller(),
                         new DsnPdhFeatureUIInstaller(),
                         new SonetSdhFeatureUIInstaller(),
                         new PerformanceMonitoringFeatureUIInstaller(),
                         new ClockSyncFeatureUIInstaller(),
                         new TestCaseHandlerFeatureUIInstaller()),
                    new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>
                        (Telecom.LanguageID.SonetBertInterfaceDecoupledId + ApplicationCoreUnitPresentationFamily.Report,
                         m_ftb1ReportInstaller,
                         new SonetSdhFeatureReportInstaller(),
                         new DsnPdhFeatureReportInstaller(),
                         new ConnectorFeatureReportInstaller(),
                         new PatternFeatureReportInstaller(),
                         new ClockSyncFeatureReportInstaller(),
                         new TestCaseHandlerFeatureReportInstaller(),
                         new PerformanceMonitoringFeatureReportInstaller())
                };
            }
        }

        protected sealed override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // Returns a new, empty list on every read.
            get { return new List<IFeatureInstaller>(); }
        }

        #endregion ScenarioSupportProviderDescriptor Overriden Properties

        #region Member Variables

        /// <summary>
        /// The three installers are created once per descriptor instance and reused by every read
        /// of the properties above.
        /// </summary>
        private IClientInstaller m_installer = new TxSonetDsnRxSonetDsnDecoupledScenarioInstaller();
        private IClientInstaller m_ftb1UIInstaller = new SonetDsnDecoupledScenarioFtb1UIInstaller();
        private IClientInstaller m_ftb1ReportInstaller = new SonetDsnDecoupledScenarioFtb1ReportInstaller();

        #endregion Member Variables
    }
}
