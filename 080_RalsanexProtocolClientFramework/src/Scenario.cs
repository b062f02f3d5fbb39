/*
 * A client unit with no overrides, whose lifecycle consists only of the model container, the unit
 * presentation controllers and the presentation activator handled in ClientUnit.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	internal sealed class Scenario
		: ClientUnit, IScenario
	{
		public Scenario(OrganizationID scenarioId, IModelContainer scenarioModelContainer, IUnitPresentationControllerDatabaseBrowser unitPresentationBrowser, IUnitPresentationActivator unitPresentationActivator)
			: base(scenarioId, scenarioModelContainer, unitPresentationBrowser, unitPresentationActivator)
		{
		}
	}
}
