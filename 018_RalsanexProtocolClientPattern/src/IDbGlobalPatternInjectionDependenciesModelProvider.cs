/*
 * Adds the pattern injection model ID and its control object to the shared injection processor
 * dependencies, for global pattern injection.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbGlobalPatternInjectionDependenciesModelProvider : Ralsanex.Protocol.Application.Core.IInjectionProcessorDependenciesModelProvider, Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        IModelID PatternInjectionID { get; }

        IDbPatternInjectionCtrl PatternInjectionOperation { get; }
    }
}
