using System;
namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Registration id for an order.
    /// </summary>
    public sealed class ModelOrderAccountID : IEquatable<ModelOrderAccountID>
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="id">The account ID.</param>
        public ModelOrderAccountID(uint id)
        {
            m_ID = id;
        }

        /// <summary>
        /// The account ID.
        /// </summary>
        public uint ID
        {
            get { return m_ID; }
        }

        #region Object Overloads

        /// <summary>
        /// Checks the id to see if it is the same.
        /// </summary>
        /// <param name="other">The other ID.</param>
        /// <returns>True if equal.</returns>
        public bool Equals(ModelOrderAccountID other)
        {
            // Equality depends only on the numeric ID.
            return !ReferenceEquals(other, null) && ID == other.ID;
        }

        /// <summary>
        /// Checks the id to see if it is the same.
        /// </summary>
        /// <param name="obj">The other ID.</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj)
        {
            var other = obj as ModelOrderAccountID;
            return (other != null) && Equals(other);
        }

        /// <summary>
        /// Hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality.
        /// </summary>
        public static bool operator ==(ModelOrderAccountID id1, ModelOrderAccountID id2)
        {
            // Two null references count as equal, and a null never equals a non-null value.
            if (ReferenceEquals(id1, null) && ReferenceEquals(id2, null))
            {
                return true;
            }
            if (ReferenceEquals(id1, null) || ReferenceEquals(id2, null))
            {
                return false;
            }
            return id1.Equals(id2);
        }

        /// <summary>
        /// Not Equality.
        /// </summary>
        public static bool operator !=(ModelOrderAccountID id1, ModelOrderAccountID id2)
        {
            return !(id1 == id2);
        }

        #endregion

        private readonly uint m_ID;
    }
}
