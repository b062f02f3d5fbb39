using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;


namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <summary>
    /// Wrapper exposing only the current test condition; every read goes to the COM object.
    /// </summary>
    public class TestConditionStatistic : BaseObject, ITestConditionStatistic
    {
        internal TestConditionStatistic(object comObject)
            : base((IBaseObject)comObject)
        {
            this.comObject = (ITestConditionStatistic)comObject;
        }

        internal TestConditionStatistic(ITestConditionStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Returns an instance of the TestConditionStatistic class.
        /// </summary>
        /// <param name="instrument">Instrument whose TestConditionStatistic object to get.</param>
        /// <returns>TestConditionStatistic object.</returns>
        public static TestConditionStatistic GetInstance(ProtocolInstrument instrument)
        {
            // Unlike the other wrappers, this takes the instrument directly rather than a factory
            // provider.
            TestConditionStatistic returnValue = instrument.InterfaceFactory.
                GetTestConditionStatistic() as TestConditionStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<TestConditionStatistic>(returnValue, instrument);
        }

        /// <summary>
        /// Returns an instance of the TestConditionStatistic class.
        /// </summary>
        /// <param name="testNumber">Test number of TestConditionStatistic to get.</param>
        /// <param name="instrument">Instrument whose TestConditionStatistic object to get.</param>
        /// <returns>TestConditionStatistic object.</returns>
        public static TestConditionStatistic GetInstance(FilterTestNumber testNumber, ProtocolInstrument instrument)
        {
            TestConditionStatistic returnValue = instrument.InterfaceFactory.GetTestConditionStatistic(testNumber) 
                as TestConditionStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<TestConditionStatistic>(returnValue, instrument);
        }

        #region ITestConditionStatistic members

        public ETestCondition TestCondition 
        { 
            get
            {
                return this.comObject.TestCondition;
            }
        }

        #endregion

        readonly ITestConditionStatistic comObject;
    }
}
