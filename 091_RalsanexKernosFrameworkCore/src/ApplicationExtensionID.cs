/*
 * Immutable string-based identity for extensions. Both Equals and GetHashCode derive from the same
 * non-null, non-empty string, so it works as a dictionary key.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class ApplicationExtensionID
    {
        private readonly string m_ID;

        public ApplicationExtensionID(string ID)
        {
            Guard.ThrowIfParamNull(ID, "ID");
            Guard.ThrowIfTrue(ID.Equals(String.Empty), new ArgumentException("Application's cannot have empty IDs!", "ID"));

            m_ID = ID;
        }

        public override string ToString()
        {
            return m_ID;
        }

        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }

        /// <summary>
        /// Equal when it is the same instance or when both wrap the same string, compared ordinally
        /// and case-sensitively, so "x" and "X" differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = base.Equals(obj);
            if (!result && obj != null && obj is ApplicationExtensionID)
            {
                result = (m_ID == ((ApplicationExtensionID)obj).m_ID);
            }
            return result;
        }
        
        public static bool operator == (ApplicationExtensionID lhs, ApplicationExtensionID rhs)
        {
            bool result = false;

            // Object.Equals is used for the null tests so this operator does not call itself; two
            // nulls are equal, one null and one ID are not.
            bool lhsNull = Object.Equals(lhs, null);
            bool rhsNull = Object.Equals(rhs, null);

            if (!lhsNull && !rhsNull)
            {
                result = lhs.Equals(rhs);
            }
            else if (lhsNull)
            {
                if (rhsNull)
                {
                    result = true;
                }
            }

            return result;
        }

        public static bool operator != (ApplicationExtensionID lhs, ApplicationExtensionID rhs)
        {
            return !(lhs == rhs);
        }
    }
}
