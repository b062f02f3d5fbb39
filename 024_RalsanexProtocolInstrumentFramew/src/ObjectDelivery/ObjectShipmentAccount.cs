/*
 * Tracks one account's ordered database object IDs and whether each has been delivered, alongside
 * the courier it listens to for errors. Callers add IDs, mark them delivered, query them and
 * remove them, and every access to the map happens under one lock. On a courier error, an internal
 * account hands the exception to Guard.Throw, while an external one sets HasError and drops every
 * ordered ID. Close requires the map to be empty, then detaches from the courier and disposes it.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    internal sealed class ObjectShipmentAccount : IObjectShipmentAccount
    {
        // Types -------------------------------------------------------

        private enum DeliveryStatus
        {
            NotDelivered,
            Delivered
        }

        // Data --------------------------------------------------------

        private readonly ObjectShipmentAccountID m_accountID;

        /// <summary>
        /// Maps each ordered ID to its delivery status; an ID can appear at most once.
        /// </summary>
        private readonly Dictionary<IDbObjectID, DeliveryStatus> m_objectsOrdered = new Dictionary<IDbObjectID, DeliveryStatus>();

        /// <summary>
        /// Not readonly because Close sets it to null, after which Courrier returns null.
        /// </summary>
        private IObjectShipmentCourrier m_courrier;

        private readonly AccountType m_accountType;

        private readonly IObjectShipmentConfiguration m_configuration;

        private readonly object m_locker = new object();

        // Interface ---------------------------------------------------

        public ObjectShipmentAccount(uint accountID, IObjectShipmentConfiguration configuration, IObjectShipmentCourrier courrier, AccountType accountType)
        {
            // Null arguments are rejected before any field is set, so no handler is subscribed in
            // that case.
            Guard.ThrowIfParamNull(configuration, "configuration");
            Guard.ThrowIfParamNull(courrier, "courrier");

            m_courrier = courrier;
            m_accountType = accountType;
            m_accountID = new ObjectShipmentAccountID(accountID);
            m_configuration = configuration;

            // The handler stays attached until Close or the first error removes it.
            m_courrier.ErrorFound += this.OnErrorFound;
        }

        // Properties --------------------------------------------------

        public AccountType AccountType
        {
            get { return m_accountType; }
        }

        public IObjectShipmentCourrier Courrier
        {
            get { return m_courrier; }
        }

        public bool ContainsObject(IDbObjectID objectID)
        {
            lock (m_locker)
            {
                return m_objectsOrdered.ContainsKey(objectID);
            }
        }

        /// <summary>
        /// IDs are checked and added one at a time. On a duplicate, the IDs before it are already
        /// in the map when Guard.Throw is reached; e.g. [A, B, A] leaves A and B added.
        /// </summary>
        public void AddObjects(IList<IDbObjectID> objectsIDToAdd)
        {
            lock (m_locker)
            {
                foreach (IDbObjectID objectID in objectsIDToAdd)
                {
                    if (m_objectsOrdered.ContainsKey(objectID))
                    {
                        Guard.Throw(new ArgumentException(String.Format("Object ID:{0} is already present in this account.", objectID), "objectsIDToAdd"));
                    }

                    m_objectsOrdered.Add(objectID, DeliveryStatus.NotDelivered);
                }
            }
        }

        /// <summary>
        /// An unknown ID goes to Guard.Throw instead of returning false. A newly added ID reads
        /// false until it is marked.
        /// </summary>
        public bool IsObjectDelivered(IDbObjectID objectID)
        {
            lock (m_locker)
            {
                DeliveryStatus deliveryStatus;
                if (!m_objectsOrdered.TryGetValue(objectID, out deliveryStatus))
                {
                    Guard.Throw(new ArgumentException(String.Format("Object ID:{0} is not present in this account.", objectID), "objectID"));
                }

                return deliveryStatus == DeliveryStatus.Delivered;
            }
        }

        /// <summary>
        /// Marking twice leaves the ID Delivered. Only removing and re-adding an ID brings it back
        /// to NotDelivered.
        /// </summary>
        public void MarkObjectAsDelivered(IDbObjectID objectID)
        {
            lock (m_locker)
            {
                if (!m_objectsOrdered.ContainsKey(objectID))
                {
                    Guard.Throw(new ArgumentException(String.Format("Object ID:{0} isnt present in this account.", objectID), "objectID"));
                }

                m_objectsOrdered[objectID] = DeliveryStatus.Delivered;
            }
        }

        /// <summary>
        /// Same one-at-a-time order as AddObjects: IDs before a missing one are already removed
        /// when Guard.Throw is reached.
        /// </summary>
        public void RemoveObjects(IList<IDbObjectID> objectsIDToRemove)
        {
            lock (m_locker)
            {
                foreach (IDbObjectID objectID in objectsIDToRemove)
                {
                    if (!m_objectsOrdered.ContainsKey(objectID))
                    {
                        Guard.Throw(new ArgumentException(String.Format("Object ID:{0} isnt present in this account.", objectID), "objectsIDToRemove"));
                    }

                    m_objectsOrdered.Remove(objectID);
                }
            }
        }

        public ObjectShipmentAccountID ID
        {
            get { return m_accountID; }
        }

        public IObjectShipmentConfiguration Configuration
        {
            get { return m_configuration; }
        }

        /// <summary>
        /// Set to true by OnErrorFound for external accounts; nothing in this class sets it back.
        /// </summary>
        public bool HasError
        {
            get; set;
        }

        /// <summary>
        /// True whenever no IDs remain, including after an external error cleared the map.
        /// </summary>
        public bool IsClosable
        {
            get
            {
                lock (m_locker)
                    return m_objectsOrdered.Count == 0;
            }
        }

        /// <summary>
        /// Requires an empty account, then detaches the handler, disposes the courier and drops the
        /// reference.
        /// </summary>
        public void Close()
        {
            if (!this.IsClosable)
            {
                Guard.Throw(new InvalidOperationException("All objects ordered must be removed before closing an account."));
            }

            m_courrier.ErrorFound -= this.OnErrorFound;
            m_courrier.Dispose();
            m_courrier = null;
        }

        // Implementation ---------------------------------------------

        private void OnErrorFound(Exception exception)
        {
            // Unsubscribing first means the account reacts to at most one courier error.
            m_courrier.ErrorFound -= this.OnErrorFound;

            switch (m_accountType)
            {
                case AccountType.Internal:
                    // The exception is handed to Guard.Throw inside the ErrorFound handler, so
                    // anything it raises goes back to the code that fired the event.
                    Guard.Throw(exception);
                    break;
                case AccountType.External:
                default:
                    // HasError is set before the map is cleared, and the now empty map makes the
                    // account closable.
                    HasError = true;
                    // Runs under m_locker, like every other access to the map.
                    lock (m_locker)
                        m_objectsOrdered.Clear();
                    break;
            }
        }
    }
}
