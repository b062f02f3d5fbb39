namespace Ralsanex.Protocol.Rfc.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using KernosPlatform;

    /// <summary>
    /// Encapsulation of RFC2544BackToBackTestConfiguration.
    /// </summary>
    public class Rfc2544BackToBackTestConfiguration : BaseConfiguration, IRFC2544BackToBackTestConfiguration
    {
        /// <summary>
        /// COM interface.
        /// </summary>
        private readonly IRFC2544BackToBackTestConfiguration comObject;

        /// <summary>
        /// Internal constructor of <see cref="Rfc2544BackToBackTestConfiguration" />
        /// </summary>
        /// <param name="comObject">COM interface.</param>
        internal Rfc2544BackToBackTestConfiguration(object comObject) : base(comObject)
        {
            // The cast fails at construction when the object is not a back-to-back configuration.
            this.comObject = (IRFC2544BackToBackTestConfiguration)comObject;
        }

        /// <summary>
        /// Internal constructor of <see cref="Rfc2544BackToBackTestConfiguration" />
        /// </summary>
        /// <param name="comObject">COM interface.</param>
        internal Rfc2544BackToBackTestConfiguration(IRFC2544BackToBackTestConfiguration comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Get a <see cref="Rfc2544BackToBackTestConfiguration" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param> 
        public static Rfc2544BackToBackTestConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through "as" before it is wrapped.
            Rfc2544BackToBackTestConfiguration baseObject = factoryProvider.InterfaceFactory.GetRfc2544BackToBackTestConfiguration() as Rfc2544BackToBackTestConfiguration;
            // Returns the event-proxy wrapper tied to the factory's instrument.
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Gets and sets the trial count required.
        /// </summary>
        public int TrialCount
        {
            get
            {
                return this.comObject.TrialCount;
            }
            set
            {
                // Written straight through to the instrument; any range check happens there, not
                // in this wrapper.
                this.comObject.TrialCount = value;
            }
        }

        /// <summary>
        /// Gets and sets the accuracy.
        /// </summary>
        public int Accuracy
        {
            get
            {
                return this.comObject.Accuracy;
            }
            set
            {
                // No validation here; the instrument decides which accuracy values it accepts.
                this.comObject.Accuracy = value;
            }
        }

        /// <summary>
        /// Gets and sets the burst count.
        /// </summary>
        public int BurstCount
        {
            get
            {
                return this.comObject.BurstCount;
            }
            set
            {
                // Passed through unchanged; a zero or negative count is not rejected on this side.
                this.comObject.BurstCount = value;
            }
        }

        /// <summary>
        /// Gets and sets the acceptable error count.
        /// </summary>
        public int AcceptableErrorCount
        {
            get
            {
                return this.comObject.AcceptableErrorCount;
            }
            set
            {
                // The acceptable error count is forwarded as given, with no check against
                // BurstCount.
                this.comObject.AcceptableErrorCount = value;
            }
        }

        /// <summary>
        /// Gets and sets the burst duration.
        /// </summary>
        public double BurstDuration
        {
            get
            {
                return this.comObject.BurstDuration;
            }
            set
            {
                // A double with no unit conversion; the value goes to the instrument exactly as
                // supplied.
                this.comObject.BurstDuration = value;
            }
        }
    }
}
