#region Using Directives

using System;

using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Represents a traffic filter number.
	/// </summary>
    public class FilterTrafficFilterNumber
	{
		#region Static fields and constructors

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 1.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber1 { get { return new FilterTrafficFilterNumber(1); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 2.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber2 { get { return new FilterTrafficFilterNumber(2); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 3.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber3 { get { return new FilterTrafficFilterNumber(3); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 4.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber4 { get { return new FilterTrafficFilterNumber(4); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 5.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber5 { get { return new FilterTrafficFilterNumber(5); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 6.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber6 { get { return new FilterTrafficFilterNumber(6); } }
		
		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 7.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber7 { get { return new FilterTrafficFilterNumber(7); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 8.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber8 { get { return new FilterTrafficFilterNumber(8); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 9.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber9 { get { return new FilterTrafficFilterNumber(9); } }

		/// <summary>
		/// Gets an instance that defines a constant that represents Traffic Filter 10.
		/// </summary>
		public static FilterTrafficFilterNumber TrafficFilterNumber10 { get { return new FilterTrafficFilterNumber(10); } }

		#endregion

		#region String representation

		/// <summary>
		/// Provides a string representation of the traffic filter number.
		/// </summary>
		/// <returns>The string representation of the traffic filter number.</returns>
		public override string ToString()
		{
            return m_trafficFilterNumber.ToString();
		}

		#endregion

		#region Private members

		private uint m_trafficFilterNumber;
		#endregion

		#region Public constructors

		/// <summary>
		/// Initializes a new instance of a FilterTrafficFilterNumber object. 
		/// </summary>
		/// <param name="trafficFilterNumber"></param>
        public FilterTrafficFilterNumber(uint trafficFilterNumber)
		{
			m_trafficFilterNumber = trafficFilterNumber;
		}

		#endregion

	}
}
