/*
 * Describes the EtherSam scenario to the client framework. It gives the scenario name, the
 * installer for the scenario itself, one FTB1 UI presentation provider descriptor with its own
 * installer, and no feature installers.
 */
using System;
using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class EtherSamScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IEtherSamScenarioSupportProviderDescriptor
    {
        #region Private Member Variables

        /// <summary>
        /// Both installers are created once per descriptor and returned by every property read,
        /// unlike the lists below.
        /// </summary>
        private readonly IClientInstaller m_installer = new EtherSamScenarioInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new EtherSamScenarioFtb1UIInstaller();

        #endregion

        #region Private Properties
        
        protected override String Name { get { return SCENARIO; } }
        protected override IClientInstaller Installer { get { return m_installer; } }
        
        #endregion
        
        #region Public Constant Literals

        /// <summary>
        /// Public so other code can refer to the scenario by the same name that the Name property
        /// reports.
        /// </summary>
        public const String SCENARIO = "EtherSam";

        #endregion

        /// <summary>
        /// Each read builds a new list. Callers that change the returned list do not affect later
        /// reads.
        /// </summary>
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<Ralsanex.Protocol.Application.Framework.IFtb1UIUnitPresentationSupportProvider>("EtherSamFtb1UI", m_ftb1UIInstaller)
                };
            }
        }

        /// <summary>
        /// An empty list, not null, so callers can enumerate it without a null check.
        /// </summary>
        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get { return new List<IFeatureInstaller>(); }
        }
    }
}
