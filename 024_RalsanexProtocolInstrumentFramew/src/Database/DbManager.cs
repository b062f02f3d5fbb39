/*
 * Keeps a lock-guarded dictionary that maps each object ID to an object manager and two lifetime
 * flags, and routes lookups, reads, registrations and change notifications for the instrument's
 * data objects through it. AddObject creates an InternalDbObjectManager for an object given in
 * full, or an ExternalDbObjectManager for one held behind the COM-serialized provider.
 * RemoveObjects and UnregisterObjectsForNotification clear the flags, and CleanupObject drops an
 * entry once both flags are false. Changes pushed by the provider arrive through OnObjectChanged
 * and go to the matching external manager, while OnReceive passes object sets on to the one
 * subscribed receiver. The dictionary is also the lock object, and PostOperation runs on each
 * touched manager only after that lock is released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Keeps the object managers of the data objects known to the instrument framework and
    /// dispatches object change notifications to the subscribed receiver.
    /// </summary>
    /// <remarks>
    /// The DbManager class is the only public interface with which the rest of the instrument framework
    /// core communicates with.
    /// </remarks>
    internal sealed class DbManager : IDbManager, IObjectProvider, IObjectNotifier, IInternalDbObjectIndexer, IExternalDbObjectIndexer, IDbObjectIndexer, IDbObjectReceiver, IComSerializedDbObjectReceiver
    {
        /// <summary>
        /// Pairs a manager with the two flags that decide how long its entry lives. InCurrentTest
        /// is set by AddObject and cleared by RemoveObjects. AddedForDbManagerNotification is set
        /// by RegisterObjectsForNotification or by a re-add, and cleared by
        /// UnregisterObjectsForNotification. The entry stays in the dictionary while either flag is
        /// true.
        /// </summary>
        private class AttributedIDbObjectManager
        {
            public AttributedIDbObjectManager(IDbObjectManager iDbObjectManager)
            {
                IDbObjectManager = iDbObjectManager;
            }

            /// <summary>
            /// Fixed for the wrapper's lifetime, so a re-add in AddObject replaces the whole
            /// wrapper instead of swapping the manager.
            /// </summary>
            public IDbObjectManager IDbObjectManager { get; private set; }
            public bool InCurrentTest { get; set; }
            public bool AddedForDbManagerNotification { get; set; }
        }

        /// <summary>
        /// Keyed by object ID; the same instance is locked around every read and write of the
        /// dictionary.
        /// </summary>
        private readonly Dictionary<IDbObjectID, AttributedIDbObjectManager> m_objectDatabase;
        // Object notification receiver.
        IDbObjectReceiver m_objectReceiver;

        /// <summary>
        /// If non null, reference to the c# interface of the ObjectManager.
        /// </summary>
        private readonly IComSerializedDbObjectProvider m_comDbManager;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
        /// <summary>
        /// Supplies the IDatabaseFactory used in GetObjects and is handed to each
        /// ExternalDbObjectManager; it stays null when the formatter-only constructor is used.
        /// </summary>
        private readonly IWorkContext m_workContext;

        /// <summary>
        /// Builds a manager that can hold both internal and external objects; external objects are
        /// read and updated through comDbManager.
        /// </summary>
        internal DbManager(IComSerializedDbObjectProvider comDbManager, IPolymorphicFormatter polymorphicFormatter, IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(comDbManager, "comDbManager");
            Guard.ThrowIfParamNull(polymorphicFormatter, "polymorphicFormatter");

            m_comDbManager = comDbManager;
            m_polymorphicFormatter = polymorphicFormatter;
            m_workContext = workContext;
            // Registers this instance as the provider's change receiver, which is how
            // IComSerializedDbObjectReceiver.OnObjectChanged gets called.
            m_comDbManager.SubscribeToObjectChanges(this);
            m_objectDatabase = new Dictionary<IDbObjectID, AttributedIDbObjectManager>();
        }

        /// <summary>
        /// Without a COM provider only internal objects can be added; GetObjects and the external
        /// AddObject overload throw at their guard on m_comDbManager.
        /// </summary>
        internal DbManager(IPolymorphicFormatter polymorphicFormatter)
        {
            Guard.ThrowIfParamNull(polymorphicFormatter, "polymorphicFormatter");

            m_comDbManager = null;
            m_polymorphicFormatter = polymorphicFormatter;
            m_objectDatabase = new Dictionary<IDbObjectID, AttributedIDbObjectManager>();
        }

        /// <summary>
        /// If the attributedIDbObjectManager.InCurrentTest and attributedIDbObjectManager.AddedForDbManagerNotification
        /// are set to false and false, the attributedIDbObjectManager and the corresponding ObjectManager is cleaned up.
        /// If one of the two properties are still set to true, leave the configuration hanging for a future use.
        /// </summary>
        /// <param name="attributedIDbObjectManager">IDbObjectAttributedObjectManager supposed to have been altered before
        /// this call.</param>
        private void CleanupObject( IDbObjectID id, AttributedIDbObjectManager attributedIDbObjectManager )
        {
            // Unregistering happens as soon as either flag is false, but the entry is removed only
            // when both are. Example: RemoveObjects on a registered object leaves
            // AddedForDbManagerNotification true and InCurrentTest false, so the manager is
            // unregistered while the entry stays, which is exactly the state AddObject expects
            // when the same ID is added again.
            if( attributedIDbObjectManager.IDbObjectManager.AddedForNotification )
            {
                // The AddObject and RemoveObject methods can be called in parallel, a removed items should then be
                // perceived as not added for notification (uses unregister)
                if( !attributedIDbObjectManager.AddedForDbManagerNotification || !attributedIDbObjectManager.InCurrentTest )
                {
                    attributedIDbObjectManager.IDbObjectManager.UnregisterDbObjectForNotifications();
                }
            }

            // Both callers, UnregisterObjectsForNotification and RemoveObjects, already hold the
            // lock on m_objectDatabase when they reach this point.
            if( !attributedIDbObjectManager.AddedForDbManagerNotification && !attributedIDbObjectManager.InCurrentTest )
            {
                // a lock on m_objectDatabase must be obtained here.
                m_objectDatabase.Remove( id );
            }
        }

        #region Provider methods

        private AttributedIDbObjectManager GetAttributedObjectManager(IDbObjectID objectID)
        {
            AttributedIDbObjectManager attributedObjectManager = null;
            // C# monitor locks are re-entrant, so the locked callers below can call this method
            // without blocking themselves.
            lock(m_objectDatabase)
            {
                m_objectDatabase.TryGetValue(objectID, out attributedObjectManager);
            }

            // An unknown ID throws ArgumentException, so every public method built on this lookup
            // fails the same way on an ID that was never added or has already been cleaned up.
            Guard.ThrowIfTrue(attributedObjectManager == null, new ArgumentException("Object ID not found: " + objectID.FullSystemName));
            return attributedObjectManager;
        }

        public void UpdateCopy(IDbObjectID dbObjectID, IDbObject dbObject, IDbSerializationConfiguration serializationConfiguration)
        {
            AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(dbObjectID);
            attributedObjectManager.IDbObjectManager.UpdateCopy(dbObject, serializationConfiguration);
        }

        void IObjectProvider.SetLoadingFromFileState(bool loadingFromfileState)
        {
            // The confirmation token is sent only when the loading state is switched off, not when
            // it is switched on.
            m_comDbManager.SetLoadingFromFileState( loadingFromfileState );

            if(!loadingFromfileState)
                m_comDbManager.SendConfirmationTokenToTarget();
        }
        #endregion

        #region IObjectProvider interface
        public IDbObjectManager GetDbObjectManager(IDbObjectID objectID)
        {
            return GetAttributedObjectManager(objectID).IDbObjectManager;
        }

        /// <remarks>
        /// Current behavior of this method is to always return a copy of the object. In the
        /// absence of a noticed need for getting the reference of the last object, GetLastObjectCopy() is more optimistic on memory usage.
        /// Otherwise, we could have had two methods.
        /// </remarks>
        public IDbObject GetLastObjectCopy(IDbObjectID objectID)
        {
            AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(objectID);
            IDbObject dbObject = attributedObjectManager.IDbObjectManager.GetLastObjectCopy();
            return dbObject;
        }

        public IDbObject GetObject(IDbObjectID objectID)
        {
            AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(objectID);
            IDbObject dbObject = attributedObjectManager.IDbObjectManager.GetObject();
            return dbObject;
        }

        public IDictionary<IDbObjectID, IDbObject> GetObjects(IList<IDbObjectID> objectIds)
        {
            // Requires the constructor that took a COM provider.
            Guard.ThrowIfParamNull(m_comDbManager, "m_comDbManager");
            // The same states-included setting drives both the provider request and the local
            // deserialization, so the bytes sent back match what the reader expects.
            IDbSerializationConfiguration sc = DbSerializationConfiguration.WithStates;
            // To get the states we need to pass a ComSerializationConfiguration with the IncludedStates property set to true.
            ComSerializationConfiguration serializationConfiguration = m_workContext.Services.GetService<IDatabaseFactory>().CreateComSerializationConfiguration(sc.IsStatesIncluded);

            IDictionary<IDbObjectID, IDbObjectManager> externalObjectManagers = new Dictionary<IDbObjectID, IDbObjectManager>() ;
            IDictionary<IDbObjectID, IDbObjectManager> internalObjectManagers = new Dictionary<IDbObjectID, IDbObjectManager>();
            IDictionary<IDbObjectID,IDbObject> objectList = new Dictionary<IDbObjectID,IDbObject>();

            AttributedIDbObjectManager attributedObjectManager;
            // Every ID must be known, or GetAttributedObjectManager throws. A duplicate ID makes
            // Dictionary.Add throw, and a manager that is neither external nor internal is left
            // out of the result.
            foreach (IDbObjectID objectId in objectIds)
            {
                attributedObjectManager = GetAttributedObjectManager(objectId);
                if (attributedObjectManager.IDbObjectManager is ExternalDbObjectManager)
                    externalObjectManagers.Add(objectId, attributedObjectManager.IDbObjectManager);
                else if (attributedObjectManager.IDbObjectManager is InternalDbObjectManager)
                    internalObjectManagers.Add(objectId, attributedObjectManager.IDbObjectManager);
            }
            if (externalObjectManagers.Count > 0)
            {
                // serializes a list of unique IDs and gets back a serialized list of Db objects
                string[] dbObjectsID = new string[externalObjectManagers.Count];
                // One request covers all external objects: their test-relative names go into an
                // array, and the provider returns a single byte blob holding all of them.
                int i = 0;
                foreach (KeyValuePair<IDbObjectID, IDbObjectManager> pair in externalObjectManagers)
                    dbObjectsID[i++] = pair.Key.TestRelativeName;
                byte[] dbObjectsSerializedValue = m_comDbManager.SerializeObjects(dbObjectsID, serializationConfiguration);

                // deserialize those Db objects
                using (MemoryStream memoryObjectsStream = new MemoryStream(dbObjectsSerializedValue))
                using (DbSerializationBinaryReader objectsBinaryReader = new DbSerializationBinaryReader(memoryObjectsStream))
                {
                    // This loop walks the same unchanged dictionary as the one that built the name
                    // array, so the reader consumes objects in the order their names were sent.
                    // Each formatter creates an empty object and then fills it from the shared
                    // stream.
                    foreach (KeyValuePair<IDbObjectID, IDbObjectManager> pair in externalObjectManagers)
                    {
                        IDbObject dbObject = ((ExternalDbObjectManager)pair.Value).ObjectAttributes.DbObjectFormatters.BinaryFormatter.CreateDbObject();
                        ((ExternalDbObjectManager)pair.Value).ObjectAttributes.DbObjectFormatters.BinaryFormatter.Deserialize(dbObject, objectsBinaryReader, sc, m_polymorphicFormatter);
                        objectList.Add(pair.Key, dbObject);
                    }
                }
            }
            // Now the InternalDbObjectManager
            foreach (KeyValuePair<IDbObjectID, IDbObjectManager> pair in internalObjectManagers)
            {
                // Internal objects are served from their manager's last copy with no provider
                // round trip.
                IDbObject dbObject = pair.Value.GetLastObjectCopy();
                objectList.Add(pair.Key, dbObject);
            }
            return objectList;
        }
        #endregion

        #region IObjectNotifier interface


        public void RegisterObjectsForNotification(IList<IDbObjectID> objectsID)
        {
           // Managers are collected here so that PostOperation can run on them after the lock is
           // released.
           List<IDbObjectManager> postProcessObjectsManager = new List<IDbObjectManager>();
            lock(m_objectDatabase)
            {
                foreach (IDbObjectID currentObjectID in objectsID)
                {
                    // Get the Attributed IDbObjectManager from the whole database, fails if the object is not found
                    AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(currentObjectID);
                    postProcessObjectsManager.Add(attributedObjectManager.IDbObjectManager);
                    // The manager is queued before this check. If an ID in the middle of the list
                    // throws, the earlier IDs stay registered and no PostOperation runs for any of
                    // them.
                    Guard.ThrowIfTrue(attributedObjectManager.AddedForDbManagerNotification, new InvalidOperationException("Registering to an object already registered"));

                    attributedObjectManager.IDbObjectManager.RegisterDbObjectForNotifications();
                    attributedObjectManager.AddedForDbManagerNotification = true;
                }
            }

            // The loop should only be executed for IDbObjetManager involved in an actual operation
            foreach (IDbObjectManager objectManager in postProcessObjectsManager)
            {
                // Runs outside the lock, once for each ID in the list, including repeated IDs.
                objectManager.PostOperation();
            }
        }

        public void UnregisterObjectsForNotification(IList<IDbObjectID> objectsID)
        {
            List<IDbObjectManager> postProcessObjectsManager = new List<IDbObjectManager>();
            lock(m_objectDatabase)
            {
                foreach (IDbObjectID currentObjectID in objectsID)
                {
                    AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(currentObjectID);
                    postProcessObjectsManager.Add(attributedObjectManager.IDbObjectManager);

                    // An ID can be unregistered only after it was registered through this class; a
                    // second unregister throws.
                    Guard.ThrowIfFalse( attributedObjectManager.AddedForDbManagerNotification, new InvalidOperationException("Unregistering from an object not registered"));

                    attributedObjectManager.AddedForDbManagerNotification = false;

                    // If the object is no longer in the current test, cleanup removes the entry;
                    // otherwise the entry stays for a later RemoveObjects.
                    CleanupObject( currentObjectID, attributedObjectManager );
                }
            }

            // The loop should only be executed for IDbObjetManager involved in an actual operation
            foreach (IDbObjectManager objectManager in postProcessObjectsManager)
            {
                objectManager.PostOperation();
            }
        }

        public void SubscribeForObjectChanged(IDbObjectReceiver objectReceiver)
        {
            // Holds a single receiver; a new subscription replaces the previous one.
            m_objectReceiver = objectReceiver;
        }

        public void UnsubscribeForObjectChanged(IDbObjectReceiver objectReceiver)
        {
            // Clears the slot regardless of which receiver is passed.
            m_objectReceiver = null;
        }
        #endregion

        public void SendUpdate(IDbObjectID objectID)
        {
            AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(objectID);

            // These methodes shall not be called related to ComInternalDbObjectManager objects.
            InternalDbObjectManager internalObjectManager = attributedObjectManager.IDbObjectManager as InternalDbObjectManager;
            // Only internal managers accept updates here; an external one throws
            // ArgumentException.
            Guard.ThrowIfTrue(internalObjectManager == null, new ArgumentException("Internal notification received on an object not listed as internal"));

            internalObjectManager.SendUpdate();
        }

        public void RemoveObjects(params IDbObjectID[] objectsID)
        {
            List<IDbObjectManager> postProcessObjectsManager = new List<IDbObjectManager>();

            lock(m_objectDatabase)
            {
                foreach (IDbObjectID currentObjectID in objectsID)
                {
                    AttributedIDbObjectManager attributedObjectManager = GetAttributedObjectManager(currentObjectID);
                    postProcessObjectsManager.Add(attributedObjectManager.IDbObjectManager);

                    // No check is made on the current flag, so removing an ID that is already out
                    // of test just runs cleanup again.
                    attributedObjectManager.InCurrentTest = false;
                    CleanupObject(currentObjectID, attributedObjectManager);
                }
            }

            // The loop should only be executed for IDbObjetManager involved in an actual operation
            foreach (IDbObjectManager objectManager in postProcessObjectsManager)
            {
                objectManager.PostOperation();
            }
        }

        public bool ContainsID(IDbObjectID dbObjectID)
        {
            bool containsID;
            lock (m_objectDatabase)
            {
                // Unlike most lookups here, an unknown ID returns false instead of throwing.
                containsID = m_objectDatabase.ContainsKey(dbObjectID);
            }
            return containsID;
        }

        public IDbObjectID GetDbObjectIDFromTestRelativeName(string testRelativeName)
        {
            IDbObjectID foundID;
            lock (m_objectDatabase)
            {
                // This is a linear scan by name. When nothing matches, FirstOrDefault yields a
                // default KeyValuePair whose Key is null, so the method returns null rather than
                // throwing.
                foundID = m_objectDatabase.FirstOrDefault(keyValuePair => keyValuePair.Key.TestRelativeName == testRelativeName).Key;
            }
            return foundID;
        }

        public Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IPositionContainer GetPositionContainer(IDbObjectID dbObjectID)
        {
            Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IPositionContainer positionContainer;
            lock (m_objectDatabase)
            {
                // Uses the indexer, so an unknown ID throws KeyNotFoundException instead of the
                // ArgumentException raised by GetAttributedObjectManager.
                positionContainer = m_objectDatabase[dbObjectID].IDbObjectManager.ObjectAttributes.PositionContainer;
            }
            return positionContainer;
        }

        public void AddObject(IAttributedDbObject attributedDbObject)
        {
            AttributedIDbObjectManager attributedDbObjectManager;
            AttributedIDbObjectManager dbManagerAttributedDbObjectManager;
            lock(m_objectDatabase)
            {
                // Check if the object to be added already exists in the database
                m_objectDatabase.TryGetValue(attributedDbObject.Attributes.ID, out dbManagerAttributedDbObjectManager);
                // A new ID gets an internal manager that is not yet registered for notifications;
                // InCurrentTest is set for it below.
                if (dbManagerAttributedDbObjectManager == null)
                {
                    // The input object is new and was not seen by the application at all. No internal media-
                    // based object manager, nor external one.
                    attributedDbObjectManager = new AttributedIDbObjectManager( new InternalDbObjectManager(attributedDbObject, this, m_polymorphicFormatter));
                    m_objectDatabase.Add(attributedDbObject.Attributes.ID, attributedDbObjectManager);
                }
                else
                {
                    // Some sanity checks first:
                    Guard.ThrowIfTrue( dbManagerAttributedDbObjectManager.InCurrentTest, new InvalidOperationException("DbManager.AddObject("+ attributedDbObject.Attributes.ID.TestRelativeName +") should not be in test, when added"));
                    // A re-add is accepted only in the state left by RemoveObjects on a registered
                    // object: out of test but still flagged for notification. The old manager was
                    // already unregistered by CleanupObject, so a fresh manager replaces it and is
                    // registered straight away to keep the flag true.
                    Guard.ThrowIfTrue( !dbManagerAttributedDbObjectManager.AddedForDbManagerNotification, new InvalidOperationException("DbManager.AddObject("+ attributedDbObject.Attributes.ID.TestRelativeName +") should be added for notifications, when attributedIDbObjectManager is still present"));

                    // At this point we have an object manager that is stale.
                    #region ComDbObjectChanges
                    // Update the object
                    attributedDbObjectManager = new AttributedIDbObjectManager(new InternalDbObjectManager(attributedDbObject, this, m_polymorphicFormatter));
                    attributedDbObjectManager.AddedForDbManagerNotification = true;

                    // Set the object on the database
                    m_objectDatabase[attributedDbObject.Attributes.ID] = attributedDbObjectManager;

                    // Actually register
                    attributedDbObjectManager.IDbObjectManager.RegisterDbObjectForNotifications();
                    #endregion ComDbObjectChanges
                }

                // Both branches end with the entry marked as part of the current test, which keeps
                // it alive until RemoveObjects.
                attributedDbObjectManager.InCurrentTest = true;
            }

            // Runs after the lock is released, for the manager just created.
            attributedDbObjectManager.IDbObjectManager.PostOperation();
        }

        public void AddObject(IDbObjectID objectID, IDbObjectAttributes dbObjectAttributes)
        {
            AttributedIDbObjectManager attributedDbObjectManager;
            AttributedIDbObjectManager dbManagerAttributedDbObjectManager;
            lock(m_objectDatabase)
            {
                // Check if the object to be added already exists in the database
                Guard.ThrowIfParamNull(m_comDbManager, "m_comDbManager");
                m_objectDatabase.TryGetValue(objectID, out dbManagerAttributedDbObjectManager);
                if (dbManagerAttributedDbObjectManager == null)
                {
                    // External objects keep only their attributes here; their values are fetched
                    // through m_comDbManager when needed.
                    attributedDbObjectManager = new AttributedIDbObjectManager(new ExternalDbObjectManager(dbObjectAttributes, this, m_comDbManager, m_polymorphicFormatter, m_workContext));
                    m_objectDatabase.Add(objectID, attributedDbObjectManager);
                }
                else
                {
                    // Some sanity checks first:
                    Guard.ThrowIfTrue(dbManagerAttributedDbObjectManager.InCurrentTest, new InvalidOperationException("DbManager.AddObject(" + objectID.TestRelativeName + ") should not be in test, when added"));
                    // Uses the same re-add rule as the internal overload: out of test, but still
                    // registered for notification.
                    Guard.ThrowIfTrue(!dbManagerAttributedDbObjectManager.AddedForDbManagerNotification, new InvalidOperationException("DbManager.AddObject(" + objectID.TestRelativeName + ") should be added for notifications, when attributedIDbObjectManager is still present"));

                    // At this point we have an external object manager that is stale.
                    #region ComDbObjectChanges
                    // Update the object
                    attributedDbObjectManager = new AttributedIDbObjectManager(new ExternalDbObjectManager(dbObjectAttributes, this, m_comDbManager, m_polymorphicFormatter, m_workContext));
                    attributedDbObjectManager.AddedForDbManagerNotification = true;

                    // Set the object on the database
                    m_objectDatabase[dbObjectAttributes.ID] = attributedDbObjectManager;

                    // Actually register
                    attributedDbObjectManager.IDbObjectManager.RegisterDbObjectForNotifications();
                    #endregion ComDbObjectChanges
                }

                // Marks the external entry as part of the current test, so it is kept until
                // RemoveObjects.
                attributedDbObjectManager.InCurrentTest = true;
            }

            attributedDbObjectManager.IDbObjectManager.PostOperation();
        }

        #region IDbObjectReceiver members
        void IDbObjectReceiver.OnReceive(IDictionary<IDbObjectID, IDbObject> objects)
        {
            // The field is read once into a local, so a concurrent unsubscribe between the null
            // check and the call cannot cause a null dereference.
            IDbObjectReceiver objectReceiver = m_objectReceiver;
            if(objectReceiver != null)
                objectReceiver.OnReceive(objects);
        }
        #endregion

        /// <summary>
        /// General external notification entry point.
        /// </summary>
        void IComSerializedDbObjectReceiver.OnObjectChanged(string objectID, byte[] pCopy, ComSerializationConfiguration serializationConfiguration)
        {
            AttributedIDbObjectManager attributedObjectManager;

            lock(m_objectDatabase)
            {
                // Matches by test-relative name, the same name GetObjects sends to the provider.
                // Enumerable.First throws InvalidOperationException when no entry has that name.
                attributedObjectManager = m_objectDatabase.First(keyValuePair => keyValuePair.Key.TestRelativeName == objectID).Value;
            }
            ExternalDbObjectManager externalObjectManager = attributedObjectManager.IDbObjectManager as ExternalDbObjectManager;
            Guard.ThrowIfTrue(externalObjectManager == null, new InvalidOperationException("External notification received on an object not listed as external"));

            // Convert com serialization configuration to IDbSerializationConfiguration to
            // pass it in the onObjectChanged on the external Object Manager
            IDbSerializationConfiguration newSerializationConfiguration = (serializationConfiguration.IsStatesIncluded) ? DbSerializationConfiguration.WithStates : DbSerializationConfiguration.WithoutStates;

            // Deserializing the bytes is left to the external manager, which receives the
            // configuration converted from its COM form.
            externalObjectManager.OnObjectChanged(pCopy, newSerializationConfiguration);
        }

        public void DumpObjectsToConsole()
        {
            lock (m_objectDatabase)
            {
                // The whole report is built and written while the lock is held, so it lists a
                // consistent set of entries.
                StringBuilder availableObjects = new StringBuilder();
                availableObjects.AppendLine("--------------------------------------------------------------------------");
                availableObjects.AppendLine("--------------------------------------------------------------------------");
                availableObjects.AppendLine("---------------- DbManager contained objects dump start ------------------");
                availableObjects.AppendLine("--------------------------------------------------------------------------");
                availableObjects.AppendLine("--------------------------------------------------------------------------");
                availableObjects.AppendLine(" ");

                int index = 0;
                foreach (KeyValuePair<IDbObjectID, AttributedIDbObjectManager> keyValuePair in m_objectDatabase) {
                    // The counter is padded to four characters, so entry 0 prints as "Index 0   :
                    // " followed by the test-relative name.
                    availableObjects.AppendLine("Index " + index.ToString().PadRight(4) + ": " + keyValuePair.Key.TestRelativeName);
                    index++;
                }
                availableObjects.AppendLine(" ");
                availableObjects.AppendLine("--------------------------------------------------------------------------");
                availableObjects.AppendLine("--------------------------------------------------------------------------");
                availableObjects.AppendLine(" ");
                Console.WriteLine(availableObjects.ToString());
            }
        }
    }
}
