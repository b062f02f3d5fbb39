/*
 * Describes the Bert scenario manager to the client framework: its name, the installer that sets
 * up its client model, the scenario support provider type tied to it, and one Ftb1 UI presentation
 * descriptor backed by the UI installer.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class BertScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        /// <summary>
        /// Both installers are created once per descriptor and reused on every property read,
        /// whereas the two list properties build a new list on each read.
        /// </summary>
        private readonly IClientInstaller m_installer = new BertScenarioManagerInstaller();
        private readonly IClientInstaller m_ftb1UIInstaller = new BertScenarioManagerFtb1UIInstaller();

        #region ScenarioManagerSupportProviderDescriptor implementation

        protected override string Name
        {
            get { return "BertScenarioManager"; }
        }

        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<System.Type> AssociatedScenarioSupportProviderTypes
        {
            get { return new List<System.Type> { typeof(BertScenarioSupportProvider) }; }
        }

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            get
            {
                return new List<IUnitPresentationSupportProviderDescriptor> {
                    new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("BertScenarioManagerFtb1UI", m_ftb1UIInstaller) };
            }
        }

        #endregion
    }
}
