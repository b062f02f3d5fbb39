/*
 * Pairs a BasicPMThreshold with a correction factor, and offers its wavelength, deep cloning and
 * serialization under the keys "th" and "co". As in the other models, the SerializationInfo entry
 * points wrap their argument and forward to the ISerializationInfo members.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class PowerMeterThreshold : ISerializableInfo, ICloneable, ISerializable
    {
        private BasicPMThreshold _threshold;
        private double _correctionFactor;

        public BasicPMThreshold Threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }

        public double CorrectionFactor
        {
            get { return _correctionFactor; }
            set { _correctionFactor = value; }
        }   

        /// <summary>
        /// Returns 0 when no threshold is set instead of reading through a null reference.
        /// </summary>
        public double GetWavelength()
        {
            return _threshold != null ? _threshold.Wavelength : 0;
        }

        /// <summary>
        /// Leaves the threshold null and the correction factor at 0, unlike the other public
        /// constructor, which sets the factor to 1.
        /// </summary>
        public PowerMeterThreshold()
        {}

        public PowerMeterThreshold(BasicPMThreshold threshold)
        {
            _threshold = threshold;
            _correctionFactor = 1;
        }

        protected PowerMeterThreshold(PowerMeterThreshold original)
        {
            // Threshold must be non-null here because Clone is called on it directly; the copy
            // then owns its own threshold instance.
            _threshold = (BasicPMThreshold)original.Threshold.Clone();
            _correctionFactor = original.CorrectionFactor;
        }

        protected PowerMeterThreshold(ISerializationInfo info, StreamingContext context)
        {
            _threshold = info.Get<BasicPMThreshold>("th");
            _correctionFactor = info.GetDouble("co");
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("th", _threshold);
            info.AddValue("co", _correctionFactor);
        }

        public object Clone()
        {
            return new PowerMeterThreshold(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected PowerMeterThreshold(SerializationInfo info, StreamingContext context) : 
            this(new SerializationInfoWrapper(info), context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
