/*
 * One row of the fixed-parameters pulse table. FixedParametersBlock stores it as an Int16 width
 * followed by two Int32 values, spacing then point count.
 */
using System;

namespace Ralsanex.Otdr.Bellcore
{
	public class PulseWidthInfo
	{
		public PulseWidthInfo()
		{
		}
		
		Int16 pulseWidth;
		public Int16 PulseWidth
		{
			get { return pulseWidth; }
			set { pulseWidth = value; }
		}
		
		int dataSpacing;
		public Int32 DataSpacing
		{
			get { return dataSpacing; }
			set { dataSpacing = value; }
		}
		
		int numberOfDataPoints;
		public Int32 NumberOfDataPoints
		{
			get { return numberOfDataPoints; }
			set { numberOfDataPoints = value; }
		}
	}
}
