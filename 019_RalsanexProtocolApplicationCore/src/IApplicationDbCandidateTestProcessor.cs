using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IApplicationDbCandidateTestProcessor : IDbCandidateTestProcessor<IApplicationDbCandidateTestProcessorDependenciesProvider>
    {
    }
}
