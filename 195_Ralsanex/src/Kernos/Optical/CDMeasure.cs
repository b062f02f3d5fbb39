using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// A chromatic dispersion measure, one of the measures an OpticalData holds.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	public class CDMeasure : Measure, ISerializable
	{
		public CDMeasure ()
		{
			this.MeasureType = Umm.MeasureType.CD;
		}

		[CLSCompliant (false)]
		protected CDMeasure (ISerializationInfo info, StreamingContext context)
			: base (info, context)
		{
			this.MeasureType = Umm.MeasureType.CD;
		}

		protected CDMeasure (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}
	}
}
