/*
 * Model provider that exposes the scenario activator status as an IModelID.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IScenarioActivationTypeAdaptiveContentModelProvider
        : IModelProvider
    {
        IModelID ScenarioActivatorStatusID { get; }
    }
}
