/*
 * Counts requests for database objects made on the thread that built the warehouse, and turns them
 * into account operations on a shared shipment manager. Open takes the countdown lock and opens an
 * account. AddObjects and RemoveObjects forward only the first request and the last release of
 * each object ID. Close queues DoClose, which closes the account and then unlocks. Shipments come
 * in through OnReceive and are re-queued onto the update receiver queue; DoOnReceive updates each
 * ObjectOrdered entry and then passes the shipment on. The control operations and DoOnReceive must
 * run on the constructing thread.
 */
using System;

using System.IO;

using System.Collections.Generic;
using System.Threading;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class ObjectWarehouse : MarshalByRefObject, IObjectWarehouse, IObjectWarehouseControl, IObjectShipmentReceiver
    {
        /// <summary>
        /// Carries the account ID into the queued DoClose, because Close clears m_accountID before
        /// that action runs.
        /// </summary>
        private class CloseArgs : EventArgs
        {
            public CloseArgs(ObjectShipmentAccountID accountID)
            {
                AccountID = accountID;
            }

            public ObjectShipmentAccountID AccountID { get; private set; }
        }

        /// <summary>
        /// Carries a received shipment from OnReceive across the update receiver queue to
        /// DoOnReceive.
        /// </summary>
        private class OnReceiveArgs : EventArgs
        {
            public OnReceiveArgs(IObjectShipment shipment)
            {
                Shipment = shipment;
            }

            public IObjectShipment Shipment { get; private set; }
        }

        /// <summary>
        /// Holds the state for one object: a request count, a FIFO of transitions the shipment
        /// manager was asked for but has not yet confirmed, and the last parcel received.
        /// </summary>
        private class ObjectOrdered
        {
            private enum ObjectOrderAction
            {
                FirstRequest,
                LastRelease,
            }


            /// <summary>
            /// Number of AddObjects requests minus RemoveObjects releases for this object.
            /// </summary>
            private int m_requestCount;
            private Queue<ObjectOrderAction> m_pendingActions = new Queue<ObjectOrderAction>();
            private ObjectParcel m_objectInStock;

            /// <summary>
            /// Returns true only when the count goes from 0 to 1, and queues a FirstRequest so the
            /// caller asks the manager to add the object. For example, three requests in a row
            /// return true, false, false.
            /// </summary>
            public bool RequestObject()
            {
                m_requestCount++;
                if (m_requestCount == 1)
                {
                    m_pendingActions.Enqueue(ObjectOrderAction.FirstRequest);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Throws when nothing is requested. Returns true only when the count falls to zero,
            /// and queues a LastRelease so the caller asks the manager to remove the object. A
            /// request after that starts a new cycle with another FirstRequest.
            /// </summary>
            public bool ReleaseObject()
            {
                Guard.ThrowIfFalse(m_requestCount > 0, new ApplicationException("Object not requested !!!"));

                m_requestCount--;
                if (m_requestCount == 0)
                {
                    m_pendingActions.Enqueue(ObjectOrderAction.LastRelease);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Drops a FirstRequest at the head of the queue if one is there. A later parcel for
            /// the same object replaces the stocked one.
            /// </summary>
            public void ReceiveObject(ObjectParcel parcel)
            {
                if (m_pendingActions.Count > 0 && m_pendingActions.Peek() == ObjectOrderAction.FirstRequest)
                {
                    m_pendingActions.Dequeue();
                }
                m_objectInStock = parcel;
            }

            /// <summary>
            /// A LastRelease must be pending, or this throws. If it is at the head, only it is
            /// dropped. Otherwise the head and the next action are both dropped; for example, the
            /// queue [FirstRequest, LastRelease] empties in one call. Either way the stocked parcel
            /// is cleared.
            /// </summary>
            public void RemoveObject()
            {
                if (m_pendingActions.Count > 0 && m_pendingActions.Contains(ObjectOrderAction.LastRelease))
                {
                    if (m_pendingActions.Peek() == ObjectOrderAction.LastRelease)
                    {
                        m_pendingActions.Dequeue();
                        m_objectInStock = null;
                    }
                    else
                    {
                        m_pendingActions.Dequeue();
                        m_pendingActions.Dequeue();
                        m_objectInStock = null;
                    }
                }
                else
                {
                    Guard.Throw(new ApplicationException("Experienced an unexpected remove !!!!"));
                }
            }

            public bool IsObjectInStock { get { return m_objectInStock != null; } }

            public ObjectParcel ObjectInStock { get { return m_objectInStock; } }

            /// <summary>
            /// True when no request is outstanding and no transition is pending. A re-request made
            /// before the removal is confirmed keeps the count above zero, so the entry survives.
            /// </summary>
            public bool IsFullyReleased()
            {
                return (m_requestCount == 0) && (m_pendingActions.Count == 0);
            }

            public void DumpState(StreamWriter writer)
            {
                writer.WriteLine(string.Format("Request Count: {0}, Pending Action Count: {1}", m_requestCount, m_pendingActions.Count));
                foreach (ObjectOrderAction action in m_pendingActions)
                {
                    writer.WriteLine(string.Format("Pending Action: {0}", action.ToString()));
                }
            }
        };


        /// <summary>
        /// Managed thread ID of the constructing thread; ValidateThreadIsAuthorized compares calls
        /// against it.
        /// </summary>
        private readonly int m_authorizedThreadID;
        private readonly IWarehouseConfiguration m_warehouseConfiguration;
        private readonly IObjectShipmentManager m_shipmentManager;
        /// <summary>
        /// Locked by Open, and unlocked by DoClose or by a failed OpenAccount, so it is held for as
        /// long as an account is open.
        /// </summary>
        private readonly CountdownLock m_shipmentManagerLock;
        private readonly IObjectWarehouseUpdateReceiver m_warehouseUpdateReceiver;
        private readonly IActionExecutionEngineQueue m_updateReceiverQueue;

        /// <summary>
        /// Set only while the warehouse is open. Open needs it null, the other control operations
        /// need it set, and Close nulls it before the queued close runs.
        /// </summary>
        private ObjectShipmentAccountID m_accountID;

        /// <summary>
        /// AddObjects creates entries; only DoOnReceive removes them, and only once they are fully
        /// released.
        /// </summary>
        private readonly Dictionary<IDbObjectID, ObjectOrdered> m_objectsOrdered = new Dictionary<IDbObjectID, ObjectOrdered>();

        public ObjectWarehouse(IWarehouseConfiguration warehouseConfiguration,
            IObjectShipmentManager shipmentManager,
            CountdownLock shipmentManagerLock,
            IObjectWarehouseUpdateReceiver warehouseUpdateReceiver,
            IActionExecutionEngineQueue updateReceiverQueue)
        {
            Guard.ThrowIfParamNull(warehouseConfiguration, "warehouseConfiguration");
            Guard.ThrowIfParamNull(shipmentManager, "shipmentManager");
            Guard.ThrowIfParamNull(shipmentManagerLock, "shipmentManagerLock");
            Guard.ThrowIfParamNull(warehouseUpdateReceiver, "warehouseUpdateReceiver");
            Guard.ThrowIfParamNull(updateReceiverQueue, "updateReceiverQueue");

            m_authorizedThreadID = Thread.CurrentThread.ManagedThreadId;

            m_warehouseConfiguration = warehouseConfiguration;
            m_shipmentManager = shipmentManager;
            m_shipmentManagerLock = shipmentManagerLock;
            m_warehouseUpdateReceiver = warehouseUpdateReceiver;
            m_updateReceiverQueue = updateReceiverQueue;
        }

        #region IObjectWarehouseControl Members



        /// <exception cref="System.InvalidOperationException">If the operation is performed from an invalid thread</exception>
        public void Open()
        {
            ValidateThreadIsAuthorized();

            Guard.ThrowIfParamNotNull(m_accountID, "The Warehouse is already opened !!!");

            // The lock is taken before the account exists and is released by DoClose, after the
            // account is closed, or at once when the account cannot be opened.
            m_shipmentManagerLock.Lock();
            try
            {
                // Passing this object registers the warehouse as the receiver that the account's
                // shipments are delivered to.
                m_accountID = m_shipmentManager.OpenAccount(m_warehouseConfiguration.ShipmentConfiguration, this);
            }
            catch
            {
                // Without this, a failed OpenAccount would leave the lock held with no account for
                // DoClose to close.
                m_shipmentManagerLock.Unlock();
                throw;
            }
        }

        /// <exception cref="System.InvalidOperationException">If the operation is performed from an invalid thread</exception>
        public void AddObjects(IList<IDbObjectID> objectIDs, IObjectShipment shipment)
        {
            ValidateThreadIsAuthorized();

            Guard.ThrowIfParamNull(m_accountID, "The Warehouse is not opened !!!");

            // Only IDs whose count went from zero to one go here, so the manager hears of each
            // object once, however many callers request it.
            IList<IDbObjectID> objectsToAdd = new List<IDbObjectID>();
            ObjectOrdered oo;
            foreach (IDbObjectID objectID in objectIDs)
            {
                if (!m_objectsOrdered.TryGetValue(objectID, out oo))
                {
                    oo = new ObjectOrdered();
                    m_objectsOrdered[objectID] = oo;
                }
                if (oo.RequestObject())
                {
                    objectsToAdd.Add(objectID);
                }
                // A parcel already in stock goes straight into the caller's shipment, because a
                // repeat request is not forwarded to the manager.
                if (oo.IsObjectInStock)
                {
                    shipment.AddParcel(objectID, new List<ObjectParcel>(new ObjectParcel[] { oo.ObjectInStock }));
                }
            }
            // The manager is called only when there is a new object, and once for the whole batch.
            if (objectsToAdd.Count > 0)
            {
                m_shipmentManager.AddObjectsToShipment(m_accountID, objectsToAdd);
            }
        }

        /// <exception cref="System.InvalidOperationException">If the operation is performed from an invalid thread</exception>
        public void RemoveObjects(IList<IDbObjectID> objectIDs)
        {
            ValidateThreadIsAuthorized();

            Guard.ThrowIfParamNull(m_accountID, "The Warehouse is not opened !!!");

            IList<IDbObjectID> objectToRemove = new List<IDbObjectID>();
            ObjectOrdered oo;
            foreach (IDbObjectID objectID in objectIDs)
            {
                // Releasing an ID that was never added throws. The entry is kept here even at
                // count zero until DoOnReceive sees its Removed status.
                if (!m_objectsOrdered.TryGetValue(objectID, out oo))
                {
                    Guard.Throw(new ApplicationException("This object was not added to this Warehouse !!!"));
                }

                // Only IDs whose count reaches zero are collected, and they are sent to the
                // manager together in one call.
                if (oo.ReleaseObject())
                {
                    objectToRemove.Add(objectID);
                }
            }
            if (objectToRemove.Count > 0)
            {
                m_shipmentManager.RemoveObjectsFromShipment(m_accountID, objectToRemove);
            }
        }

        /// <summary>
        /// Returns true if the Warehouse can be closed.  The only requirement is that for there to be
        /// no object ordered in this warehouse.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">If the operation is performed from an invalid thread</exception>
        public bool IsClosable
        {
            get
            {
                // Entries stay until their removal is confirmed, so a warehouse whose objects were
                // all released is not closable until every Removed status has arrived.
                ValidateThreadIsAuthorized();
                Guard.ThrowIfParamNull(m_accountID, "The Warehouse is not opened !!!");

                // Only requirement
                return m_objectsOrdered.Count == 0;
            }
        }

        /// <summary>
        /// Closes the Warehouse if there's no object ordered.  Throws otherwise.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">If the operation is performed from an invalid thread</exception>
        public void Close(IActionExecutionEngineQueue asyncCloseExecutionEngine)
        {
            ValidateThreadIsAuthorized();
            Guard.ThrowIfParamNull(m_accountID, "The Warehouse is not opened !!!");
            if (!IsClosable)
            {
                Guard.Throw(new InvalidOperationException(
                    string.Format("Cannot close the warehouse, there's object(s) in his account")));
            }

            // Closing is deferred to the given queue with the account ID captured in CloseArgs,
            // because m_accountID is cleared on the next line and the warehouse counts as closed
            // from then on.
            asyncCloseExecutionEngine.Enqueue(
                new CallbackAction<CloseArgs>(DoClose, new CloseArgs(m_accountID)));

            m_accountID = null;
        }
        #endregion

        #region IObjectShipmentReceiver Members

        public void OnReceive(IObjectShipment shipment)
        {
            // No thread check is made here. The shipment is queued, and DoOnReceive, which does
            // check, throws unless the queue runs it on the constructing thread.
            m_updateReceiverQueue.Enqueue(
                new CallbackAction<OnReceiveArgs>(DoOnReceive, new OnReceiveArgs(shipment)));
        }
        private void DoOnReceive(OnReceiveArgs args)
        {
            ValidateThreadIsAuthorized();

            ObjectOrdered objectOrdered;
            // Each pair maps an object ID to a parcel status. An ID with no entry in
            // m_objectsOrdered makes GetObjectOrdered throw.
            foreach (KeyValuePair<IDbObjectID, ParcelStatus> onReceiveKVPair in args.Shipment)
            {
                objectOrdered = GetObjectOrdered(onReceiveKVPair.Key);
                if (onReceiveKVPair.Value == ParcelStatus.Included)
                {
                    ReadOnlyCollection<ObjectParcel> objectInStock = args.Shipment.GetParcels(onReceiveKVPair.Key);
                    // Only the last parcel is kept; for example, with three parcels for one ID,
                    // the one at index 2 is stocked.
                    objectOrdered.ReceiveObject(objectInStock[objectInStock.Count - 1]);
                }
                else
                {
                    // ParcelStatus.Removed
                    objectOrdered.RemoveObject();
                    // The entry is removed only when IsFullyReleased holds, and IsClosable needs
                    // the dictionary to be empty.
                    if (objectOrdered.IsFullyReleased())
                    {
                        m_objectsOrdered.Remove(onReceiveKVPair.Key);
                    }
                }
            }
            // The update receiver gets the shipment only after every entry has been updated.
            m_warehouseUpdateReceiver.OnReceive(m_warehouseConfiguration, args.Shipment);
        }
        #endregion

        private void DoClose(CloseArgs args)
        {
            // Runs on the close queue with no thread check; the lock taken in Open is released
            // only after the account is closed.
            m_shipmentManager.CloseAccount(args.AccountID);
            m_shipmentManagerLock.Unlock();
        }

        private ObjectOrdered GetObjectOrdered(IDbObjectID objectID)
        {
            ObjectOrdered objectOrdered;
            if (!m_objectsOrdered.TryGetValue(objectID, out objectOrdered))
            {
                Guard.Throw(new ArgumentException(
                    string.Format("Object ID:{0} is not present in the warehouse ID:{1}.", objectID, m_accountID.ID),
                    "objectID"));
            }
            return objectOrdered;
        }

        /// <summary>
        /// Throws InvalidOperationException naming both the expected and the actual thread ID.
        /// </summary>
        private void ValidateThreadIsAuthorized()
        {
            if (m_authorizedThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                throw new InvalidOperationException(
                    string.Format("Expecting call from thread ID:{0} but received from thread ID{1}",
                    m_authorizedThreadID, Thread.CurrentThread.ManagedThreadId));
            }
        }

        /// <summary>
        /// Writes the configuration, then each ordered object's counts and pending actions, then
        /// the update receiver's state. It needs the receiver to be a ModelDistributor, because it
        /// casts it to that type.
        /// </summary>
        public void DumpState(StreamWriter writer)
        {
            writer.WriteLine(string.Format(@"------------ Warehouse Dump -------------"));
            writer.WriteLine(string.Format(@"ShipmentManagerID : {0}, DeliveryMode: {1}, ObjectOrdered Count: {2}",
                m_warehouseConfiguration.ShipmentManagerID.ID.ToString(), m_warehouseConfiguration.ShipmentConfiguration.Mode, m_objectsOrdered.Count));

            foreach (KeyValuePair<IDbObjectID, ObjectOrdered> kvPair in m_objectsOrdered)
            {
                writer.WriteLine(string.Format(@"--------------- OrderedObject Dump {0} ----------------", kvPair.Key.FullSystemName));
                kvPair.Value.DumpState(writer);
            }
            ((ModelDistributor)m_warehouseUpdateReceiver).DumpState(writer);
        }
    }
}
