using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
	/// <summary>
	/// Defines the serializable object that contains the minimum and maximum lengths for the launch
	/// and receive fibers in a test cord, and the maximum loss of that test cord.
	/// </summary>
	[Serializable]
	[DataContract(Name="OtdrTestCordLengthLimits")]
	public class TestCordLengthLimits : ICloneable, ISerializableInfo
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TestCordLengthLimits()
		{
		}

		/// <summary>
		/// Deserializing constructor.
		/// </summary>
		[CLSCompliant(false)]
		protected TestCordLengthLimits(ISerializationInfo info, StreamingContext context)
		{
			// Keys are read in a fixed order. If one is missing, the SerializationException is
			// swallowed and that key keeps its initializer value (NaN, or
			// 5000 for maximumLoop).
			if (info == null)
				throw new ArgumentNullException("info");

			try
			{
                this.loss = GetDoubleOrDefault(info, "loss", this.loss);
                this.minimumLaunch = GetDoubleOrDefault(info, "minimumLaunch", this.minimumLaunch);
                this.maximumLaunch = GetDoubleOrDefault(info, "maximumLaunch", this.maximumLaunch);
                this.minimumReceive = GetDoubleOrDefault(info, "minimumReceive", this.minimumReceive);
                this.minimumF1AndReceive = GetDoubleOrDefault(info, "minimumF1AndReceive", this.minimumF1AndReceive);
                this.maximumReceive = GetDoubleOrDefault(info, "maximumReceive", this.maximumReceive);
                this.minimumLoop = GetDoubleOrDefault(info, "minimumLoop", this.minimumLoop);
                this.maximumLoop = GetDoubleOrDefault(info, "maximumLoop", this.maximumLoop);
			}
			catch (SerializationException)
			{
			}
		}

		private static double GetDoubleOrDefault(ISerializationInfo info, string name, double defaultValue)
		{
			try
			{
				return info.GetDouble(name);
			}
			catch (SerializationException)
			{
				return defaultValue;
			}
		}

		#endregion

		#region Properties

        public static TestCordLengthLimits Default
        {
            // A new instance is built on every call, so callers may change the result without
            // affecting later calls.
            get { return new TestCordLengthLimits() { Loss = 3, MinimumLaunch = 15.0, MaximumLaunch = 5000.0, MinimumLoop = 15.0, MaximumLoop = 5000.0, MinimumReceive = 15.0, MinimumF1AndReceive = 15.0, MaximumReceive = 10000.0 }; }
        }

		/// <summary>
		/// Gets or sets the maximum loss.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double Loss
		{
			get { return loss; }
			set { loss = value; }
		}
		/// <summary>
		/// NaN means the limit is unset. Every field except maximumLoop starts as NaN.
		/// </summary>
		private double loss = double.NaN;

		/// <summary>
		/// Gets or sets the minimum launch fiber length.
		/// </summary>
		[DataMember(IsRequired=false)]
		[Unit(Unit.m)]
		public double MinimumLaunch
		{
			get { return minimumLaunch; }
			set { minimumLaunch = value; }
		}
		private double minimumLaunch = double.NaN;

		/// <summary>
		/// Gets or sets the maximum launch fiber length.
		/// </summary>
		[DataMember(IsRequired=false)]
		[Unit(Unit.m)]
		public double MaximumLaunch
		{
			get { return maximumLaunch; }
			set { maximumLaunch = value; }
		}
		private double maximumLaunch = double.NaN;

		/// <summary>
		/// Gets or sets the minimum receive fiber length.
		/// </summary>
		[DataMember(IsRequired=false)]
		[Unit(Unit.m)]
		public double MinimumReceive
		{
			get { return minimumReceive; }
			set { minimumReceive = value; }
		}
		private double minimumReceive = double.NaN;

        /// <summary>
        /// Gets or sets the minimum F1+Receive length.
        /// </summary>
        [DataMember(IsRequired=false)]
        [Unit(Unit.m)]
        public double MinimumF1AndReceive
        {
            get { return minimumF1AndReceive; }
            set { minimumF1AndReceive = value; }
        }
        private double minimumF1AndReceive = double.NaN;

		/// <summary>
		/// Gets or sets the maximum receive fiber length.
		/// </summary>
		[DataMember(IsRequired=false)]
		[Unit(Unit.m)]
		public double MaximumReceive
		{
			get { return maximumReceive; }
			set { maximumReceive = value; }
		}
		private double maximumReceive = double.NaN;

		/// <summary>
		/// Gets or sets the minimum loop fiber length.
		/// </summary>
		[DataMember(IsRequired=false)]
		[Unit(Unit.m)]
		public double MinimumLoop
		{
			get { return minimumLoop; }
			set { minimumLoop = value; }
		}
		private double minimumLoop = double.NaN;

		/// <summary>
		/// Gets or sets the maximum Loop fiber length.
		/// </summary>
		[DataMember(IsRequired=false)]
		[Unit(Unit.m)]
		public double MaximumLoop
		{
			get { return maximumLoop; }
			set { maximumLoop = value; }
		}
		/// <summary>
		/// This is the only field initialized to a number, so a new instance has a 5000 m loop
		/// maximum while the other limits are NaN.
		/// </summary>
		private double maximumLoop = 5000;

        #endregion

        #region Methods

        /// <summary>
		/// This method returns the appropriate minimum size of a receive fiber.
		/// </summary>
		/// <param name="f1Length"> the size of the first sub-fiber</param>
		/// <returns> The minimum receive fiber length.</returns>
		public double GetMinimumReceive(double f1Length)
		{
			// With no first sub-fiber length, the plain receive minimum applies.
			if(Double.IsNaN(f1Length) == true) return(this.MinimumReceive);
			
			// These are step thresholds in ascending order. The largest threshold not above
			// f1Length is subtracted from MinimumF1AndReceive.
			double[] scale = {0.0, 100.0, 500.0, 1000.0, 1500.0, 2000.0, 4000.0};
			int scaleIndex = scale.Length - 1;
			// The loop stops at index 0, so any f1Length below 100 (including a negative value)
			// selects 0.
			for(; scaleIndex > 0; scaleIndex --)
			{
				if(f1Length >= scale[scaleIndex])  break;
			}
			double scaleVal = scale[scaleIndex];

			// For example, f1Length 1200 selects 1000. With MinimumF1AndReceive 1500 and
			// MinimumReceive 15, the result is max(15, 500) = 500. If either limit is NaN,
			// Math.Max returns NaN.
			return(Math.Max(this.MinimumReceive, this.MinimumF1AndReceive - scaleVal));
		}

        #endregion

		#region ISerializable Members

		/// <summary>
		/// Populates a serialization info object with the data needed to serialize the 
		/// current instance.
		/// </summary>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Key names must match those read by the deserializing constructor.
			info.AddValue("loss", this.loss);
			info.AddValue("minimumLaunch", this.minimumLaunch);
			info.AddValue("maximumLaunch", this.maximumLaunch);
			info.AddValue("minimumReceive", this.minimumReceive);
            info.AddValue("minimumF1AndReceive", this.minimumF1AndReceive);
			info.AddValue("maximumReceive", this.maximumReceive);
			info.AddValue("minimumLoop", this.minimumLoop);
			info.AddValue("maximumLoop", this.maximumLoop);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
            // Initialize values to NaN if they don't exist after deserialization
            this.loss = double.NaN;
            // Every field, including maximumLoop, is preset to NaN before data is read, so values
            // absent from the stream stay NaN rather than taking the field initializers.
            this.minimumLaunch = double.NaN;
            this.maximumLaunch = double.NaN;
            this.minimumReceive = double.NaN;
            this.minimumF1AndReceive = double.NaN;
            this.maximumReceive = double.NaN;
            this.minimumLoop = double.NaN;
            this.maximumLoop = double.NaN;
        }

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// All members are doubles, so the memberwise copy is complete.
			TestCordLengthLimits copy = (TestCordLengthLimits) MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		/// <summary>
		/// Method provided to subclasses for deep copying of reference members. The MemberwiseClone
		/// method is called prior to this call so that value members are already copied. This
		/// method provides a generic implementation to achieve deep-copying of reference members;
		/// however, subclasses may wish to provide their own implementation to cut down on
		/// copying overhead by limiting referenced objects that are deep-copied to those that are
		/// mutable and specifically required to be copied.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion
	}
}
