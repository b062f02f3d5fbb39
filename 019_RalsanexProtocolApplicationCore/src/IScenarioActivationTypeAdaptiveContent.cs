/*
 * Adaptive content that reports the current scenario activation type.
 */
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IScenarioActivationTypeAdaptiveContent
        : IAdaptiveContent
    {
        ScenarioActivationType CurrentActivationType { get; }
    }
}
