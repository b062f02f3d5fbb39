/*
 * Holds two data-contract classes. TrxOtdrMeasure groups a wavelength string with OTDR parameters,
 * settings, data points and text values. UnitInformation describes an instrument by model, serial
 * number, port count and two dates. Both dates are kept in UTC: setters accept UTC or unspecified
 * kinds and label the latter as UTC, and getters relabel any other kind found in the field. Both
 * classes clone with MemberwiseClone, and UnitInformation then calls an overridable hook for
 * reference members.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Cidm;

namespace Ralsanex.Olm.Cidm
{
    using Settings = Ralsanex.Otdr.Cidm.Settings;

    public class TrxOtdrMeasure : System.ICloneable
    {
        public TrxOtdrMeasure()
        : base()
        {
        }

        [DataMemberAttribute(IsRequired=false)]
        public string Wavelength {get;set;}

        [DataMemberAttribute(IsRequired = false)]
        public OtdrMeasurementParameters Parameters
        {
            get { return this.parameters; }
            set { this.parameters = value; }
        }

        [DataMemberAttribute(IsRequired = false)]
        public Settings Settings
        {
            get { return this.settings; }
            set { this.settings = value; }
        }

        [DataMemberAttribute(IsRequired = false)]
        public DataPoints DataPoints
        {
            get { return this.datapoints; }
            set { this.datapoints = value; }
        }

        [DataMemberAttribute(IsRequired = false)]
        public string LiveFiberPower {get;set;}

        [DataMemberAttribute(IsRequired = false)]
        public string Resolution {get;set;}

        #region ICloneable Members

        public virtual object Clone()
        {
            TrxOtdrMeasure obj = (TrxOtdrMeasure)this.MemberwiseClone();
            return obj;
        }

        /// <summary>
        /// Replaces each non-null reference member with its own Clone result, so that an object
        /// made by MemberwiseClone stops sharing those members with its source. Null members stay
        /// null.
        /// </summary>
        protected void CloneReferenceMembers()
        {
            if (this.parameters != null)
            {
                this.parameters = (OtdrMeasurementParameters)this.parameters.Clone();
            }
            if (this.settings != null)
            {
                this.settings = (Settings)this.settings.Clone();
            }
            if (this.datapoints != null)
            {
                this.datapoints = (DataPoints)this.datapoints.Clone();
            }
        }
        #endregion

        /// <summary>
        /// Each member starts as a new empty instance, so the properties are non-null until null is
        /// assigned.
        /// </summary>
        private OtdrMeasurementParameters parameters = new OtdrMeasurementParameters();
        private Settings settings = new Settings();
        private DataPoints datapoints = new DataPoints();
    }


    [Serializable()]
    [DataContract(Name="CidmUnitInformation")]
    public class UnitInformation : System.ICloneable
    {

        public UnitInformation()
            : base()
        {
            // At this point the calibration field still holds the default DateTime, whose kind is
            // unspecified. Both properties start from that value marked as UTC, so the setters'
            // check passes.
            ManufacturingDate = DateTime.SpecifyKind(this.lastCalibrationDate, DateTimeKind.Utc);
            LastCalibrationDate = DateTime.SpecifyKind(this.lastCalibrationDate, DateTimeKind.Utc);
        }

        private DateTime lastCalibrationDate;

        [DataMemberAttribute(IsRequired = false)]
        public string ModelName { get; set; }

        [DataMemberAttribute(IsRequired = false)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The manufacturing date as a <see cref="System.DateTime">DateTime</see>.
        /// </summary>
        private DateTime manufacturingDate;


        /// <summary>
        /// Gets or sets the manufacturing date as a <see cref="System.DateTime">DateTime</see>. In UTC.
        /// </summary>
        /// <remarks>
        /// Guaranteed to be expressed in UTC.
        /// </remarks>
        /// <exception cref="System.ArgumentException">The assigned value is not a UTC value.</exception>
        [DataMemberAttribute(IsRequired = false)]
        public DateTime ManufacturingDate
        {
            get
            {
                // SpecifyKind changes only the label, not the clock value, so a Local value stored
                // in the field keeps its hour but is returned as UTC.
                if (this.manufacturingDate.Kind != DateTimeKind.Utc)
                {
                    this.manufacturingDate = DateTime.SpecifyKind(this.manufacturingDate, DateTimeKind.Utc);
                }

                return this.manufacturingDate;
            }
            set
            {
                // An unspecified value is taken as UTC without conversion, so 12:00 stays 12:00
                // UTC. A Local value is rejected below instead of being converted.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }
                this.manufacturingDate = value;
            }
        }

        [DataMemberAttribute(IsRequired = false)]
        public int NumberOfOutputPorts { get; set; }

        /// <summary>
        /// The last calibration date as a <see cref="System.DateTime">DateTime</see>.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public DateTime LastCalibrationDate
        {
            get
            {
                // The same relabel-on-read rule as ManufacturingDate. It also covers the default
                // field value, which has an unspecified kind.
                if (this.lastCalibrationDate.Kind != DateTimeKind.Utc)
                {
                    this.lastCalibrationDate = DateTime.SpecifyKind(this.lastCalibrationDate, DateTimeKind.Utc);
                }

                return this.lastCalibrationDate;
            }
            set
            {
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }
                this.lastCalibrationDate = value;
            }
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            UnitInformation obj = (UnitInformation)this.MemberwiseClone();
            // The memberwise copy comes first; the hook then lets derived classes replace shared
            // reference members. The base hook has nothing to replace.
            obj.CloneReferenceMembers();
            return obj;
        }

        protected virtual void CloneReferenceMembers()
        {
            //nothing to clone
        }

        #endregion


    }
}
