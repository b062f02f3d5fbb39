namespace Ralsanex.Kernos.Platform {
    /// <summary>
    /// Represents current consumption of a software option.
    /// </summary>
    public class Current {

        #region Constructors

        /// <summary>
        /// Constructs a readonly Current instance.
        /// </summary>
        /// <param name="line3_3V">The maximum current, in milliampere, supported by
        /// the PC main power supply line +3.3V.</param>
        /// <param name="line5V">The maximum current, in milliampere, supported by
        /// the PC main power supply line +5V.</param>
        /// <param name="line12V">The maximum current, in milliampere, supported by
        /// the PC main power supply line +12V.</param>
        /// <param name="lineM12V">The maximum current, in milliampere, supported by
        /// the PC main power supply line -12V.</param>
        public Current([Unit(Unit.mA)] short line3_3V, [Unit(Unit.mA)] short line5V, [Unit(Unit.mA)] short line12V, [Unit(Unit.mA)] short lineM12V) {

            this.line3_3V = line3_3V;
            this.line5V = line5V;
            this.line12V = line12V;
            this.lineM12V = lineM12V;

        }

        #endregion

        #region Variables

        internal Energy Energy {
            set { this.energy = value; }
        }

        private Energy energy;

        /// <summary>
        /// Indicates whether the current is reserved or not.
        /// </summary>
        public bool IsReserved {
            get { return this.isReserved; }
        }
        private bool isReserved;

        /// <summary>
        /// Gets the maximum current, in milliampere (mA), supported by
        /// the PC main power supply line +3.3V.
        /// </summary>
        [Unit(Unit.mA)]
        public short Line3_3V {
            get { return this.line3_3V; }
        }
        private readonly short line3_3V;

        /// <summary>
        /// Gets the maximum current, in milliampere (mA), supported by
        /// the PC main power supply line +5V.
        /// </summary>
        [Unit(Unit.mA)]
        public short Line5V {
            get { return this.line5V; }
        }
        private readonly short line5V;

        /// <summary>
        /// Gets the maximum current, in milliampere (mA), supported by
        /// the PC main power supply line +12V.
        /// </summary>
        [Unit(Unit.mA)]
        public short Line12V {
            get { return this.line12V; }
        }
        private readonly short line12V;

        /// <summary>
        /// Gets the maximum current, in milliampere (mA), supported by
        /// the PC main power supply line -12V.
        /// </summary>
        [Unit(Unit.mA)]
        public short LineM12V {
            get { return this.lineM12V; }
        }
        private readonly short lineM12V;

        /// <summary>
        /// Gets or sets an user-defined object used to identify an individual
        /// current consumption.
        /// </summary>
        /// <remarks>Uniqueness of the value is not guaranteed. The value may be null.</remarks>
        public object Tag {
            get { return this.tag; }
            set { this.tag = value; }
        }
        private object tag;

        #endregion

        #region Methods

        /// <summary>
        /// Removes the current from the reserved collection.
        /// </summary>
        public void Release() {

            // The state is cleared before notifying energy. A repeat call while already released
            // does nothing.
            if (isReserved) {
                isReserved = false;
                energy.Release(this);
            }

        }

        /// <summary>
        /// Adds the current to the reserved collection.
        /// </summary>
        public void Reserve() {

            // A Current must already have its Energy set by a CurrentCollection, or this throws
            // NullReferenceException. The flag is set only after energy.Reserve returns, so if
            // that call throws, the current stays unreserved.
            if (!isReserved) {
                energy.Reserve(this);
                isReserved = true;
            }
        }

        #endregion
    }
}
