using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Smart Loopback Scenario support provider descriptor.
    /// </summary>
    internal sealed class SmartLoopbackScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, ISmartLoopbackScenarioSupportProviderDescriptor
    {
        #region Constants
        /// <summary>
        /// Also used as the report name in the model publisher. Both places must stay identical.
        /// </summary>
        public const string SCENARIO = "SmartLoopback";
        #endregion

        #region Attributes

        /// <summary>
        /// Created once per descriptor, so every access to Installer returns the same instance.
        /// </summary>
        private readonly IClientInstaller m_installer = new SmartLoopbackScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new SmartLoopbackScenarioFtb1UIInstaller();

        #endregion

        #region Protected Methods

        /// <summary>
        /// The name of the scenario
        /// </summary>
        protected override string Name
        {
            get { return SCENARIO; }
        }

        /// <summary>
        /// The installer for the scenario
        /// </summary>
        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        /// <summary>
        /// The list of presentation unit provider based on the unit presentation families
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list is built on each access, so callers can change the result without
                // affecting the descriptor. The single entry ties the Ftb1 UI presentation family
                // to its own installer.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>("SmartLoopbackFtb1UI", m_ftb1UIInstaller)
                };
            }
        }

        /// <summary>
        /// The list of feature that associated the scenario
        /// </summary>
        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // No features are installed with this scenario. An empty list is returned, not null.
            get { return new List<IFeatureInstaller>(); }
        }
        #endregion
    }
}
