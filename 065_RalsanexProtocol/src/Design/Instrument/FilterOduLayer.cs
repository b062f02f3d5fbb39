using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.Platform;


namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// This class represents the ODU layer filter that is used as the search operand when obtaining 
	/// collection elements from the AutoDetect list.
	/// </summary>
	public class FilterOduLayer
	{
		/// <summary>
		/// The layer name is stored exactly as given, keeping its case, and is never changed after
		/// construction.
		/// </summary>
		private String m_oduLayer;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oduLayer"></param>
		public FilterOduLayer( String oduLayer )
		{
			// The value is not checked, so null or any other string is accepted.
			m_oduLayer = oduLayer;
		}

		/// <summary>
		/// Returns an object initialized with the Odu1 Filter.
		/// </summary>
		public static FilterOduLayer Odu1Layer
		{
			// Each access builds a new instance, so two reads are never the same reference.
			get { return new FilterOduLayer( "Odu1" ); }
		}

		/// <summary>
		/// Returns an object initialized with the Odu2 Filter.
		/// </summary>
		public static FilterOduLayer Odu2Layer
		{
			get { return new FilterOduLayer( "Odu2" ); }
		}

		/// <summary>
		/// Returns an object initialized with the Odu3 Filter.
		/// </summary>
		public static FilterOduLayer Odu3Layer
		{
			get { return new FilterOduLayer( "Odu3" ); }
		}

		/// <summary>
		/// Returns an object initialized with the Odu1f Filter.
		/// </summary>
		public static FilterOduLayer Odu1fLayer
		{
			get { return new FilterOduLayer( "Odu1f" ); }
		}

		/// <summary>
		/// Returns an object initialized with the Odu2f Filter.
		/// </summary>
		public static FilterOduLayer Odu2fLayer
		{
			get { return new FilterOduLayer( "Odu2f" ); }
		}

		/// <summary>
		/// The ODU layer to filter on. Even though the test tree node positions are guaranteed to 
		/// be recalculated based upon the filter, the search operand values will remain in the 
		/// last casing used when they are set.
		/// </summary>
		public String OduLayer
		{
			// Returns the string exactly as passed in, keeping its original casing.
			get { return m_oduLayer; }
		}
	}
}
