/*
 * Describes the through mode scenario to the client framework. It supplies the scenario name, the
 * installer for the scenario itself, and one Ftb1 UI presentation descriptor with its own
 * installer. It lists no feature installers.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor class to install Ethernet ThroughMode scenario
    /// </summary>
    internal sealed class ThroughModeScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor
        , IThroughModeScenarioSupportProviderDescriptor
    {
        /// <summary>
        /// Used as the scenario name and as the prefix of the UI descriptor name, which gives
        /// "ThroughModeFtb1UI".
        /// </summary>
        public const string SCENARIO = "ThroughMode";

        protected override string Name
        {
            get
            {
                return SCENARIO;
            }
        }

        protected override IClientInstaller Installer
        {
            get
            {
                return m_installer;
            }
        }

        protected override System.Collections.Generic.IList<IUnitPresentationSupportProviderDescriptor>
            AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // Each read builds a new list, but the installer inside it is the same field
                // instance every time.
                return new System.Collections.Generic.List<IUnitPresentationSupportProviderDescriptor>
                {
                    new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>(SCENARIO + "Ftb1UI", m_ftb1UIInstaller)
                };
            }
        }

        protected override System.Collections.Generic.IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                // An empty list means no feature installers are tied to this scenario.
                return new System.Collections.Generic.List<IFeatureInstaller>();
            }
        }

        /// <summary>
        /// Both installers are created once per descriptor and shared by every read of the
        /// properties above.
        /// </summary>
        private readonly IClientInstaller m_installer = new ThroughModeScenarioInstaller();

        private readonly IClientInstaller m_ftb1UIInstaller = new ThroughModeScenarioFtb1UIInstaller();

    }
}
