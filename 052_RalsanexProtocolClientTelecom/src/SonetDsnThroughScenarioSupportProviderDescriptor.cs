/*
 * Describes the scenario to the framework: its name, its installer, and two unit presentation
 * providers, one for UI and one for report, each with its own array of feature installers.
 * SonetDsnThroughScenarioSupportProvider receives this descriptor through the
 * ISonetDsnThroughScenarioSupportProviderDescriptor interface. The three client installers are
 * created once per descriptor instance and handed out by the getters, while the provider and
 * feature installer lists are rebuilt on every read.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Declares no members of its own. It gives SonetDsnThroughScenarioSupportProvider's
    /// constructor a type that this scenario's descriptor implements.
    /// </summary>
    internal interface ISonetDsnThroughScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }

    internal sealed class SonetDsnThroughScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, ISonetDsnThroughScenarioSupportProviderDescriptor
    {
        #region Constants

        /// <summary>
        /// Public constant, so other code can refer to the scenario name; the Name property returns
        /// exactly this value.
        /// </summary>
        public const string Scenario = "SonetDsnThrough";

        #endregion

        #region Installer creation

        /// <summary>
        /// Field initializers, so each descriptor instance gets its own three installers. Repeated
        /// reads of the getters return those same instances.
        /// </summary>
        private IClientInstaller m_installer = new SonetDsnThroughScenarioInstaller();
        private IClientInstaller m_ftb1UIInstaller = new SonetDsnThroughScenarioFtb1UIInstaller();
        private IClientInstaller m_ftb1ReportInstaller = new SonetDsnThroughScenarioFtb1ReportInstaller();

        #endregion

        #region IScenarioSupportProviderDescriptor

        protected override string Name
        {
            get { return Scenario; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // Each read creates a new list and new feature installer objects, but reuses the
                // UI and report installer fields. Both arrays cover the same seven features in
                // different orders, and the UI side uses the Tx/Rx connector installer. Adding a
                // feature to one presentation does not add it to the other.
                var unitPresentationSupportProviders = new List<IUnitPresentationSupportProviderDescriptor>
                                                       {
                                                           new UnitPresentationSupportProviderDescriptor
                                                           <IFtb1UIUnitPresentationSupportProvider>
                                                           ("SonetDsnThroughFtb1UI", m_ftb1UIInstaller, new IFeaturePresentationInstaller[]
                                                                                                        {
                                                                                                            new PatternFeatureUIInstaller(),
                                                                                                            new ConnectorTxRxFeatureUIInstaller(),
                                                                                                            new DsnPdhFeatureUIInstaller(),
                                                                                                            new SonetSdhFeatureUIInstaller(),
                                                                                                            new PerformanceMonitoringFeatureUIInstaller(),
                                                                                                            new ClockSyncFeatureUIInstaller(),
                                                                                                            new TestCaseHandlerFeatureUIInstaller()
                                                                                                        }),
                                                           new UnitPresentationSupportProviderDescriptor
                                                           <IFtb1ReportUnitPresentationSupportProvider>
                                                           ("SonetSdhBertThroughFtb1Report", m_ftb1ReportInstaller, new IFeaturePresentationInstaller[]
                                                                                                {
                                                                                                    new SonetSdhFeatureReportInstaller(),
                                                                                                    new DsnPdhFeatureReportInstaller(),
                                                                                                    new ConnectorFeatureReportInstaller(),
                                                                                                    new PatternFeatureReportInstaller(),
                                                                                                    new ClockSyncFeatureReportInstaller(),
                                                                                                    new TestCaseHandlerFeatureReportInstaller(),
                                                                                                    new PerformanceMonitoringFeatureReportInstaller(),
                                                                                                })
                                                       };
                return unitPresentationSupportProviders;
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // Returns a new, empty list on each read, so the scenario installs features only
            // through the two presentation providers above.
            get { return new List< IFeatureInstaller>(); }
        }

        #endregion
    }
}
