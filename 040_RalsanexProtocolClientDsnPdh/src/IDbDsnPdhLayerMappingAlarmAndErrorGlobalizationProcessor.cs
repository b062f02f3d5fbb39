using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Shared processor that translates the DSn/PDH layer, mapping, alarm and error keys; registered by the feature
    /// installer and shared through the model container.
    /// </summary>
    public interface IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor : IDbModelObjectProcessor<IDbDsnPdhGlobalizationDependenciesModelProvider>, IDbDsnPdhGlobalizationProcessor,
        IDbDsnPdhLayerAndMappingGlobalizationProcessor
    {
    }
}
