/*
 * Carries the settings requested for an acquisition, together with sampling and ghost thresholds,
 * as plain value fields behind get/set properties. Each field is written and read under a fixed
 * key. This serves both framework serialization, whose overloads wrap SerializationInfo and
 * delegate here, and ISerializationInfo callers. Clone copies memberwise and then calls
 * CloneReferenceMembers so subclasses can deep-copy their reference fields.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class AcquisitionSettingsQuery : ICloneable, ISerializableInfo, ISerializable
	{
		public AcquisitionSettingsQuery()
		{
		}
		
		[CLSCompliant(false)]
		protected AcquisitionSettingsQuery(ISerializationInfo info, StreamingContext context)
		{
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			
			// If any read throws SerializationException, the remaining reads are skipped. Fields
			// read before it keep the stored values and the rest keep their initializers, e.g.
			// pulse stays NaN and minTauPerPulse stays 3.
			try {
				acquisitionTime		 = (TimeSpan)info.GetValue("acquisitionTime", typeof(TimeSpan));
				liveFiberPower		 = info.GetDouble("liveFiberPower");
				// The enum travels as its int value, matching the cast in GetObjectData.
				mode				 = (AcquisitionSettingsQueryMode)info.GetInt32("mode");
				numberOfSamplesLimit = info.GetInt32("numberOfSamplesLimit");
				pulse				 = info.GetDouble("pulse");
				// RepetitionPeriod is stored under the key "repetitionDistance". The reader and
				// the writer must use the same key, or this field and the ones after it fall back
				// to their defaults.
				repetitionPeriod	 = info.GetDouble("repetitionDistance");
				wavelength			 = info.GetDouble("wavelength");
				minTauPerPulse		 = info.GetDouble("minTauPerPulse");
				maxTauPerPulse		 = info.GetDouble("maxTauPerPulse");
				minSamplesPerTau	 = info.GetDouble("minSamplesPerTau");
				maxSamplesPerPulse	 = info.GetDouble("maxSamplesPerPulse");
				minSamplesPerPulse	 = info.GetDouble("minSamplesPerPulse");
				maxGhostEofReflectance = info.GetDouble("maxGhostEofReflectance");
				maxGhostEofSnr		   = info.GetDouble("maxGhostEofSnr");
				maxTraceGhostLevel	   = info.GetDouble("maxTraceGhostLevel");
			}
			catch (SerializationException) {
			}
		}


		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			
			info.AddValue("acquisitionTime",		 acquisitionTime);
			info.AddValue("liveFiberPower",		     liveFiberPower);
			info.AddValue("mode",					 (int)mode);
			info.AddValue("numberOfSamplesLimit",	 numberOfSamplesLimit);
			info.AddValue("pulse",					 pulse);
			info.AddValue("repetitionDistance",	     repetitionPeriod);
			info.AddValue("wavelength",			     wavelength);
			info.AddValue("minTauPerPulse",		     minTauPerPulse);
			info.AddValue("maxTauPerPulse",		     maxTauPerPulse);
			info.AddValue("minSamplesPerTau",		 minSamplesPerTau);
			info.AddValue("maxSamplesPerPulse",	     maxSamplesPerPulse);
			info.AddValue("minSamplesPerPulse",	     minSamplesPerPulse);
			info.AddValue("maxGhostEofReflectance",	 maxGhostEofReflectance);
			info.AddValue("maxGhostEofSnr",			 maxGhostEofSnr);
			info.AddValue("maxTraceGhostLevel",		 maxTraceGhostLevel);
		}


		/// <summary>
		/// MemberwiseClone already copies every field here because all of them are value types.
		/// CloneReferenceMembers runs on the copy so an override can replace references that would
		/// otherwise be shared.
		/// </summary>
		public virtual object Clone()
		{
	       AcquisitionSettingsQuery result = (AcquisitionSettingsQuery)MemberwiseClone();
	       result.CloneReferenceMembers();
	       return result;
		}

		/// <summary>
		/// Empty in this class since it holds no reference fields; overrides should deep-copy their
		/// own references on the clone.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}


		/// <summary>
		/// Hidden from XmlSerializer; the XML form goes through XmlAcquisitionTime instead.
		/// </summary>
		[XmlIgnore()]
		public TimeSpan AcquisitionTime
		{
			get { return acquisitionTime; }
			set { acquisitionTime = value; }
		}
		/// <summary>
		/// Exposes AcquisitionTime as an xs:duration string for XML, e.g. 90 seconds becomes
		/// "PT1M30S". The setter parses the same format and throws FormatException on text that is
		/// not a valid duration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("AcquisitionTime", DataType="duration")]
		public string XmlAcquisitionTime
		{
			get { return XmlConvert.ToString(acquisitionTime); }
			set { acquisitionTime = XmlConvert.ToTimeSpan(value); }
		}
		
		[Unit(Unit.dBm)]
		public double LiveFiberPower
		{
			get { return liveFiberPower; }
			set { liveFiberPower = value; }
		}
		
		public AcquisitionSettingsQueryMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		public int NumberOfSamplesLimit
		{
			get { return numberOfSamplesLimit; }
			set { numberOfSamplesLimit = value; }
		}

		[Unit(Unit.m)]
		public double Pulse
		{
			get { return pulse; }
			set { pulse = value; }
		}

		[Unit(Unit.m)]
		public double RepetitionPeriod
		{
			get { return repetitionPeriod; }
			set { repetitionPeriod = value; }
		}
		
		[Unit(Unit.nm)]
		public double Wavelength
		{
			get { return wavelength; }
			set { wavelength = value; }
		}

		public double MinTauPerPulse
		{
			get { return minTauPerPulse; }
			set { minTauPerPulse = value; }
		}

		public double MaxTauPerPulse
		{
			get { return maxTauPerPulse; }
			set { maxTauPerPulse = value; }
		}

		public double MinSamplesPerTau
		{
			get { return minSamplesPerTau; }
			set { minSamplesPerTau = value; }
		}

		public double MaxSamplesPerPulse
		{
			get { return maxSamplesPerPulse; }
			set { maxSamplesPerPulse = value; }
		}

		public double MinSamplesPerPulse
		{
			get { return minSamplesPerPulse; }
			set { minSamplesPerPulse = value; }
		}
		
		[Unit(Unit.dB)]
		public double MaxGhostEofReflectance
		{
			get { return maxGhostEofReflectance; }
			set { maxGhostEofReflectance = value; }
		}

		public double MaxGhostEofSnr
		{
			get { return maxGhostEofSnr; }
			set { maxGhostEofSnr = value; }
		}

		public double MaxTraceGhostLevel
		{
			get { return maxTraceGhostLevel; }
			set { maxTraceGhostLevel = value; }
		}




		private TimeSpan acquisitionTime;
		private double liveFiberPower;
		private AcquisitionSettingsQueryMode mode;
		private int numberOfSamplesLimit;
		/// <summary>
		/// These defaults apply to new instances and to any field left unread after a failed
		/// deserialization read. Pulse starts as NaN and repetitionPeriod as positive infinity
		/// rather than zero.
		/// </summary>
		private double pulse = Double.NaN;
		private double repetitionPeriod = Double.PositiveInfinity;
		private double wavelength;
		
		private double minTauPerPulse		= 3;	// RX filter must pass at least this many taus
		private double maxTauPerPulse		= 15;	// RX filter delay in fiber must not exceed This many pulses
		private double minSamplesPerTau		= 2;
		private double maxSamplesPerPulse	= 50;
		private double minSamplesPerPulse	= 6;
		private double maxGhostEofReflectance = -1;
		private double maxGhostEofSnr		  = 1;
		private double maxTraceGhostLevel     = 0.2;
		
#region Framework Serialization

		/// <summary>
		/// Framework entry point; wrapping lets a single constructor body serve both serialization
		/// interfaces.
		/// </summary>
		protected AcquisitionSettingsQuery(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

#endregion

	}
}
