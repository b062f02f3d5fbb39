/*
 * Holds one pulsed calibration record: pin and laser numbers, frequency, temperatures, operating
 * and monitor currents, capture range, pulse width, calibrated results with adjustment flags, and
 * two AcquisitionData captures. GetObjectData writes each field under a key equal to its name, and
 * the protected constructor reads the same keys back in the same order. Clone copies every value
 * field and then deep-clones the two acquisition references. Wavelength has no field of its own;
 * it converts to and from the stored frequency. The Unit attributes record each value's unit,
 * DataMember marks each one for data contract serialization, and XmlIgnore keeps the acquisitions
 * and Wavelength out of XML output.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
    [Serializable]
    [DataContract(Name = "OtdrTlaCalibrationPulsed")]
    public class TlaCalibrationPulsed : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// The field order here is also the read order in the protected constructor, which matters
        /// when a stored record lacks some keys.
        /// </summary>
        private int pinNumber;
        private double frequency;
        private double ldTemp;
        private double filterTemp;
        private double ldIop;
        private double soaIop;
        private double powerMonitorCurrent;
        private double wavelengthMonitorCurrent;
        private double wavelengthMonitorSlope;
        private double captureRangeNeg;
        private double pulseWidth;
        private int laserNumber;
        private double calibratedFrequency;
        private double calibratedLdTemp;
        private bool powerAdjusted;
        private bool frequencyAdjusted;
        private double calibratedFilterFrequency;
        private double moduleTemperatureAtFilterAdjustment;
        private bool apdFilterAdjusted;
        /// <summary>
        /// These are the only reference-type fields, so they are the only ones
        /// CloneReferenceMembers has to replace for a deep copy.
        /// </summary>
        private AcquisitionData powerAcquisition;
        private AcquisitionData filterAcquisition;


		/// <summary>
		/// Leaves every number at zero, every flag false and both acquisitions null until they are
		/// set through the properties.
		/// </summary>
		public TlaCalibrationPulsed()
		{
		}


        #region DCC Support (Client - Wireless)

        /// <summary>
        /// Initializes a new instance of the <see cref="TlaCalibrationPulsed"/> class.
        /// </summary>
        [CLSCompliant(false)]
        protected TlaCalibrationPulsed(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // The first missing key raises SerializationException, which ends reading. For
            // example, a record without "apdFilterAdjusted" sets every field up to
            // moduleTemperatureAtFilterAdjustment, but that flag and both acquisitions keep their
            // defaults.
            try {
                pinNumber = info.GetInt32("pinNumber");
                frequency = info.GetDouble("frequency");
                ldTemp = info.GetDouble("ldTemp");
                filterTemp = info.GetDouble("filterTemp");
                ldIop = info.GetDouble("ldIop");
                soaIop = info.GetDouble("soaIop");
                powerMonitorCurrent = info.GetDouble("powerMonitorCurrent");
                wavelengthMonitorCurrent = info.GetDouble("wavelengthMonitorCurrent");
                wavelengthMonitorSlope = info.GetDouble("wavelengthMonitorSlope");
                captureRangeNeg = info.GetDouble("captureRangeNeg");
                pulseWidth = info.GetDouble("pulseWidth");
                laserNumber = info.GetInt32("laserNumber");
                calibratedFrequency = info.GetDouble("calibratedFrequency");
                calibratedLdTemp = info.GetDouble("calibratedLdTemp");
                powerAdjusted = info.GetBoolean("powerAdjusted");
                frequencyAdjusted = info.GetBoolean("frequencyAdjusted");
                calibratedFilterFrequency = info.GetDouble("calibratedFilterFrequency");
                moduleTemperatureAtFilterAdjustment = info.GetDouble("moduleTemperatureAtFilterAdjustment");
                apdFilterAdjusted = info.GetBoolean("apdFilterAdjusted");
                powerAcquisition = (AcquisitionData)info.GetValue("powerAcquisition", typeof(AcquisitionData));
                filterAcquisition = (AcquisitionData)info.GetValue("filterAcquisition", typeof(AcquisitionData));
            } catch (System.Runtime.Serialization.SerializationException) { }
        }

        #endregion


        #region DCC Support (Client)

        /// <summary>
        /// Populates the specified <paramref name="info"/> with the data needed to serialize the target object.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {

            // Every key must be written exactly as the constructor reads it; a mismatch loads that
            // field, and all fields read after it, as defaults.
            info.AddValue("pinNumber", pinNumber);
            info.AddValue("frequency", frequency);
            info.AddValue("ldTemp", ldTemp);
            info.AddValue("filterTemp", filterTemp);
            info.AddValue("ldIop", ldIop);
            info.AddValue("soaIop", soaIop);
            info.AddValue("powerMonitorCurrent", powerMonitorCurrent);
            info.AddValue("wavelengthMonitorCurrent", wavelengthMonitorCurrent);
            info.AddValue("wavelengthMonitorSlope", wavelengthMonitorSlope);
            info.AddValue("captureRangeNeg", captureRangeNeg);
            info.AddValue("pulseWidth", pulseWidth);
            info.AddValue("laserNumber", laserNumber);
            info.AddValue("calibratedFrequency", calibratedFrequency);
            info.AddValue("calibratedLdTemp", calibratedLdTemp);
            info.AddValue("powerAdjusted", powerAdjusted);
            info.AddValue("frequencyAdjusted", frequencyAdjusted);
            info.AddValue("calibratedFilterFrequency", calibratedFilterFrequency);
            info.AddValue("moduleTemperatureAtFilterAdjustment", moduleTemperatureAtFilterAdjustment);
            info.AddValue("apdFilterAdjusted", apdFilterAdjusted);
            // The acquisitions are written as they stand, so a null reference here is written as
            // null too.
            info.AddValue("powerAcquisition", powerAcquisition);
            info.AddValue("filterAcquisition", filterAcquisition);
        }

        #endregion


		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public virtual object Clone()
		{
			// After MemberwiseClone the clone shares both AcquisitionData objects with the
			// original, so CloneReferenceMembers must run before the clone is returned.
			TlaCalibrationPulsed clone = (TlaCalibrationPulsed)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// When overridden in a <see langword="derived"/> class, 
		/// creates a new clone of each object reference in the receiver 
		/// and replaces the old reference with the clone.  
		/// <para>
		/// Objects without references need not override this method.
		/// </para>
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Each acquisition is cloned only when present, and a null one stays null. An override
			// that adds reference fields should still call this base method, or both acquisitions
			// stay shared.
			if (powerAcquisition != null)
			{
				powerAcquisition = (AcquisitionData)powerAcquisition.Clone();
			}
			if (filterAcquisition != null)
			{
				filterAcquisition = (AcquisitionData)filterAcquisition.Clone();
			}
		}

		#endregion

        [DataMember(IsRequired = false)]
        public int PinNumber
        {
            get { return pinNumber; }
            set { pinNumber = value; }
        }


        /// <summary>
        /// Frequency is the single stored value behind both Frequency and Wavelength, so writing
        /// either one changes the other.
        /// </summary>
        [Unit(Unit.MHz)]
        [DataMember(IsRequired = false)]
        public double Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }


        [XmlIgnore]
        [Unit(Unit.m)]
        public double Wavelength
        {
            // Converts between MHz and metres with the library's unit conversion on every access;
            // a value set through Wavelength is stored as frequency, so reading it back can differ
            // by rounding.
            get { return Ralsanex.Kernos.Convert.ToUnit(frequency, Unit.MHz, Unit.m); }
            set { frequency = Ralsanex.Kernos.Convert.ToUnit(value, Unit.m, Unit.MHz); }
        }
        

        [Unit(Unit.C)]
        [DataMember(IsRequired = false)]
        public double LdTemp
        {
            get { return ldTemp; }
            set { ldTemp = value; }
        }


        [Unit(Unit.C)]
        [DataMember(IsRequired = false)]
        public double FilterTemp
        {
            get { return filterTemp; }
            set { filterTemp = value; }
        }


        [Unit(Unit.mA)]
        [DataMember(IsRequired = false)]
        public double LdIop
        {
            get { return ldIop; }
            set { ldIop = value; }
        }


        [Unit(Unit.mA)]
        [DataMember(IsRequired = false)]
        public double SoaIop
        {
            get { return soaIop; }
            set { soaIop = value; }
        }


        [Unit(Unit.mA)]
        [DataMember(IsRequired = false)]
        public double PowerMonitorCurrent
        {
            get { return powerMonitorCurrent; }
            set { powerMonitorCurrent = value; }
        }


        [Unit(Unit.mA)]
        [DataMember(IsRequired = false)]
        public double WavelengthMonitorCurrent
        {
            get { return wavelengthMonitorCurrent; }
            set { wavelengthMonitorCurrent = value; }
        }


        /// <summary>
        /// This value has no Unit attribute, unlike the monitor currents next to it.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double WavelengthMonitorSlope
        {
            get { return wavelengthMonitorSlope; }
            set { wavelengthMonitorSlope = value; }
        }


		[Unit(Unit.MHz)]
        [DataMember(IsRequired = false)]
        public double CaptureRangeNeg
        {
            get { return captureRangeNeg; }
            set { captureRangeNeg = value; }
        }


		[Unit(Unit.ns)]
        [DataMember(IsRequired = false)]
        public double PulseWidth
        {
            get { return pulseWidth; }
            set { pulseWidth = value; }
        }


        [DataMember(IsRequired = false)]
        public int LaserNumber
        {
            get { return laserNumber; }
            set { laserNumber = value; }
        }


		/// <summary>
		/// The calibrated frequency and temperature are stored apart from Frequency and LdTemp, and
		/// nothing in this class copies one to the other.
		/// </summary>
		[Unit(Unit.MHz)]
        [DataMember(IsRequired = false)]
        public double CalibratedFrequency
        {
            get { return calibratedFrequency; }
            set { calibratedFrequency = value; }
        }


		[Unit(Unit.C)]
        [DataMember(IsRequired = false)]
        public double CalibratedLdTemp
        {
            get { return calibratedLdTemp; }
            set { calibratedLdTemp = value; }
        }


        /// <summary>
        /// These flags are plain values; nothing here sets them when the calibrated fields change,
        /// so callers keep them consistent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PowerAdjusted
        {
            get { return powerAdjusted; }
            set { powerAdjusted = value; }
        }


        [DataMember(IsRequired = false)]
        public bool FrequencyAdjusted
        {
            get { return frequencyAdjusted; }
            set { frequencyAdjusted = value; }
        }


		[Unit(Unit.MHz)]
        [DataMember(IsRequired = false)]
        public double CalibratedFilterFrequency
        {
            get { return calibratedFilterFrequency; }
            set { calibratedFilterFrequency = value; }
        }


		[Unit(Unit.C)]
        [DataMember(IsRequired = false)]
        public double ModuleTemperatureAtFilterAdjustment
        {
            get { return moduleTemperatureAtFilterAdjustment; }
            set { moduleTemperatureAtFilterAdjustment = value; }
        }


        [DataMember(IsRequired = false)]
        public bool ApdFilterAdjusted
        {
            get { return apdFilterAdjusted; }
            set { apdFilterAdjusted = value; }
        }


        /// <summary>
        /// XmlIgnore drops the acquisitions from XmlSerializer output, while DataMember and
        /// GetObjectData still carry them.
        /// </summary>
        [XmlIgnore]
        [DataMember(IsRequired = false)]
        public AcquisitionData PowerAcquisition
        {
            get { return powerAcquisition; }
            set { powerAcquisition = value; }
        }


        [XmlIgnore]
        [DataMember(IsRequired = false)]
        public AcquisitionData FilterAcquisition
        {
            get { return filterAcquisition; }
            set { filterAcquisition = value; }
        }
	}
}
