/*
 * Holds one set of pipeline acquisition parameters as fields behind properties, with three ways to
 * persist or copy them: ISerializableInfo through GetObjectData and the protected constructor,
 * which must share key names; XmlSerializer, where AcquisitionTime travels as an xs:duration
 * string; and Clone. Only AcquisitionOffset validates its input, and the other setters store
 * whatever they receive. Every field is a value type, so MemberwiseClone gives an independent
 * copy.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument {
    [Serializable()]
    public class PipelineConfiguration : ICloneable, ISerializableInfo {
        private double acquisitionOffset;
        private TimeSpan acquisitionTime;
        private double apdGain;
        private double pulse;
        private double range;
        private double repetitionDistance;
        private double samplingResolution;
        private byte tzCode;
        private byte vampCode;
        private double wavelength;

        public PipelineConfiguration() { }

        [CLSCompliant(false)]
        protected PipelineConfiguration(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if(info == null) throw new ArgumentNullException("info");
            // Keys are read in order and the first SerializationException ends the block silently:
            // if samplingResolution is absent, the six fields before it load while
            // samplingResolution, tzCode, vampCode and wavelength stay 0.
            try {
                this.acquisitionOffset = info.GetDouble("acquisitionOffset");
                this.acquisitionTime = (TimeSpan)info.GetValue("acquisitionTime", typeof(TimeSpan));
                this.apdGain = info.GetDouble("apdGain");
                this.pulse = info.GetDouble("pulse");
                this.range = info.GetDouble("range");
                this.repetitionDistance = info.GetDouble("repetitionDistance");
                this.samplingResolution = info.GetDouble("samplingResolution");
                this.tzCode = info.GetByte("tzCode");
                this.vampCode = info.GetByte("vampCode");
                this.wavelength = info.GetDouble("wavelength");
            } catch(System.Runtime.Serialization.SerializationException) { }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if(info == null) throw new ArgumentNullException("info");
            info.AddValue("acquisitionOffset", this.acquisitionOffset);
            info.AddValue("acquisitionTime", this.acquisitionTime);
            info.AddValue("apdGain", this.apdGain);
            info.AddValue("pulse", this.pulse);
            info.AddValue("range", this.range);
            info.AddValue("repetitionDistance", this.repetitionDistance);
            info.AddValue("samplingResolution", this.samplingResolution);
            info.AddValue("tzCode", this.tzCode);
            info.AddValue("vampCode", this.vampCode);
            info.AddValue("wavelength", this.wavelength);
        }

        public virtual object Clone() {
            // MemberwiseClone already copies every field; CloneReferenceMembers runs afterwards so
            // a derived class can replace shared references with copies.
            PipelineConfiguration x = (PipelineConfiguration)MemberwiseClone();
            x.CloneReferenceMembers();
            return x;
        }

        protected virtual void CloneReferenceMembers() { }

        [Kernos.Unit(Kernos.Unit.m)]
        public double AcquisitionOffset {
            get {
              return this.acquisitionOffset;
            }
            set {
                // NaN needs its own test because NaN < 0 is false; 0 and positive infinity pass.
                if(double.IsNaN(value)) throw new ArgumentException();
                if(value < 0d) throw new ArgumentOutOfRangeException();
                this.acquisitionOffset = value;
            }
        }

        /// <summary>
        /// XmlSerializer skips this TimeSpan and uses XmlAcquisitionTime instead: 90 seconds is
        /// written as PT1M30S and parsed back with XmlConvert.ToTimeSpan, which throws
        /// FormatException on a malformed string.
        /// </summary>
        [XmlIgnore()]
        public TimeSpan AcquisitionTime {
            get { return this.acquisitionTime; }
            set { this.acquisitionTime = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [XmlElement("AcquisitionTime", DataType="duration")]
        public string XmlAcquisitionTime {
            get { return System.Xml.XmlConvert.ToString(this.acquisitionTime); }
            set { this.acquisitionTime = System.Xml.XmlConvert.ToTimeSpan(value); }
        }

        public double ApdGain {
            get { return this.apdGain; }
            set { this.apdGain = value; }
        }

        [Kernos.Unit(Kernos.Unit.s)]
        public double Pulse {
            get { return this.pulse; }
            set { this.pulse = value; }
        }

        [Kernos.Unit(Kernos.Unit.m)]
        public double Range {
            get { return this.range; }
            set { this.range = value; }
        }

        [Kernos.Unit(Kernos.Unit.m)]
        public double RepetitionDistance {
            get { return this.repetitionDistance; }
            set { this.repetitionDistance = value; }
        }

        [Kernos.Unit(Kernos.Unit.s)]
        public double SamplingResolution {
            get { return this.samplingResolution; }
            set { this.samplingResolution = value; }
        }

        public byte TzCode {
            get { return this.tzCode; }
            set { this.tzCode = value; }
        }

        public byte VampCode {
            get { return this.vampCode; }
            set { this.vampCode = value; }
        }

        [Kernos.Unit(Kernos.Unit.m)]
        public double Wavelength {
            get { return this.wavelength; }
            set { this.wavelength = value; }
        }
    }
}
