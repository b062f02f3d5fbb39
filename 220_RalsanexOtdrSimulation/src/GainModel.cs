using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Simulation
{
	/// <summary>
	/// The gain model represents a defined gain
	/// </summary>
	[Serializable()]
	public class GainModel : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// NaN until set, so applying an unset gain turns every value into NaN instead of leaving
		/// it unchanged.
		/// </summary>
		private double gain = double.NaN;
		#region construtors
		
		public GainModel()
		{
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		[CLSCompliant(false)]
		protected GainModel(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
			this.gain = info.GetDouble("gain");
				
		} // constructor
		#endregion construtors


		#region Serialization

		/// <summary>
		/// Helper method to support serialization of this object.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
				

			info.AddValue("gain", this.gain);
		} // GetObjectData

		#endregion Serialization

		#region ICloneable Members

		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		public virtual object Clone() 
		{
			GainModel clone = (GainModel)this.MemberwiseClone ();
			clone.CloneReferenceMembers ();
			return clone;
		} // Clone

		/// <summary>
		/// Helper method to support the Clone method.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}
		#endregion ICloneable Members


		public double Gain 
		{
			get { return this.gain; }
			set { this.gain = value; }
		}


		public void ApplyGain(SimulationData data)
		{
			//Apply Rx linear power
            this.ApplyGain(data.Trace);
            // Unlike NoiseOffset, Rbs, Trace and Reflections get no null check at this level; the
            // array overload skips null arrays itself.
            this.ApplyGain( data.Rbs );
			// The scalar overload returns a new value instead of changing it in place, so the
			// result must be assigned back.
			data.InjectionLevel = this.ApplyGain(data.InjectionLevel);
            if (data.NoiseOffset != null)
            {
                this.ApplyGain(data.NoiseOffset);
            }
			this.ApplyGain(data.Reflections);			
		}

		protected virtual void ApplyGain(PhysicalEventCollection physicalEvents)
		{
			foreach(PhysicalEvent physicalEvent in physicalEvents)
			{
				// Both the event peak and each of its sub-event peaks are scaled, so they keep the
				// same ratio to each other.
				physicalEvent.PeakLevel *= this.gain;
                foreach(SubEvent subEvent in physicalEvent.SubEvents)
                {
                    subEvent.PeakLevel *= this.gain;
                }
			}
		}

		protected virtual double ApplyGain(double data)
		{
			return data * this.gain;
		}

		protected virtual void ApplyGain(double[] data)
		{
			if (data != null)
			{
				for(int i = 0 ; i < data.Length ; i++)
				{
					data[i] *= this.gain;
				}
			}
		}

	} // class GainModel

}
