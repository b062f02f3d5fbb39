/*
 * Holds one optical power reading together with its wavelength and PON standard, and carries it
 * through two serialization paths. The custom path writes fields in GetObjectData and reads them
 * back in the protected constructor. The data-contract path exposes Power only as the round-trip
 * string XmlPower. Clone makes a shallow copy, then lets derived classes replace shared references
 * through CloneReferenceMembers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using OtdrValue = Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.PowerValue
{
    [Serializable]
    [DataContract(Name = "OtdrOpmResult")]
    public class OpmResult : ICloneable, ISerializableInfo
    {
        private double wavelength;
        private PonStandard ponStandard;

        public OpmResult()
        {
        }

        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected OpmResult(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // If any read throws SerializationException, the remaining reads are skipped. Fields
            // read before the failure keep their values, and the rest keep their defaults, so
            // Power stays NaN.
            try
            {
                this.power = (OtdrValue.Power)info.GetValue("power", typeof(OtdrValue.Power));
                this.wavelength = info.GetDouble("wavelength");
                this.ponStandard = (PonStandard)info.GetInt32("ponStandard");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("power", (double)power);
            info.AddValue("wavelength", wavelength);
            info.AddValue("ponStandard", (int)ponStandard);
        }

        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context)
        {
            // DataContractSerializer does not run constructors or field initializers. Without this
            // reset, Power would deserialize as 0 instead of NaN when the "Power" member is
            // absent.
            power = (OtdrValue.Power)double.NaN;
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies fields shallowly, so any reference-typed field would be
            // shared with the original until CloneReferenceMembers runs.
            var clone = (OpmResult)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Derived classes override this to give the clone its own copies of reference members. The
        /// base class adds nothing.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Power reads NaN until a value is assigned, by a setter, Create or deserialization.
        /// </summary>
        private OtdrValue.Power power = (OtdrValue.Power)double.NaN;

        [XmlIgnore]
        public OtdrValue.Power Power
        {
            get { return power; }
            set { power = value; }
        }

        [DataMember(IsRequired = false, Name = "Power")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string XmlPower
        {
            // The "R" format with the invariant culture gives a string that ParseExact in the
            // setter reads back to the same value on any locale.
            get { return Power.ToString("R", OtdrFormatter.InvariantCulture); }
            set { Power = OtdrValue.Power.ParseExact(value, "R", OtdrFormatter.InvariantCulture); }
        }

        [DataMember(IsRequired = false)]
        [Unit(Unit.m)]
        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        [DataMember(IsRequired = false)]
        public PonStandard PonStandard
        {
            get { return ponStandard; }
            set { ponStandard = value; }
        }

        public static OpmResult Create(OtdrValue.Photocurrent value, OtdrValue.Wavelength wavelength, PonStandard ponStandard)
        {
            var result = new OpmResult();
            // The power is converted from the photocurrent at the given wavelength, so the same
            // photocurrent gives different powers at different wavelengths.
            result.Power = value.ToPower(wavelength);
            result.Wavelength = (double)wavelength;
            result.PonStandard = ponStandard;
            return result;
        }
    }
}
