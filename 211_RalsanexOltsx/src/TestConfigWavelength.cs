/*
 * Holds a wavelength setting that is unspecified, automatic or a given number, and turns it into
 * display text. A new instance starts as Unspecified with a NaN value. ToString uses Value only in
 * Value mode.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class TestConfigWavelength : ICloneable {
        #region Ctor/Dtor

        public TestConfigWavelength() { 
            Mode = WavelengthType.Unspecified;
            // NaN means no number has been set yet; Mode, not Value, decides whether the number is
            // used.
            Value = Double.NaN;
        }
        #endregion

        #region Properties

        public WavelengthType Mode { get; set; }
        public double Value { get; set; }
        #endregion

        #region Methods

        public Object Clone() {
            // Both properties are value types, so the memberwise copy is already a full copy.
            TestConfigWavelength clone = (TestConfigWavelength)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>When overriden in a derived class, copies dereferenced copies of all reference members.</summary>
        protected virtual void CloneReferenceMembers() { }


        public override string ToString() {
            // Unspecified and Auto print the enum name, for example "Auto". Any value outside the
            // three members, such as (WavelengthType)3, throws ArgumentOutOfRangeException.
            switch (Mode) {
                case WavelengthType.Unspecified:
                case WavelengthType.Auto:
                    return Mode.ToString();
                case WavelengthType.Value:
                    return OltsFormatter.CurrentFormatter.FormatWavelength(Value, true);
                default:
                    throw new ArgumentOutOfRangeException("type");

            }

        }

        #endregion

        #region Nested Types

        public enum WavelengthType { 
          Unspecified,
          Auto,
          Value,
        }
        #endregion
    }
}
