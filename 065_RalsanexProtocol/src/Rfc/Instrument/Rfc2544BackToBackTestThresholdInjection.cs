/*
 * Reads and writes RFC 2544 back-to-back threshold injection settings on an instrument COM object.
 * GetInstance gets the object from the provider's interface factory, unfiltered or for one flow,
 * casts it to this class and wraps it with WrapBaseObjectInEventProxy using the factory's
 * Instrument. Properties pass straight through to COM with no caching, so each get returns the COM
 * side's current value. The available layer and unit lists are copied into new managed list
 * objects on each call.
 */
namespace Ralsanex.Protocol.Rfc.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class Rfc2544BackToBackTestThresholdInjection : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestThresholdInjection
    {
        #region Fields (1)

        private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestThresholdInjection comObject;

        #endregion Fields

        #region Constructors (3)

        public static Rfc2544BackToBackTestThresholdInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result that is not this class becomes null through the as cast.
            Rfc2544BackToBackTestThresholdInjection thresholdInjection = factoryProvider.InterfaceFactory.GetRfc2544BackToBackTestThresholdInjection() as Rfc2544BackToBackTestThresholdInjection;

            return WrapBaseObjectInEventProxy(thresholdInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Rfc2544BackToBackTestThresholdInjection GetInstance(FilterFlowNumber flowNumber, IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544BackToBackTestThresholdInjection thresholdInjection = factoryProvider.InterfaceFactory.GetRfc2544BackToBackTestThresholdInjection(flowNumber) as Rfc2544BackToBackTestThresholdInjection;

            return WrapBaseObjectInEventProxy(thresholdInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Casting through IRFC2544BackToBackTestThresholdInjection first makes an object lacking
        /// that interface throw InvalidCastException before the base constructor runs.
        /// </summary>
        internal Rfc2544BackToBackTestThresholdInjection(object comObject)
            : base((Ralsanex.Protocol.Instrument.Interop.IBaseObject)(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestThresholdInjection)comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestThresholdInjection)comObject;
        }

        internal Rfc2544BackToBackTestThresholdInjection(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestThresholdInjection comObject)
            : base((Ralsanex.Protocol.Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = comObject;
        }

        #endregion Constructors

        /// <summary>
        /// Setters here write to COM at once; this class stores no copy of any setting.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType ResultType
        {
            get { return comObject.ResultType; }
            set { comObject.ResultType = value; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ERFC2544BackToBackUnit Unit
        {
            get { return comObject.Unit; }
            set { comObject.Unit = value; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ERFC2544BackToBackUnit ResultUnit
        {
            get { return comObject.ResultUnit; }
            set { comObject.ResultUnit = value; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer Layer
        {
            get { return comObject.Layer; }
            set { comObject.Layer = value; }
        }

        /// <summary>
        /// The copy happens on the COM side; nothing in this wrapper changes.
        /// </summary>
        public void CopyFromResult()
        {
            comObject.CopyFromResult();
        }

        public void SetAllThresholdToValue(Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, double Rate)
        {
            // Result type and rate go to COM in a single call; no threshold values are kept here.
            comObject.SetAllThresholdToValue(theResultType, Rate);
        }

        public double GetAllThresholdToValue(Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType)
        {
            return comObject.GetAllThresholdToValue(theResultType);
        }

        public Ralsanex.Protocol.Instrument.Interop.ComRFC2544LayerTypeList GetAvailableRFC2544LayerType()
        {
            // Builds a new RFC2544LayerTypeList from the COM list on each call, as
            // GetAvailableRFC2544UnitType does for units.
            return new Ralsanex.Protocol.Rfc.Instrument.RFC2544LayerTypeList(this.comObject.GetAvailableRFC2544LayerType());
        }

        public Ralsanex.Protocol.Instrument.Interop.ComRFC2544UnitTypeList GetAvailableRFC2544UnitType()
        {
            return new Ralsanex.Protocol.Rfc.Instrument.RFC2544UnitTypeList(this.comObject.GetAvailableRFC2544UnitType());
        }


        /// <summary>
        /// Takes the flow as a raw short rather than a FilterFlowNumber and hands it to COM
        /// unchanged.
        /// </summary>
        public void SetAllThresholdToValueOfFlow(short flowNumber, Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, double Rate)
        {
            comObject.SetAllThresholdToValueOfFlow(flowNumber, theResultType, Rate);
        }
    }
}
