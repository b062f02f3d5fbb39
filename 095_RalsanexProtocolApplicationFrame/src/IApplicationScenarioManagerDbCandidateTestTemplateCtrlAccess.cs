/*
 * Narrow contract with one getter-only dependencies controller whose generic argument is
 * IApplicationDbCandidateTestProcessorDependenciesProvider, following the same single-controller
 * pattern as its siblings.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface IApplicationScenarioManagerDbCandidateTestTemplateCtrlAccess
    {
        IDbModelProcessorDependenciesController<IApplicationDbCandidateTestProcessorDependenciesProvider> DbCandidateTestTemplateDependenciesController { get; }
    }
}
