/*
 * Declares the candidate test processor contract, joining object processing, candidate template
 * access and model connection, with a dependencies provider that also exposes the current test
 * template setup, plus an internal completion-token callback.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal interface ICompletionTokenReceiver
    {
        void OnCompletionTokenReceived();
    }

    /// <summary>
    /// The constraint on TDependenciesProvider means ConnectModels always receives an object
    /// exposing CurrentTestTemplateSetup.
    /// </summary>
    public interface IDbCandidateTestProcessor<TDependenciesProvider> :
                      IDbObjectProcessor,
                      ICandidateTestProvider,
                      IDbModelProcessorDependenciesController<TDependenciesProvider>
                      where TDependenciesProvider : IDbCandidateTestProcessorDependenciesProvider
    {
        void ApplyCandidateTest();
        void PublishCandidateModels();
        void UnpublishCandidateModels();
        void CancelCandidateTest();
    }

    public interface IDbCandidateTestProcessorDependenciesProvider : IModelProvider
    {
        Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup CurrentTestTemplateSetup { get; }
    }
}
