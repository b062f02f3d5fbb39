using System.Diagnostics.CodeAnalysis;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>Supports the filter flow number used to specify the flow on a filter.</summary>
	public class FilterFlowNumber
	{
		private uint m_flowNumber;

		/// <summary>Constructnor.</summary>
		/// <param name="flowNumber">The flow number to create flow number from.
		/// 1 = Flow1
		/// 2 = Flow2</param>
		public FilterFlowNumber(uint flowNumber)
		{
			// Any uint is accepted; 1 and 2 are the documented flows, and no range is checked.
			m_flowNumber = flowNumber;
		}

		/// <summary>Returns the first flow.
		/// </summary>
		public static FilterFlowNumber Flow1
		{
			// A new instance is returned on every access.
			get {return new FilterFlowNumber(1);}
		}

		/// <summary>Returns the second flow.
		/// </summary>
		public static FilterFlowNumber Flow2
		{
			get {return new FilterFlowNumber(2);}
		}

		/// <summary>Returns the flow number as a string.
		/// </summary>
		/// <returns>The flow value as a string.</returns>
		public override string ToString()
		{
			// Yields only the digits, e.g. "2" for Flow2.
			return m_flowNumber.ToString();
		}
	}
}
