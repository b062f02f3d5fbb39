using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Simulation
{
	/// <summary>
	/// Represents a model that clips trace data above a saturation threshold.
	/// </summary>
	[Serializable]
	public class SaturationModel : ICloneable, ISerializableInfo
	{
		double threshold = Double.NaN;

		/// <summary>
		/// Initializes a new instance of the <see cref="SaturationModel"/> class.
		/// </summary>
		public SaturationModel()
		{
		}

		#region ISerializableInfo Members

		/// <summary>
		/// This constructor is used in the architecture of <see cref="ISerializationInfo"/> and cannot be used in other contexts.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected SaturationModel(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			this.threshold = info.GetDouble("threshold");
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (<see cref="StreamingContext"/>) for this serialization</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("threshold", this.threshold);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a deep copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a deep copy of this instance.</returns>
		public virtual object Clone()
		{
			SaturationModel result = (SaturationModel)this.MemberwiseClone();

			// Ask shallow copy to replace all references 
			// with recursive clone of each item in the graph.
			result.CloneReferenceMembers();

			// Return the cloned object.
			return result;
		}

        /// <summary>
        /// Replaces all references with recursive clone of each item in the graph.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // no ICloneable-able reference members
        } 

		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the threshold.
		/// </summary>
		/// <value>The threshold.</value>
		public double Threshold
		{
			get { return threshold; }
			set { threshold = value; }
		}

        /// <summary>
        /// Applies the digitizer saturation (log or linear).
        /// </summary>
        public void ApplySaturationEffect(Ralsanex.Otdr.Simulation.SimulationData trace)
        {
            ApplySaturationEffect(trace.Trace);
            trace.InjectionLevel = ApplySaturationEffect(trace.InjectionLevel);
        }

        private double ApplySaturationEffect(double data)
        {
            double[] extendedData = { data };
            ApplySaturationEffect(extendedData);
            return extendedData[0];
        }

        /// <summary>
        /// Applies the saturation effect on a single dimension data array.
        /// </summary>
        /// <param name="data">The data.</param>
        protected virtual void ApplySaturationEffect(double[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] > threshold)
                {
                    data[i] = threshold;
                }
            }
        }
		#endregion
	}

	/// <summary>
	/// Represents a saturation model that compresses trace data above the threshold logarithmically.
	/// </summary>
	[Serializable]
	public class SaturationModelLog : SaturationModel
	{
		Double clampThreshold = Double.NaN;
		/// <summary>
		/// Gets or sets the clamp threshold at which the saturation curve is clamped.
		/// </summary>
		/// <value>The clamp.</value>
		public Double ClampThreshold
		{
			get { return clampThreshold; }
			set { clampThreshold = value; }
		}

		Double strength = 10.0d;
		/// <summary>
		/// Gets or sets the strength of the saturation effect above <see cref="SaturationModel.Threshold"/>.
		/// </summary>
		/// <value>The strength.</value>
		public Double Strength
		{
			get { return strength; }
			set { strength = value; }
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="SaturationModelLog"/> class.
		/// </summary>
		public SaturationModelLog()
		{
		}

		#region ISerializableInfo Members

		/// <summary>
		/// This constructor is used in the architecture of <see cref="ISerializationInfo"/> and cannot be used in other contexts.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected SaturationModelLog(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			this.clampThreshold = info.GetDouble("clampThreshold");
			this.strength = info.GetDouble("strength");
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (<see cref="StreamingContext"/>) for this serialization</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			base.GetObjectData(info, context);

			info.AddValue("clampThreshold", this.clampThreshold);
			info.AddValue("strength", this.strength);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Overrides the method to clone the reference members.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			// Make sure the base method is called
			base.CloneReferenceMembers();
		}
		#endregion

		#region Protected methods

        /// <summary>
        /// Applies the log saturation effect.
        /// </summary>
        /// <param name="data">The data.</param>
		protected override void ApplySaturationEffect(double[] data)
		{
            const double Epsilon = 1.0d;
            double logOrigin = Threshold - Epsilon / strength;
            double logAdjust = Threshold - (Math.Log(Threshold - logOrigin)) / strength;

            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] > Threshold)
                {
                    if (data[i] > clampThreshold)
                    {
                        data[i] = clampThreshold;
                    }
                    data[i] = (Math.Log(data[i] - logOrigin)) / strength + logAdjust;
                }
            }
		}
		#endregion
	}
}
