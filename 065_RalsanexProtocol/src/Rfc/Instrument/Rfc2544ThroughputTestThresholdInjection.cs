/*
 * Gives managed callers an RFC 2544 throughput threshold injection object backed by a COM object.
 * GetInstance asks the factory provider's InterfaceFactory for the object, with or without a flow
 * number, casts it with as, and passes it with the factory's Instrument to
 * BaseObject.WrapBaseObjectInEventProxy. Every property and method forwards directly to the stored
 * COM reference, so this class keeps no threshold state of its own; the two list getters wrap the
 * returned COM lists in managed list types.
 */
using System.Runtime.Remoting.Channels;

using Ralsanex.Protocol.Design.Instrument;

using ProtocolInterop = Ralsanex.Protocol.Rfc.Instrument;
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    public class Rfc2544ThroughputTestThresholdInjection : BaseObject, InstrumentInterop.IRFC2544ThroughputTestThresholdInjection
    {
        /// <summary>
        /// Set once in either constructor and used by every member; the base class receives the
        /// same object as an IBaseObject.
        /// </summary>
        private readonly InstrumentInterop.IRFC2544ThroughputTestThresholdInjection comObject;
        /// <summary>
        /// Accepts an untyped object and casts it, so an object that does not implement the
        /// interface throws InvalidCastException at construction.
        /// </summary>
        internal Rfc2544ThroughputTestThresholdInjection(object comObject) : base((InstrumentInterop.IBaseObject)(InstrumentInterop.IRFC2544ThroughputTestThresholdInjection)comObject) { this.comObject = (InstrumentInterop.IRFC2544ThroughputTestThresholdInjection)comObject; }
        internal Rfc2544ThroughputTestThresholdInjection(InstrumentInterop.IRFC2544ThroughputTestThresholdInjection comObject) : base((InstrumentInterop.IBaseObject)comObject) { this.comObject = comObject; }

        public static Rfc2544ThroughputTestThresholdInjection GetInstance(Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null if the factory returns some other type; that null is then
            // passed to the wrapper as is.
            Rfc2544ThroughputTestThresholdInjection retVal = factoryProvider.InterfaceFactory.GetRfc2544ThroughputTestThresholdInjection() as Rfc2544ThroughputTestThresholdInjection;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputTestThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544ThroughputTestThresholdInjection GetInstance(Design.Instrument.FilterFlowNumber flowNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544ThroughputTestThresholdInjection retVal = factoryProvider.InterfaceFactory.GetRfc2544ThroughputTestThresholdInjection(flowNumber) as Rfc2544ThroughputTestThresholdInjection;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputTestThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        #region IRFC2544ThroughputTestThresholdInjection Members

        /// <summary>
        /// Plain pass-through: reads and writes go straight to the COM object with no caching or
        /// validation in this class.
        /// </summary>
        public InstrumentInterop.ERFC2544ResultType ResultType
        {
            get
            {
                return this.comObject.ResultType;
            }
            set
            {
                this.comObject.ResultType = value;
            }
        }

        public InstrumentInterop.ERFC2544ThroughputUnit Unit
        {
            get
            {
                return this.comObject.Unit;
            }
            set
            {
                this.comObject.Unit = value;
            }
        }

        public InstrumentInterop.ERFC2544ThroughputUnit ResultUnit
        {
            get
            {
                return this.comObject.ResultUnit;
            }
            set
            {
                this.comObject.ResultUnit = value;
            }
        }

        public InstrumentInterop.ERFC2544Layer Layer
        {
            get
            {
                return this.comObject.Layer;
            }
            set
            {
                this.comObject.Layer = value;
            }
        }

        public void CopyFromResult()
        {
            this.comObject.CopyFromResult();
        }

        public void SetAllThresholdToValue(InstrumentInterop.ERFC2544ResultType theResultType, double Rate)
        {
            this.comObject.SetAllThresholdToValue(theResultType, Rate);
        }

        public double GetAllThresholdToValue(InstrumentInterop.ERFC2544ResultType theResultType)
        {
            return this.comObject.GetAllThresholdToValue(theResultType);
        }

        /// <summary>
        /// A new managed list is built around each call's COM result, so two calls give two
        /// distinct objects.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComRFC2544LayerTypeList GetAvailableRFC2544LayerType()
        {
            return new RFC2544LayerTypeList(comObject.GetAvailableRFC2544LayerType());
        }

        public Ralsanex.Protocol.Instrument.Interop.ComRFC2544UnitTypeList GetAvailableRFC2544UnitType()
        {
            return new RFC2544UnitTypeList(comObject.GetAvailableRFC2544UnitType());
        }

        /// <summary>
        /// The flow number is a short here, while the flow-specific GetInstance takes a
        /// FilterFlowNumber.
        /// </summary>
        public void SetAllThresholdToValueOfFlow(short flowNumber, Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, double Rate)
        {
            comObject.SetAllThresholdToValueOfFlow(flowNumber, theResultType, Rate);
        }

        #endregion
    }
}
