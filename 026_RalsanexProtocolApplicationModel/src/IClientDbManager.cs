using Ralsanex.Protocol.CastleWindsorIntegration.Container.Installation;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Per-object custom binary formatters, kept apart from the usual save and load by object
    /// providers.
    /// </summary>
    public interface IClientDbManager
    {
        /// <summary>
        /// Adds a custom formatter for a given object id.
        /// Those should be optional and are to be used when a given model
        /// is expected to serialize to/from less or more 
        /// than what its content variables really are.
        ///
        /// NOTE: You should use this method only if you know what you are doing, its use should remain exceptional.
        /// It would be more appropriate in most cases to use Save and Load by objects providers.
        /// This provides an object centric save and load operation which is not only more appropriate but also error proof.
        /// Also, use the ClientSaveAndLoadProcessor and its "WillBalanceWriteAndReadSteps", if you run into some issues
        /// with the serializer on large objects.
        /// </summary>
        ///<param name="objectID">Object ID</param>
        ///<param name="objectIsAlwaysLive">Flag indicating if the specified object is to persist past the current session.</param>
        ///<param name="dbObjectFormatter">Binary formatter to be used for serialization/deserialization.
        ///</param>
        ///<typeparam name="T">Database object type.</typeparam>
        ///<returns>Returns the database object.
        ///Note that the return value may be null if this is the first time
        ///this object is being registered and instantiated.
        ///</returns>
        T AddFormatter<T>(IDbObjectID objectID,
                          bool objectIsAlwaysLive,
                          IDbObjectBinaryFormatter<T> dbObjectFormatter) where T : IDbObject;

        /// <summary>
        /// Gets called to remove a binary formatter that
        /// was previously associated with an object id.
        /// Once its ObjectChanged, its value will be forever different.
        /// Although each serializer is unrelated to one another, this will save up
        /// some memory and avoid conflicts if multiple serializer are defined
        /// with the same id via the AddFormatter method.
        /// </summary>
        /// <param name="objectID">Object ID</param>
        void RemoveFormatter(IDbObjectID objectID);

        /// <summary>
        /// Manually raise an object change for the specified id.
        /// </summary>
        /// <param name="objectID">Object ID</param>
        void RaiseObjectChanged(IDbObjectID objectID);
    }
}
