/*
 * Base scenario parameter model provider; the coupled, decoupled and through scenario providers
 * all inherit the pattern configuration provider from it.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ITelecomScenarioParameterSettingsModelProvider :
        IModelProvider
    {
        IPatternConfigurationModelProvider PatternConfigurationModelProvider { get; }
    }
}
