using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Seda
{
	/// <summary>
	/// Represents the sweep settings of the OTDR application
	/// </summary>
	public class SweepSettings : ICloneable
	{
		public SweepSettings ()
		{
			// These defaults apply only to new instances. CDAggregateCount and SweepPhaseOrder
			// keep their type defaults.
			this.PositionStart = 3000;
			this.PositionIncrement = 5;
			this.MeasurementCount = 640;
			this.SweepSpeed = 19200;
		}

		/// <summary>
		/// Gets or sets the initial location (position of the first data point) of the trace in nanometers or picoseconds
		/// Default value is 3000
		/// </summary>
		public int PositionStart { get; set; }

		/// <summary>
		/// Gets or sets the increment of position between data points in picoseconds or nanometers
		/// Default value is 5
		/// </summary>
		public int PositionIncrement { get; set; }

		/// <summary>
		/// Gets or sets the number of acquired data points
		/// Default value is 640
		/// </summary>
		public int MeasurementCount { get; set; }

		/// <summary>
		/// Gets or sets the internal phase-shift between consecutive PRBS symbols.
		/// Default value is 19200
		/// </summary>
		public int SweepSpeed { get; set; }	
		
		/// <summary>
		/// The number of cycle in the time scale to aggregate in a single point.
		/// For a point x=37000ps for example, the value of the point is given by the average of the value of the trace at x=36995, =37000 and =37005.
		/// The number of sample on which the acquired trace will be aggregated.
		/// </summary>
		public int CDAggregateCount { get; set; }

		/// <summary>
		/// Gets or sets the order in which the N-1 internal phase shifts will be exercised throughout the length of the sequence...<br/>
		/// For edification, the order of the phase-shifts for a 511 bit PRBS is:<br/>
		/// 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 10, 340, 10, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 00, 340, 00, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 10, 340, 10, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 02, 340, 02, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 10, 340, 10, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 00, 340, 00, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 10, 340, 10, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 01, 340, 01, 340, 170, 340, 170, 340, 42, 340, 42, 340, 170, 340, 170, 340, 10, 340, 10, 340, 170, 340, 170, 340, 42, 340, 42
		/// </summary>
		public SweepPhaseOrder SweepPhaseOrder { get; set;}

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public object Clone()
		{
			// This is a shallow copy. SweepPhaseOrder is shared with the copy if it is a reference
			// type.
			return this.MemberwiseClone();
		}

		#endregion
	}
}
