/*
 * Wraps an IRFC2544LatencyConfiguration COM object and fetches instances through the interface
 * factory, either by flow number and frame size or by frame size alone. Each result is wrapped in
 * an event proxy tied to the factory's instrument. Min and max lookups for the "MaximumRate"
 * member return a managed BandwidthRate in place of the raw COM value, while every other member
 * goes to the base implementation. The maximum rate is set by forwarding the rate type and value,
 * and it is read back as a new BandwidthRate wrapper.
 */
using System;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    public class Rfc2544LatencyConfiguration : BaseConfiguration, IRFC2544LatencyConfiguration
    {
        private readonly IRFC2544LatencyConfiguration comObject;

        #region Constructors

        /// <summary>
        /// The base constructor runs first; the cast afterwards throws InvalidCastException if the
        /// object is not an IRFC2544LatencyConfiguration.
        /// </summary>
        internal Rfc2544LatencyConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (IRFC2544LatencyConfiguration)comObject;
        }

        internal Rfc2544LatencyConfiguration(IRFC2544LatencyConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        [Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public static Rfc2544LatencyConfiguration GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps both raw numbers in filter objects and delegates to the typed overload.
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        public static Rfc2544LatencyConfiguration GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {            
            // The "as" cast yields null if the factory returns another type, and that null goes on
            // to the proxy wrapper.
            var baseObject = factoryProvider.InterfaceFactory.GetRfc2544LatencyConfiguration(flowNumber,frameSizeNumber) as Rfc2544LatencyConfiguration;

            return (Rfc2544LatencyConfiguration)BaseObject.WrapBaseObjectInEventProxy<Rfc2544LatencyConfiguration>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544LatencyConfiguration GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern as the flow and frame size overload, selected by frame size only.
            var baseObject = factoryProvider.InterfaceFactory.GetRfc2544LatencyConfiguration(frameSizeNumber) as Rfc2544LatencyConfiguration;

            return (Rfc2544LatencyConfiguration)BaseObject.WrapBaseObjectInEventProxy<Rfc2544LatencyConfiguration>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region IBaseConfiguration

        /// <summary>
        /// Get the minimum value for a member.
        /// </summary>
        /// <param name="memberId">The name of the member to get the value of.</param>
        /// <returns>The minimum value of the member.</returns>
        public override Object GetMemberMinValue(string memberId)
        {
            // string.Equals is an exact, case-sensitive comparison, so "maximumRate" goes to the
            // base; a null memberId throws NullReferenceException here.
            if (memberId.Equals("MaximumRate"))
            {
                // The raw COM minimum must be a ComBandwidthRate or the cast throws.
                return new BandwidthRate((ComBandwidthRate)this.comObject.GetMemberMinValue(memberId));
            }
            else
            {
                return base.GetMemberMinValue(memberId);
            }
        }

        /// <summary>
        /// Get the maximum value for a member.
        /// </summary>
        /// <param name="memberId">The name of the member to get the value of.</param>
        /// <returns>The maximum value of the member.</returns>
        public override Object GetMemberMaxValue(string memberId)
        {
            if (memberId.Equals("MaximumRate"))
            {
                // Mirrors GetMemberMinValue, using the COM maximum for the same member.
                return new BandwidthRate((ComBandwidthRate)this.comObject.GetMemberMaxValue(memberId));
            }
            else
            {
                return base.GetMemberMaxValue(memberId);
            }
        }

        #endregion

        #region IRFC2544LatencyConfiguration

        public void SetMaximumRate(EBandwidthRate rateType, Double maxRate)
        {
            // Forwarded as is; rate type and value are not checked in this layer.
            this.comObject.SetMaximumRate(rateType, maxRate);
        }

        public ComBandwidthRate GetMaximumRate()
        {
            // Each call builds a new BandwidthRate, so two calls return distinct objects.
            return new BandwidthRate((IBandwidthRate)this.comObject.GetMaximumRate());
        }

        #endregion
    }
}
