/*
 * Describes the Rfc2544 scenario to the base descriptor by supplying its name, its scenario
 * installer, one Ftb1 UI unit presentation descriptor and an empty feature installer list. The
 * Ftb1 UI descriptor has its own installer and no feature presentation installers. Both installers
 * are created once per descriptor instance and reused on every read.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using System.Collections.Generic;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;

    internal sealed class Rfc2544ScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IRfc2544ScenarioSupportProviderDescriptor
    {
        #region Constants
        public const string SCENARIO = "Rfc2544";
        #endregion

        #region ScenarioSupportProviderDescriptor
        protected override string Name
        {
            get { return SCENARIO; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            // Each read builds a new list, so changing it does not affect later reads, but the
            // installer inside it is the shared field.
            get { return new List<IUnitPresentationSupportProviderDescriptor>
                                {
                                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("Rfc2544Ftb1UI", m_ftb1UIInstaller, new IFeaturePresentationInstaller[0])
                                }; }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // A new empty list is returned on every read, so the scenario adds no feature
            // installers.
            get { return new List<IFeatureInstaller>(); }
        }
        #endregion

        #region Fields
        private readonly IClientInstaller m_installer = new Rfc2544ScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new Rfc2544ScenarioFtb1UIInstaller();
        #endregion
    }
}
