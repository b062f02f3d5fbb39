/*
 * Declares a manager for one database object. It exposes the current object, a last copy refreshed
 * through a serialization configuration, and the object's attributes. It also handles notification
 * registration with a status flag and a post-operation hook.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using DatabaseTypes;

    public interface IDbObjectManager
    {
        void UpdateCopy(IDbObject dbObject, IDbSerializationConfiguration serializationConfiguration);
        IDbObject GetLastObjectCopy();
        IDbObject GetObject();

        IDbObjectAttributes ObjectAttributes { get; }

        void RegisterDbObjectForNotifications();
        void UnregisterDbObjectForNotifications();
        bool AddedForNotification { get; }
        void PostOperation();
    }
}
