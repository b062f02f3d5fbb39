/*
 * Holds the start and finish positions that KeyEventsBlock reads and writes, in that order, right
 * after the optical return loss value.
 */
using System;

namespace Ralsanex.Otdr.Bellcore
{
	public class OpticalReturnLossMarkerPosition
	{
		public OpticalReturnLossMarkerPosition()
		{
		}

		int startMarkerPosition;
		public Int32 StartMarkerPosition
		{
			get { return startMarkerPosition; }
			set { startMarkerPosition = value; }
		}
		
		int finishMarkerPosition;
		public Int32 FinishMarkerPosition
		{
			get { return finishMarkerPosition; }
			set { finishMarkerPosition = value; }
		}
	}
}
