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
		private MeasureValue fiberLength = new MeasureValue ();
		private MeasureValue coefficient = new MeasureValue ();
		private MeasureValue dispersion = new MeasureValue ();
		private MeasureValue dispersionSlope = new MeasureValue ();
		private MeasureValue maximumDispersion = new MeasureValue ();
		private MeasureValue lambdaZero = new MeasureValue ();
		private MeasureValue dispersionSlopeAtLambdaZero = new MeasureValue ();
		private double analysisRangeFirstWavelength;
		private double analysisRangeLastWavelength;
		private CDFit fit = new CDFit ();
		private RgdDataCollection rgdDatas = new RgdDataCollection ();
		private MeasureState state;
		private CDThresholds thresholds;
		private double acquisitionRangeFirstWavelength;
		private double acquisitionRangeLastWavelength;
		private FiberType fiberType;
		private double settingAcquisitionRangeFirstWavelength;
		private double settingAcquisitionRangeLastWavelength;

		public CDMeasure ()
		{
			this.MeasureType = Umm.MeasureType.CD;
		}

		[CLSCompliant (false)]
		protected CDMeasure (ISerializationInfo info, StreamingContext context)
			: base (info, context)
		{
			this.MeasureType = Umm.MeasureType.CD;
			// Streams written before these keys keep the defaults from the next missing key on.
			try
			{
				this.fiberLength = (MeasureValue) info.GetValue ("fiberLength", typeof (MeasureValue));
				this.coefficient = (MeasureValue) info.GetValue ("coefficient", typeof (MeasureValue));
				this.dispersion = (MeasureValue) info.GetValue ("dispersion", typeof (MeasureValue));
				this.dispersionSlope = (MeasureValue) info.GetValue ("dispersionSlope", typeof (MeasureValue));
				this.maximumDispersion = (MeasureValue) info.GetValue ("maximumDispersion", typeof (MeasureValue));
				this.lambdaZero = (MeasureValue) info.GetValue ("lambdaZero", typeof (MeasureValue));
				this.dispersionSlopeAtLambdaZero = (MeasureValue) info.GetValue ("dispersionSlopeAtLambdaZero", typeof (MeasureValue));
				this.analysisRangeFirstWavelength = info.GetDouble ("analysisRangeFirstWavelength");
				this.analysisRangeLastWavelength = info.GetDouble ("analysisRangeLastWavelength");
				this.fit = (CDFit) info.GetValue ("fit", typeof (CDFit));
				this.rgdDatas = (RgdDataCollection) info.GetValue ("rgdDatas", typeof (RgdDataCollection));
				this.state = (MeasureState) info.GetInt32 ("state");
				this.thresholds = (CDThresholds) info.GetValue ("thresholds", typeof (CDThresholds));
				this.acquisitionRangeFirstWavelength = info.GetDouble ("acquisitionRangeFirstWavelength");
				this.acquisitionRangeLastWavelength = info.GetDouble ("acquisitionRangeLastWavelength");
				this.fiberType = (FiberType) info.GetInt32 ("cdFiberType");
				this.settingAcquisitionRangeFirstWavelength = info.GetDouble ("settingAcquisitionRangeFirstWavelength");
				this.settingAcquisitionRangeLastWavelength = info.GetDouble ("settingAcquisitionRangeLastWavelength");
			}
			catch (SerializationException)
			{
			}
		}

		[CLSCompliant (false)]
		public override void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("fiberLength", this.fiberLength);
			info.AddValue ("coefficient", this.coefficient);
			info.AddValue ("dispersion", this.dispersion);
			info.AddValue ("dispersionSlope", this.dispersionSlope);
			info.AddValue ("maximumDispersion", this.maximumDispersion);
			info.AddValue ("lambdaZero", this.lambdaZero);
			info.AddValue ("dispersionSlopeAtLambdaZero", this.dispersionSlopeAtLambdaZero);
			info.AddValue ("analysisRangeFirstWavelength", this.analysisRangeFirstWavelength);
			info.AddValue ("analysisRangeLastWavelength", this.analysisRangeLastWavelength);
			info.AddValue ("fit", this.fit);
			info.AddValue ("rgdDatas", this.rgdDatas);
			info.AddValue ("state", (int) this.state);
			info.AddValue ("thresholds", this.thresholds);
			info.AddValue ("acquisitionRangeFirstWavelength", this.acquisitionRangeFirstWavelength);
			info.AddValue ("acquisitionRangeLastWavelength", this.acquisitionRangeLastWavelength);
			info.AddValue ("cdFiberType", (int) this.fiberType);
			info.AddValue ("settingAcquisitionRangeFirstWavelength", this.settingAcquisitionRangeFirstWavelength);
			info.AddValue ("settingAcquisitionRangeLastWavelength", this.settingAcquisitionRangeLastWavelength);
		}

		/// <summary>The type of the measured fiber, as the instrument or the user gave it (a measure that keeps its own, as
		/// 216's SingleEndedCD, overrides it).</summary>
		public virtual FiberType FiberType { get { return this.fiberType; } set { this.fiberType = value; } }

		/// <summary>The first wavelength of the acquisition range the user set, in nm.</summary>
		public double SettingAcquisitionRangeFirstWavelength { get { return this.settingAcquisitionRangeFirstWavelength; } set { this.settingAcquisitionRangeFirstWavelength = value; } }

		/// <summary>The last wavelength of the acquisition range the user set, in nm.</summary>
		public double SettingAcquisitionRangeLastWavelength { get { return this.settingAcquisitionRangeLastWavelength; } set { this.settingAcquisitionRangeLastWavelength = value; } }

		/// <summary>Fiber length in meters.</summary>
		[Unit (Unit.m)]
		public MeasureValue FiberLength { get { return this.fiberLength; } set { this.fiberLength = value; } }

		/// <summary>Dispersion at 1550 nm per fiber length.</summary>
		public MeasureValue Coefficient { get { return this.coefficient; } set { this.coefficient = value; } }

		/// <summary>Dispersion at 1550 nm.</summary>
		public MeasureValue Dispersion { get { return this.dispersion; } set { this.dispersion = value; } }

		public MeasureValue DispersionSlope { get { return this.dispersionSlope; } set { this.dispersionSlope = value; } }

		/// <summary>Largest dispersion over the analysis range.</summary>
		public MeasureValue MaximumDispersion { get { return this.maximumDispersion; } set { this.maximumDispersion = value; } }

		/// <summary>Zero dispersion wavelength.</summary>
		public MeasureValue LambdaZero { get { return this.lambdaZero; } set { this.lambdaZero = value; } }

		public MeasureValue DispersionSlopeAtLambdaZero { get { return this.dispersionSlopeAtLambdaZero; } set { this.dispersionSlopeAtLambdaZero = value; } }

		/// <summary>First wavelength of the analysis range, in meters.</summary>
		[Unit (Unit.m)]
		public double AnalysisRangeFirstWavelength { get { return this.analysisRangeFirstWavelength; } set { this.analysisRangeFirstWavelength = value; } }

		/// <summary>Last wavelength of the analysis range, in meters.</summary>
		[Unit (Unit.m)]
		public double AnalysisRangeLastWavelength { get { return this.analysisRangeLastWavelength; } set { this.analysisRangeLastWavelength = value; } }

		/// <summary>The equation fitted to the relative group delays.</summary>
		public CDFit Fit { get { return this.fit; } set { this.fit = value; } }

		/// <summary>Relative group delay and dispersion per wavelength.</summary>
		public RgdDataCollection RgdDatas { get { return this.rgdDatas; } set { this.rgdDatas = value; } }

		public MeasureState State { get { return this.state; } set { this.state = value; } }

		/// <summary>Pass/fail limits; may be null.</summary>
		public CDThresholds Thresholds { get { return this.thresholds; } set { this.thresholds = value; } }

		/// <summary>First wavelength of the acquisition range, in meters.</summary>
		[Unit (Unit.m)]
		public double AcquisitionRangeFirstWavelength { get { return this.acquisitionRangeFirstWavelength; } set { this.acquisitionRangeFirstWavelength = value; } }

		/// <summary>Last wavelength of the acquisition range, in meters.</summary>
		[Unit (Unit.m)]
		public double AcquisitionRangeLastWavelength { get { return this.acquisitionRangeLastWavelength; } set { this.acquisitionRangeLastWavelength = value; } }

		/// <summary>
		/// The clone gets its own values, fit and delays, so that an analysis of the clone leaves this measure as it is.
		/// </summary>
		protected override void CloneReferenceMembers ()
		{
			base.CloneReferenceMembers ();
			this.fiberLength = (MeasureValue) this.fiberLength?.Clone ();
			this.coefficient = (MeasureValue) this.coefficient?.Clone ();
			this.dispersion = (MeasureValue) this.dispersion?.Clone ();
			this.dispersionSlope = (MeasureValue) this.dispersionSlope?.Clone ();
			this.maximumDispersion = (MeasureValue) this.maximumDispersion?.Clone ();
			this.lambdaZero = (MeasureValue) this.lambdaZero?.Clone ();
			this.dispersionSlopeAtLambdaZero = (MeasureValue) this.dispersionSlopeAtLambdaZero?.Clone ();
			this.fit = (CDFit) this.fit?.Clone ();
			this.rgdDatas = (RgdDataCollection) this.rgdDatas?.Clone ();
			this.thresholds = (CDThresholds) this.thresholds?.Clone ();
		}

		protected CDMeasure (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}
	}
}
