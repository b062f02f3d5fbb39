using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from DbPatternGlobalizationProcessor (a translator of the globalization service) and
    // the feature installer that registers it.
    public interface IDbPatternGlobalizationProcessor : IDbModelObjectProcessor<IDbPatternGlobalizationDependenciesModelProvider>, IDbGlobalizationProcessor
    {
    }
}
