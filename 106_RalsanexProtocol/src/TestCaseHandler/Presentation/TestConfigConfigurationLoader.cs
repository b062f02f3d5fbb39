using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
    /// <summary>
    /// Loader for the test configuration page; it only installs a display formatter on the duration
    /// field and copies no instrument values.
    /// </summary>
    public class TestConfigConfigurationLoader : IConfigurationLoader<TestConfigurationPageModel, ProtocolInstrument>
    {
        /// <summary>
        /// Translates Instrument model values to UI model values
        /// </summary>
        void IConfigurationLoader<TestConfigurationPageModel, ProtocolInstrument>.LoadConfiguration(TestConfigurationPageModel pageModel)
        {
            // Format duration to long format hh:mm:ss
            ((Int32ModelElement)pageModel.Duration).Formatter = new Int32TimeSpanFormatter(TimeDurationStyle.HoursMinutesSeconds);
        }

        public TestConfigConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // Stored for later confirmations; LoadConfiguration never reads it.
            m_confirmation = operationConfirmation;     
        }

        // Dependant objects
        IOperationConfirmation m_confirmation;
    }
}
