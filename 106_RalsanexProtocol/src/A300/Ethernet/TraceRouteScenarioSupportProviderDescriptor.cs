/*
 * Describes the trace route scenario to the framework: its name "TraceRoute", its installer, one
 * associated "TraceRouteFtb1UI" unit presentation descriptor with its own installer, and no
 * feature installers.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Framework;
using System.Collections.Generic;


namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class TraceRouteScenarioSupportProviderDescriptor : ScenarioSupportProviderDescriptor, ITraceRouteScenarioSupportProviderDescriptor
	{
		public const string SCENARIO = "TraceRoute";
		/// <summary>
		/// Both installers are created once per descriptor and reused on every property read.
		/// </summary>
		private readonly IClientInstaller m_installer = new TraceRouteScenarioInstaller();
		private readonly IClientInstaller m_ftb1UIInstaller = new TraceRouteScenarioFtb1UIInstaller();

		protected override string Name
		{
			get
			{
				return SCENARIO;
			}
		}

		protected override IClientInstaller Installer
		{
			get { return m_installer; }
		}

		protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
		{
			// Each read builds a new list, but the installer inside is always the same
			// m_ftb1UIInstaller instance.
			get { return new List<IUnitPresentationSupportProviderDescriptor>
            {
                new UnitPresentationSupportProviderDescriptor<IFtb1UIUnitPresentationSupportProvider>(
                    "TraceRouteFtb1UI",m_ftb1UIInstaller)
            }; }
		}

		protected override IList<IFeatureInstaller> AssociatedFeatureInstaller
		{
			get
			{
				// Returns a new empty list on each read, so callers always get an empty result.
				return new List<IFeatureInstaller>();
			}
		}
	}
}
