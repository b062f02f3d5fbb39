using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// <see cref="SonetSdhBertDecoupledScenarioSupportProviderDescriptor"/> provides the descriptor for the
    /// SonetSdhBertDecoupled test scenario.
    /// </summary>
    /// <seealso cref="Ralsanex.Protocol.Client.Telecom.ISonetSdhBertDecoupledScenarioSupportProviderDescriptor" />
    /// <seealso cref="Ralsanex.Protocol.Client.Framework.ScenarioSupportProviderDescriptor" />
    internal sealed class SonetSdhBertDecoupledScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor,
        ISonetSdhBertDecoupledScenarioSupportProviderDescriptor
    {
        /// <summary>The name of this descriptor.
        /// </summary>
        public const string Scenario = "SonetSdhBertDecoupled";

        /// <summary>
        /// Gets the name of the test scenario.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        protected override string Name { get { return Scenario; } }

        /// <summary>
        /// Gets the installer that is used to install the shared model
        /// constructs for the test scenario.
        /// </summary>
        /// <value>
        /// The installer.
        /// </value>
        protected override IClientInstaller Installer { get { return m_installer; } }

        /// <summary>
        /// Gets the associated unit presentation providers. For this telecom application it is comprised entirely
        /// of the FTB-1 Telecom UI and report providers.
        /// </summary>
        /// <value>
        /// The associated unit presentation providers.
        /// </value>
        protected override System.Collections.Generic.IList<IUnitPresentationSupportProviderDescriptor>
            AssociatedUnitPresentationSupportProvider
        {
            // Each read builds a new list and new feature installers. The scenario-level
            // installers are the exception: they come from fields and are reused.
            get
            {
                // The UI and report providers share the same set of features, except that the
                // connector UI installer is the Tx/Rx variant.
                return new System.Collections.Generic.List<IUnitPresentationSupportProviderDescriptor>
                           {
                               new UnitPresentationSupportProviderDescriptor
                                   <Ralsanex.Protocol.Application.Framework.IFtb1UIUnitPresentationSupportProvider>(
                                    "SonetSdhBertDecoupledFtb1UI",
                                    m_ftb1UIInstaller,
                                    new SonetSdh.SonetSdhFeatureUIInstaller(),
                                    new Pattern.PatternFeatureUIInstaller(),
                                    new Connectors.ConnectorTxRxFeatureUIInstaller(),
                                    new PerformanceMonitoring.PerformanceMonitoringFeatureUIInstaller(),
                                    new Clock.ClockSyncFeatureUIInstaller(),
                                    new TestCaseHandler.TestCaseHandlerFeatureUIInstaller()),
                               new UnitPresentationSupportProviderDescriptor
                                   <Ralsanex.Protocol.Application.Framework.IFtb1ReportUnitPresentationSupportProvider>(
                                    "SonetSdhBertDecoupledFtb1Report",
                                    m_ftb1ReportInstaller,
                                    new SonetSdh.SonetSdhFeatureReportInstaller(),
                                    new Connectors.ConnectorFeatureReportInstaller(),
                                    new Pattern.PatternFeatureReportInstaller(),
                                    new Clock.ClockSyncFeatureReportInstaller(),
                                    new TestCaseHandler.TestCaseHandlerFeatureReportInstaller(),
                                    new PerformanceMonitoring.PerformanceMonitoringFeatureReportInstaller())
                           };
            }
        }

        /// <summary>
        /// This installer is created once per descriptor and returned by Installer each time it is
        /// read.
        /// </summary>
        private readonly IClientInstaller m_installer =
            new SonetSdhBertDecoupledScenarioInstaller();

        /// <summary>
        /// This single instance is reused every time a new provider list is built.
        /// </summary>
        private readonly IClientInstaller m_ftb1UIInstaller =
            new SonetSdhBertDecoupledScenarioFtb1UIInstaller();

        /// <summary>
        /// The report installer is shared across provider lists in the same way as the UI
        /// installer.
        /// </summary>
        private readonly IClientInstaller m_ftb1ReportInstaller =
            new SonetSdhBertDecoupledScenarioFtb1ReportInstaller();
    }
}
