/*
 * Wraps a COM test state object that exposes the current ETestState value. GetInstance gets the
 * object from the interface factory, filtered by test number or not, casts it with as, and wraps
 * it in an event proxy bound to the factory's instrument. GetDatapath returns the factory's data
 * path strings for the same object with the same optional filter, and creates no wrapper.
 * TestStateValue is read from the COM object on every access and is never cached here.
 */
using System.Collections.Generic;

using Ralsanex.Kernos;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.ITestState"/>
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.ComTestState"/>
    public class TestState : BaseObject, ITestState
    {
        private readonly ITestState comObject;

        /// <summary>
        /// The cast happens before the base constructor runs, so a wrong type throws
        /// InvalidCastException at once.
        /// </summary>
        internal TestState(object comObject)
            : base((ITestState)comObject)
        {
            this.comObject = (ITestState)comObject;
        }

        internal TestState(ITestState comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>Gets TestState from server</summary>
        public static TestState GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // An unexpected factory result type turns into null through the as cast, and that null
            // is what gets proxied.
            TestState result = factoryProvider.InterfaceFactory.GetTestState() as TestState;
            return BaseObject.WrapBaseObjectInEventProxy<TestState>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets datapath of TestState</summary>
        public static IList<string> GetDatapath(IInterfaceFactoryProvider factoryProvider)
        {
            return factoryProvider.InterfaceFactory.GetDatapathTestState();
        }

        /// <summary>Gets TestState from server, belonging to test number</summary>
        public static TestState GetInstance(Design.Instrument.FilterTestNumber testNumber,
            Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            TestState result = factoryProvider.InterfaceFactory.GetTestState(testNumber) as TestState;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TestState>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets datapath of TestState. Allows to filter by test number</summary>
        public static IList<string> GetDatapath(Design.Instrument.FilterTestNumber testNumber,
            Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            return factoryProvider.InterfaceFactory.GetDatapathTestState(testNumber);
        }

        /// <summary>Hold the state of the test.</summary>
        public ETestState TestStateValue
        {
            get { return comObject.TestStateValue; }
        }
    }
}
