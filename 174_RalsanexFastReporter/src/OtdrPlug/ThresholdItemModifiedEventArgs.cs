/*
 * Event data carrying one ThresholdItemCollection, fixed at construction and exposed read-only.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug
{
	public class ThresholdItemModifiedEventArgs: EventArgs
	{
		public ThresholdItemModifiedEventArgs(ThresholdItemCollection thresholdItemCollection)
		{
			ThresholdItemsCollection = thresholdItemCollection;
		}

		public ThresholdItemCollection ThresholdItemsCollection { get; }
	}
}
