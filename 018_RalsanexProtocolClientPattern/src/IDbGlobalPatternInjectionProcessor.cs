using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from DbGlobalPatternInjectionProcessor and its callers (the feature installer, the model browser).
    public interface IDbGlobalPatternInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalPatternInjectionDependenciesModelProvider>
    {
    }
}
