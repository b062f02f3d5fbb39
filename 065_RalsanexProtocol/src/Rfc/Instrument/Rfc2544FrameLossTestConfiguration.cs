/*
 * Exposes the RFC 2544 frame-loss test settings (trial count, duration and granularity) as
 * read/write properties that pass straight through to the COM configuration object, with no checks
 * or caching; instances come from the interface factory through GetInstance.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    public class Rfc2544FrameLossTestConfiguration: BaseConfiguration, IRFC2544FrameLossTestConfiguration
    {
        /// <summary>
        /// The cast throws InvalidCastException if the object is not an
        /// IRFC2544FrameLossTestConfiguration; the base receives the uncast object.
        /// </summary>
        internal Rfc2544FrameLossTestConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (IRFC2544FrameLossTestConfiguration)comObject;
        }

        internal Rfc2544FrameLossTestConfiguration(IRFC2544FrameLossTestConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #region Interop.Rfc2544FrameLossTestConfiguration members

        /// <summary>
        /// The as cast gives null if the factory returns another type; that result and the
        /// factory's instrument go to WrapBaseObjectInEventProxy, whose return is what callers get.
        /// </summary>
        public static Rfc2544FrameLossTestConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544FrameLossTestConfiguration returnValue = factoryProvider.InterfaceFactory.
                GetRfc2544FrameLossTestConfiguration() as Rfc2544FrameLossTestConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544FrameLossTestConfiguration>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// No range check here: any value set reaches the COM object unchanged, and any rejection
        /// comes from it.
        /// </summary>
        public int TrialCount
        {
            get
            {
                return this.comObject.TrialCount;
            }
            set
            {
                this.comObject.TrialCount = value;
            }

        }

        public double Duration
        {
            get
            {
                return this.comObject.Duration;
            }
            set
            {
                this.comObject.Duration = value;
            }
        }

        public double Granularity
        {
            get
            {
                return this.comObject.Granularity;
            }
            set
            {
                this.comObject.Granularity = value;
            }
        }

        #endregion Interop.Rfc2544FrameLossTestConfiguration members

        private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossTestConfiguration comObject;
    }
}
