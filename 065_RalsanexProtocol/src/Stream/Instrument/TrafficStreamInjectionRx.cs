/*
 * Wraps an ITrafficStreamInjectionRx COM object, exposing the throughput criteria setting and the
 * list of criteria available. GetInstance overloads ask the provider's interface factory for the
 * receive injection by port and stream, test, stream alone, or test and stream. Each result is
 * wrapped in an event proxy tied to the factory's instrument. The two obsolete overloads that take
 * raw uint values wrap them in filter objects and delegate.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class TrafficStreamInjectionRx : BaseInjection, ITrafficStreamInjectionRx
    {
        private readonly ITrafficStreamInjectionRx comObject;

        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamInjectionRx GetInstance(uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Both raw values become filter objects before delegating to the typed port and stream
            // overload.
            return GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
        }

        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamInjectionRx GetInstance(uint streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Delegates to the stream-only overload.
            return GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
        }

        public static TrafficStreamInjectionRx GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {            
            // The "as" cast yields null for any other returned type, and that null is handed to
            // the proxy wrapper.
            var baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamInjectionRx(portNumber, streamNumber) as TrafficStreamInjectionRx;

            // The direct cast throws InvalidCastException unless the proxy is a
            // TrafficStreamInjectionRx.
            return (TrafficStreamInjectionRx)BaseObject.WrapBaseObjectInEventProxy<TrafficStreamInjectionRx>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamInjectionRx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern, selected by test number alone.
            var baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamInjectionRx(testNumber) as TrafficStreamInjectionRx;

            return (TrafficStreamInjectionRx)BaseObject.WrapBaseObjectInEventProxy<TrafficStreamInjectionRx>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamInjectionRx GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern, selected by stream number alone.
            var baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamInjectionRx(streamNumber) as TrafficStreamInjectionRx;

            return (TrafficStreamInjectionRx)BaseObject.WrapBaseObjectInEventProxy<TrafficStreamInjectionRx>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamInjectionRx GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern, selected by both test and stream number.
            var baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamInjectionRx(testNumber, streamNumber) as TrafficStreamInjectionRx;

            return (TrafficStreamInjectionRx)BaseObject.WrapBaseObjectInEventProxy<TrafficStreamInjectionRx>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// The object is cast to IBaseInjection for the base and then to ITrafficStreamInjectionRx;
        /// either cast throws if unsupported.
        /// </summary>
        internal TrafficStreamInjectionRx(object comObject)
            : base((IBaseInjection)comObject)
        {
            this.comObject = (ITrafficStreamInjectionRx)comObject;
        }

        internal TrafficStreamInjectionRx(ITrafficStreamInjectionRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #region Public properties

        /// <summary>
        /// Reads and writes the COM value each time; no check is made that the value appears in the
        /// available list.
        /// </summary>
        public ETrafficStreamThroughputCriteria ThroughputCriteria
        {
            get
            {
                return comObject.ThroughputCriteria;
            }
            set
            {
                comObject.ThroughputCriteria = value;
            }
        }

        #endregion

        #region Public methods

        public ComTrafficStreamThroughputCriteriaList GetAvailableThroughputCriteriaList()
        {
            // Each call builds a new TrafficStreamThroughputCriteriaList from the COM list, so
            // results are separate objects.
            return new TrafficStreamThroughputCriteriaList(comObject.GetAvailableThroughputCriteriaList());
        }

        #endregion
    }
}
