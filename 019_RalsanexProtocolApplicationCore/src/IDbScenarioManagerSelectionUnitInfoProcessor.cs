using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part. A selection unit info processor (its
    // controller sets IsAvailable and IsSelected; 052's scenario manager installers register it for both services).
    public interface IDbScenarioManagerSelectionUnitInfoProcessor : IDbSelectionUnitInfoProcessor, IDbObjectController, IDbObjectProcessor
    {
    }
}
