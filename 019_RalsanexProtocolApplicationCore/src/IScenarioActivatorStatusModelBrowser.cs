/*
 * Internal model browser that exposes the scenario activator status as an IDbObjectID instead of a
 * model ID.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    internal interface IScenarioActivatorStatusModelBrowser
        : IModelBrowser
    {
        IDbObjectID ScenarioActivatorStatusID { get; }
    }
}
