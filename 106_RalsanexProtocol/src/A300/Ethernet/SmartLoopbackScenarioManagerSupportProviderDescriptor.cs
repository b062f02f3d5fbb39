/*
 * Describes the Smart Loopback scenario manager to the client framework. It gives the manager's
 * name and its client installer, links the Smart Loopback scenario support provider, and adds an
 * FTB-1 UI presentation provider built on the UI installer.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    internal sealed class SmartLoopbackScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
    {
        protected override string Name
        {
            get { return "SmartLoopbackScenarioManager"; }
        }

        /// <summary>
        /// Created once per descriptor, so every read of Installer returns the same installer.
        /// </summary>
        private readonly IClientInstaller m_installer = new SmartLoopbackScenarioManagerInstaller();
        protected override IClientInstaller Installer
        {
            get { return m_installer; }
        }

        protected override IList<Type> AssociatedScenarioSupportProviderTypes
        {
            // Each read builds a new one-element list.
            get { return new List<Type> { typeof(SmartLoopbackScenarioSupportProvider) }; }
        }

        /// <summary>
        /// Shared by every presentation descriptor list built below.
        /// </summary>
        private readonly IClientInstaller m_ftb1UIInstaller = new SmartLoopbackScenarioManagerFtb1UIInstaller();

        protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
        {
            // Each read builds a new descriptor, named "SmartLoopbackScenarioManagerFtb1UI",
            // around the shared UI installer.
            get { return new List<IUnitPresentationSupportProviderDescriptor> { new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("SmartLoopbackScenarioManagerFtb1UI", m_ftb1UIInstaller) }; }
        }
    }
}
