using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; the model side of SonetDsnScenarioAdaptiveContent that the presentation model publishers connect,
    // as 019's ICandidateModelAvailabilityAdaptiveModelContentController is for its content.
    public interface ISonetDsnScenarioAdaptiveModelContentController : IAdaptiveContentModelController<ISonetDsnScenarioAdaptiveContent>
    {
    }
}
