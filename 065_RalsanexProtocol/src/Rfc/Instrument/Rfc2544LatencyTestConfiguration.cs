using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <summary>
    /// Summary description for Rfc2544LatencyTestConfiguration. This is just a wrapper
    /// class for the instrument COM object.
    /// </summary>
    public class Rfc2544LatencyTestConfiguration : Ralsanex.Protocol.Design.Instrument.BaseConfiguration, IRFC2544LatencyTestConfiguration
    {
        /// <summary>
        /// The COM object instance
        /// </summary>
        private readonly IRFC2544LatencyTestConfiguration comObject;

        /// <summary>
        /// Creator. 
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal Rfc2544LatencyTestConfiguration(object comObject)
            : base(comObject)
        {
            // The direct cast throws if the object is not an IRFC2544LatencyTestConfiguration.
            this.comObject = (IRFC2544LatencyTestConfiguration) comObject;
        }

        /// <summary>
        /// Creator. 
        /// This is just a convenience function.
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal Rfc2544LatencyTestConfiguration(IRFC2544LatencyTestConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// The RFC 2544 Latency test uses an instance of this API file, created with this method.
        /// </summary>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static Rfc2544LatencyTestConfiguration GetInstance(Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The factory takes no numbers, so every call asks for the single latency
            // configuration object.
            Rfc2544LatencyTestConfiguration obj = factoryProvider.InterfaceFactory.
                GetRfc2544LatencyTestConfiguration() as Rfc2544LatencyTestConfiguration;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Wrapper API file method.
        /// See IBaseConfiguration.
        /// </summary>
        /// <param name="memberId">The memberId of the contained object whose value is desired.</param>
        /// <returns>The minimum value.</returns>
        public override object GetMemberMinValue(string memberId)
        {
            //the memberIds associated with these two properties return as
            //instances of IBandwidthRate objects; therefore wrap in a class to
            //facilitate property access
            if (memberId.Equals("SetAllToRate") || memberId.Equals("SetAllToRateFlow2"))
            {
                // For these two member ids the COM value is cast to ComBandwidthRate and wrapped;
                // any other type returned for them makes the cast throw. Any other member id goes
                // to the base class.
                return new Ralsanex.Protocol.Design.Instrument.BandwidthRate(
                    (IBandwidthRate)(ComBandwidthRate)comObject.GetMemberMinValue(memberId));
            }
            else
            {
                return base.GetMemberMinValue(memberId);
            }
        }
        /// <summary>
        /// Wrapper API file method.
        /// See IBaseConfiguration.
        /// </summary>
        /// <param name="memberId">The memberId of the contained object whose value is desired.</param>
        /// <returns>The maximum value.</returns>
        public override object GetMemberMaxValue(string memberId)
        {
            //the memberIds associated with these two properties return as
            //instances of IBandwidthRate objects; therefore wrap in a class to
            //facilitate property access
            if (memberId.Equals("SetAllToRate") || memberId.Equals("SetAllToRateFlow2"))
            {
                // Same handling as GetMemberMinValue, so the min and max of a rate member come
                // back as the same wrapper type.
                return new Ralsanex.Protocol.Design.Instrument.BandwidthRate(
                    (IBandwidthRate)(ComBandwidthRate)comObject.GetMemberMaxValue(memberId));
            }
            else
            {
                return base.GetMemberMaxValue(memberId);
            }
        }
        /// <summary>
        /// Wrapper API file property.
        /// See IRFC2544LatencyTestConfiguration::get/TrialCount
        /// </summary>
        public int TrialCount
        {
            get
            {
                return comObject.TrialCount;
            }

            set
            {
                comObject.TrialCount = value;
            }
        }

        /// <summary>
        /// Wrapper API file property.
        /// See IRFC2544LatencyTestConfiguration::get/CopyFromThroughputResultStatus
        /// </summary>
        /// 
        public bool CopyFromThroughputResultStatus
        {
            get
            {
                return comObject.CopyFromThroughputResultStatus;
            }

            set
            {
                comObject.CopyFromThroughputResultStatus = value;
            }
        }

        /// <summary>
        /// Wrapper API file property.
        /// See IRFC2544LatencyTestConfiguration::get/Duration
        /// </summary>
        /// 
        public double Duration
        {
            get
            {
                return comObject.Duration;
            }

            set
            {
                comObject.Duration = value;
            }
        }

        /// <summary>
        /// Wrapper API file property.
        /// See IRFC2544LatencyTestConfiguration::get/RateMargin
        /// </summary>
        /// 
        public double RateMargin
        {
            get
            {
                return comObject.RateMargin;
            }

            set
            {
                comObject.RateMargin = value;
            }
        }

        /// <summary>
        /// Wrapper API file method. See IRFC2544LatencyTestConfiguration::GetSetAllToRate
        /// </summary>
        /// <returns>SetAllToRate value</returns>
        public ComBandwidthRate GetSetAllToRate()
        {
            // Each call builds a new BandwidthRate wrapper, so later changes on the instrument are
            // not seen in an earlier result.
            return new Ralsanex.Protocol.Design.Instrument.BandwidthRate(
                comObject.GetSetAllToRate());
        }

        /// <summary>
        /// Wrapper API file method. See IRFC2544LatencyTestConfiguration::SetSetAllToRate
        /// </summary>
        /// <param name="rateType">Port speed &gt; 10 Mbit/s (Advanced Mode Only)</param>
        /// <param name="Rate">
        /// From Protocol V3, there are 5 types of Frame Rates: \n
        ///   1.Line Rate     (default, rate = 0) \n
        ///   2.Bit Rate                          \n
        ///   3.Byte Rate                         \n
        ///   4.Packet Rate                       \n
        ///   5.% Rate        (rate = 1%- 100%)   \n
        /// </param>
        public void SetSetAllToRate(EBandwidthRate rateType, double Rate)
        {
            // Rate is read according to rateType; for line rate it is 0, and for percent rate it
            // is 1 to 100.
            comObject.SetSetAllToRate(rateType, Rate);
        }

        /// <summary>
        /// Wrapper API file method. See IRFC2544LatencyTestConfiguration::TriggerSetAllTo
        /// </summary>
        public void TriggerSetAllTo()
        {
            comObject.TriggerSetAllTo();
        }


        /// <summary>
        /// Wrapper API file method. 
        /// See IRFC2544LatencyTestConfiguration::GetSetAllToRate
        /// </summary>
        /// <param name="flow">Desired Flow  (not used for RFC2544LatencyTestConfiguration class)</param>
        /// <returns>The methods return value.</returns>
        public ComBandwidthRate GetAllRates(ERFC2544FlowDirection flow)
        {
            // The flow is passed to the COM object unchanged, even though the latency test ignores
            // it.
            return new Ralsanex.Protocol.Design.Instrument.BandwidthRate(
                comObject.GetAllRates(flow));
        }

        /// <summary>
        /// Wrapper API file method. See IRFC2544LatencyTestConfiguration::SetSetAllToRate
        /// </summary>
        /// <param name="rateType">Port speed &gt; 10 Mbit/s (Advanced Mode Only)</param>
        /// <param name="Rate">
        /// From Protocol V3, there are 5 types of Frame Rates: \n
        ///   1.Line Rate     (default, rate = 0) \n
        ///   2.Bit Rate                          \n
        ///   3.Byte Rate                         \n
        ///   4.Packet Rate                       \n
        ///   5.% Rate        (rate = 1%- 100%)   \n
        /// </param>
        /// <param name="flow">Desired Flow (not used for RFC2544LatencyTestConfiguration class)</param>
        public void SetAllRates(EBandwidthRate rateType, double Rate, ERFC2544FlowDirection flow)
        {
            comObject.SetAllRates(rateType, Rate, flow);
        }

        /// <summary>
        /// Wrapper API file method. See IRFC2544LatencyTestConfiguration::TriggerSetAllTo
        /// </summary>
        /// <param name="flow">Desired Flow (not used for RFC2544LatencyTestConfiguration class)</param>
        public void TriggerAllRates(ERFC2544FlowDirection flow)
        {
            comObject.TriggerAllRates(flow);
        }
    }
}
