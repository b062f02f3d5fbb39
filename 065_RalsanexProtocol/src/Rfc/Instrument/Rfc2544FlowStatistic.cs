using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <summary>
    /// Represents the statistics measured on one of the flows of the RFC 2544 tests
    /// for a given object within that flow.
    /// </summary>
    public class Rfc2544FlowStatistic : BaseObject, IRFC2544FlowStatistic
    {
        private readonly IRFC2544FlowStatistic comObject;

        /// <summary>
        /// The untyped object is cast to IRFC2544FlowStatistic first, so a mismatched object fails
        /// with InvalidCastException before the base is built.
        /// </summary>
        internal Rfc2544FlowStatistic( object comObject )
            : base( (IBaseObject)(IRFC2544FlowStatistic)comObject )
        {
            this.comObject = (IRFC2544FlowStatistic)comObject;
        }

        internal Rfc2544FlowStatistic( IRFC2544FlowStatistic comObject )
            : base( (IBaseObject)comObject )
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Gets the proper object related to the flow.
        /// </summary>
        /// <param name="testType">The test type.</param>
        /// <param name="flowNumber">The flow number.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of Rfc2544FlowStatistic.</returns>
        [Obsolete( "Should use GetInstance(FilterRfc2544TestType, FilterFlowNumber, ProtocolInstrument) instead.", false )]
        public static Rfc2544FlowStatistic GetInstance( string testType, uint flowNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Kept only for older callers; it wraps the string test type and the flow number in
            // filter types and forwards them.
            return GetInstance( new FilterRfc2544TestType( testType ), new FilterFlowNumber( flowNumber ), factoryProvider );
        }

        /// <summary>
        /// Gets the proper object related to the flow.
        /// </summary>
        /// <param name="testType">The test type.</param>
        /// <param name="flowNumber">The flow number.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of Rfc2544FlowStatistic.</returns>
        public static Rfc2544FlowStatistic GetInstance( FilterRfc2544TestType testType, FilterFlowNumber flowNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // The 'as' cast yields null if the factory returns another type, and that null is
            // passed on to the proxy wrap.
            Rfc2544FlowStatistic rfc2544FlowStatistic = factoryProvider.InterfaceFactory.GetRfc2544FlowStatistic( testType, flowNumber ) as Rfc2544FlowStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544FlowStatistic>( rfc2544FlowStatistic, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the proper object related to the flow.
        /// </summary>
        /// <param name="testType">The test type.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of Rfc2544FlowStatistic.</returns>
        public static Rfc2544FlowStatistic GetInstance( FilterRfc2544TestType testType, IInterfaceFactoryProvider factoryProvider )
        {
            // No flow is given, so the factory chooses the flow.
            Rfc2544FlowStatistic rfc2544FlowStatistic = factoryProvider.InterfaceFactory.GetRfc2544FlowStatistic( testType ) as Rfc2544FlowStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544FlowStatistic>( rfc2544FlowStatistic, factoryProvider.InterfaceFactory.Instrument );
        }

        #region IRFC2544FlowStatistic Members

        /// <summary>
        /// Gets the number of Tx frames.
        /// </summary>
        /// <value>The number of Tx frames.</value>
        public ICounter TxFrameCount
        {
            get
            {
                // A new Counter is built on every read, so two reads may give different snapshots.
                // Read once to get consistent values.
                return new Counter( comObject.TxFrameCount );
            }
        }

        /// <summary>
        /// Gets the number of Rx frames.
        /// </summary>
        /// <value>The number of Rx frames.</value>
        public ICounter RxFrameCount
        {
            get
            {
                // Same as TxFrameCount. A separate read means Tx and Rx values are not taken at
                // the same instant.
                return new Counter( comObject.RxFrameCount );
            }
        }

        #endregion
    }
}
