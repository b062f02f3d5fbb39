/*
 * Describes the DsnPdhBertDualRx scenario to the scenario framework and decides whether the
 * instrument can run it. The descriptor supplies the scenario name, its own client installer and
 * two unit presentation descriptors, one for the FTB-1 UI and one for the FTB-1 report. Each of
 * these pairs a scenario-specific installer with a set of feature installers. The descriptor adds
 * no feature installers of its own. The provider hands the descriptor and a presentation factory
 * to its base class and adds only a capability check on the DSN/PDH catalog entry.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Clock;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Defines FTB-1 specific scenario provider registered in Dependency Injection Container.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Number of registrations made in this registry drive the amount of efferent coupling but rather artificial and not problematic. This class may be split into multiple registries in the future if advantageous.")]
    internal sealed class DsnPdhBertDualRxScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IDsnPdhBertDualRxScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Public constant so other code can refer to this scenario by the same key the Name
        /// property reports.
        /// </summary>
        public const string Scenario = "DsnPdhBertDualRx";

        protected override string Name
        {
            get { return Scenario; }
        }

        /// <summary>
        /// Returns the same installer instance on every call, since it is created once per
        /// descriptor in a field initializer.
        /// </summary>
        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        /// <summary>
        /// Builds a new list on each access, but the scenario-level UI and report installers inside
        /// it are the shared field instances, while the feature installers are newly created every
        /// time.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // The UI entry and the report entry are keyed by distinct names and typed by
                // separate presentation provider interfaces, so the framework can tell them apart;
                // both carry pattern, connector, DSN/PDH, clock sync, performance monitoring and
                // test case handler features.
                return new List<IUnitPresentationSupportProviderDescriptor>
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                        "DsnPdhBertDualRxFtb1UI",
                        m_ftb1UIInstaller,
                        new PatternFeatureUIInstaller(),
                        new ConnectorTxRxFeatureUIInstaller(),
                        new DsnPdhFeatureUIInstaller(),
                        new ClockSyncFeatureUIInstaller(),
                        new PerformanceMonitoringFeatureUIInstaller(),
                        new TestCaseHandlerFeatureUIInstaller()),
                    new UnitPresentationSupportProviderDescriptor<IFtb1ReportUnitPresentationSupportProvider>(
                        "DsnPdhBertDualRxFtb1Report",m_ftb1ReportInstaller,
                        new DsnPdhFeatureReportInstaller(),
                        new ConnectorFeatureReportInstaller(),
                        new PatternFeatureReportInstaller(),
                        new ClockSyncFeatureReportInstaller(),
                        new TestCaseHandlerFeatureReportInstaller(),
                        new PerformanceMonitoringFeatureReportInstaller()),
                };
            }
        }

        /// <summary>
        /// Returns an empty list, so every feature for this scenario comes in through the unit
        /// presentation descriptors above.
        /// </summary>
        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                return new List<IFeatureInstaller>
                {
                };
            }
        }

        /// <summary>
        /// Created eagerly alongside the two presentation installers, so the descriptor owns all
        /// three for its lifetime.
        /// </summary>
        private readonly IClientInstaller m_installer = new DsnPdhBertDualRxScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new DsnPdhBertDualRxScenarioFtb1UIInstaller();
        private readonly IClientInstaller m_ftb1ReportInstaller = new DsnPdhBertDualRxScenarioFtb1ReportInstaller();
    }

    /// <summary>
    /// UI specific part of the DSN/PDH, BERT Dual RX scenario.
    /// The scenario shall support execution of measurements with BER PRBS test with DSN/PDH.
    /// </summary>
    internal sealed class DsnPdhBertDualRxScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        /// <summary>
        /// Adds no state of its own; the body is empty and all setup happens in the base
        /// constructor.
        /// </summary>
        public DsnPdhBertDualRxScenarioSupportProvider(IDsnPdhBertDualRxScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {

        }

        /// <summary>
        /// Decides scenario availability from the DSN/PDH capability entry alone.
        /// </summary>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            // Can yield null when the catalog has no DSN/PDH capabilities, which the next line
            // treats as unsupported.
            var dsnPdhCapabilities = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            // Needs dual receive plus at least one of DSN or PDH; for example DualRxEnabled true,
            // DsnEnabled false, PdhEnabled true gives true, while DualRxEnabled false gives false
            // whatever the other two flags are.
            return dsnPdhCapabilities != null && dsnPdhCapabilities.DualRxEnabled && (dsnPdhCapabilities.DsnEnabled || dsnPdhCapabilities.PdhEnabled);
        } 
    }
}
