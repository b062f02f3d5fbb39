/*
 * Keeps a table of database objects, each paired with the binary formatter for its type, and sends
 * deep copies of them to receivers that subscribed through accounts. AddFormatter registers an
 * object. OpenAccount creates an account, and AddObjectsToShipment subscribes object IDs to it and
 * queues an initial shipment holding their current state. RaiseObjectChanged then copies the
 * changed object and queues a shipment for each account that ordered it. Shipments are queued on
 * the delivery action execution engine, which Initialize starts and Uninitialize stops, and are
 * handed to receivers by DoDelivery. CreateClone builds a copy whose ordinary objects are frozen
 * copies, while AlwaysLive objects share one instance and their changes are forwarded to every
 * registered clone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class ClientDbManager : IClientDbManager, IClientObjectShipmentManager
    {
        /// <summary>
        /// Per-account state: the receiver to notify and the IDs it subscribed to, in the order
        /// they were added; the list is searched linearly on each change notification.
        /// </summary>
        private sealed class Account
        {
            public IObjectShipmentReceiver Receiver { get; private set; }
            public IList<IDbObjectID> OrderedObjectIDs { get; private set; }
            
            public Account(IObjectShipmentReceiver receiver)
            {
                Receiver       = receiver;
                OrderedObjectIDs = new List<IDbObjectID>();
            }
        }
        
        /// <summary>
        /// Carries the receiver and the shipment as one argument, so a single queued CallbackAction
        /// can bring both to DoDelivery.
        /// </summary>
        private sealed class DeliveryArgs : EventArgs
        {
            public IObjectShipmentReceiver Receiver { get; private set; }
            public IObjectShipment         Shipment { get; private set; }
            
            public DeliveryArgs(IObjectShipmentReceiver receiver, IObjectShipment shipment)
            {
                Receiver = receiver;
                Shipment = shipment;
            }
        }
        
        /// <summary>
        /// One registered object together with the formatter that can create, serialize and
        /// deserialize its type, plus the flag that decides whether clones share it or copy it.
        /// </summary>
        private sealed class DbObjectInfo
        {
            private IDbObject                 DbObject            { get; set; }
            private IDbObjectBinaryFormatter  Formatter           { get; set; }
            private IPolymorphicFormatter     PolymorphicFormatter  { get; set; }
            public  bool                      AlwaysLive          { get; private set; }
            
            public DbObjectInfo(IDbObject dbObject, bool alwaysLive, IDbObjectBinaryFormatter formatter, IPolymorphicFormatter polymorphicFormatter)
            {
                DbObject           = dbObject;
                AlwaysLive         = alwaysLive;
                Formatter          = formatter;
                PolymorphicFormatter = polymorphicFormatter;
            }
            
            /// <summary>
            /// Makes a deep copy by serializing the object, states included, into a memory stream
            /// and deserializing it into a fresh instance from the same formatter.
            /// </summary>
            public IDbObject CloneDbObject()
            {
                var newObj = Formatter.CreateDbObject();
                
                using (MemoryStream ms = new MemoryStream())
                using (IDbBinaryWriter writer = new DbSerializationBinaryWriter(ms))
                using (IDbBinaryReader reader = new DbSerializationBinaryReader(ms))
                {
                    Formatter.Serialize(DbObject, writer, DbSerializationConfiguration.WithStates,
                                        PolymorphicFormatter);
                    // The writer and the reader share one stream, so it must be rewound; without
                    // this the reader would start at the end of what was just written.
                    ms.Seek(0, SeekOrigin.Begin);
                    Formatter.Deserialize(newObj, reader, DbSerializationConfiguration.WithStates,
                                          PolymorphicFormatter);
                }
        
                return newObj;
            }
            /// <summary>
            /// AlwaysLive entries keep the same DbObject instance, so a clone sees later changes;
            /// other entries get a deep copy and stay as they were at clone time.
            /// </summary>
            public DbObjectInfo Clone()
            {
                if (AlwaysLive)
                {
                    return new DbObjectInfo(DbObject, AlwaysLive, Formatter, PolymorphicFormatter);
                }
                
                return new DbObjectInfo(CloneDbObject(), AlwaysLive, Formatter, PolymorphicFormatter);
            }
        }
        
        /// <summary>
        /// Registered objects by ID. Every read or write locks this dictionary.
        /// </summary>
        private readonly IDictionary<IDbObjectID, DbObjectInfo> m_dbObjects                 = new Dictionary<IDbObjectID, DbObjectInfo>();
        /// <summary>
        /// Open accounts by ID. Every read or write locks this dictionary, and AddObjectsToShipment
        /// takes the m_dbObjects lock while holding it.
        /// </summary>
        private readonly IDictionary<ObjectShipmentAccountID, Account>   m_deliveryAccounts = new Dictionary<ObjectShipmentAccountID, Account>  ();
        private readonly IActionExecutionEngine           m_deliveryExecEng;
        private readonly IPolymorphicFormatter            m_polymorphicFormatter;
        /// <summary>
        /// Clones made by this instance. RaiseObjectChanged forwards AlwaysLive changes to them;
        /// DestroyClone removes them.
        /// </summary>
        private readonly IList<ClientDbManager>                          m_clonedClientDbManagers = new List<ClientDbManager>();
        /// <summary>
        /// Starts at 1 and is incremented under the account lock, so each OpenAccount call gets
        /// its own ID.
        /// </summary>
        private uint m_accountIdValue = 1;
        private bool         m_isInitialized;
        private bool         m_isAClone;

        public ClientDbManager(IActionExecutionEngine deliveryExecEng, IPolymorphicFormatter polymorphicFormatter)
        {
            Guard.ThrowIfParamNull(deliveryExecEng, "deliveryExecEng");
            Guard.ThrowIfParamNull(polymorphicFormatter, "polymorphicFormatter");
            
            m_deliveryExecEng    = deliveryExecEng;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        /// <summary>
        /// A second call without Uninitialize in between throws. The delivery engine is started
        /// here, so queued shipments are not handed over by this manager's engine before this call.
        /// </summary>
        void IInitializable.Initialize()
        {
            Guard.ThrowIfTrue(m_isInitialized, new ApplicationException("Already initialized !!!"));
            
            m_deliveryExecEng.Initialize(true);
            
            m_isInitialized = true;
        }

        /// <summary>
        /// Throws unless Initialize ran first. It stops and shuts down the delivery engine, then
        /// clears the flag so Initialize may be called again.
        /// </summary>
        void IInitializable.Uninitialize()
        {
            Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("Was not previously initialized !!!"));
            
            m_deliveryExecEng.Stop(true);
            m_deliveryExecEng.Shutdown();
            
            m_isInitialized = false;
        }
        
        public IClientObjectShipmentManager CreateClone()
        {
            // Only one level of cloning is allowed. A clone also has an empty clone list, so
            // forwarding of live changes goes at most one level deep.
            Guard.ThrowIfTrue(m_isAClone, new ApplicationException("Cannot clone an already cloned ClientShipmentManager !!"));

            // Use a dummy action engine.
            var clone = new ClientDbManager(new ActionExecutionEngine("ClonedClientDbManager"), m_polymorphicFormatter) { m_isAClone = true };
            
            // The copy is taken under the lock, so the clone sees a consistent set even while
            // AddFormatter or RemoveFormatter run on other threads.
            lock (m_dbObjects)
            {
                foreach (var kvp in m_dbObjects)
                {
                    clone.m_dbObjects.Add(kvp.Key, kvp.Value.Clone());
                }
            }
            
            // Registering the clone is what makes later AlwaysLive changes reach it.
            lock (m_clonedClientDbManagers)
            {
                m_clonedClientDbManagers.Add(clone);
            }
            
            return clone;
        }
        
        /// <summary>
        /// This only unregisters the clone, and forwarding of live changes to it stops. Anything
        /// that is not a ClientDbManager casts to null, is not found in the list and makes the call
        /// throw.
        /// </summary>
        public void DestroyClone(IClientObjectShipmentManager clonedShipmentManager)
        {
            var c = clonedShipmentManager as ClientDbManager;
            
            lock (m_clonedClientDbManagers)
            {
                Guard.ThrowIfFalse(m_clonedClientDbManagers.Contains(c), new ApplicationException("The supplied ClientShipmentManager is not one of our clones !!"));

                m_clonedClientDbManagers.Remove(c);
            }
        }
        
        /// <summary>
        /// The stored instance is the one returned, so changes made to it are what later copies
        /// capture. Dictionary.Add throws if the ID is already registered.
        /// </summary>
        public T AddFormatter<T>(IDbObjectID objectID, bool objectIsAlwaysLive, IDbObjectBinaryFormatter<T> dbObjectFormatter) where T : IDbObject
        {
            Guard.ThrowIfTrue(m_isAClone, new ApplicationException("Cannot add objects to a cloned ClientDbManager !!"));
            
            var newObj = dbObjectFormatter.CreateDbObject();
            
            lock (m_dbObjects)
            {
                m_dbObjects.Add(objectID, new DbObjectInfo(newObj, objectIsAlwaysLive, dbObjectFormatter, m_polymorphicFormatter));
            }
            
            return newObj;
        }
        
        /// <summary>
        /// Removing an unknown ID does nothing. Accounts that ordered this ID keep it in their
        /// lists.
        /// </summary>
        public void RemoveFormatter(IDbObjectID objectID)
        {
            Guard.ThrowIfTrue(m_isAClone, new ApplicationException("Cannot remove objects from a cloned ClientDbManager !!"));

            lock (m_dbObjects)
            {
                m_dbObjects.Remove(objectID);
            }
        }

        /// <summary>
        /// The copy is made inside the m_dbObjects lock, which is released before the accounts lock
        /// is taken, so the two locks are never nested in this order. An unregistered ID throws
        /// KeyNotFoundException from the indexer. One shipment instance is shared by all accounts
        /// that ordered the ID.
        /// </summary>
        public void RaiseObjectChanged(IDbObjectID objectID)
        {
            bool alwaysLive;
            IDbObject obj;
            
            lock (m_dbObjects)
            {
                alwaysLive = m_dbObjects[objectID].AlwaysLive;
                
                // A clone only accepts changes of objects that are AlwaysLive.
                // This should in fact happen extremely rarely since we remove ourselves as a
                // listener when destroying a clone.
                if (m_isAClone && !alwaysLive)
                {
                    Guard.Throw(new ApplicationException("Can only change live objects in a cloned ClientDbManager !!"));
                    // Needed only for definite assignment, because the compiler cannot tell that
                    // Guard.Throw does not return.
                    obj = null;
                }
                else
                {
                    obj = GetObjectClone(objectID);
                }
            }
            
            // Compose a delivery for those clients that are listening.
            var delivery = new ObjectShipment();
            var parcel   = new ObjectParcel(obj, DateTime.UtcNow);
            delivery.AddParcel(objectID, new List<ObjectParcel> {parcel});
            
            lock (m_deliveryAccounts)
            {
                foreach (var kvp in m_deliveryAccounts)
                {
                    if (kvp.Value.OrderedObjectIDs.Contains(objectID))
                    {
                        m_deliveryExecEng.Enqueue(new CallbackAction<DeliveryArgs>(DoDelivery, new DeliveryArgs(kvp.Value.Receiver, delivery)));
                    }
                }
            }
            
            // Only live changes are forwarded, because a clone's non-live entries are frozen
            // copies. The clone list is copied first, so the lock is not held while each clone
            // copies its shared instance and queues its own deliveries.
            if (alwaysLive)
            {
                List<ClientDbManager> clones;
                lock (m_clonedClientDbManagers)
                {
                    clones = new List<ClientDbManager>(m_clonedClientDbManagers);
                }
                foreach (var clientDbManager in clones)
                {
                    clientDbManager.RaiseObjectChanged(objectID);
                }
            }
        }
        
        /// <summary>
        /// Monitor locks are re-entrant, so calling this while RaiseObjectChanged already holds
        /// m_dbObjects is fine.
        /// </summary>
        private IDbObject GetObjectClone(IDbObjectID objectID)
        {
            IDbObject cloneObj;
            
            lock (m_dbObjects)
            {
                cloneObj = m_dbObjects[objectID].CloneDbObject();
            }

            return cloneObj;
        }
        
        /// <summary>
        /// Only InstantDelivery mode is accepted; any other mode throws before an ID is used. The
        /// first account opened gets ID 1, the next gets 2, and so on.
        /// </summary>
        public ObjectShipmentAccountID OpenAccount(IObjectShipmentConfiguration shipmentConfiguration, IObjectShipmentReceiver objectShipmentReceiver)
        {
            Guard.ThrowIfFalse(shipmentConfiguration.Mode == ObjectShipmentConfigurationMode.InstantDelivery, new ApplicationException("We currently only support INSTANT deliveries !!!"));
            
            ObjectShipmentAccountID accountID;
            
            // Create a new account
            lock (m_deliveryAccounts)
            {
                accountID = new ObjectShipmentAccountID(m_accountIdValue++);
                m_deliveryAccounts.Add(accountID, new Account(objectShipmentReceiver));
            }
            
            return accountID;
        }

        /// <summary>
        /// An unknown account throws. If an ID is already ordered, including one repeated within
        /// the same list, the call throws at that ID: earlier IDs in the list stay added and no
        /// shipment is queued. An empty list still queues an empty shipment.
        /// </summary>
        public void AddObjectsToShipment(ObjectShipmentAccountID accountID, IList<IDbObjectID> objectsIDToAdd)
        {
            Account account;

            lock (m_deliveryAccounts)
            {
                if (!m_deliveryAccounts.TryGetValue(accountID, out account))
                {
                    Guard.Throw(new ApplicationException("Account doesn't exist !!!"));
                }
                
                var delivery = new ObjectShipment();

                foreach (var objectID in objectsIDToAdd)
                {
                    Guard.ThrowIfTrue(account.OrderedObjectIDs.Contains(objectID), new ApplicationException("Account already contains object !!!"));
                    account.OrderedObjectIDs.Add(objectID);

                    // GetObjectClone takes the m_dbObjects lock while the accounts lock is held.
                    // An ID that was never registered throws here, after it has already been added
                    // to the account.
                    delivery.AddParcel(objectID, new List<ObjectParcel> { new ObjectParcel(GetObjectClone(objectID), DateTime.UtcNow) });
                }

                m_deliveryExecEng.Enqueue(new CallbackAction<DeliveryArgs>(DoDelivery, new DeliveryArgs(account.Receiver, delivery)));
            }
        }
        
        /// <summary>
        /// Each ID must already be ordered, otherwise the call throws at that ID. The receiver gets
        /// one shipment in which every removed ID is marked as removed.
        /// </summary>
        public void RemoveObjectsFromShipment(ObjectShipmentAccountID accountID, IList<IDbObjectID> objectsIDToRemove)
        {
            Account account;

            lock (m_deliveryAccounts)
            {
                if (!m_deliveryAccounts.TryGetValue(accountID, out account))
                {
                    Guard.Throw(new ApplicationException("Account doesn't exist !!!"));
                }
                
                var delivery = new ObjectShipment();

                foreach (var objectID in objectsIDToRemove)
                {
                    Guard.ThrowIfFalse(account.OrderedObjectIDs.Contains(objectID), new ApplicationException("Account does not contain object !!!"));
                    account.OrderedObjectIDs.Remove(objectID);

                    delivery.MarkParcelAsRemoved(objectID);
                }

                m_deliveryExecEng.Enqueue(new CallbackAction<DeliveryArgs>(DoDelivery, new DeliveryArgs(account.Receiver, delivery)));
            }
        }
        
        /// <summary>
        /// The account must hold no ordered objects, so callers have to remove every object first,
        /// and the receiver gets the removal notices before the account goes away.
        /// </summary>
        public void CloseAccount(ObjectShipmentAccountID accountID)
        {
            lock (m_deliveryAccounts)
            {
                Account account;
                if (!m_deliveryAccounts.TryGetValue(accountID, out account))
                {
                    Guard.Throw(new ApplicationException("Account doesn't exist !!!"));
                }
                
                Guard.ThrowIfFalse(account.OrderedObjectIDs.Count == 0, new ApplicationException("Account still has ordered objects !!!"));
                
                m_deliveryAccounts.Remove(accountID);
            }
        }
        
        /// <summary>
        /// Runs when the delivery engine executes the queued CallbackAction; it simply hands the
        /// shipment to the receiver.
        /// </summary>
        private static void DoDelivery(DeliveryArgs args)
        {
            args.Receiver.OnReceive(args.Shipment);
        }
    }
}
