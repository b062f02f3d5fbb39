/*
 * Describes the SONET/SDH BER-through scenario to the framework: its name, its client installer,
 * and the two unit presentations it brings, one for the FTB1 user interface and one for the FTB1
 * report. Each unit presentation pairs its own installer with feature presentation installers for
 * SONET/SDH, pattern, connector, performance monitoring, clock synchronization and the test case
 * handler. The scenario registers no feature installers of its own. The three installer objects
 * are created once per descriptor and returned by the getters, while the lists are rebuilt on
 * every read.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    #region SonetSdhBertThroughScenarioSupportProviderDescriptor

    /// <summary>
    /// Concrete implementation of the <see cref="ISonetSdhBertThroughScenarioSupportProviderDescriptor"/>.
    /// </summary>
    sealed class SonetSdhBertThroughScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor,
        ISonetSdhBertThroughScenarioSupportProviderDescriptor
    {
        #region Constants

        /// <summary>
        /// Serves as the scenario name returned by Name. As a public const, its value is compiled
        /// into any code that refers to it.
        /// </summary>
        public const string Scenario = "SonetSdhBertThrough";

        #endregion
        
        #region IScenarioSupportProviderDescriptor

        /// <summary>
        /// Gets the scenario name.
        /// </summary>
        protected override string Name
        {
            get { return Scenario; }
        }

        /// <summary>
        /// Gets the client Installer.
        /// </summary>
        protected override IClientInstaller Installer
        {
            // Returns the same installer instance on every read; it is created when the descriptor
            // is constructed.
            get { return m_installer; }
        }

        /// <summary>
        /// Gets the set of unit presentation supports.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list and new feature installer objects are built on each read, so no
                // caller shares or alters a cached collection; only the two unit installers are
                // reused. The UI unit uses the Tx/Rx connector UI installer while the report unit
                // uses the connector report installer, and the feature order differs between the
                // two arrays.
                return new List<IUnitPresentationSupportProviderDescriptor>
                                 {
                                     new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                                         "SonetSdhBertThroughFtb1UI", m_ftb1UIInstaller,  
                                         new IFeaturePresentationInstaller[]
                                             {
                                                 new SonetSdhFeatureUIInstaller(),
                                                 new PatternFeatureUIInstaller(),
                                                 new ConnectorTxRxFeatureUIInstaller(),                                                 
                                                 new PerformanceMonitoringFeatureUIInstaller(),
                                                 new ClockSyncFeatureUIInstaller(),
                                                 new TestCaseHandlerFeatureUIInstaller()
                                             }),
                                     new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>(
                                         "SonetSdhBertThroughFtb1Report", m_ftb1ReportInstaller,  
                                         new IFeaturePresentationInstaller[]
                                             {
                                                 new SonetSdhFeatureReportInstaller(), 
                                                 new ConnectorFeatureReportInstaller(),                                                 
                                                 new PatternFeatureReportInstaller(), 
                                                 new ClockSyncFeatureReportInstaller(), 
                                                 new TestCaseHandlerFeatureReportInstaller(),
                                                 new PerformanceMonitoringFeatureReportInstaller()
                                             })
                                 };
            }
        }

        /// <summary>
        /// Gets the set of feature installers.
        /// </summary>
        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // Returns an empty, newly created list, so this scenario adds no feature installers
            // beyond those carried by its unit presentations.
            get{ return new List<IFeatureInstaller>(); }
        }

        #endregion

        #region Member Data

        /// <summary>
        /// Field initializers run once per descriptor, so each descriptor owns one instance of
        /// every installer and the getters return that same object.
        /// </summary>
        private IClientInstaller m_installer = new SonetSdhBertThroughScenarioInstaller();

        /// <summary>
        /// Installer for the UI unit presentation, passed into the first descriptor built by
        /// AssociatedUnitPresentationSupportProvider.
        /// </summary>
        private IClientInstaller m_ftb1UIInstaller = new SonetSdhBertThroughScenarioFtb1UIInstaller();
        /// <summary>
        /// Installer for the report unit presentation, paired with the report feature installers in
        /// the second descriptor.
        /// </summary>
        private IClientInstaller m_ftb1ReportInstaller = new SonetSdhBertThroughScenarioFtb1ReportInstaller();
        #endregion
    }

    #endregion
}
