using System;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Class with a copy contructor when the expected value is an EPairId, which is the
    /// underlying value of FilterPairId
    /// </summary>
    public class FilterPairId
    {
        private UInt32 m_pairId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pairId"></param>
        public FilterPairId(UInt32 pairId)
        {
            m_pairId = pairId;
        }

        /// <summary>
        /// Tests for equality
        /// </summary>
        /// <param name="rhs">The right hand side expression</param>
        /// <returns>True if they are equal</returns>
        public override bool Equals(object rhs)
        {
            if (object.ReferenceEquals(this, rhs))
                return true;

            if (rhs == null)
                return false;

            // Only exact FilterPairId instances or subclasses compare equal, and only when the
            // stored values match.
            if (!(rhs is FilterPairId))
                return false;

            return (((FilterPairId)rhs).m_pairId == m_pairId);
        }

        /// <summary>
        /// == operator
        /// </summary>
        /// <param name="local">The left hand side expression</param>
        /// <param name="remote">The right hand side expression</param>
        /// <returns>True if they are equal</returns>
        public static bool operator ==(FilterPairId local, FilterPairId remote)
        {
            if (object.ReferenceEquals(local, remote))
                return true;

            // Casting to object avoids calling this same operator again, which would recurse
            // endlessly.
            if (((object)local == null) || ((object)remote == null))
                return false;

            return local.Equals(remote);
        }

        /// <summary>
        /// != operator
        /// </summary>
        /// <param name="local">The left hand side expression</param>
        /// <param name="remote">The right hand side expression</param>
        /// <returns>True if they are not equal</returns>
        public static bool operator !=(FilterPairId local, FilterPairId remote)
        {
            return !(local == remote);
        }

        /// <summary>
        /// Hashcode
        /// </summary>
        /// <returns>The Hash code for the object</returns>
        public override int GetHashCode()
        {
            // Hashes the same field that Equals compares, which keeps the two consistent.
            return m_pairId.GetHashCode();
        }

        /// <summary>
        /// Creates a FilterPairId for the value EPairId.PairId1
        /// </summary>
        public static FilterPairId PairId1
        {
            // The stored value is the EPairId value plus one. For example, an enum value of 0 is
            // stored as 1.
            get { return new FilterPairId((UInt32)EPairId.PairIdPair1 + 1); }
        }

        /// <summary>
        /// Creates a FilterPairId for the value EPairId.PairId2
        /// </summary>
        public static FilterPairId PairId2
        {
            get { return new FilterPairId((UInt32)EPairId.PairIdPair2 + 1); }
        }

        /// <summary>
        /// Creates a FilterPairId for the value EPairId.PairId3
        /// </summary>
        public static FilterPairId PairId3
        {
            get { return new FilterPairId((UInt32)EPairId.PairIdPair3 + 1); }
        }

        /// <summary>
        /// Creates a FilterPairId for the value EPairId.PairId4
        /// </summary>
        public static FilterPairId PairId4
        {
            get { return new FilterPairId((UInt32)EPairId.PairIdPair4 + 1); }
        }

        /// <summary>
        /// Prints the stored value, which already includes the plus-one offset, not the EPairId
        /// value.
        /// </summary>
        public override string ToString()
        {
            return m_pairId.ToString();
        }

        /// <summary>
        /// Creates a FilterPairId from an EPairId
        /// </summary>
        /// <param name="pairId">The EPairId to convert to a FilterPairId</param>
        /// <returns>The FilterPairId from the EPairId</returns>
        public static FilterPairId CreateFilterPairIdInstance(EPairId pairId)
        {
            // Uses the same plus-one offset as the PairIdN properties, so equal enum values
            // produce equal instances.
            return new FilterPairId((UInt32)pairId + 1);
        }
    }
}
