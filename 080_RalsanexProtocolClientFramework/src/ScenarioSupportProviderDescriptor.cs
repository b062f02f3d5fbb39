/*
 * Marks a client unit descriptor as a scenario support provider descriptor, adding no members.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	public abstract class ScenarioSupportProviderDescriptor
		: ClientUnitSupportProviderDescriptor, IScenarioSupportProviderDescriptor
	{
	}
}
