using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm.FasTest;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Kernos.Optical
{
	/// <summary> 
	/// Description résumée de ORLMeasure.
	/// </summary>
	public class ORLMeasure : Measure, Umm.Orl.IOrlMeasure, IOltsMeasure, Umm.IOpticalVisitorFactory
	{
		private int index;
		/// <summary>
		/// Never null through the public constructor or the Measures setter, which rejects null.
		/// </summary>
		private ORLMeasureDataCollection measures = new ORLMeasureDataCollection();
		private BasicPMThresholdGroup pmThresholds;
		private ORLMeasureDataCollection listenedMeasures;
		private DetectorType detectorType = DetectorType.BothDetectors;
		/// <summary>
		/// Initializes a new instance of the <see cref="T:ORLMeasure"/> class.
		/// </summary>
		public ORLMeasure()
		{
			SetupUnifiedMeasureModelApi();
		}

		//<<NON MODIFIABLE>>
		/// <summary>
		/// Prepares an instance for deserialization
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected ORLMeasure(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
            if (info == null) throw new System.ArgumentNullException("info");

			// A SerializationException is only logged. Keys after the failing one are not read and
			// keep their defaults, so the order of these reads matters.
			try
			{
				measures = (ORLMeasureDataCollection) info.GetValue( 
				                                        	"measures",typeof( ORLMeasureDataCollection ) );
				detectorType = (DetectorType) info.GetInt32 (  "detectorType"  );
				index = info.GetInt32 ( "index" );
                pmThresholds = (BasicPMThresholdGroup)info.GetValue(
                    "pmThresholds", typeof(BasicPMThresholdGroup));
			}
			catch( SerializationException exp)
			{
				System.Diagnostics.Trace.WriteLine(exp);
			}
            // Runs after the reads so that the loaded data items point back to this measure and
            // the thresholds are registered.
            SetupUnifiedMeasureModelApi();
        }

		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public override void GetObjectData(ISerializationInfo info,
										 StreamingContext context)
		{
            if (info == null) throw new System.ArgumentNullException("info");

			base.GetObjectData(info, context);

			info.AddValue("measures", measures);
			info.AddValue("detectorType" , (int) detectorType);
			info.AddValue ( "index" ,index);
            info.AddValue("pmThresholds", pmThresholds);
		}
		//</<NON MODIFIABLE>>

		/// <summary>
		/// Clones the reference members.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

            // After MemberwiseClone the collection and thresholds are still shared with the
            // original. They are replaced here, and setup then re-points the copied data items at
            // this clone.
            ICloneable measuresCloneable = measures;
            if (measuresCloneable != null)
                measures = (ORLMeasureDataCollection)measuresCloneable.Clone();
			
            ICloneable thresholdsCloneable = pmThresholds;
            if (thresholdsCloneable != null)
                pmThresholds = (BasicPMThresholdGroup)thresholdsCloneable.Clone();

            SetupUnifiedMeasureModelApi();
        }
	

		/// <summary>
		/// Compares the to.
		/// </summary>
		/// <param name="obj">The obj.</param>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;
			
			// Throws InvalidCastException for an object that is not an ORLMeasure.
			ORLMeasure other = (ORLMeasure)obj;
            // Measures are ordered by Index only.
            return index.CompareTo(other.Index);
		}

		/// <summary>
		/// Compares the to.
		/// </summary>
		/// <param name="pmMeasure">The pmMeasure.</param>
		public int CompareTo(ORLMeasure pmMeasure)
		{
			if (pmMeasure == null)
				return 1;
			return index.CompareTo(pmMeasure.Index);
		}


		/// <summary>
		/// Gets or sets the measures.
		/// </summary>
		/// <value>The measures.</value>
		public ORLMeasureDataCollection Measures
		{
			get { return measures; }
			set 
			{
				if (value == null)
					throw new ArgumentNullException("value");

				measures = value;
                SetupUnifiedMeasureModelApi();
            }
		}

		/// <summary>
		/// Gets or sets the thresholds.
		/// </summary>
		/// <value>The thresholds.</value>
		public BasicPMThresholdGroup Thresholds
		{
			get { return pmThresholds; }
			set { pmThresholds = value; 
			         SetupUnifiedMeasureModelApi();}
		}

		/// <summary>
		/// Gets or sets the type of the detector.
		/// </summary>
		/// <value>The type of the detector.</value>
		public DetectorType DetectorType
		{
			get { return detectorType; }
			set { detectorType = value; }
		}

		/// <summary>
		/// Get or set ORLTest index
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

        #region [IOrlMeasure / IOltsMeasure]

        /// <summary>
        /// Called from every constructor and from the setters that replace measures or thresholds.
        /// An insert listener is added once per collection, and it only acts while that collection
        /// is still the current one.
        /// </summary>
        protected void SetupUnifiedMeasureModelApi()
        {
            this.MeasureType = (this is FasTestMeasure) ? Umm.MeasureType.FasTest : Umm.MeasureType.ORL;
            SetMeasureData(measures);

            foreach (ORLMeasureData measureData in this.measures)
                measureData.Measure = this;
            if (!ReferenceEquals(listenedMeasures, measures))
            {
                ORLMeasureDataCollection owner = measures;
                listenedMeasures = measures;
                measures.AddInsertListener(
                    delegate(ORLMeasureData pData, int pIndex)
                    {
                        if (ReferenceEquals(this.measures, owner))
                            pData.Measure = this;
                    });
            }

            // Null thresholds leave any threshold groups set earlier unchanged.
            if (pmThresholds != null)
            {
                List<Umm.IThresholdGroup> list = new List<Umm.IThresholdGroup>(1);
                list.Add(pmThresholds);
                SetThresholdGroups(list);
            }
        }

        /// <summary>
        /// Gets the detector.
        /// </summary>
        /// <value>The detector.</value>
        public DetectorType Detector
        {
            get { return this.DetectorType; }
        }

        /// <summary>
        /// Gets the average loss.
        /// </summary>
        /// <param name="pWavelength">The wavelength.</param>
        /// <returns>The average Loss in dB</returns>
        public double GetAverageLoss(double pWavelength)
        {
            // Losses are averaged as linear ratios, then converted back to dB. For example, 1 dB
            // and 3 dB become ratios of about 0.794 and 0.501. Their mean is about 0.648, which
            // gives about 1.88 dB rather than 2 dB.
            Umm.IMeasure self = this;
            List<Umm.IMeasureData> list = new List<Umm.IMeasureData>(self.MeasureData);
            double result = 0;
            int count = 0;
            list.ForEach(
                delegate(Umm.IMeasureData data)
                {
                    // The 1e-9 tolerance matches the 9-decimal rounding applied to wavelengths.
                    if (Math.Abs(data.Wavelength - pWavelength) < 0.000000001)
                    {
                        double insertionLoss = Double.NaN;
                        // Only IFasTestMeasureData entries with a non-NaN loss count. If none
                        // count, the result is 0.
                        IFasTestMeasureData fasTestData = data as IFasTestMeasureData;
                        if (fasTestData != null)
                        {
                            insertionLoss = fasTestData.InsertionLoss.CorrectedValue;
                        }
                        if (!Double.IsNaN(insertionLoss))
                        {
                            result += Umm.MeasureUtils.ConvertdBToWattRatio(-(insertionLoss));
                            count++;
                        }
                    }
                }
                );
            return count > 0 ? 
                -Umm.MeasureUtils.ConvertWattRatioTodB(result / count) : 
                0;
        }

        /// <summary>
        /// Creates the visitor of the specified type.
        /// </summary>
        /// <param name="pOpticalVisitorType">The type of visitor.</param>
        /// <returns>The visitor, or null if the type is not supported.</returns>
        public Umm.IOpticalVisitor CreateVisitor(Umm.OpticalVisitorType pOpticalVisitorType)
        {
            // Only the Report type is supported; any other type returns null.
            if (pOpticalVisitorType == Umm.OpticalVisitorType.Report)
                return new Umm.Olts.OltsReportVisitor();
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Summary description for FasTestMeasure.
    /// </summary>
    public class FasTestMeasure : ORLMeasure, Umm.FasTest.IFasTestMeasure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FasTestMeasure"/> class.
        /// </summary>
        public FasTestMeasure()
        {
            MeasureType = Umm.MeasureType.FasTest;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:FasTestMeasure"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected FasTestMeasure(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            MeasureType = Umm.MeasureType.FasTest;
        }
    }
}
