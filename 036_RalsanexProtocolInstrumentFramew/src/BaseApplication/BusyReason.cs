/*
 * Wraps a reason string so that busy reasons compare by their text rather than by reference.
 * Equals, GetHashCode and the == and != operators all go through the stored string. Two instances
 * built from equal strings therefore match and hash alike, for example as keys in a dictionary or
 * set.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class BusyReason : IBusyReason, IEquatable<BusyReason>
    {
        private readonly string m_reasonID;

        public BusyReason(string reason)
        {
            m_reasonID = reason;
        }

        string IBusyReason.ReasonID
        {
            get { return m_reasonID; }
        }

        public bool Equals(BusyReason other)
        {
            // string.Equals(string) is ordinal and case-sensitive, so "Init" and "init" count as
            // different reasons.
            return m_reasonID.Equals(other.m_reasonID);
        }

        public override bool Equals(object obj)
        {
            BusyReason other = obj as BusyReason;
            return (other != null) && Equals(other);
        }

        public override int GetHashCode()
        {
            return m_reasonID.GetHashCode();
        }

        public static bool operator ==(BusyReason reason1, BusyReason reason2)
        {
            // The same reference, including both sides being null, counts as equal before any
            // member is touched.
            if (ReferenceEquals(reason1, reason2))
            {
                return true;
            }

            // Exactly one null side can never be equal, and this check keeps Equals from being
            // called on a null reference.
            if ((ReferenceEquals(reason1, null)) || (ReferenceEquals(reason2, null)))
            {
                return false;
            }

            return reason1.Equals(reason2);
        }

        public static bool operator !=(BusyReason reason1, BusyReason reason2)
        {
            return !(reason1 == reason2);
        }
    }
}
