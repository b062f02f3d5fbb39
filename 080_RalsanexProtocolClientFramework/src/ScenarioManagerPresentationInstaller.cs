/*
 * Unit presentation installer for scenario managers that seals OnInstall and routes it to
 * OnScenarioManagerInstall. Subclasses add their registrations there, after the base has installed
 * the model publisher, layout organizer and unit presentation.
 */
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	[CoverageExclude]
	public abstract class ScenarioManagerPresentationInstaller
		: UnitPresentationInstaller, IScenarioManagerPresentationInstaller
	{
		protected ScenarioManagerPresentationInstaller(UnitPresentationGroupID unitPresentationGroupID) 
			: base(unitPresentationGroupID)
		{}

		protected sealed override void OnInstall(IWorkContext workContext)
		{
			OnScenarioManagerInstall(workContext);
		}

		protected virtual void OnScenarioManagerInstall(IWorkContext workContext)
		{}
	}
}
