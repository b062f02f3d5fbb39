namespace Ralsanex.Oltsx
{
	using System;
	using System.Runtime.Serialization;

	using Ralsanex.Kernos;

	/// <summary>
	/// A duplex loss measurement: the two fibers of a pair, each an <see cref="OltsMeasurement"/>, measured from the
	/// main unit (Fiber1) and from the remote unit (Fiber2), with the link length and the test cord lengths the
	/// analysis finds for the pair. Written from its callers (OltsAnalysis, OltsValidator, MeasureExtensions, the
	/// OLTS plug-ins); stored in an .oltsx file beside the simplex measurements (OltsData).
	/// </summary>
	[Serializable]
	public class OltsDuplexMeasurement : Kernos.Optical.Measure
	{
		string key;
		double length = double.NaN;
		double tc1Length = double.NaN;
		double tc1Tc2Length = double.NaN;
		double tc1Tc3Tc2Length = double.NaN;
		OltsMeasurement fiber1;
		OltsMeasurement fiber2;

		public OltsDuplexMeasurement()
		{
		}

		[CLSCompliant(false)]
		protected OltsDuplexMeasurement(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.key = info.GetString("key");
			this.length = info.GetDouble("length");
			this.tc1Length = info.GetDouble("tc1Length");
			this.tc1Tc2Length = info.GetDouble("tc1Tc2Length");
			this.tc1Tc3Tc2Length = info.GetDouble("tc1Tc3Tc2Length");
			this.fiber1 = (OltsMeasurement)info.GetValue("fiber1", typeof(OltsMeasurement));
			this.fiber2 = (OltsMeasurement)info.GetValue("fiber2", typeof(OltsMeasurement));
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("key", this.Key);
			info.AddValue("length", this.length);
			info.AddValue("tc1Length", this.tc1Length);
			info.AddValue("tc1Tc2Length", this.tc1Tc2Length);
			info.AddValue("tc1Tc3Tc2Length", this.tc1Tc3Tc2Length);
			info.AddValue("fiber1", this.fiber1);
			info.AddValue("fiber2", this.fiber2);
		}

		public string Key
		{
			get
			{
				if (string.IsNullOrEmpty(this.key))
				{
					this.key = OltsMeasurement.NewUniqueKey();
				}
				return this.key;
			}
			set { this.key = value; }
		}

		/// <summary>The hidden fiber of the pair, from the fibers' Hidden flags: 0 none, 1 Fiber1, 2 Fiber2.</summary>
		public int HiddenFiber
		{
			get { return this.Fiber1.Hidden ? 1 : this.Fiber2.Hidden ? 2 : 0; }
			set
			{
				this.Fiber1.Hidden = value == 1;
				this.Fiber2.Hidden = value == 2;
			}
		}

		/// <summary>The fiber measured from the main unit.</summary>
		public OltsMeasurement Fiber1
		{
			get { return this.fiber1 ?? (this.fiber1 = new OltsMeasurement()); }
			set { this.fiber1 = value; }
		}

		/// <summary>The fiber measured from the remote unit.</summary>
		public OltsMeasurement Fiber2
		{
			get { return this.fiber2 ?? (this.fiber2 = new OltsMeasurement()); }
			set { this.fiber2 = value; }
		}

		[Kernos.Unit(Kernos.Unit.m)]
		public double Length
		{
			get { return this.length; }
			set { this.length = value; }
		}

		[Kernos.Unit(Kernos.Unit.m)]
		public double Tc1Length
		{
			get { return this.tc1Length; }
			set { this.tc1Length = value; }
		}

		[Kernos.Unit(Kernos.Unit.m)]
		public double Tc1Tc2Length
		{
			get { return this.tc1Tc2Length; }
			set { this.tc1Tc2Length = value; }
		}

		[Kernos.Unit(Kernos.Unit.m)]
		public double Tc1Tc3Tc2Length
		{
			get { return this.tc1Tc3Tc2Length; }
			set { this.tc1Tc3Tc2Length = value; }
		}

		/// <summary>
		/// True when both fibers hold results in both directions (A to B and B to A).
		/// </summary>
		public bool HasBidirResults()
		{
			return IsBidir(this.fiber1) && IsBidir(this.fiber2);
		}

		/// <summary>
		/// True when only one of the two fibers holds results in both directions.
		/// </summary>
		public bool IsPartialBidir()
		{
			return IsBidir(this.fiber1) != IsBidir(this.fiber2);
		}

		static bool IsBidir(OltsMeasurement fiber)
		{
			return fiber != null && fiber.ABResults.Count > 0 && fiber.BAResults.Count > 0;
		}
	}
}
