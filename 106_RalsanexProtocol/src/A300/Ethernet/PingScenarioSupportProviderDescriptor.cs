/*
 * Describes the Ping scenario to the client framework: its name, the installer for the scenario
 * itself, one Ftb1 UI presentation provider with its own installer, and an empty list of feature
 * installers.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class PingScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, IPingScenarioSupportProviderDescriptor
	{
		public const string SCENARIO = "Ping";
		protected override string Name { get { return SCENARIO; } }
		protected override IClientInstaller Installer { get { return m_installer; } }

		/// <summary>
		/// Builds a new list on every read, but each list shares the installer instances created
		/// once per descriptor.
		/// </summary>
		protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
		{
			get
			{
				return new List<IUnitPresentationSupportProviderDescriptor>
				{				
					new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>
					(
						"PingFtb1UI",
						m_ftb1UIInstaller
					)
				};
			}
		}
		protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
		{
			get
			{
				// Empty, so Ping registers no feature installers.
				return new List<IFeatureInstaller>
				{
				};
			}
		}

		private readonly IClientInstaller m_installer = new PingScenarioInstaller();
		private readonly IClientInstaller m_ftb1UIInstaller = new PingScenarioFtb1UIInstaller();
	}
}
