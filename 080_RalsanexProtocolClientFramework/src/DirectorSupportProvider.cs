/*
 * Support check for a director. Before the base class examines the director's own unit
 * presentations, it asks every scenario manager support provider from the browser and keeps those
 * that accept the resources. A director is therefore supported only when at least one scenario
 * manager and at least one unit presentation are supported.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	internal sealed class DirectorSupportProvider
		: ClientUnitSupportProvider, IDirectorSupportProvider
	{
		private readonly IScenarioManagerSupportProviderBrowser m_scenarioMgrSupportProviderBrowser;
		private ISupportedUnitDatabase<ISupportedScenarioManager> m_supportedScenarioMgrs;

		public DirectorSupportProvider(IDirectorSupportProviderDescriptor descriptor, IScenarioManagerSupportProviderBrowser scenarioMgrSupportProviderBrowser, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
			:base(descriptor, unitPresentationSupportProviderFactory)
		{
			m_scenarioMgrSupportProviderBrowser = scenarioMgrSupportProviderBrowser;
		}

		ISupportedUnitBrowser<ISupportedScenarioManager> ISupportedDirector.SupportedScenarioManagers
		{
			get { return m_supportedScenarioMgrs; }
		}

		protected override bool OnDetermineIfSupported(IClientResources resources)
		{
			// Rebuilt on each check and null until the first one, like the base class's
			// presentation list.
			m_supportedScenarioMgrs = new SupportedUnitDatabase<ISupportedScenarioManager>();

			foreach (IScenarioManagerSupportProvider scenarioMgrSupportProvider in m_scenarioMgrSupportProviderBrowser)
			{
				if (scenarioMgrSupportProvider.DetermineIfSupported(resources))
				{
					m_supportedScenarioMgrs.Add(scenarioMgrSupportProvider);
				}
			}
			return m_supportedScenarioMgrs.Count > 0;
		}
	}
}
