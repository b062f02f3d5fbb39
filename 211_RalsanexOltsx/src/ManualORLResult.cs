/*
 * Holds three values of a manual ORL result (reference, internal reflectance and correction
 * factor), each NaN until set. The values are stored and restored under named entries next to the
 * base result data.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx {

    [Serializable]
    public class ManualORLResult : Results, ISerializableInfo {

        /// <summary>
        /// NaN marks a value that was never set or could not be read back.
        /// </summary>
        private double _reference = double.NaN;
        private double _internalReflectance = double.NaN;
        private double _correctionFactor = double.NaN;

        public ManualORLResult() {
        }

        [CLSCompliant(false)]
        protected ManualORLResult(ISerializationInfo info, StreamingContext context)
            : base(info, context) {

            // A missing entry throws and stops the reads: earlier values are kept and the rest
            // stay NaN.
            try {
                _reference = info.GetDouble("reference");
                _internalReflectance = info.GetDouble("internalReflectance");
                _correctionFactor = info.GetDouble("correctionFactor");
            } catch (SerializationException) {
                // Ignore
            }
        }

        /// <summary>
        /// The entry names must match those read in the serialization constructor.
        /// </summary>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context) {

            base.GetObjectData(info, context);
            info.AddValue("reference", _reference);
            info.AddValue("internalReflectance", _internalReflectance);
            info.AddValue("correctionFactor", _correctionFactor);
        }

        public double Reference {
            get { return _reference; }
            set { _reference = value; }
        }

        public double InternalReflectance {
            get { return _internalReflectance; }
            set { _internalReflectance = value; }
        }

        public double CorrectionFactor {
            get { return _correctionFactor; }
            set { _correctionFactor = value; }
        }
    }
}
