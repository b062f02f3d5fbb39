/*
 * Describes the Bert scenario to the scenario framework through its overrides: the scenario name,
 * the installer for the scenario itself, a single unit presentation provider named BertFtb1UI with
 * its own installer and no feature presentation installers, and an empty feature installer list.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class BertScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IBertScenarioSupportProviderDescriptor
    {   
        public const string SCENARIO = "Bert";

        /// <summary>
        /// Each installer is created once per descriptor, so every read of Installer and every
        /// presentation list built below share the same installer instances.
        /// </summary>
        private readonly IClientInstaller m_installer = new BertScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new BertScenarioFtb1UIInstaller();
        
        #region overrides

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
            get
            {
                // A new list is built on each read, so a caller that changes it does not affect
                // later reads.
                return new List<IUnitPresentationSupportProviderDescriptor>
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("BertFtb1UI", m_ftb1UIInstaller, new IFeaturePresentationInstaller[0])
                };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                return new List<IFeatureInstaller>();
            }
        }

        #endregion
    }
}
