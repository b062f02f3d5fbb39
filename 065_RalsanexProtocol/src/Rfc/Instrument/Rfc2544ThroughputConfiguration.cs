using System;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputConfiguration"/>
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.ComRFC2544ThroughputConfiguration"/>
    public class Rfc2544ThroughputConfiguration : BaseConfiguration, IRFC2544ThroughputConfiguration
    {
        /// <summary>
        /// The COM interface that every call on this wrapper is forwarded to.
        /// </summary>
        private readonly IRFC2544ThroughputConfiguration comObject;

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IRFC2544ThroughputConfiguration. The base class receives the untyped object.
        /// </summary>
        internal Rfc2544ThroughputConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (IRFC2544ThroughputConfiguration)comObject;
        }

        internal Rfc2544ThroughputConfiguration(IRFC2544ThroughputConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>Gets RFC2544ThroughputConfiguration from server, belonging to flow number</summary>
        [Obsolete("Should use GetInstance(FilterFlowNumber, ProtocolInstrument) instead.")]
        public static Rfc2544ThroughputConfiguration GetInstance(uint flowNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // This overload only wraps the raw number in a FilterFlowNumber and delegates, so both
            // overloads return the same kind of result.
            return GetInstance(new FilterFlowNumber(flowNumber), factoryProvider);
        }

        /// <summary>Gets RFC2544ThroughputConfiguration from server, belonging to flow number</summary>
        public static Rfc2544ThroughputConfiguration GetInstance(FilterFlowNumber flowNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The "as" cast yields null if the factory returns anything other than this wrapper
            // type. That null is still passed on to the event proxy wrapper.
            Rfc2544ThroughputConfiguration result = factoryProvider.InterfaceFactory.GetRfc2544ThroughputConfiguration(flowNumber) as Rfc2544ThroughputConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputConfiguration>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets RFC2544ThroughputConfiguration from server</summary>
        public static Rfc2544ThroughputConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // The same as-cast rule applies here. This overload fetches the configuration without
            // a flow filter.
            Rfc2544ThroughputConfiguration result = factoryProvider.InterfaceFactory.GetRfc2544ThroughputConfiguration() as Rfc2544ThroughputConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputConfiguration>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Retrieves the minimum value assigned to this member in the configuration DataPath</summary>
        /// <param name="memberId">a valid member identifier</param>
        /// <returns>the minimum value assigned to this member</returns>
        public override object GetMemberMinValue(string memberId)
        {
            // Only "MaximumRate" has its limit rewrapped as a managed BandwidthRate. All other ids
            // use the base lookup. A null memberId throws NullReferenceException here.
            if (memberId.Equals("MaximumRate"))
            {
                // The COM value is cast to IBandwidthRate. If the server returns another type, the
                // cast throws.
                return new BandwidthRate((IBandwidthRate)comObject.GetMemberMinValue(memberId));
            }
            else
            {
                return base.GetMemberMinValue(memberId);
            }
        }

        /// <summary>Retrieves the maximum value assigned to this member in the configuration DataPath</summary>
        /// <param name="memberId">a valid member identifier</param>
        /// <returns>the maximum value assigned to this member</returns>
        public override object GetMemberMaxValue(string memberId)
        {
            // This mirrors GetMemberMinValue, so "MaximumRate" is the only id handled specially.
            if (memberId.Equals("MaximumRate"))
            {
                return new BandwidthRate((IBandwidthRate)comObject.GetMemberMaxValue(memberId));
            }
            else
            {
                return base.GetMemberMaxValue(memberId);
            }
        }

        /// <summary>Sets the maximum rate for the rfc2544 throughput measurement.
        /// Throws exception if not called to overwrite the "Maximum Rate" parameter</summary>
        /// <param name="rateType">
        /// The type of the rate.
        /// BR_AVERAGE sets the average rate value.
        /// BR_PEAK sets the peak rate value.
        /// BR_PERCENT sets the rate value as a percentage of the line rate.
        /// </param>
        /// <param name="maxRate">
        /// If rateType is set to BR_AVERAGE, maxRate is the desired average rate value.
        /// If rateType is set to BR_PEAK, maxRate is the desired peak rate value.
        /// If rateType is set to BR_PERCENT, maxRate is the rate value as a percentage of the line rate.
        /// </param>
        public void SetMaximumRate(EBandwidthRate rateType, double maxRate)
        {
            // The value is forwarded unchanged. How maxRate is read depends on rateType, as the
            // parameter docs describe.
            comObject.SetMaximumRate(rateType, maxRate);
        }

        /// <summary>Gets maximum rate for the rfc2544 throughput measurement.
        /// Throws exception if not called to overwrite the "Maximum Rate" parameter</summary>
        public ComBandwidthRate GetMaximumRate()
        {
            // The COM rate is copied into a managed BandwidthRate, and that copy is returned
            // through the ComBandwidthRate interface.
            return new BandwidthRate((IBandwidthRate)comObject.GetMaximumRate());
        }
    }
}
