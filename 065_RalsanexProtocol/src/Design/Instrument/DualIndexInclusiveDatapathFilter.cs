using System;
using System.Diagnostics.CodeAnalysis;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>Handles filtering of a datapath key using two indexes which must be present in the datapath key.</summary>
	public class DualIndexInclusiveDatapathFilter : InclusiveDatapathFilter
	{
		private string firstIndexName;
		private string secondIndexName;

		/// <summary>Constructor.</summary>
		/// <param name="nodeName">The node name to be filtered.</param>
		public DualIndexInclusiveDatapathFilter(string nodeName)
			: base(nodeName)
		{
			// Empty index names are the default when only a node name is supplied.
			firstIndexName = string.Empty;
			secondIndexName = string.Empty;
		}

		/// <summary>Constructor.</summary>
		/// <param name="nodeName">The node name to be filtered.</param>
		/// <param name="firstIndexName">The first index name to be filtered.</param>
		/// <param name="secondIndexName">The second index name to be filtered.</param>
		public DualIndexInclusiveDatapathFilter(string nodeName, string firstIndexName, string secondIndexName)
			: this(nodeName)
		{
			this.firstIndexName = firstIndexName;
			this.secondIndexName = secondIndexName;
		}

		/// <summary>Retrieves the indexes from the datapath key. An index that the datapath key does not contain
		/// is not added to the list of filter indexes.</summary>
		/// <param name="key">The specified datapath key.</param>
		protected override void RetrieveIndexes(DatapathKey key)
		{
 			// Both lookups use the same node name; only the index names differ.
 			string firstIndex = key.GetDatapathIndex(nodeName, firstIndexName);
			string secondIndex = key.GetDatapathIndex(nodeName, secondIndexName);
			// An empty result means the key lacks that index, so it is skipped; with both empty
			// nothing is added.
			if (!firstIndex.Equals(string.Empty))
			{
				// If both indexes are equal and present, the value is added twice.
				filterIndexes.Add(firstIndex);
			}
			if (!secondIndex.Equals(string.Empty))
			{
				filterIndexes.Add(secondIndex);
			}
		}
	}
}
