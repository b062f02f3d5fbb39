using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///  Interface that provider IDbCandidateTestSetupProcessor Dependencies.
    /// </summary>
    public interface IDbCandidateTestSetupProcessorDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the ApplicationDbCandidateTestProcessor.
        /// </summary>
        IApplicationDbCandidateTestProcessor DbCandidateTestTemplateProcessor { get; }
    }
}
