/*
 * Describes the EtherSAM scenario manager to the framework. It gives the name
 * "EtherSamScenarioManager", its installer, the scenario support provider type it manages, and one
 * FTB1 UI presentation provider with its own installer.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor for supporting the scenario manager of the EtherSam application.
    /// </summary>
    internal sealed class EtherSamScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        /// <summary>
        /// The two installers are created once per descriptor, so the properties always return
        /// these same instances.
        /// </summary>
        private readonly IClientInstaller m_installer = new EtherSamScenarioManagerInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new EtherSamScenarioManagerFtb1UIInstaller();

        protected override string Name
        {
            // A fixed name; the FTB1 UI descriptor below uses this name plus "Ftb1UI".
            get { return "EtherSamScenarioManager"; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                // A new list on each read, always holding only the EtherSamScenarioSupportProvider
                // type, so this manager offers that one scenario support provider.
                return new List<Type>
                           {
                               typeof(EtherSamScenarioSupportProvider)
                           };
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list on each read with one descriptor, tied to the FTB1 UI presentation
                // provider type and to the FTB1 UI installer field.
                return new List<IUnitPresentationSupportProviderDescriptor>
                           {
                               new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                               "EtherSamScenarioManagerFtb1UI", m_ftb1UIInstaller)
                           };
            }
        }
    }
}
