using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    /// <summary>
    ///  Instrument WrapperAssembly for IRfc2544FrameLossTestThresholdInjection.
    /// </summary>
    /// <remarks>
    ///   This class is automatically generated. <br/>
    ///   Do not modify this file. Any changes to this file will be lost on next code generation.
    /// </remarks>
    public class Rfc2544FrameLossTestThresholdInjection : BaseObject, IRFC2544FrameLossTestThresholdInjection
    {
        /// <summary>
        /// Every property and method passes straight through to this COM interface; the wrapper
        /// keeps no state of its own.
        /// </summary>
        private readonly IRFC2544FrameLossTestThresholdInjection comObject;

        /// <summary>
        /// The cast throws InvalidCastException when the object does not implement the threshold
        /// interface.
        /// </summary>
        internal Rfc2544FrameLossTestThresholdInjection (object comObject) : base((IBaseObject)comObject)
		{
			this.comObject = (IRFC2544FrameLossTestThresholdInjection)comObject;
		}

        internal Rfc2544FrameLossTestThresholdInjection (IRFC2544FrameLossTestThresholdInjection comObject) : base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}

        public static Rfc2544FrameLossTestThresholdInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // The "as" cast gives null if the factory returns another type, and that null is
            // passed on to the event proxy.
            Rfc2544FrameLossTestThresholdInjection d = factoryProvider.InterfaceFactory.GetRfc2544FrameLossTestThresholdInjection() as Rfc2544FrameLossTestThresholdInjection;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544FrameLossTestThresholdInjection>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        ///  Get or Set the property Step.
        /// </summary>
        public int Step
        {
            get { return comObject.Step; }
            set { comObject.Step = value; }
        }

        /// <summary>
        ///  Get or Set the property ResultType.
        /// </summary>
        public ERFC2544ResultType ResultType
        {
            get { return comObject.ResultType; }
            set { comObject.ResultType = value; }
        }

        /// <summary>
        ///  RFC2544FrameLossTestThresholdInjection Method "CopyFromResult".
        /// </summary>
        public void CopyFromResult()
        {
            comObject.CopyFromResult();
        }

        /// <summary>
        ///  RFC2544FrameLossTestThresholdInjection Method "SetAllThresholdToValue".
        /// </summary>
        /// <param name="theResultType">ResultType Value ERFC2544ResultType.</param>
        /// <param name="Rate">Rate Value Float Number in [0.000000, 100.000000].</param>
        public void SetAllThresholdToValue(ERFC2544ResultType theResultType, double Rate)
        {
            comObject.SetAllThresholdToValue(theResultType, Rate);
        }

        /// <summary>
        ///  RFC2544FrameLossTestThresholdInjection Method "GetAllThresholdToValue".
        /// </summary>
        /// <param name="theResultType">ResultType Value ERFC2544ResultType.</param>
        /// <return>Float Number in [0.000000, 100.000000].</return>
        public double GetAllThresholdToValue(ERFC2544ResultType theResultType)
        {
            return comObject.GetAllThresholdToValue(theResultType);
        }

        /// <summary>
        ///  RFC2544FrameLossTestThresholdInjection Method "SetAllThresholdToValueOfFlow".
        /// </summary>
        /// <param name="flowNumber">FlowNumber Value Integer Number in [0, FlowCount - 1].</param>
        /// <param name="theResultType">ResultType Value ERFC2544ResultType.</param>
        /// <param name="Rate">Rate Value Float Number in [0.000000, 100.000000].</param>
        public void SetAllThresholdToValueOfFlow(short flowNumber, ERFC2544ResultType theResultType, double Rate)
        {
            comObject.SetAllThresholdToValueOfFlow(flowNumber, theResultType, Rate);
        }
    }
}
