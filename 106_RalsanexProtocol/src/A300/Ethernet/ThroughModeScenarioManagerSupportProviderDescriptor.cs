/*
 * Describes the through-mode scenario manager to the framework: its name, its client installer,
 * the scenario support provider it goes with, and the FTB1 UI presentation provider with that
 * provider's installer.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class ThroughModeScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
	{
		/// <summary>
		/// Both installers are created once per descriptor and returned on every call.
		/// </summary>
		private readonly IClientInstaller m_installer = new ThroughModeScenarioManagerInstaller();
		private readonly IClientInstaller m_ftb1UIInstaller = new ThroughModeScenarioManagerFtb1UIInstaller();

		protected override string Name
		{
			get { return "ThroughModeScenarioManager"; }
		}

		protected override IClientInstaller Installer
		{
			get { return m_installer; }
		}

		protected override IList<Type> AssociatedScenarioSupportProviderTypes
		{
			get
			{
				// A new list is built on each get, so changing a returned list does not affect
				// later reads.
				return new List<Type> 
				{ 
                    typeof(ThroughModeScenarioSupportProvider)
				};
			}
		}

		protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
		{
			get
			{
				return new List<IUnitPresentationSupportProviderDescriptor>
				{
			        new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>("ThroughModeScenarioManagerFtb1UI", m_ftb1UIInstaller, new IFeaturePresentationInstaller[0])                 
				};
			}
		}
    }
}
