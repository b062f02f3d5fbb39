/*
 * Describes the SONET/SDH BERT scenario manager to the application framework. It gives the
 * manager's name, its model installer, the scenario support provider types it covers (coupled,
 * decoupled and through), and one FTB1 UI presentation provider. It also lists the feature
 * installers it depends on. The two installers are created once per descriptor instance, while
 * each list property builds a new list on every read.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        /// <summary>
        /// Both installers are field-initialized, so every read of Installer and
        /// AssociatedUnitPresentationSupportProvider reuses the same two instances.
        /// </summary>
        private IClientInstaller m_installer = new SonetSdhBertScenarioManagerInstaller();
        private IClientInstaller m_ftb1UIInstaller = new SonetSdhBertScenarioManagerFtb1UIInstaller();

        protected override string Name
        {
            get { return "SonetSdhBertScenarioManager"; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        /// <summary>
        /// Each read returns a new list, so a caller that changes the returned list does not affect
        /// later reads.
        /// </summary>
        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                return
                    new List<Type>
                    {
                        typeof (SonetSdhBertCoupledScenarioSupportProvider),
                        typeof (SonetSdhBertDecoupledScenarioSupportProvider),
                        typeof (SonetSdhBertThroughScenarioSupportProvider)
                    };
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return
                    new List<IUnitPresentationSupportProviderDescriptor>
                    {
                        new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                            "SonetSdhBertScenarioManagerFtb1UI",
                            m_ftb1UIInstaller,
                            new TopologyFeatureUIInstaller())
                    };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                // These feature names match the child model containers that
                // SonetSdhBertScenarioManagerModelContainer takes: clock sync, connector,
                // SONET/SDH, pattern and test case handler.
                return
                    new List<IFeatureInstaller>
                    {
                        new ClockSyncFeatureInstaller(),
                        new ConnectorFeatureInstaller(),
                        new SonetSdhFeatureInstaller(),
                        new PatternFeatureInstaller(),
                        new TestCaseHandlerFeatureInstaller(true)
                    };
            }
        }
    }
}
