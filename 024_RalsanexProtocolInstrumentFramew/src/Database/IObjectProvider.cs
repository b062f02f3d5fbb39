/*
 * Extends the notifier into an ID-keyed object provider. It offers per-ID copy updates under a
 * serialization configuration and a loading-from-file switch. It returns managers, current objects
 * and last copies by ID, and batch lookup returns a dictionary. It also covers batch notification
 * registration and subscription of IDbObjectReceiver callbacks for object changes.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IObjectProvider : IObjectNotifier
    {
        void UpdateCopy(IDbObjectID dbObjectID, IDbObject dbObject, IDbSerializationConfiguration serializationConfiguration);
        void SetLoadingFromFileState(bool loadingFromfileState);
        IDbObjectManager GetDbObjectManager(IDbObjectID objectID);
        IDbObject GetLastObjectCopy(IDbObjectID objectID);
        IDbObject GetObject(IDbObjectID objectID);
        IDictionary<IDbObjectID, IDbObject> GetObjects(IList<IDbObjectID> objectIds);
        void RegisterObjectsForNotification(IList<IDbObjectID> objectsID);
        void UnregisterObjectsForNotification(IList<IDbObjectID> objectsID);
        void SubscribeForObjectChanged(IDbObjectReceiver objectReceiver);
        void UnsubscribeForObjectChanged(IDbObjectReceiver objectReceiver);
    }
}
