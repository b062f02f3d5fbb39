/*
 * Describes the DSN/PDH BERT through scenario to the framework: its name, its client installer and
 * the unit presentations it brings. It declares two presentations, one for the UI and one for the
 * report. Each pairs a scenario-specific installer with feature installers for pattern, connector,
 * DSN/PDH, clock sync, performance monitoring and test case handling.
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
	internal sealed class DsnPdhBertThroughScenarioSupportProviderDescriptor :
        ScenarioSupportProviderDescriptor,
	    IDsnPdhBertThroughScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Public, so other code can refer to the scenario name; Name also returns it.
        /// </summary>
        public const string Scenario = "DsnPdhBertThrough";

        protected override string Name { get { return Scenario; }}

		protected override IClientInstaller Installer { get { return m_installer; } }

		/// <summary>
		/// Builds a new list on every read. The scenario installers inside it are the shared field
		/// instances, but the feature installers are created anew each time.
		/// </summary>
		protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
		{
			get
			{
				return new List<IUnitPresentationSupportProviderDescriptor>
				       {
					       new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("DsnPdhBertThroughFtb1UI", m_ftb1UIInstaller, new PatternFeatureUIInstaller(), new ConnectorTxRxFeatureUIInstaller(), new DsnPdhFeatureUIInstaller(), new ClockSyncFeatureUIInstaller(), new PerformanceMonitoringFeatureUIInstaller(), new TestCaseHandlerFeatureUIInstaller()),
					       new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>("DsnPdhBertThroughFtb1Report", m_ftb1ReportInstaller, new DsnPdhFeatureReportInstaller(), new ConnectorFeatureReportInstaller(), new PatternFeatureReportInstaller(), new ClockSyncFeatureReportInstaller(), new TestCaseHandlerFeatureReportInstaller(), new PerformanceMonitoringFeatureReportInstaller())
				       };
			}
		}

		/// <summary>
		/// No feature installers at scenario level; features come in through the unit presentation
		/// descriptors above.
		/// </summary>
		protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
		{
			get
			{
				return new List<IFeatureInstaller>();
			}
		}

		/// <summary>
		/// Created once per descriptor, so Installer and the unit presentation list return the same
		/// installer objects on every call.
		/// </summary>
		private readonly IClientInstaller m_installer = new DsnPdhBertThroughScenarioInstaller();
		private readonly IClientInstaller m_ftb1UIInstaller = new DsnPdhBertThroughScenarioFtb1UIInstaller();
		private readonly IClientInstaller m_ftb1ReportInstaller = new DsnPdhBertThroughScenarioFtb1ReportInstaller();
    }
}
