using System;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// The raw data associated to an acquisition.
	/// </summary>
	[ Serializable ]
	public class AcquisitionData : ICloneable, ISerializableInfo
	{
	#region Private fields
		
		private const byte FieldsStreamVersion = 1;

		private ushort[] samples;
		private double samplingPeriod;
		private double usedPortionStart;
		private double usedPortionEnd;
		private double duration;
		private FilterType filterType;
		private double electricConstant;
		private double noiseLevel;
		private double bandwidth;
		private string detectorName = String.Empty;
		private double calibratedDelay;
		private OpticalConstantCollection opticalConstants;
		private int scaleUsed;
		private double samplingDelay;
		private double modulatedRatio = 1.0;

	#endregion

	#region Public constructors

		/// <summary>
		/// Ctor.
		/// </summary>
		public AcquisitionData()
		{}
		
	#endregion

	#region Serialization-constructor and GetObjectData method
		
		/// <summary>
		/// Handled by SerializationLoader
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		protected AcquisitionData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The fields stream accepts only version 1 as both lowest and highest, and the reads
			// below must follow exactly the order the writes use in GetObjectData.
			using (FsReader fs = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), FieldsStreamVersion, FieldsStreamVersion))
			{
				System.IO.BinaryReader br = fs.BinaryReader;
				samplingPeriod = br.ReadDouble();
				usedPortionStart = br.ReadDouble();
				usedPortionEnd = br.ReadDouble();
				duration = br.ReadDouble();
				filterType = (FilterType)br.ReadByte();
				electricConstant = br.ReadDouble();
				noiseLevel = br.ReadDouble();
				bandwidth = br.ReadDouble();
				detectorName = br.ReadString();
				calibratedDelay = br.ReadDouble();
				scaleUsed = br.ReadInt32();
				samplingDelay = br.ReadDouble();
				modulatedRatio = br.ReadDouble();
				// Align runs after the last read, before the stream is disposed.
				fs.Align();
			}
			
			// Samples and optical constants live outside the fields stream; if reading either
			// fails, the exception is swallowed and whatever could not be read stays null.
			try
			{
				samples = (ushort[])info.GetValue("samples", typeof(ushort[]));
				opticalConstants = OpticalConstantCollection.FromByteArray((byte[])info.GetValue("opticalConstants", typeof(byte[])));
			}
			// may not be able to read since this data is new in version 1.1
			catch (System.Runtime.Serialization.SerializationException)
			{}
		}
		/// <summary>
		/// Handled by SerializationLoader
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			using (FsWriter fs = new FsWriter())
			{
				System.IO.BinaryWriter bw = fs.BinaryWriter;
				// The version byte goes first so the reader can check it before any field is read.
				bw.Write(FieldsStreamVersion);
				bw.Write(samplingPeriod);
				bw.Write(usedPortionStart);
				bw.Write(usedPortionEnd);
				bw.Write(duration);
				bw.Write((byte)filterType);
				bw.Write(electricConstant);
				bw.Write(noiseLevel);
				bw.Write(bandwidth);
				// BinaryWriter writes a string with a length prefix; the setter never stores null
				// here, which keeps this write valid.
				bw.Write(detectorName);
				bw.Write(calibratedDelay);
				bw.Write(scaleUsed);
				bw.Write(samplingDelay);
				bw.Write(modulatedRatio);
				// Any field added to this stream needs a matching read in the same position in the
				// constructor, plus a version bump.
				info.AddValue("fs", fs.GetBytes());
			}
			
			info.AddValue("samples", samples);
			info.AddValue("opticalConstants", OpticalConstantCollection.ToByteArray(opticalConstants));
		}
		
	#endregion

	#region Copy/Clone
		
		/// <summary>
		/// Clones the current object so that it can be reused. Provided by the <see cref="ICloneable" /> interface.
		/// </summary>
		/// <returns>An object that can be cast to this type.</returns>
		public virtual object Clone()
		{
			AcquisitionData clonedObj = (AcquisitionData) MemberwiseClone();
			clonedObj.CloneReferenceMembers();
			return clonedObj;
		}

		/// <summary>
		/// Method provided so that reference fields can be cloned without clone the entire object (i.e. after a MemberwiseClone)
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if (samples != null)
			{
				// Array.Clone makes a shallow copy, which is enough for ushort values and stops
				// the clone and the original from sharing the same sample buffer.
				samples = (ushort[])samples.Clone();
			}
			
			if (opticalConstants != null)
			{
				opticalConstants = (OpticalConstantCollection)opticalConstants.Clone();
			}
		}
	
	#endregion

	#region Public properties

		/// <summary>
		/// Raw optical samples. Integers representing the intensity sampled over time, right after acquisition.
		/// </summary>
		/// <value>An array of 16-bit unsigned integers.</value>
		[ CLSCompliant(false) ]
		[ System.Xml.Serialization.XmlArrayItem(ElementName="Item") ]
		public ushort[] Samples
		{
			get { return samples; }
			set { samples = value; }
		}

		/// <summary>
		/// Sampling period used for the acquisition. Calculated based on the shot rate and the total acquisition time.
		/// </summary>
		/// <value>A double representing the duration in seconds, the sample interval.</value>
		[ Unit(Unit.s) ]
		public double SamplingPeriod
		{
			get { return samplingPeriod; }
			set { samplingPeriod = value; }
		}
		
		/// <summary>
		/// Time of the first sample that's used, relative to the estimated start time of the pulse.
		/// </summary>
		/// <value>A double representing the duration in seconds, relative to the pulse start time.</value>
		[ Unit(Unit.s) ]
		public double UsedPortionStart
		{
			get { return usedPortionStart; }
			set { usedPortionStart = value; }
		}

		/// <summary>
		/// Time of the last sample that's used, relative to the estimated start time of the pulse.
		/// </summary>
		/// <value>A double representing the duration in seconds, relative to the pulse start time.</value>
		[ Unit(Unit.s) ]
		public double UsedPortionEnd
		{
			get { return usedPortionEnd; }
			set { usedPortionEnd = value; }
		}
		
		/// <summary>
		/// Duration of the acquisition.
		/// </summary>
		/// <value>A double representing the duration in seconds.</value>
		[ Unit(Unit.s) ]
		public double Duration
		{
			get { return duration; }
			set { duration = value; }
		}
		
		/// <summary>
		/// Type of filtering used to reject high frequency components in the analysis.
		/// </summary>
		/// <value>A <see cref="Ralsanex.Oltsx.FilterType">FilterType</see> value.</value>
		public FilterType FilterType
		{
			get { return filterType; }
			set { filterType = value; }
		}

		/// <summary>
		/// Time constant associated with the electrical filtering.
		/// </summary>
		/// <value>A double representing the electrical constant (inverse of bandwidth).</value>
		public double ElectricConstant
		{
			get { return electricConstant; }
			set { electricConstant = value; }
		}

		/// <summary>
		/// Noise level.
		/// </summary>
		/// <value>A double representing the noise level.</value>
		public double NoiseLevel
		{
			get { return noiseLevel; }
			set { noiseLevel = value; }
		}
		
		/// <summary>
		/// The IF detection bandwidth.
		/// </summary>
		/// <value>A double representing the bandwidth in Hertz.</value>
		[ Unit(Unit.Hz) ]
		public double Bandwidth
		{
			get { return bandwidth; }
			set { bandwidth = value; }
		}

		/// <summary>
		/// The name of the detector used for the acquisition. Doesn't depend on whether the detector is selected as the current detector in the preferences or not. This property represents the detector name that was effectively used.
		/// </summary>
		/// <value>A String containing the detector name.</value>
		public string DetectorName
		{
			get { return detectorName; }
			// Null and empty both become String.Empty.
			set { detectorName = String.IsNullOrEmpty(value) ? String.Empty : value; }
		}

		/// <summary>
		/// Delay that was applied during the calibration to remove the zero chromatic dispersion point (which depends
		/// on the wavelength).</summary>
		/// <value>A double representing a delay in seconds.</value>
		[ Unit(Unit.s) ]
		public double CalibratedDelay
		{
			get { return calibratedDelay; }
			set { calibratedDelay = value; }
		}
		
		/// <summary>
		/// Descriptive optical constants that were selected for the acquisition.
		/// </summary>
		/// <value>An <see cref="OpticalConstantCollection">OpticalConstantCollection</see>.</value>
		public OpticalConstantCollection OpticalConstants
		{
			get
			{
				if (opticalConstants == null)
				{
					opticalConstants = new OpticalConstantCollection();
				}
				return opticalConstants;
			}
			set { opticalConstants = value; }
		}

		/// <summary>
		/// The scale factor that was applied when the acquisition was performed.
		/// </summary>
		/// <value>An integer representing the scale used.</value>
		public int ScaleUsed
		{
			get { return this.scaleUsed; }
			set { this.scaleUsed = value; }
		}
		
		/// <summary>
		/// A delay that was applied on the sampling values to align the trace data with the expected pulse arrival time.
		/// </summary>
		[ Unit(Unit.s) ]
		public double SamplingDelay
		{
			get { return this.samplingDelay; }
			set { this.samplingDelay = value; }
		}

		/// <summary>
		/// The portion of the signal that is lost because of the internal sampling period mechanism.
		/// </summary>
		/// <value>A double in the range [0, 1].</value>
		public double ModulatedRatio
		{
			get { return modulatedRatio; }
			set { this.modulatedRatio = value; }
		}

	#endregion
	
	#region Public methods
	
		/// <summary>
		/// Converts a time within the raw data sample to the sample index within the samples time series.
		/// </summary>
		/// <param name="sourceTime">A source time relative to the source clock.</param>
		/// <returns>An integer indicating the position within the <see cref="Ralsanex.Oltsx.AcquisitionData.Samples">AcquisitionData.Samples</see> array of the sample located at that time.</returns>
		public int ConvertSourceTimeToSampleIndex([ Unit(Unit.s) ] double sourceTime)
		{
			// Removes the sampling delay, then clamps any time before the used portion to its
			// start. For example, with delay 1e-6, start 0 and period 1e-7, a source time of
			// 1.25e-6 gives 0.25e-6 / 1e-7 = 2.5, and Math.Round rounds that to 2 (banker's
			// rounding). The result is not checked against the Samples length, and a zero sampling
			// period gives infinity or NaN before the cast.
			double tmpTime = sourceTime - this.samplingDelay;
			if (tmpTime < usedPortionStart)
			{
				tmpTime = usedPortionStart;
			}
			return (int)Math.Round(tmpTime / this.samplingPeriod);
		}
	
	#endregion

	}
}
