/*
 * Collects database objects and their timestamped parcels for delivery, and defines the
 * configuration and identifier values that go with a shipment. ObjectShipment keeps a manifest of
 * each object ID's ParcelStatus, plus a separate map holding parcel lists only for IDs whose
 * status is Included. AddParcel, MarkParcelAsRemoved and RemoveParcel update both maps together so
 * they stay in step. ObjectShipmentConfiguration pairs a delivery mode with a frequency and offers
 * two shared preset instances, and ObjectShipmentAccountID compares by its numeric ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    [Serializable]
    public sealed class ObjectShipment : IObjectShipment, IEnumerable<KeyValuePair<IDbObjectID, ParcelStatus>>
    {
        #region Fields

        /// <summary>
        /// Enumeration and IsEmpty read this map, so IDs marked Removed still count: a shipment
        /// holding only Removed marks is not empty.
        /// </summary>
        private readonly Dictionary<IDbObjectID, ParcelStatus> m_shipmentManifest;

        /// <summary>
        /// Holds a list only for IDs whose manifest entry is Included; IDs with a Removed mark or
        /// no entry have none, which is why GetParcels fails for them.
        /// </summary>
        private readonly Dictionary<IDbObjectID, List<ObjectParcel>> m_parcels;

        #endregion

        #region Constructors

        public ObjectShipment()
        {
            m_shipmentManifest = new Dictionary<IDbObjectID, ParcelStatus>();
            m_parcels = new Dictionary<IDbObjectID, List<ObjectParcel>>();
        }

        #endregion

        #region Properties

        public bool IsEmpty
        {
            get { return m_shipmentManifest.Count == 0; }
        }

        #endregion

        #region Methods

        #region System.Collections.IEnumerable

        public IEnumerator<KeyValuePair<IDbObjectID, ParcelStatus>> GetEnumerator()
        {
            return m_shipmentManifest.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IObjectShipment

        /// <summary>
        /// Appends to an Included ID's existing list, but starts a new list when the ID is new or
        /// marked Removed. For example, AddParcel(A, [p1]) then AddParcel(A, [p2]) gives [p1, p2];
        /// after MarkParcelAsRemoved(A), AddParcel(A, [p3]) gives just [p3].
        /// </summary>
        public void AddParcel(IDbObjectID objectID, IList<ObjectParcel> parcels)
        {
            ParcelStatus parcelStatus;
            if (!m_shipmentManifest.TryGetValue(objectID, out parcelStatus) || (parcelStatus == ParcelStatus.Removed))
            {
                // Only reached when no list exists for the ID, because lists are dropped whenever
                // an ID leaves Included.
                m_parcels.Add(objectID, new List<ObjectParcel>());
            }
            m_parcels[objectID].AddRange(parcels);
            m_shipmentManifest[objectID] = ParcelStatus.Included;
        }

        /// <summary>
        /// Drops the ID's parcels but keeps it in the manifest as Removed; an ID never seen before
        /// also gets a Removed entry, so the mark is recorded even without parcels.
        /// </summary>
        public void MarkParcelAsRemoved(IDbObjectID objectID)
        {
            ParcelStatus parcelStatus;
            if (m_shipmentManifest.TryGetValue(objectID, out parcelStatus) && (parcelStatus == ParcelStatus.Included))
            {
                m_parcels.Remove(objectID);
            }
            m_shipmentManifest[objectID] = ParcelStatus.Removed;
        }

        /// <summary>
        /// Unlike MarkParcelAsRemoved, this forgets the ID entirely, so afterwards it is neither
        /// listed by enumeration nor counted by IsEmpty; an unknown ID is ignored.
        /// </summary>
        public void RemoveParcel(IDbObjectID objectID)
        {
            ParcelStatus parcelStatus;
            if (m_shipmentManifest.TryGetValue(objectID, out parcelStatus))
            {
                if (parcelStatus == ParcelStatus.Included)
                {
                    m_parcels.Remove(objectID);
                }
                m_shipmentManifest.Remove(objectID);
            }
        }

        public ReadOnlyCollection<ObjectParcel> GetParcels(IDbObjectID objectID)
        {
            List<ObjectParcel> parcels;
            if (!m_parcels.TryGetValue(objectID, out parcels))
            {
                Guard.Throw(new ArgumentException(string.Format("This shipment does not have this object ID:{0}.", objectID), "objectID"));
            }
            // AsReadOnly wraps the live list, so parcels added later by AddParcel appear through
            // the returned collection, although callers cannot change it.
            return parcels.AsReadOnly();
        }

        #endregion

        #endregion
    }

    [Serializable]
    public sealed class ObjectShipmentConfiguration : IObjectShipmentConfiguration, IEquatable<IObjectShipmentConfiguration>
    {
        private ObjectShipmentConfigurationMode m_mode;
        private readonly uint m_frequency;

        /// <summary>
        /// Created lazily on first access of InstantDelivery or OneTickDelayedDelivery and then
        /// reused, so repeated reads return the same instance.
        /// </summary>
        private static ObjectShipmentConfiguration m_instantDelivery;
        private static ObjectShipmentConfiguration m_oneTickDelayedDelivery;

        public static ObjectShipmentConfiguration InstantDelivery
        {
            get
            {
                if (m_instantDelivery == null)
                {
                    m_instantDelivery = new ObjectShipmentConfiguration(ObjectShipmentConfigurationMode.InstantDelivery);
                }
                return m_instantDelivery;
            }
        }

        public static ObjectShipmentConfiguration OneTickDelayedDelivery
        {
            get
            {
                if (m_oneTickDelayedDelivery == null)
                {
                    m_oneTickDelayedDelivery = new ObjectShipmentConfiguration(ObjectShipmentConfigurationMode.DelayedDelivery);
                }
                return m_oneTickDelayedDelivery;
            }
        }

        //Constructor
        public ObjectShipmentConfiguration(uint frequency)
        {
            // Zero is refused here; only InstantDelivery, built by the private constructor, has
            // frequency 0, left at its default. For example, new ObjectShipmentConfiguration(1)
            // equals OneTickDelayedDelivery, since both are DelayedDelivery with frequency 1.
            if (frequency == 0)
            {
                Guard.Throw(new ArgumentException("Frequency must be greater than 0.", "frequency"));
            }
            m_frequency = frequency;
            m_mode = ObjectShipmentConfigurationMode.DelayedDelivery;
        }

        private ObjectShipmentConfiguration(ObjectShipmentConfigurationMode mode)
        {
            m_mode = mode;

            // Any other mode leaves m_frequency at its default of 0.
            if (mode == ObjectShipmentConfigurationMode.DelayedDelivery)
            {
                m_frequency = 1;
            }
        }

        #region Properties

        public uint Frequency
        {
            get { return m_frequency; }
        }

        public ObjectShipmentConfigurationMode Mode
        {
            get { return m_mode; }
        }

        #endregion

        #region IEquatable<IObjectShipmentConfiguration>

        public bool Equals(IObjectShipmentConfiguration other)
        {
            return (this.Frequency == other.Frequency) && (this.Mode == other.Mode);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hashes only the frequency; this is consistent with Equals because equal configurations
        /// always share a frequency, and configurations that differ only in mode share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return m_frequency.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            IObjectShipmentConfiguration objectShipmentConfiguration = obj as IObjectShipmentConfiguration;
            return ((objectShipmentConfiguration != null) && (this.Equals(objectShipmentConfiguration)));
        }

        #endregion

        #region Operators

        /// <summary>
        /// Nulls are settled by reference checks before Equals is called, so two null references
        /// compare equal and a single null compares unequal.
        /// </summary>
        public static bool operator ==(ObjectShipmentConfiguration shipmentConfiguration1, ObjectShipmentConfiguration shipmentConfiguration2)
        {
            if (object.ReferenceEquals(shipmentConfiguration1, shipmentConfiguration2))
            {
                return true;
            }

            //(ab)using short-circuiting to determine if shipmentConfiguration1 is null...
            if (object.ReferenceEquals(shipmentConfiguration1, null) || object.ReferenceEquals(shipmentConfiguration2, null))
            {
                return false;
            }

            return shipmentConfiguration1.Equals(shipmentConfiguration2);
        }

        public static bool operator !=(ObjectShipmentConfiguration shipmentConfiguration1, ObjectShipmentConfiguration shipmentConfiguration2)
        {
            return !(shipmentConfiguration1 == shipmentConfiguration2);
        }

        #endregion
    }

    [Serializable]
    public sealed class ObjectParcel
    {
        /// <summary>
        /// Both values are set once in the constructor and never change; null data is not rejected.
        /// </summary>
        private readonly IDbObject m_data;
        private readonly DateTime m_timestamp;

        public ObjectParcel(IDbObject data, DateTime timestamp)
        {
            m_data = data;
            m_timestamp = timestamp;
        }

        public IDbObject Data
        {
            get { return m_data; }
        }

        public DateTime Timestamp
        {
            get { return m_timestamp; }
        }
    }

    [Serializable]
    public sealed class ObjectShipmentAccountID : IEquatable<ObjectShipmentAccountID>
    {
        readonly uint m_ID;

        public ObjectShipmentAccountID(uint id)
        {
            m_ID = id;
        }

        public uint ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// A null other is never equal.
        /// </summary>
        public bool Equals(ObjectShipmentAccountID other)
        {
            return !ReferenceEquals(other, null) && ID == other.ID;
        }

        public override bool Equals(object obj)
        {
            ObjectShipmentAccountID objShipAcctID = obj as ObjectShipmentAccountID;
            return objShipAcctID != null && Equals(objShipAcctID);
        }

        /// <summary>
        /// Equal IDs give equal hashes, matching Equals, so instances work as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public static bool operator ==(ObjectShipmentAccountID id1, ObjectShipmentAccountID id2)
        {
            if (object.ReferenceEquals(id1, id2))
            {
                return true;
            }

            //(ab)using short-circuiting to determine if id1 is null...
            if (object.ReferenceEquals(id1, null) || object.ReferenceEquals(id2, null))
            {
                return false;
            }

            return id1.Equals(id2);
        }

        public static bool operator !=(ObjectShipmentAccountID id1, ObjectShipmentAccountID id2)
        {
            return !(id1 == id2);
        }
    }
}
