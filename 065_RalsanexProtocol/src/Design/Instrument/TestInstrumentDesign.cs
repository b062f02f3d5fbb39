namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Value wrapper for a one-based filter port number. Two instances are equal when their port
    /// numbers match, whatever their identity.
    /// </summary>
    public class FilterPortNumber
    {
        private uint m_portNumber;


        public FilterPortNumber(uint portNumber)
        {
            m_portNumber = portNumber;
        }


        /// <summary>
        /// Indicates whether the specified object is equal to the current FilterPortNumber
        /// </summary>
        public override bool Equals(System.Object rhs)
        {
            // The same reference is equal without reading any fields.
            if (ReferenceEquals(this, rhs))
                return true;

            if (rhs == null)
                return false;

            // The is test also accepts derived types, so a subclass instance holding the same
            // number compares equal.
            if (!(rhs is FilterPortNumber))
                return false;

            return (this.m_portNumber == ((FilterPortNumber)rhs).m_portNumber);
        }


        /// <summary>
        /// Indicates whether the specified object is equal to the right FilterPortNumber
        /// </summary>
        public static bool operator ==(FilterPortNumber local, FilterPortNumber remote)
        {
            // This also covers both operands being null, so null == null yields true.
            if (ReferenceEquals(local, remote))
                return true;

            // The casts to object force a reference comparison, so this check does not call the
            // operator again.
            if ((object)local == null || (object)remote == null)
                return false;

            // Equals is reached only with two non-null operands, so the comparison rests on the
            // port number.
            return local.Equals(remote);
        }


        /// <summary>
        /// Indicates whether the specified object is not equal to the right FilterPortNumber
        /// </summary>
        public static bool operator !=(FilterPortNumber local, FilterPortNumber remote)
        {
            return !(local == remote);
        }


        /// <summary>
        /// Returns the hash code for this instance
        /// </summary>
        public override int GetHashCode()
        {
            return m_portNumber.GetHashCode();
        }


        /// <summary>
        /// Return the first available port number that can be used for a filter.
        /// </summary>
        public static FilterPortNumber PortNumber1
        {
            get
            {
                // Every access builds a new instance, so compare results with == or Equals rather
                // than by reference.
                return new FilterPortNumber(1);
            }
        }


        /// <summary>
        /// Return the second available port number that can be used for a filter.
        /// </summary>
        public static FilterPortNumber PortNumber2
        {
            get
            {
                return new FilterPortNumber(2);
            }
        }


        /// <summary>
        /// Returns the port number converted into a string
        /// </summary>
        public override string ToString()
        {
            return this.m_portNumber.ToString();
        }


        /// <summary>
        /// Return the current port number that this filter port number instance contains.
        /// </summary>
        public uint CurrentPortNumber
        {
            get
            {
                return this.m_portNumber;
            }
        }


        /// <summary>
        /// Returns a FilterPortNumber object based on the given port ID (converting the zero-based identification to value starting at one).
        /// </summary>
        public static FilterPortNumber CreateFilterPortNumberInstance(Ralsanex.Protocol.Instrument.Interop.EPortId portId)
        {
            // EPortId counts from zero while filter port numbers count from one. For example, port
            // ID 0 becomes port number 1 and port ID 1 becomes port number 2.
            return new FilterPortNumber((uint) portId + 1);
        }
    }
}

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <summary>
    /// PortIdList
    /// </summary>
    /// <remarks>This class is immutable.</remarks>
    public class PortIdList : Ralsanex.Protocol.Design.Instrument.IntList, Ralsanex.Protocol.Instrument.Interop.ComPortIdList
    {
        /// <summary>
        /// Read-only managed copy of a COM port ID list. The COM list is fully released once it has
        /// been copied, so the caller must not use it afterwards.
        /// </summary>
        public PortIdList(Ralsanex.Protocol.Instrument.Interop.IPortIdList listToCopy) : base(listToCopy.Count)
        {
            // The COM list is indexed from 1 and the managed array from 0, so COM item i goes to
            // slot i - 1. For example, items 1..3 fill slots 0..2. Count is read from the COM list
            // on every pass of the loop.
            for (int i = 1; i <= listToCopy.Count; ++i)
                SetValue(i - 1, listToCopy[i]);

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0); 
        }
    }
}

namespace Ralsanex.Protocol.TestTimer.Instrument
{
    /// <summary>
    /// Member identifiers used to look up test timer values. The class holds only constants.
    /// </summary>
    public class MemberIdsTestTimer
    {
        /// <summary>
        /// Starttime indicator value
        /// </summary>
        public const string StartTimeStatus = "StartTimeStatus";

        /// <summary>
        /// Stoptime indicator value
        /// </summary>
        public const string StopTimeStatus = "StopTimeStatus";

        /// <summary>
        /// Duration indicator value
        /// </summary>
        public const string DurationStatus = "DurationStatus";

        /// <summary>
        /// StartTime in seconds since 1970 (may have decimals)
        /// </summary>
        public const string StartTime = "StartTime";
       
        /// <summary>
        /// StopTime in seconds since 1970 (may have decimals)
        /// </summary>
        public const string StopTime = "StopTime";
        
        /// <summary>
        /// Duration in seconds (may have decimals)
        /// </summary>
        public const string Duration = "Duration";

        /// <summary>
        /// DurationType value, returns a valid EDurationType
        /// <seealso cref="EDurationType"/>
        /// </summary>
        public const string DurationType = "DurationType";

        /// <summary>
        /// TestTimerState value, returns a valid ETestTimerState
        /// <seealso cref="ETestTimerState"/>
        /// </summary>
        public const string TestTimerState = "TestTimerState";

        /// <summary>
        /// TimerStart value, returns a valid ETimerStart
        /// <seealso cref="ETimerStart"/>
        /// </summary>
        public const string TimerStart = "TimerStart";

        public MemberIdsTestTimer()
        {
        }
    }

}
