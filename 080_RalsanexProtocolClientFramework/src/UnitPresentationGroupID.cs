/*
 * Value-like identifier for a unit presentation group that wraps a string. Equality, hashing and
 * ordering all go through that string, so separate instances built from the same text are
 * interchangeable as dictionary keys or list entries.
 */
using System;
using Castle.Windsor;

namespace Ralsanex.Protocol.Client.Framework
{
    public class UnitPresentationGroupID : IComparable<UnitPresentationGroupID>
    {
        private readonly string m_id;

        public UnitPresentationGroupID(string id)
        {
            m_id = id;
        }

        public override string ToString()
        {
            return m_id;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equal strings always hash alike, so a hash mismatch proves inequality without
            // comparing text. A null argument is never equal.
            if (obj == null || obj.GetHashCode() != GetHashCode())
            {
                return false;
            }

            if (base.Equals(obj))
            {
                return true;
            }

            // An object of a different type with a matching hash ends here as not equal.
            var other = obj as UnitPresentationGroupID;
            if (other == null)
            {
                return false;
            }
            return other.m_id == m_id; // Return true if the fields match:
        }

        public static bool operator ==(UnitPresentationGroupID lhs, UnitPresentationGroupID rhs)
        {
            bool areEquals = false;
            // Object.Equals is used for the null tests because comparing with == here would call
            // this operator again.
            bool lhsIsNull = Object.Equals(lhs, null);
            bool rhsIsNull = Object.Equals(rhs, null);
            if (!lhsIsNull && !rhsIsNull)
            {
                return lhs.Equals(rhs);
            }
            else
            {
                if (lhsIsNull && rhsIsNull)
                {
                    areEquals = true;
                }
            }

            return areEquals;
        }

        public static bool operator !=(UnitPresentationGroupID lhs, UnitPresentationGroupID rhs)
        {
            return !(lhs == rhs);
        }

        public static bool operator <(UnitPresentationGroupID lhs, UnitPresentationGroupID rhs)
        {
            return (lhs.CompareTo(rhs) < 0);
        }

        public static bool operator >(UnitPresentationGroupID lhs, UnitPresentationGroupID rhs)
        {
            return (lhs.CompareTo(rhs) > 0);
        }

        #region Implementation of IComparable<in UnitPresentationGroupID>

        /// <summary>
        /// Ordinal comparison by UTF-16 code unit, so case and culture play no part: "A" sorts
        /// before "a" because 65 is less than 97. The &lt; and &gt; operators reduce to this.
        /// </summary>
        public int CompareTo(UnitPresentationGroupID other)
        {
            return string.Compare(ToString(), other.ToString(), StringComparison.Ordinal);
        }

        #endregion
    }
}
