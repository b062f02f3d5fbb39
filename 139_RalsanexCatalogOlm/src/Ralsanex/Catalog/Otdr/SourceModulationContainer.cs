namespace Ralsanex.Catalog.Otdr {
    using Ralsanex.Otdr;

    /// <summary>
    /// Holds the light source modulation settings. The values are compared with a numeric tolerance
    /// helper, not with exact equality.
    /// </summary>
    [System.CLSCompliant(true)]
    public class SourceModulationContainer {

        public SourceModulationContainer(bool sourceModulation, double sourceModulationValue, bool sourceBlinkModulation, double sourceBlinkModulationValue) {
            this.SourceModulation = sourceModulation;
            this.SourceModulationValue = sourceModulationValue;
            this.SourceBlinkModulation = sourceBlinkModulation;
            this.SourceBlinkModulationValue = sourceBlinkModulationValue;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the source modulation is activated.
        /// </summary>
        public bool SourceModulation {
            get; set;
        }

        /// <summary>
        /// Gets or set the source modulation setting value.
        /// </summary>
        public double SourceModulationValue {
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the modulation is in blink mode.
        /// </summary>
        public bool SourceBlinkModulation {
            get; set;
        }

        /// <summary>
        /// Gets or sets the source blink modulation setting value.
        /// This setting is only available when the modulation is in blink mode.
        /// </summary>
        public double SourceBlinkModulationValue {
            get; set;
        }

        /// <summary>
        /// Two containers are equal when the flags match and both values match under the numeric
        /// comparison helper; null or another type gives false.
        /// </summary>
        public override bool Equals(object obj) {
            SourceModulationContainer objSourceModulation = obj as SourceModulationContainer;
            return objSourceModulation != null
                && this.SourceBlinkModulation == objSourceModulation.SourceBlinkModulation
                && this.SourceModulation == objSourceModulation.SourceModulation
                && Mathematics.DoubleCompare(this.SourceBlinkModulationValue, objSourceModulation.SourceBlinkModulationValue)
                && Mathematics.DoubleCompare(this.SourceModulationValue, objSourceModulation.SourceModulationValue);
        }

        /// <summary>
        /// The hash code is based on the flags only, because the values are compared with a
        /// tolerance and cannot be hashed consistently with Equals.
        /// </summary>
        public override int GetHashCode() {
            return (this.SourceModulation ? 1 : 0) | (this.SourceBlinkModulation ? 2 : 0);
        }
    }
}
