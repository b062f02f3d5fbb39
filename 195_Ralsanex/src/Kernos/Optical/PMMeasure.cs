using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm.PM;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// A power meter (OLTS/OPM) measure: the readings taken at each wavelength (Measures), the
	/// thresholds they are judged by and the detector that took them. One of the measures an
	/// OpticalData holds; its report visitor is PMReportVisitor.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	public class PMMeasure : Measure, ISerializable, IPMMeasure, IOpticalVisitorFactory
	{
		private int index;
		private PMMeasureDataCollection measures = new PMMeasureDataCollection ();
		private BasicPMThresholdGroup pmThresholds;
		private DetectorType detectorType;

		public PMMeasure ()
		{
			this.SetupUnifiedMeasureModelApi ();
		}

		[CLSCompliant (false)]
		protected PMMeasure (ISerializationInfo info, StreamingContext context)
			: base (info, context)
		{
			this.measures = (PMMeasureDataCollection) info.GetValue ("measures", typeof (PMMeasureDataCollection));
			this.detectorType = (DetectorType) info.GetInt32 ("detectorType");
			this.index = info.GetInt32 ("index");
			this.pmThresholds = (BasicPMThresholdGroup) info.GetValue ("pmThresholds", typeof (BasicPMThresholdGroup));
			this.SetupUnifiedMeasureModelApi ();
		}

		[CLSCompliant (false)]
		public override void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("measures", this.measures);
			info.AddValue ("detectorType", (int) this.detectorType);
			info.AddValue ("index", this.index);
			info.AddValue ("pmThresholds", this.pmThresholds);
		}

		protected override void CloneReferenceMembers ()
		{
			base.CloneReferenceMembers ();
			if (this.measures != null)
			{
				this.measures = (PMMeasureDataCollection) this.measures.Clone ();
			}
			if (this.pmThresholds != null)
			{
				this.pmThresholds = (BasicPMThresholdGroup) this.pmThresholds.Clone ();
			}
			this.SetupUnifiedMeasureModelApi ();
		}

		/// <summary>
		/// Hands the readings and thresholds to the unified measure model and points each reading
		/// back to this measure; run again whenever either is replaced.
		/// </summary>
		private void SetupUnifiedMeasureModelApi ()
		{
			this.MeasureType = Umm.MeasureType.PM;
			if (this.measures == null)
			{
				this.measures = new PMMeasureDataCollection ();
			}
			this.SetMeasureData (this.measures);
			foreach (PMMeasureData data in this.measures)
			{
				data.Measure = this;
			}
			List<IThresholdGroup> groups = new List<IThresholdGroup> (1);
			if (this.pmThresholds != null)
			{
				groups.Add (this.pmThresholds);
			}
			this.SetThresholdGroups (groups);
		}

		/// <summary>The readings. Readings added to the collection later are tied to this measure by setting it again.</summary>
		public PMMeasureDataCollection Measures
		{
			get { return this.measures; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ("value");
				}
				this.measures = value;
				this.SetupUnifiedMeasureModelApi ();
			}
		}

		public BasicPMThresholdGroup Thresholds
		{
			get { return this.pmThresholds; }
			set
			{
				this.pmThresholds = value;
				this.SetupUnifiedMeasureModelApi ();
			}
		}

		public DetectorType DetectorType
		{
			get { return this.detectorType; }
			set { this.detectorType = value; }
		}

		/// <summary>Position of the measure in its series; measures sort by it.</summary>
		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		/// <summary>Index of the channel the reading was taken on.</summary>
		public int ChannelIndex { get; set; }

		/// <summary>Frequency of the modulation detected in the reading, in hertz.</summary>
		public double Frequency { get; set; }

		/// <summary>Tone the source was modulated with, in hertz.</summary>
		public double Tone { get; set; }

		/// <summary>Kind of signal measured (continuous or modulated), as the OLTS model (211) copies it.</summary>
		public string SignalType { get; set; }

		/// <summary>Shared by the readings taken together (the PON wavelengths of one acquisition).</summary>
		public Guid Link { get; set; }

		public int CompareTo (PMMeasure pmMeasure)
		{
			return pmMeasure == null ? 1 : this.index.CompareTo (pmMeasure.Index);
		}

		public DetectorType Detector
		{
			get { return this.detectorType; }
		}

		/// <summary>
		/// Mean insertion loss in dB of the readings at pWavelength (1e-9 tolerance), averaged as
		/// power ratios: 1 dB and 3 dB give about 1.88 dB. 0 when no reading has a loss.
		/// </summary>
		public double GetAverageLoss (double pWavelength)
		{
			double sum = 0;
			int count = 0;
			foreach (IMeasureData data in ((IMeasure) this).MeasureData)
			{
				IPMMeasureData pmData = data as IPMMeasureData;
				if (pmData != null && Math.Abs (data.Wavelength - pWavelength) < 0.000000001 && pmData.InsertionLoss != null)
				{
					double loss = pmData.InsertionLoss.CorrectedValue;
					if (!Double.IsNaN (loss))
					{
						sum += MeasureUtils.ConvertdBToWattRatio (-loss);
						count++;
					}
				}
			}
			return count > 0 ? -MeasureUtils.ConvertWattRatioTodB (sum / count) : 0;
		}

		/// <summary>The PM report visitor for OpticalVisitorType.Report; null for any other type.</summary>
		public IOpticalVisitor CreateVisitor (OpticalVisitorType pOpticalVisitorType)
		{
			if (pOpticalVisitorType == OpticalVisitorType.Report)
			{
				return new PMReportVisitor ();
			}
			return null;
		}

		protected PMMeasure (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}
	}
}
