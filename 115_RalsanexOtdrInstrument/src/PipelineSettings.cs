using Ralsanex.Kernos;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// Configuration settings passed between the OTDR objects.
	/// </summary>
	[Serializable]
	public class PipelineSettings : ISerializable, ICloneable, ISerializableInfo
	{
		private double acquisitionOffset;
		private TimeSpan acquisitionTime;
		private double apdGain;
		private double pulse;
		private double range;
		private double repetitionPeriod;
		private double samplingResolution;
		private byte tzCode;
		private byte vampCode;
		private double wavelength;
        /// <summary>
        /// This field and offsetTime are neither serialized nor read back, so a serialization round
        /// trip leaves them at zero.
        /// </summary>
        private double numericFilterBandwidth;
        private double offsetTime;

        #region Serialization/deserialization code

        /// <summary>
        /// For future use.
        /// </summary>
        protected PipelineSettings(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// For future use.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>
		/// Initializes a new instance of the <see cref="PipelineSettings"/> class.
		/// </summary>
		public PipelineSettings()
		{
		}

		/// <summary>
		/// Constructor used by <see cref="ISerializableInfo"/> implementations.
		/// </summary>
		/// <param name="info">Object that holds the serialized object data set to be used to recreate the object.</param>
		/// <param name="context">Description of the source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		protected PipelineSettings(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Since it was perfectly possible to publish the new version without
			// any modifications, and since this class does not contain any members that
			// make the software behave incorrectly, if this fails, assume it is of a format
			// different than the current version and fail gracefully by using default values.
			try
			{
				acquisitionOffset = info.GetDouble("acquisitionOffset");
				acquisitionTime = (TimeSpan)info.GetValue("acquisitionTime", typeof(TimeSpan));
				apdGain = info.GetDouble("apdGain");
				pulse = info.GetDouble("pulse");
				range = info.GetDouble("range");
				// Stored under the key "repetitionDistance", not "repetitionPeriod"; renaming the
				// key would break existing streams.
				repetitionPeriod = info.GetDouble("repetitionDistance");
				samplingResolution = info.GetDouble("samplingResolution");
				tzCode = info.GetByte("tzCode");
				vampCode = info.GetByte("vampCode");
				// Values already read are kept when a later key is missing; the fields after it
				// stay at zero.
				wavelength = info.GetDouble("wavelength");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> object with the data required to serialize this instance.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> object to populate.</param>
		/// <param name="context">The destination for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("acquisitionOffset", acquisitionOffset);
			info.AddValue("acquisitionTime", acquisitionTime);
			info.AddValue("apdGain", apdGain);
			info.AddValue("pulse", pulse);
			info.AddValue("range", range);
			// The key must stay "repetitionDistance" to match the constructor and data already
			// saved.
			info.AddValue("repetitionDistance", repetitionPeriod);
			info.AddValue("samplingResolution", samplingResolution);
			info.AddValue("tzCode", tzCode);
			info.AddValue("vampCode", vampCode);
			info.AddValue("wavelength", wavelength);
		}
		#endregion

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// The shallow copy already duplicates every field, since they are all value types;
			// subclasses with reference fields copy those in CloneReferenceMembers.
			PipelineSettings metadata = (PipelineSettings)MemberwiseClone();
			metadata.CloneReferenceMembers();
			return metadata;
		}

		/// <summary>
		/// When overridden in a derived class, clones all references of the current instance.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		/// <summary>
		/// Gets or sets the acquisition offset in meters.
		/// </summary>
		/// <value>The acquisition offset.</value>
		[Unit(Unit.m)]
		public double AcquisitionOffset
		{
			get
			{
				return acquisitionOffset;
			}

			set
			{
				if (double.IsNaN(value))
				{
					// NaN fails the check below without being caught, since every comparison with
					// NaN is false, so it is rejected separately.
					throw new ArgumentException();
				}
				// Zero is allowed; only negative offsets are rejected.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}

				acquisitionOffset = value;
			}
		}

		/// <summary>
		/// Gets or sets the acquisition time.
		/// </summary>
		/// <value>The acquisition time.</value>
		[XmlIgnore]
		public TimeSpan AcquisitionTime
        {
            get
            {
                return acquisitionTime;
            }

            set
            {
				acquisitionTime = value;
            }
        }

		/// <summary>
        /// Gets or sets the acquisition time.
        /// </summary>
        /// <value>The acquisition time.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("AcquisitionTime", DataType = "duration")]
		public string XmlAcquisitionTime
		{
			get
			{
				// Written as an XML duration for XmlSerializer, which cannot map a TimeSpan
				// itself; for example, 90 seconds becomes "PT1M30S".
				return XmlConvert.ToString(acquisitionTime);
			}

			set
			{
				// XmlConvert throws FormatException if the text is not a valid XML duration.
				acquisitionTime = XmlConvert.ToTimeSpan(value);
			}
		}

		/// <summary>
		/// Gets or sets the APD gain.
		/// </summary>
		/// <value>The APD gain.</value>
		public double ApdGain
        {
            get
            {
                return apdGain;
            }

            set
            {
                apdGain = value;
            }
        }

		/// <summary>
		/// Gets or sets the laser pulse width in meters.
		/// </summary>
		/// <value>The laser pulse width.</value>
		[Unit(Unit.m)]
		public double Pulse
		{
			get
			{
				return pulse;
			}

			set
			{
				pulse = value;
			}
		}

		/// <summary>
		/// Gets or sets the range in meters.
		/// </summary>
		/// <value>The range.</value>
		[Unit(Unit.m)]
		public double Range
		{
			get
			{
				return range;
			}

			set
			{
				range = value;
			}
		}

		/// <summary>
		/// Gets or sets the repetition period in meters.
		/// </summary>
		/// <value>The repetition period.</value>
		[Unit(Unit.m)]
		public double RepetitionPeriod
		{
			get
			{
				return repetitionPeriod;
			}

			set
			{
				repetitionPeriod = value;
			}
		}

		/// <summary>
		/// Gets or sets the sampling resolution in meters.
		/// </summary>
		/// <value>The sampling resolution.</value>
		[Unit(Unit.m)]
		public double SamplingResolution
        {
            get
            {
                return samplingResolution;
            }

            set
            {
                samplingResolution = value;
            }
        }

		/// <summary>
		/// Gets or sets the TZ code.
		/// </summary>
		/// <value>The TZ code.</value>
		public byte TzCode
		{
			get
			{
				return tzCode;
			}

			set
			{
				tzCode = value;
			}
		}

		/// <summary>
		/// Gets or sets the VAMP code.
		/// </summary>
		/// <value>The VAMP code.</value>
		public byte VampCode
        {
            get
            {
                return vampCode;
            }

            set
            {
                vampCode = value;
            }
        }

		/// <summary>
		/// Gets or sets the wavelength.
		/// </summary>
		/// <value>The wavelength.</value>
		[Unit(Unit.nm)]
		public double Wavelength
		{
			get
			{
				return wavelength;
			}

			set
			{
				wavelength = value;
			}
		}

		public double NumericFilterBandwidth
		{
			get
			{
				return numericFilterBandwidth;
			}

			set
			{
				numericFilterBandwidth = value;
			}
		}

		public double OffsetTime
		{
			get
			{
				return offsetTime;
			}

			set
			{
				offsetTime = value;
			}
		}
    }
}
