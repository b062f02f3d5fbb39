/*
 * Holds a total point count, an Int16 scale factor and an array of unsigned 16-bit data values.
 */
using System;

namespace Ralsanex.Otdr.Bellcore
{
	public class ScaleFactor
	{
		public ScaleFactor()
		{
		}
		
		public int TotalDataPoints { get; set; }
		public Int16 ScaleFactorUsed { get; set; }
		
		[CLSCompliant(false)]
		public UInt16[] Data { get; set; }
	}
}
