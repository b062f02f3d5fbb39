/*
 * Holds the settings of one custom acquisition pulse and carries them through custom
 * serialization, XML and cloning. The settings are the length bounds, maximum link loss, pulse
 * value, wavelength and acquisition time. Pulse and wavelength start as NaN rather than 0, while
 * the other numbers start at 0. XML reads and writes the time through XmlAcquisitionTime as an ISO
 * 8601 duration, not through AcquisitionTime.
 */
namespace Ralsanex.Olm {
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Xml;
	using System.Xml.Serialization;
	
	using Ralsanex.Kernos;
	
	
	/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Constructors/Constructor[@name=".ctor"]/*' />
	[Serializable()]
	[DataContract(Name = "OlmCustomSorPulse")]
	public class CustomSorPulse : ICloneable, ISerializableInfo {
		
		/// <summary>
		/// Optional, so data without this key loads with 0. The deserialization constructor reads
		/// it inside its own try block, so its absence does not stop the later reads. MinLength is
		/// left out of XML serialization.
		/// </summary>
		[OptionalField()]
		private double minLength;
		
		
		private double maxLength;

		/// <summary>
		/// Handled the same way as minLength: it is optional, read in its own try block, and
		/// MaxLinkLoss is left out of XML.
		/// </summary>
		[OptionalField()]
		private double maxLinkLoss;
		
		
		private double pulse;
		
		private TimeSpan acquisitionTime;

		private double wavelength;
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Properties/Property[@name="MinLength"]/*' />
		[XmlIgnore()]
		public double MinLength {
			get {
				return this.minLength;
			}
			set {
				this.minLength = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Properties/Property[@name="MaxLength"]/*' />
		[DataMember(IsRequired = false)]
		public double MaxLength {
			get {
				return this.maxLength;
			}
			set {
				this.maxLength = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Properties/Property[@name="MaxLinkLoss"]/*' />
		[XmlIgnore()]
		public double MaxLinkLoss {
			get {
				return this.maxLinkLoss;
			}
			set {
				this.maxLinkLoss = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Properties/Property[@name="Pulse"]/*' />
		[DataMember(IsRequired = false)]
		public double Pulse {
			get {
				return this.pulse;
			}
			set {
				this.pulse = value;
			}
		}
		
		[DataMember(IsRequired = false)]
		public double Wavelength {
			get {
				return this.wavelength;
			}
			set {
				this.wavelength = value;
			}
		}

		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Properties/Property[@name="AcquisitionTime"]/*' />
		[XmlIgnore()]
		[DataMember(IsRequired = false)]
		public TimeSpan AcquisitionTime {
			// Left out of XML; XML uses XmlAcquisitionTime for the same field.
			get {
				return this.acquisitionTime;
			}
			set {
				this.acquisitionTime = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Properties/Property[@name="XmlAcquisitionTime"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("AcquisitionTime", DataType = "duration")]
		public string XmlAcquisitionTime {
			// Converts through XmlConvert: a time of 90 seconds is written as "PT1M30S", and
			// reading that string back gives the same TimeSpan. A malformed string makes
			// ToTimeSpan throw FormatException.
			get {
				return XmlConvert.ToString(acquisitionTime);
			}
			set {
				acquisitionTime = XmlConvert.ToTimeSpan(value);
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Constructors/Constructor[@name=".ctor3"]/*' />
		public CustomSorPulse() {
			// Both start at NaN rather than 0, so double.IsNaN tells a value that was never
			// assigned apart from a real zero.
			pulse = double.NaN;
			wavelength = double.NaN;
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Constructors/Constructor[@name=".ctor4"]/*' />
		[CLSCompliant(false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		protected CustomSorPulse(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// Fields are read in order. A missing optional field keeps its default, and any other
			// missing key leaves that field and every later one at its default.
			this.pulse = double.NaN;
			this.wavelength = double.NaN;
			try {
				try {
					this.minLength = info.GetDouble("minLength");
				}
				catch (SerializationException) {
				}
				this.maxLength = info.GetDouble("maxLength");
				try {
					this.maxLinkLoss = info.GetDouble("maxLinkLoss");
				}
				catch (SerializationException) {
				}
				this.pulse = info.GetDouble("pulse");
				this.acquisitionTime = ((TimeSpan)(info.GetValue("acquisitionTime", typeof(TimeSpan))));
				try {
					this.wavelength = info.GetDouble("wavelength");
				}
				catch (SerializationException) {
					// If only the wavelength is missing, it stays NaN and the fields already read
					// keep their loaded values.
					this.wavelength = double.NaN;
				}
			}
			catch (SerializationException) {
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Members/Member[@name="GetObjectData"]/*' />
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// Every field is written, including the optional ones, so data produced here always
			// has the keys the constructor tolerates missing.
			info.AddValue("minLength", minLength);
			info.AddValue("maxLength", maxLength);
			info.AddValue("maxLinkLoss", maxLinkLoss);
			info.AddValue("pulse", pulse);
			info.AddValue("acquisitionTime", (object)acquisitionTime);
			info.AddValue("wavelength", wavelength);
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="CustomSorPulse"]/Members/Member[@name="Clone"]/*' />
		public object Clone() {
			// A shallow copy is complete because every field is a value type.
			// CloneReferenceMembers is an empty hook for subclasses that add reference fields.
			CustomSorPulse cloned = ((CustomSorPulse)(this.MemberwiseClone()));
			cloned.CloneReferenceMembers();
			return cloned;
		}
		
		protected virtual void CloneReferenceMembers() {
		}
	}
}
