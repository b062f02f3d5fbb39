using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;


using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// Specifies a length range for a test cord.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This is specifically for individual test cords in OFSTP 7, which need a maximum on length.
	/// For other tests, use the <see cref="LengthLimits"/> class instead.
	/// </para>
	/// <para>
	/// The default instance <see cref="Default"/> may be used as a starting point instead of
	/// <see cref="TestCordLengthLimits"/> itself, because some of the member values are better left unspecified
	/// by default (and thus default to <see cref="double.NaN"/>), so don't construct directly.
	/// </para>
	/// </remarks>
	[Serializable]
	[DataContract(Name = "OtdrTestCordLengthLimits")]
	public class TestCordLengthLimits : ICloneable, ISerializableInfo
	{
		private double loss    = double.NaN;
		private double minimumLaunch   = double.NaN;
		private double maximumLaunch   = double.NaN;
		private double minimumReceive  = double.NaN;
		private double minimumF1AndReceive  = double.NaN;
		private double maximumReceive   = double.NaN;
		private double minimumLoop  = double.NaN;
		/// <summary>
		/// Unlike the other limits, this one starts at a number rather than NaN, but
		/// OnDeserializing resets it to NaN before data is read.
		/// </summary>
		private double maximumLoop  = 5000;

		/// <summary>
		/// Constructs a new <see cref="TestCordLengthLimits"/> instance.
		/// </summary>
		/// <remarks>
		/// All members are initialized to <see cref="double.NaN"/> unless specified.
		/// </remarks>
		public TestCordLengthLimits()
		{
		}

		/// <summary>
		/// Gets a new <see cref="TestCordLengthLimits"/> instance with default values.
		/// </summary>
		public static TestCordLengthLimits Default
		{
			get
			{
				// A fresh instance on every get, so callers may change it without affecting later
				// callers.
				return new TestCordLengthLimits
				{
					Loss            = 3,    
					MinimumLaunch   = 15,   MaximumLaunch   = 5000,     
					MinimumLoop     = 15,   MaximumLoop     = 5000,
					MinimumReceive  = 15,   MinimumF1AndReceive = 15,   MaximumReceive   = 10000
				};
			}
		}

		/// <summary>
		/// Gets or sets the maximum loss in dB of the test cord.
		/// </summary>
		/// <remarks>
		/// This is essentially the maximum attenuation on a return trip through the test cord
		/// to a reflection.
		/// For example, if the loss is 3dB, then light must travel a total of three kilometers
		/// through a one kilometer test cord (outbound, reflection, inbound) before -3dB of
		/// attenuation occurs.
		/// </remarks>
		[DataMember(IsRequired = false)]
		public double Loss
		{
			get { return loss; }
			set { loss = value; }
		}

		/// <summary>
		/// Gets or sets the minimum length for the launch cord (Input Fiber with LEU 1).
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MinimumLaunch
		{
			get { return minimumLaunch; }
			set { minimumLaunch = value; }
		}

		/// <summary>
		/// Gets or sets the maximum length for the launch cord (Input Fiber with LEU 1).
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MaximumLaunch
		{
			get { return maximumLaunch; }
			set { maximumLaunch = value; }
		}
		
		/// <summary>
		/// Gets or sets the minimum length for the receive cord (Ouput Fiber with LEU 2).
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MinimumReceive
		{
			get { return minimumReceive; }
			set { minimumReceive = value; }
		}

		/// <summary>
		/// Gets or sets the minimum second test cord length when first test cord length is
		/// greater than a certain threshold.
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MinimumF1AndReceive
		{
			get { return minimumF1AndReceive; }
			set { minimumF1AndReceive = value; }
		}

		/// <summary>
		/// Gets or sets the maximum length for the receive cord (Ouput Fiber with LEU 2).
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MaximumReceive
		{
			get { return maximumReceive; }
			set { maximumReceive = value; }
		}

		/// <summary>
		/// Gets or sets the minimum length for the remote loop (Input and Output Fiber with LEU 3).
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MinimumLoop
		{
			get { return minimumLoop; }
			set { minimumLoop = value; }
		}

		/// <summary>
		/// Gets or sets the maximum length for the remote loop (Input and Output Fiber with LEU 3).
		/// </summary>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double MaximumLoop
		{
			get { return maximumLoop; }
			set { maximumLoop = value; }
		}

		/// <summary>
		/// Returns the minimum receive cord length for a given launch cord length; a NaN launch
		/// length gives MinimumReceive unchanged.
		/// </summary>
		public double GetMinimumReceive(double f1Length)
		{
			if (double.IsNaN(f1Length))
				return MinimumReceive;

			// Lower bounds of the launch length regions, in ascending order; the scan below
			// depends on that order.
			double[] f1Regions = new double[7] { 0, 100, 500, 1000, 1500, 2000, 4000 };
			// Scans down from the highest bound and stops at the first bound not above f1Length;
			// anything under 100 (including negative values) falls through to index 0 and a
			// threshold of 0.
			int i = f1Regions.Length - 1;
			for (; i > 0; --i)
				if (f1Length >= f1Regions[i])
					break;

			var f1Threshold = f1Regions[i];
			// The longer the launch cord, the less the receive cord must make up. With
			// MinimumF1AndReceive = 1000, MinimumReceive = 15 and f1Length = 620, the threshold is
			// 500 and the result is max(15, 500) = 500; with f1Length = 1200 it is max(15, 0) =
			// 15.
			return Math.Max(MinimumReceive, MinimumF1AndReceive - f1Threshold);
		}

		/// <summary>
		/// Constructs a TestCordLengthLimits by deserializing its data.
		/// </summary>
		/// <param name="info">Where the data is stored.</param>
		/// <param name="context">The source or destination of the data.</param>
		[CLSCompliant(false)]
		protected TestCordLengthLimits(ISerializationInfo info, StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// GetDouble throws SerializationException when a name is absent; ReadDouble then keeps
			// that field at its initial value, so each field survives partial data on its own.
			loss			= ReadDouble(info, "loss", loss);
			minimumLaunch   = ReadDouble(info, "minimumLaunch", minimumLaunch);
			maximumLaunch   = ReadDouble(info, "maximumLaunch", maximumLaunch);
			minimumReceive  = ReadDouble(info, "minimumReceive", minimumReceive);
			minimumF1AndReceive  = ReadDouble(info, "minimumF1AndReceive", minimumF1AndReceive);
			maximumReceive  = ReadDouble(info, "maximumReceive", maximumReceive);
			minimumLoop     = ReadDouble(info, "minimumLoop", minimumLoop);
			maximumLoop     = ReadDouble(info, "maximumLoop", maximumLoop);
		}

		private static double ReadDouble(ISerializationInfo info, string name, double fallback)
		{
			try
			{
				return info.GetDouble(name);
			}
			catch(SerializationException)
			{
				return fallback;
			}
		}

		/// <summary>
		/// Serializes the data of this object to pass to the provided <see cref="ISerializationInfo"/>.
		/// </summary>
		/// <param name="info">Where to store the data.</param>
		/// <param name="context">The source or destination of the data.</param>
		[CLSCompliant(false)]
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// These names must match those read in the deserializing constructor.
			info.AddValue("loss", loss);
			info.AddValue("minimumLaunch", minimumLaunch);
			info.AddValue("maximumLaunch", maximumLaunch);
			info.AddValue("minimumReceive", minimumReceive);
			info.AddValue("minimumF1AndReceive", minimumF1AndReceive);
			info.AddValue("maximumReceive", maximumReceive);
			info.AddValue("minimumLoop", minimumLoop);
			info.AddValue("maximumLoop", maximumLoop);
		}

		/// <summary>
		/// Sets the data to its default value before deserializing data.
		/// </summary>
		/// <param name="context">The source or destination of the data.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserializing]
		internal void OnDeserializing(StreamingContext context)
		{
			// Runs before data-contract deserialization, which does not run field initializers, so
			// any member absent from the data ends up NaN instead of 0.
			loss				= double.NaN;
			minimumLaunch		= double.NaN;
			maximumLaunch		= double.NaN;
			minimumReceive		= double.NaN;
			minimumF1AndReceive	= double.NaN;
			maximumReceive		= double.NaN;
			minimumLoop			= double.NaN;
			maximumLoop			= double.NaN;
		}

		/// <summary>
		/// Clones the object, returning a shallow copy.
		/// </summary>
		/// <returns>The shallow copy.</returns>
		public virtual object Clone()
		{
			// MemberwiseClone copies every double field; derived classes copy their reference
			// members through CloneReferenceMembers.
			var clone = (TestCordLengthLimits)MemberwiseClone();

			clone.CloneReferenceMembers();

			return clone;
		}

		/// <summary>
		/// Hook for derived classes to deep-copy reference members; this class has none.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}
	}
}
