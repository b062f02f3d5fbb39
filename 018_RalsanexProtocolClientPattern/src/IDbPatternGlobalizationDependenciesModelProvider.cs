/*
 * Provides the application globalization processor that the pattern client code depends on.
 */
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbPatternGlobalizationDependenciesModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; }
    }
}
