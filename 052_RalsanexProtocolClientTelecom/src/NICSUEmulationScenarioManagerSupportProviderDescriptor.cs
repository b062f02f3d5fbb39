/*
 * Describes this scenario manager to the framework: its name, the installer for its client model,
 * the scenario support provider it goes with, one Ftb1 UI presentation provider with its
 * installer, and the feature installers it needs. The two installers are built once per descriptor
 * and reused, while each list property builds a new list on every read.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class NICSUEmulationScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        readonly IClientInstaller m_installer = new NICSUEmulationScenarioManagerInstaller();
        readonly IClientInstaller m_ftb1UIInstaller = new NICSUEmulationScenarioManagerFtb1UIInstaller();

        protected sealed override string Name
        {
            // Also the prefix of the Ftb1 UI provider name, giving
            // "NICSUEmulationScenarioManagerFtb1UI".
            get { return "NICSUEmulationScenarioManager"; }
        }

        protected sealed override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected sealed override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get { return new List<Type>() { typeof(NICSUEmulationScenarioSupportProvider) }; }
        }

        protected sealed override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // Holds one entry: the Ftb1 UI presentation provider, installed by the Ftb1 UI
                // installer field.
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(this.Name + "Ftb1UI",
                        m_ftb1UIInstaller)
                };
            }
        }

        protected sealed override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            // Clock sync, connector, DsnPdh, pattern and test case handler are the same five areas
            // whose model containers the model container constructor takes.
            get { return new List<IFeatureInstaller>() { new ClockSyncFeatureInstaller(), new ConnectorFeatureInstaller(), new DsnPdhFeatureInstaller(), new PatternFeatureInstaller(), new TestCaseHandlerFeatureInstaller(true) }; }
        }

        protected sealed override IList<IFeaturePresentationInstaller> AssociatedFeaturePresentationInstaller
        {
            // Empty: no feature presentation installer is associated.
            get { return new List<IFeaturePresentationInstaller>(); }
        }
    }
}
