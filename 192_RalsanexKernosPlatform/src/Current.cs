/*
 * Holds four fixed current draws in milliamperes and a reservation flag tied to an Energy object.
 * The owning CurrentCollection sets that Energy through the internal setter. Reserve and Release
 * then pass this object to it and flip the flag, so the link must be set before either is called.
 * Tag is a free caller value that the collection uses for lookup.
 */
namespace Ralsanex.Kernos.Platform {
    /// <summary>
    /// This class represents the current consumption of one or more lines connected to a specific energy source.
    /// this would normally be instantiated inside an energy driver, for directly supplied lines.
    /// Lines are supplied trough a CurrentCollection.
    /// </summary>
    public class Current {
        /// <summary>
        /// Null until a CurrentCollection assigns it, so Reserve or Release before then throws
        /// NullReferenceException.
        /// </summary>
        private Energy energy;
        private bool isReserved;
        private readonly short line3_3V;
        private readonly short line5V;
        private readonly short line12V;
        private readonly short lineM12V;
        private object tag;

        /// <summary>
        /// Values are stored as given; short limits each line to -32768 to 32767 mA.
        /// </summary>
        public Current
            ([Unit(Unit.MilliA)] short line3_3V,
            [Unit(Unit.MilliA)] short line5V,
            [Unit(Unit.MilliA)] short line12V,
            [Unit(Unit.MilliA)] short lineM12V) {
            this.line3_3V = line3_3V;
            this.line5V = line5V;
            this.line12V = line12V;
            this.lineM12V = lineM12V;
        }

        /// <summary>
        /// Write-only and internal, so only code in this assembly, such as CurrentCollection on
        /// insert or replace, can bind the source.
        /// </summary>
        internal Energy Energy {
            set {
                energy = value;
            }
        }

        public bool IsReserved {
            get {
                return isReserved;
            }
        }

        [Unit(Unit.MilliA)]
        public short Line3_3V {
            get {
                return line3_3V;
            }
        }

        [Unit(Unit.MilliA)]
        public short Line5V {
            get {
                return line5V;
            }
        }

        [Unit(Unit.MilliA)]
        public short Line12V {
            get {
                return line12V;
            }
        }

        [Unit(Unit.MilliA)]
        public short LineM12V {
            get {
                return lineM12V;
            }
        }

        public object Tag {
            get {
                return tag;
            }
            set {
                tag = value;
            }
        }

        public void Release() {
            if (isReserved) {
                // The flag is cleared before the call, so a repeated Release does nothing even if
                // energy.Release throws.
                isReserved = false;
                energy.Release(this);
            }
        }

        public void Reserve() {
            // The flag is set only after energy.Reserve returns, so if that call throws the object
            // stays unreserved and a later Reserve retries.
            if (!isReserved) {
                energy.Reserve(this);
                isReserved = true;
            }
        }
    }
}
