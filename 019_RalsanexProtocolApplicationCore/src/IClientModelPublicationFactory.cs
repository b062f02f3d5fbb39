/*
 * Turns a database object ID into the model ID used by model providers.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core {
    public interface IClientModelPublicationFactory {
        IModelID CreateModelID(IDbObjectID dbObjectID);
    }
}
