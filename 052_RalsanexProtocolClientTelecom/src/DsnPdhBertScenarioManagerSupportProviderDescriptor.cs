/*
 * Describes what the DsnPdh BERT scenario manager brings into the application: its name, its
 * installer, four scenario support provider types, one Ftb1 unit presentation descriptor and five
 * feature installers. The two installers in fields are created once per descriptor and returned on
 * every read. Each list property instead builds a new list, with new descriptor and installer
 * objects, on every read.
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
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        #region Fields & Constants

        /// <summary>
        /// Created with the descriptor, so Installer returns the same object each time.
        /// </summary>
        private IClientInstaller m_installer = new DsnPdhBertScenarioManagerInstaller();
        /// <summary>
        /// Shared by every descriptor that AssociatedUnitPresentationSupportProvider builds, while
        /// the TopologyFeatureUIInstaller beside it is new on each read.
        /// </summary>
        private IClientInstaller m_ftb1UIInstaller = new DsnPdhBertScenarioManagerFtb1UIInstaller();

        #endregion

        #region Methods

        #region Explicit Constructors

        public DsnPdhBertScenarioManagerSupportProviderDescriptor()
        {
        }

        #endregion

        #endregion

        #region Properties

        protected override string Name
        {
            get
            {
                // Fixed name, distinct from the "DsnPdhBertScenarioManagerFtb1UI" string given to
                // the unit presentation descriptor.
                return "DsnPdhBertScenarioManager";
            }
        }

        protected override IClientInstaller Installer
        {
            get
            {
                return m_installer;
            }
        }

        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            get
            {
                // Lists types rather than instances; the Coupled, Decoupled, Through and DualRx
                // scenario support providers are all tied to this manager.
                return new List<Type>()
                {
                    typeof(Telecom.DsnPdhBertCoupledScenarioSupportProvider),
                    typeof(Telecom.DsnPdhBertDecoupledScenarioSupportProvider),
                    typeof(Telecom.DsnPdhBertThroughScenarioSupportProvider),
                    typeof(Telecom.DsnPdhBertDualRxScenarioSupportProvider)
                };
            }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor>()
                {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("DsnPdhBertScenarioManagerFtb1UI",
                                                                                                        m_ftb1UIInstaller,
                                                                                                        new TopologyFeatureUIInstaller())
                };
            }
        }

        protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
        {
            get
            {
                // TestCaseHandlerFeatureInstaller is the only installer here constructed with an
                // argument, true.
                return new List<IFeatureInstaller>()
                {
                    new ClockSyncFeatureInstaller(),
                    new ConnectorFeatureInstaller(),
                    new DsnPdhFeatureInstaller(),
                    new PatternFeatureInstaller(),
                    new TestCaseHandlerFeatureInstaller(true)
                };
            }
        }

        #endregion
    }
}
