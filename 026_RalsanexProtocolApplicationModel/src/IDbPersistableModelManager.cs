using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Registry of persistable models keyed by object ID. Save writes a single object outside any
    /// other save operation.
    /// </summary>
    public interface IDbPersistableModelManager
    {
        void AddModel(IDbPersistableModelRegistration<IDbTextFormatter> modelRegistration);
        void RemoveModel(IDbObjectID dbObjectID);
        // Used to save any incoming objects (that are inside formatters) independent to any save operation that could be going on within another processor.
        void Save(IDbObjectID dbObjectID, IDbObject dbObject);
    }
}
