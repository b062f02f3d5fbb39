using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This is a shipment ID which assists in tracking what shipment is being manipulated
    /// at any given moment and gives every given shipment object a unique instance ID.
    /// </summary>
    /// <remarks>This class is state less.</remarks>
    public sealed class ShipmentManagerID : IEquatable<ShipmentManagerID>
    {
        /// <summary>
        /// The gererator for all shipment ID instances
        /// </summary>
        private static uint m_nextAvailableID = 1;

        /// <summary>
        /// Creates a new ID instance which will be unique for all consumers.
        /// </summary>
        public static ShipmentManagerID CreateNewInstance()
        {
            // The static counter is not synchronized, and after uint.MaxValue it wraps to 0 and
            // repeats earlier IDs, so uniqueness holds only until the counter wraps.
            return new ShipmentManagerID(m_nextAvailableID++);
        }

        /// <summary>
        /// The ID
        /// </summary>
        private readonly uint m_ID;

        /// <summary>
        /// Creates a new ShipmentManagerID with the given ID.
        /// </summary>
        /// <param name="id">A unique instance ID</param>
        private ShipmentManagerID(uint id)
        {
            m_ID = id;
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public uint ID
        {
            get { return m_ID; }
        }

        #region IEquatable<ShipmentManagerID> Members

        /// <summary>
        /// See <see cref="IEquatable{T}"/> 
        /// </summary>
        public bool Equals(ShipmentManagerID other)
        {
            // Throws NullReferenceException when other is null.
            return ID == other.ID;
        }
        #endregion

        #region public overrides

        /// <summary>
        /// See <see cref="object.Equals(object)"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            ShipmentManagerID identity = obj as ShipmentManagerID;
            // The null check protects the typed Equals, which does not handle null itself.
            return ((identity != null) && Equals(identity));
        }

        /// <summary>
        /// See <see cref="object.GetHashCode"/> 
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(ShipmentManagerID id1, ShipmentManagerID id2)
        {
            // Uses ReferenceEquals because == would call this operator recursively.
            if (ReferenceEquals(id1, null) && ReferenceEquals(id2, null))
            {
                return true;
            }

            // Exactly one side is null here, so the IDs cannot be equal.
            if (ReferenceEquals(id1, null) || ReferenceEquals(id2, null))
            {
                return false;
            }

            return id1.Equals(id2);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(ShipmentManagerID id1, ShipmentManagerID id2)
        {
            return !(id1 == id2);
        }
        #endregion
    }
}
