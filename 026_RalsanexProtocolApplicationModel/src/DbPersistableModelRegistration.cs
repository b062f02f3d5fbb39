/*
 * Starts the fluent registration: For opens a setup for the given object ID, typed to
 * IDbTextFormatter.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public static class DbPersistableModelRegistration
    {
        public static IDbPersistableModelRegistrationSetup<IDbTextFormatter> For(IDbObjectID objectID)
        {
            return new DbPersistableModelRegistrationSetup<IDbTextFormatter>(objectID);
        }
    }
}
