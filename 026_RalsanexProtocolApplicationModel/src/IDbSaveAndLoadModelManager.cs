/*
 * Registers save-and-load models that use text formatters, and removes them again by database
 * object ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface IDbSaveAndLoadModelManager
    {
        void AddModel(IDbSaveAndLoadModelRegistration<IDbTextFormatter> modelRegistration);
        void RemoveModel(IDbObjectID dbObjectID);
    }
}
