/*
 * Describes the cable test scenario manager to the client framework: its name, the installer for
 * its models, the one scenario support provider it is tied to, and one Ftb1 UI presentation
 * provider together with its installer.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class CableTestScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        protected override string Name
        {
            get
            {
                return "CableTestScenarioManager";
            }
        }

        protected override IClientInstaller Installer
        {
            get
            {
                return m_installer;
            }
        }

        /// <summary>
        /// Each read builds a new list, so a caller can change it without affecting later reads.
        /// </summary>
        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                return new List<Type>
                    {
                        typeof(CableTestScenarioSupportProvider),
                    };
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor>
                           {
                               new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("CableTestScenarioManagerFtb1UI", m_ftb1UIInstaller)
                           };
            }
        }

        /// <summary>
        /// Both installers are created once per descriptor and returned on every read, unlike the
        /// lists, which are rebuilt.
        /// </summary>
        private readonly IClientInstaller m_installer = new CableTestScenarioManagerInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new CableTestScenarioManagerFtb1UIInstaller();
    }
}
