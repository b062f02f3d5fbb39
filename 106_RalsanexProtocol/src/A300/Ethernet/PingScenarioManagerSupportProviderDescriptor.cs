/*
 * Describes the ping scenario manager to the client framework. It gives the name
 * "PingScenarioManager", PingScenarioManagerInstaller, one associated scenario support provider
 * type (PingScenarioSupportProvider) and one FTB1 UI unit presentation descriptor with its own
 * installer. Both installers are created once per descriptor, in field initializers.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class PingScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        #region ConstantValues

        private const string APPLICATION_SELECTION_SCENARIO_NAME = "PingScenarioManager";
        #endregion

        #region BaseClassImplementation

        protected override string Name
        {
            get
            {
                return APPLICATION_SELECTION_SCENARIO_NAME;
            }
        }

        protected override IClientInstaller Installer
        {
            get
            {
                return m_installer;
            }
        }

        protected override IList<System.Type> AssociatedScenarioSupportProviderTypes
        {
            // A new single-entry list is built on each read; it points at
            // PingScenarioSupportProvider, which decides support from IP capabilities.
            get { return new List<System.Type>() { typeof(PingScenarioSupportProvider) }; }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // Pairs the "PingScenarioManagerFtb1UI" name with m_ftb1UIInstaller; a new list is
                // returned on each read.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>("PingScenarioManagerFtb1UI", m_ftb1UIInstaller)
                };
            }
        }
        #endregion

        #region Members

        private readonly IClientInstaller m_installer = new PingScenarioManagerInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new PingScenarioManagerFtb1UIInstaller();

        #endregion

    }
}
