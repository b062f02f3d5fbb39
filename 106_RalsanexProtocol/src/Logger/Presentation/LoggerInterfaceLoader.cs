namespace Ralsanex.Protocol.Logger.Presentation
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.TestCaseHandler.Instrument;

    /// <summary>
    /// This class defines the interface loader for logger
    /// </summary>
    public class LoggerInterfaceLoader : ProtocolInstrumentInterfaceLoader, ILoggerInterfaceLoader
    {
        /// <summary>
        /// m_testNumber
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        /// <summary>
        /// m_testLogger
        /// </summary>
        private TestLogger m_testLogger;

        /// <summary>
        /// Gets the instance of the mTestLogger.
        /// </summary>
        public ITestLogger TestLoggerInstance
        {
            get
            {
                return this.m_testLogger;
            }
        }

        /// <summary>
        /// Method to get interfaces
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // The logger for the first filter test number is the one this page reads.
            this.m_testLogger = TestLogger.GetInstance(this.m_testNumber, this.Instrument);
        }

        /// <summary>
        /// Method to release interfaces
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Release runs only when an instance was obtained, and the field is cleared so a
            // second release does nothing.
            if ((this.m_testLogger != null))
            {
                BaseObject.ReleaseInstance(this.m_testLogger);
                this.m_testLogger = null;
            }
        }
    }
}
