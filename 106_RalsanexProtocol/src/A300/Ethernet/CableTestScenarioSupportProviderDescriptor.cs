/*
 * Describes the Cable Test scenario to the framework: its name, the installer for the scenario
 * itself, and one FTB1 UI presentation provider with its own installer. No feature installers are
 * declared.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor for supporting the scenario <see cref="ICableTestScenarioSupportProviderDescriptor"/>.
    /// </summary>
    internal sealed class CableTestScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, ICableTestScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Public constant, so other code can refer to the scenario by the same name that Name
        /// returns.
        /// </summary>
        public const string SCENARIO = "CableTest";

        /// <summary>
        /// Both installers are created once per descriptor; every read of Installer or of the
        /// presentation list hands back these same instances.
        /// </summary>
        private readonly IClientInstaller m_installer = new CableTestScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new CableTestScenarioFtb1UIInstaller();

        protected override string Name
        {
            get { return SCENARIO; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        /// <summary>
        /// A new list is built on each read, but it always holds one descriptor named
        /// "CableTestFtb1UI", tied to the FTB1 UI presentation provider type.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor>
                           {
                               new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                               "CableTestFtb1UI", m_ftb1UIInstaller)
                           };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // Always a new empty list: this scenario brings no feature installers.
            get { return new List<IFeatureInstaller>(); }
        }
    }
}
