/*
 * Describes the BERT scenario manager to the framework: its name, its client installer, the three
 * scenario support provider types it goes with, one FTB1 UI unit presentation provider and six
 * feature installers. The two installer fields are created once per descriptor and reused. Each
 * list property builds a fresh list, with fresh feature and topology installer objects, every time
 * it is read.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhDsnPdhBertScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        #region Fields
        /// <summary>
        /// Created with the descriptor; the Installer property returns this same instance on every
        /// read.
        /// </summary>
        private IClientInstaller m_installer = new SonetSdhDsnPdhBertScenarioManagerInstaller();
        private IClientInstaller m_ftb1UIInstaller = new SonetSdhDsnPdhBertScenarioManagerFtb1UIInstaller();
        #endregion

        #region Properties

        protected override String Name
        {
            // Matches the class name without its SupportProviderDescriptor suffix.
            get { return "SonetSdhDsnPdhBertScenarioManager"; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                return new List<Type>
                           {
                                   typeof(SonetDsnCoupledScenarioSupportProvider),
                                   typeof(SonetDsnDecoupledScenarioSupportProvider),
                                   typeof(SonetDsnThroughScenarioSupportProvider)
                           };
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                // The unit presentation is named "SonetSdhDsnPdhBertScenarioManagerFtb1UI". It
                // pairs the shared FTB1 UI installer, which registers the named modify-structure
                // providers, with a new TopologyFeatureUIInstaller.
                return new List<IUnitPresentationSupportProviderDescriptor>
                           {
                                   new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>
                                       ("SonetSdhDsnPdhBertScenarioManagerFtb1UI",
                                        m_ftb1UIInstaller,
                                        new TopologyFeatureUIInstaller())                                    
                           };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                // Six feature installers, one per client area used by this scenario manager;
                // TestCaseHandlerFeatureInstaller is the only one given a constructor argument.
                return new List<IFeatureInstaller>
                           {
                               new ClockSyncFeatureInstaller(),
                               new ConnectorFeatureInstaller(),
                               new SonetSdhFeatureInstaller(),
                               new DsnPdhFeatureInstaller(),
                               new PatternFeatureInstaller(),                               
                               new TestCaseHandlerFeatureInstaller(true) 
                           };
            }
        }

        #endregion
    }
}
