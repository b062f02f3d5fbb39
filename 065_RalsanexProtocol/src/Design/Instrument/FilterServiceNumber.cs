using System;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// A class to specify a ServiceNumber.
	/// </summary>
	public class FilterServiceNumber
	{
		/// <summary>
		/// The object's service number.
		/// </summary>
		private uint m_serviceNumber;

		/// <summary>
        /// Constructor. Non-default.
		/// </summary>
		/// <param name="serviceNumber">The filter service number.</param>
		public FilterServiceNumber( uint serviceNumber )
		{
			// Any uint is accepted; the static accessors cover only 1 to 10.
			m_serviceNumber = serviceNumber;
		}

        /// <summary>
        /// Property.
        /// </summary>
        public uint ServiceNumber
        {
            get
            {
                return m_serviceNumber;
            }
        }

        #region static accessors
		/// <summary>
		/// A simple class to return a service number of 1.
		/// </summary>
		public static FilterServiceNumber ServiceNumber1
		{
			get
			{
				// Each read returns a new instance; compare with Equals, which compares the
				// numbers, not with ==.
				return new FilterServiceNumber(1);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 2.
		/// </summary>
		public static FilterServiceNumber ServiceNumber2
		{
			get
			{
				return new FilterServiceNumber(2);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 3.
		/// </summary>
		public static FilterServiceNumber ServiceNumber3
		{
			get
			{
				return new FilterServiceNumber(3);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 4.
		/// </summary>
		public static FilterServiceNumber ServiceNumber4
		{
			get
			{
				return new FilterServiceNumber(4);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 5.
		/// </summary>
		public static FilterServiceNumber ServiceNumber5
		{
			get
			{
				return new FilterServiceNumber(5);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 6.
		/// </summary>
		public static FilterServiceNumber ServiceNumber6
		{
			get
			{
				return new FilterServiceNumber(6);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 7.
		/// </summary>
		public static FilterServiceNumber ServiceNumber7
		{
			get
			{
				return new FilterServiceNumber(7);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 8.
		/// </summary>
		public static FilterServiceNumber ServiceNumber8
		{
			get
			{
				return new FilterServiceNumber(8);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 9.
		/// </summary>
		public static FilterServiceNumber ServiceNumber9
		{
			get
			{
				return new FilterServiceNumber(9);
			}
		}

		/// <summary>
		/// A simple class to return a service number of 10.
		/// </summary>
		public static FilterServiceNumber ServiceNumber10
		{
			get
			{
				return new FilterServiceNumber(10);
			}
		}
        #endregion

        /// <summary>
        /// Overridden, {0} returns the serviceNumber.
        /// </summary>
        /// <returns>{0} returns the serviceNumber</returns>
        public override string ToString()
        {
            return m_serviceNumber.ToString();
        }

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="obj">The val to compare to.</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            // If both are the same reference they are equal without the type check; a null obj
            // falls through to false.
            if (ReferenceEquals(this, obj))
            {
                result = true;
            }
            else
            {
                // Only a FilterServiceNumber, or a subclass, can be equal; a FilterStreamNumber
                // with the same value is not.
                FilterServiceNumber other = obj as FilterServiceNumber;
                if( other != null )
                {
                    result = (this.ServiceNumber == other.ServiceNumber);
                }
            }
            return result;
        }

        /// <summary>
        /// Hash code operator.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash is taken from the number alone, matching Equals, so equal numbers hash the
            // same in dictionaries.
            return ServiceNumber.GetHashCode();
        }

        /// <summary>
        /// This works when Injector Protocol x Streams = Transmitter Protocol x Streams. (which is supported).
        /// </summary>
        public static FilterServiceNumber FromStreamNumber(FilterStreamNumber streamNumber)
        {
            // The number is copied across as it is, for example stream 3 gives service 3.
            return new FilterServiceNumber(streamNumber.StreamNumber);
        }
    }
}
