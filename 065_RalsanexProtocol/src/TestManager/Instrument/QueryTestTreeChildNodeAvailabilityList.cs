using System;
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
	/// <summary>
	/// This interface represents a list containing information on the visibility and the availability of all child nodes of a test tree.
	/// </summary>
	public class QueryTestTreeChildNodeAvailabilityList : Query, Interop.ComTestTreeChildNodeAvailabilityList
	{
		/// <summary>
		/// Zero-based copy of the COM list's items.
		/// </summary>
		private readonly QueryTestTreeChildNodeAvailability[] m_data;

		
		/// <summary>
		/// This class is created annotated as Query, this information is passed on to the virtual
		/// constructor of the actual implementation which may derive from this class.
		/// </summary>
		/// <param name="availableChildList"></param>
		public QueryTestTreeChildNodeAvailabilityList( Interop.ITestTreeChildNodeAvailabilityList availableChildList )
			: base( true )
		{
			// The count is read once. The COM list is 1-based, so slot i holds COM item i + 1.
			int size = availableChildList.Count;
			m_data = new QueryTestTreeChildNodeAvailability[ size ];
			for ( int i = 0; i < size; i++ )
			{
				// Unlike the other list wrappers, this one does not release the COM list after
				// copying.
				m_data[ i ] = new QueryTestTreeChildNodeAvailability( (Interop.ITestTreeChildNodeAvailability)availableChildList[ i + 1 ] );
			}
		}


		/// <summary>
		/// Attribute Count
		/// GUID: {F98349C1-438E-4ECA-BBD1-F20830CE1720}
		/// Description: This attribute provides the number of test tree child nodes.
		/// </summary>
		public int Count
		{
			get { return m_data.Length; }
		}
		
		
		/// <summary>
		/// The explicit interface indexer is one-based, like the source COM list.
		/// </summary>
		object Interop.ITestTreeChildNodeAvailabilityList.this[ int index ]
		{
			get { return this.m_data[ index - 1 ]; }
		}


		/// <summary>
		/// Returns the ComTestTreeChildNodeAvailability at the specified index in the list.
		/// </summary>
		public QueryTestTreeChildNodeAvailability this[ int index ]
		{
			get { return this.m_data[ index ]; }
		}

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.m_data.GetEnumerator();
		}

		#endregion
	}
}
