/*
 * A GainModel variant for an avalanche photodiode that carries a breakdown voltage, an equivalent
 * series resistance and a gain curve constant alongside the inherited gain. Only the array
 * overload is replaced: it hands the array, these three parameters and Gain to
 * ApdModelling.ApplyApdGain. Scalar values and physical-event peak levels still use plain
 * multiplication by the gain.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Simulation
{
	[Serializable()]
	public class GainModelApd : GainModel
	{
		private double vbr;
		private double equivalentSeriesResistance;
		private double gainCurveConstant;

		#region construtors
		
		/// <summary>
		/// Constructor sets the member variables of the class.
		/// </summary>
		public GainModelApd(double vbreakdown,
							double equivalentRS,
							double gainCurveCst)
			:base()
		{
			this.vbr = vbreakdown;
			this.equivalentSeriesResistance = equivalentRS;
			this.gainCurveConstant = gainCurveCst;
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		[CLSCompliant(false)]
		protected GainModelApd(ISerializationInfo info,
							System.Runtime.Serialization.StreamingContext context) 
			:base(info, context)
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
			// A SerializationException is swallowed, so a stream lacking these keys still loads.
			// Fields read before the missing key keep their values, the rest stay 0, and the base
			// gain has already been read.
			try
			{
				this.vbr = info.GetDouble("vbr");
				this.equivalentSeriesResistance = info.GetDouble("equivalentSeriesResistance");
				this.gainCurveConstant = info.GetDouble("gainCurveConstant");
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
			}
		} // constructor

		#endregion construtors


		#region Serialization

		/// <summary>
		/// Helper method to support serialization of this object.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}

			// The base writes "gain" first, which the base serialization constructor reads back
			// before the three values below.
			base.GetObjectData (info, context);

			info.AddValue("vbr", this.vbr);
			info.AddValue("equivalentSeriesResistance", this.equivalentSeriesResistance);
			info.AddValue("gainCurveConstant", this.gainCurveConstant);
		}

		#endregion Serialization


        /// <summary>
        /// Apply gain linearised
        /// </summary>
        protected override void ApplyGain(double[] data)
        {
            // GainModel.ApplyGain routes the trace, Rbs and noise offset arrays here, so they
            // follow the APD curve, while the injection level and reflections are scaled linearly.
            Ralsanex.Otdr.SignalProcessing.ApdModelling apdModelling = new Ralsanex.Otdr.SignalProcessing.ApdModelling();
            apdModelling.CurveConstant = this.gainCurveConstant;
            apdModelling.Vbr = this.vbr;
            apdModelling.Rs = this.equivalentSeriesResistance;
            apdModelling.ApplyApdGain(data, this.Gain);
        }
   
    }
}
