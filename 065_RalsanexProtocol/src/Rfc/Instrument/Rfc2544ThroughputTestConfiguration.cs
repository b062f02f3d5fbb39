/*
 * Wraps the RFC 2544 throughput test configuration COM object; GetInstance fetches it from the
 * provider's interface factory and wraps it in the event proxy. Min and max lookups for the
 * Accuracy member come from COM as a ComBandwidthRate wrapped in a new BandwidthRate, while every
 * other member id goes to BaseConfiguration. Settings pass straight through to COM.
 */
namespace Ralsanex.Protocol.Rfc.Instrument {
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class Rfc2544ThroughputTestConfiguration : BaseConfiguration, Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfiguration {
        private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfiguration comObject;

        /// <summary>
        /// Base gets the uncast object; the cast to IRFC2544ThroughputTestConfiguration follows and
        /// throws if the interface is missing.
        /// </summary>
        internal Rfc2544ThroughputTestConfiguration(object comObject)
            : base(comObject) {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfiguration)comObject;
        }

        internal Rfc2544ThroughputTestConfiguration(Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfiguration comObject)
            : base(comObject) {
            this.comObject = comObject;
        }

        public static Rfc2544ThroughputTestConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider) {
            Rfc2544ThroughputTestConfiguration configuration = factoryProvider.InterfaceFactory.GetRfc2544ThroughputTestConfiguration() as Rfc2544ThroughputTestConfiguration;

            return WrapBaseObjectInEventProxy(configuration, factoryProvider.InterfaceFactory.Instrument);
        }

        public override object GetMemberMinValue(string memberId) {
            // The match is exact and case-sensitive, so "accuracy" falls to the base; a null
            // memberId throws NullReferenceException here.
            if (memberId.Equals("Accuracy")) {

                // COM returns object, so the result is cast to ComBandwidthRate; any other type
                // throws InvalidCastException.
                return
                    new Ralsanex.Protocol.Design.Instrument.BandwidthRate(
                        (Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate)this.comObject.GetMemberMinValue(memberId));
            }

            else {
                return base.GetMemberMinValue(memberId);
            }
        }

        public override object GetMemberMaxValue(string memberId) {
            // Same Accuracy rule as the minimum lookup.
            if (memberId.Equals("Accuracy")) {
                return
                    new Ralsanex.Protocol.Design.Instrument.BandwidthRate(
                        (Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate)this.comObject.GetMemberMaxValue(memberId));
            }
            else {
                return base.GetMemberMaxValue(memberId);
            }
        }

        public int TrialCount {
            get { return comObject.TrialCount; }
            set { comObject.TrialCount = value; }
        }

        /// <summary>
        /// Accuracy is read as a wrapped rate but written as a rate type plus value, so there is no
        /// property for it.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetAccuracy() {
            return new Ralsanex.Protocol.Design.Instrument.BandwidthRate(comObject.GetAccuracy());
        }

        public void SetAccuracy(Ralsanex.Protocol.Instrument.Interop.EBandwidthRate rateType, double accuracyValue) {
            comObject.SetAccuracy(rateType, accuracyValue);
        }

        public int ValidationCount {
            get { return comObject.ValidationCount; }
            set { comObject.ValidationCount = value; }
        }

        public int AcceptableErrorCount {
            get { return comObject.AcceptableErrorCount; }
            set { comObject.AcceptableErrorCount = value; }
        }

        public double Duration {
            get { return comObject.Duration; }
            set { comObject.Duration = value; }
        }
    }
}
