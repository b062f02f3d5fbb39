using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    /*
	 * Type: FixedType
	 * Kind: Class
	 * Version: 0.1
	 * Responsibility: Describes the NICSUEmulation scenario client unit
	 */
	internal sealed class NICSUEmulationScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, INICSUEmulationScenarioSupportProviderDescriptor
	{
        /*
         * Constant: Scenario
         * Version: 0.1
         * Purpose: The name of the Scenario
         */
        public const string Scenario = "NICSUEmulation";

        /*
		 * Constructor: NICSUEmulationScenarioSupportProviderDescriptor
		 * Version: 0.1
		 * Purpose: Constructor
		 */
		public NICSUEmulationScenarioSupportProviderDescriptor() 
		{
		}

        /*
         * Property: Name
         * Version: 0.1
         * Purpose: The name of the Scenario
         */
        protected override string Name
        {
            // Returns the Scenario constant, so the registered scenario name and any lookup
            // through NICSUEmulationScenarioSupportProviderDescriptor.Scenario always agree.
            get { return Scenario; }
        }

        /*
        * Property: Installer
        * Version: 0.1
        * Purpose: The installer of the scenario instance
        */
        protected override IClientInstaller Installer
        {
            // The same installer instance is returned on every read; it is created once, together
            // with the descriptor.
            get { return m_installer; }
        }

        /*
        * Property: AssociatedUnitPresentationSupportProvider
        * Version: 0.1
        * Purpose: The presentation support provider for the client unit that have created the service
        */
        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // A new list, with new feature installers, is built on every read, but the FTB-1
                // UI installer is the single shared field instance. The one entry ties that
                // installer to the DsnPdh, Pattern, Connectors, Clock and TestCaseHandler feature
                // installers.
                return new List<IUnitPresentationSupportProviderDescriptor>()
				{
                    new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>("NICSUEmulationFtb1UI", m_ftb1UIInstaller, new DsnPdh.DsnPdhFeatureUIInstaller(), new Pattern.PatternFeatureUIInstaller(), new Connectors.ConnectorTxRxFeatureUIInstaller(), new Clock.ClockSyncFeatureUIInstaller(), new TestCaseHandler.TestCaseHandlerFeatureUIInstaller()),   
                };
            }
        }

        /*
         * Field: m_installer
         * Version: 0.1
         * Purpose: The installer for the NICSUEmulation scenario
         */
        private IClientInstaller m_installer = new NICSUEmulationScenarioInstaller();

        /*
         * Field: m_ftb1UIInstaller
         * Version: 0.1
         * Purpose: The installer for the NICSUEmulation FTB-1 UI scenario
         */
        private IClientInstaller m_ftb1UIInstaller = new NICSUEmulationScenarioFtb1UIInstaller();
	}
}
