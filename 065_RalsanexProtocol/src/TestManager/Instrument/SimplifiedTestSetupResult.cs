/*
 * Wraps a COM ISimplifiedTestSetupResult object and adds no members of its own. The two
 * GetInstance overloads ask the factory for the result, either the default one or the one for a
 * given test number, and wrap it in an event proxy bound to the factory's instrument.
 */
using Ralsanex.Protocol.Design.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
    public class SimplifiedTestSetupResult : BaseObject
                                           , Interop.ISimplifiedTestSetupResult
    {
        private readonly Interop.ISimplifiedTestSetupResult comObject;

        internal SimplifiedTestSetupResult(object comObject)
            : base((Interop.ISimplifiedTestSetupResult)comObject)
        {
            // A wrong type throws InvalidCastException at the base call.
            this.comObject = (Interop.ISimplifiedTestSetupResult)comObject;
        }

        internal SimplifiedTestSetupResult(Interop.ISimplifiedTestSetupResult comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        public static SimplifiedTestSetupResult GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through "as".
            var unwrappedObject = factoryProvider.InterfaceFactory.GetSimplifiedTestSetupResult() as SimplifiedTestSetupResult;
            return WrapBaseObjectInEventProxy<SimplifiedTestSetupResult>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }
        
        public static SimplifiedTestSetupResult GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The test number is passed to the factory as a FilterTestNumber.
            var unwrappedObject = factoryProvider.InterfaceFactory.GetSimplifiedTestSetupResult(testNumber) as SimplifiedTestSetupResult;
            return WrapBaseObjectInEventProxy<SimplifiedTestSetupResult>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }
    }
}
