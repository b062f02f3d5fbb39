using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IDbApplicationScenarioActivationProcessor : IDbObjectProcessor, IScenarioActivationModel
    {
    }
}
