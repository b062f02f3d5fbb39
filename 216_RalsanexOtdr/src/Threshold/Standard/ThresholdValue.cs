using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Threshold.Standard
{
    /// <summary>
    /// A limit of a standard: the kind of value it bounds, the fibers and wavelength it applies to,
    /// and its fail value. A NaN fail value leaves it undefined.
    /// </summary>
    [Serializable]
    public class ThresholdValue : ICloneable, ISerializableInfo
    {
        public ThresholdValue(ValueKind kind, FiberTypes fiberTypes, Wavelength wavelength, double fail)
        {
            this.Kind = kind;
            this.FiberTypes = fiberTypes;
            this.Wavelength = wavelength;
            this.Fail = fail;
            this.IsEnabled = true;
        }

        [CLSCompliant(false)]
        protected ThresholdValue(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            this.Kind = (ValueKind)info.GetInt32("kind");
            this.FiberTypes = (FiberTypes)info.GetInt32("fiberTypes");
            this.Wavelength = new Wavelength(info.GetDouble("wavelength"));
            this.Fail = info.GetDouble("fail");
            this.IsEnabled = info.GetBoolean("isEnabled");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue("kind", (int)this.Kind);
            info.AddValue("fiberTypes", (int)this.FiberTypes);
            info.AddValue("wavelength", this.Wavelength.Value);
            info.AddValue("fail", this.Fail);
            info.AddValue("isEnabled", this.IsEnabled);
        }

        public ValueKind Kind { get; set; }

        public FiberTypes FiberTypes { get; set; }

        public Wavelength Wavelength { get; set; }

        public double Fail { get; set; }

        /// <summary>Whether the limit takes part in the checks.</summary>
        public virtual bool IsEnabled { get; set; }

        /// <summary>Whether the limit has a fail value.</summary>
        public bool IsDefined
        {
            get { return !double.IsNaN(this.Fail); }
        }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
