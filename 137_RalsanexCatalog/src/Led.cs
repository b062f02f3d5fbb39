using System.Linq;
using ApplicativeLed = Ralsanex.Kernos.Platform.ApplicativeLed;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Led (Leds).
    /// </summary>
    public class Led
    {
        /// <summary>
        /// Every property and method of this class forwards to this object, so it must be set at
        /// construction; the constructor is internal, which keeps creation inside the library.
        /// </summary>
        private ApplicativeLed appLed;

        /// <summary>
        /// Initializes a new instance of the <see cref="Led"/> class.
        /// </summary>
        /// <param name="ledId">Led Identifier.</param>
        /// <param name="appLed">Applicative Led.</param>
        internal Led(LedId ledId, ApplicativeLed appLed)
        {
            this.Id = ledId;
            this.appLed = appLed;
        }

        /// <summary>
        /// Gets or sets the Identifier of the Led.
        /// </summary>
        /// <value>The Id.</value>
        public LedId Id { get; private set; }

        /// <summary>
        /// Gets or sets the state of the LED.
        /// </summary>
        /// <value>The state.</value>
        public LedState State
        {
            get
            {
                // State is read from the underlying LED each time rather than cached here, so it
                // always reflects the latest value held below.
                return (LedState)this.appLed.State;
            }
            set
            {
                // Setting the state is passed straight through; any rule on allowed transitions
                // belongs to the underlying LED.
                this.appLed.State = (Ralsanex.Kernos.Platform.LedState)value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the Led.
        /// </summary>
        /// <value>The color.</value>
        public LedColor Color
        {
            get
            {
                return (LedColor)this.appLed.Color;
            }
            set
            {
                // Color, like State, has no local copy, so a write is visible at once through both
                // this wrapper and the underlying LED.
                this.appLed.Color = (Ralsanex.Kernos.Platform.LedColor)value;
            }
        }

        /// <summary>
        /// Update the LED hardware again with the last values applied to FORCE
        /// the style of flashing to start from the beginning.
        /// </summary>
        public void Reset()
        {
            // This reapplies the last values so the flashing pattern restarts from its beginning,
            // even when neither state nor color changed.
            this.appLed.Reset();
        }
    }
}
