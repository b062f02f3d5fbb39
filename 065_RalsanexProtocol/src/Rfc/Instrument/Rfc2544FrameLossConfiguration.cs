using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <summary>
    /// Controls the Configuration for Frame Loss test.
    /// </summary>
    public class Rfc2544FrameLossConfiguration : BaseConfiguration, IRFC2544FrameLossConfiguration
    {
        private readonly IRFC2544FrameLossConfiguration comObject;

        /// <summary>
        /// The untyped object goes to BaseConfiguration as is, then is cast to
        /// IRFC2544FrameLossConfiguration. A mismatched object throws InvalidCastException.
        /// </summary>
        internal Rfc2544FrameLossConfiguration( object comObject )
            : base( comObject )
        {
            this.comObject = (IRFC2544FrameLossConfiguration)comObject;
        }

        /// <summary>
        /// The base receives the object as IBaseConfiguration; this wrapper keeps the full
        /// interface.
        /// </summary>
        internal Rfc2544FrameLossConfiguration( IRFC2544FrameLossConfiguration comObject )
            : base( (IBaseConfiguration)comObject )
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Gets the instance of the Rfc2544FrameLossConfiguration object for a given flow number.
        /// </summary>
        /// <param name="flowNumber">The flow number.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of the Rfc2544FrameLossConfiguration.</returns>
        [Obsolete( "Should use GetInstance(FilterFlowNumber, ProtocolInstrument) instead.", false )]
        public static Rfc2544FrameLossConfiguration GetInstance( uint flowNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Kept only for older callers; it wraps the raw number as a FilterFlowNumber and
            // forwards it.
            return GetInstance( new FilterFlowNumber( flowNumber ), factoryProvider );
        }

        /// <summary>
        /// Gets the instance of the Rfc2544FrameLossConfiguration object for a given flow number.
        /// </summary>
        /// <param name="flowNumber">The flow number.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of the Rfc2544FrameLossConfiguration.</returns>
        public static Rfc2544FrameLossConfiguration GetInstance( FilterFlowNumber flowNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // The 'as' cast yields null if the factory returns another type, and that null is
            // passed on to the proxy wrap.
            Rfc2544FrameLossConfiguration rfc2544FrameLossConfiguration = factoryProvider.InterfaceFactory.GetRfc2544FrameLossConfiguration( flowNumber ) as Rfc2544FrameLossConfiguration;

            return WrapBaseObjectInEventProxy<Rfc2544FrameLossConfiguration>( rfc2544FrameLossConfiguration, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of the Rfc2544FrameLossConfiguration object for the 1st flow number.
        /// </summary>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of the Rfc2544FrameLossConfiguration.</returns>
        public static Rfc2544FrameLossConfiguration GetInstance( IInterfaceFactoryProvider factoryProvider )
        {
            // No flow is given, so the factory chooses the flow.
            Rfc2544FrameLossConfiguration rfc2544FrameLossConfiguration = factoryProvider.InterfaceFactory.GetRfc2544FrameLossConfiguration() as Rfc2544FrameLossConfiguration;

            return WrapBaseObjectInEventProxy<Rfc2544FrameLossConfiguration>( rfc2544FrameLossConfiguration, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the minimum value for the specified member.
        /// </summary>
        /// <param name="memberId">The member id.</param>
        /// <returns>The minimum value</returns>
        public override object GetMemberMinValue( string memberId )
        {
            // memberId.Equals is called on the argument, so a null memberId throws
            // NullReferenceException here. The injection wrapper uses == and does not.
            if( memberId.Equals( "MaximumRate" ) )
            {
                // The COM limit is read from the COM object directly, not from the base, and
                // wrapped as a managed BandwidthRate.
                return new BandwidthRate( (ComBandwidthRate)comObject.GetMemberMinValue( memberId ) );
            }

            return base.GetMemberMinValue( memberId );
        }

        /// <summary>
        /// Gets the maximum value for the specified member.
        /// </summary>
        /// <param name="memberId">The member id.</param>
        /// <returns>The maximum value</returns>
        public override object GetMemberMaxValue( string memberId )
        {
            // As in GetMemberMinValue, a null memberId throws here.
            if( memberId.Equals( "MaximumRate" ) )
            {
                // The maximum limit is wrapped the same way as the minimum, so both limits come
                // back as the same type.
                return new BandwidthRate( (ComBandwidthRate)comObject.GetMemberMaxValue( memberId ) );
            }

            return base.GetMemberMaxValue( memberId );
        }

        #region IRFC2544FrameLossConfiguration Members

        /// <summary>
        /// Sets the maximum rate for the test.
        /// </summary>
        /// <param name="rateType">the bandwidth rate type.</param>
        /// <param name="maxRate">the maximum rate.</param>
        public void SetMaximumRate( EBandwidthRate rateType, double maxRate )
        {
            comObject.SetMaximumRate( rateType, maxRate );
        }

        /// <summary>
        /// Gets the maximum rate for the test.
        /// </summary>
        /// <returns>the maximum rate.</returns>
        public ComBandwidthRate GetMaximumRate()
        {
            // Each call returns a new wrapper around the current COM rate.
            return new BandwidthRate( (IBandwidthRate)comObject.GetMaximumRate() );
        }

        #endregion
    }
}
