namespace UpdateManager.Definitions
{
    /// <summary>
    /// Holds information about the last setup execution, including a status message and a flag for success/fail
    /// </summary>
    public class SetupExecutionResult
    {
        private SetupResult m_result;
        private string m_stringMessage;

        /// <summary>
        /// Success/fail flag of the execution
        /// </summary>
        public SetupResult Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        /// <summary>
        /// further information about the nature of an error
        /// </summary>
        public string StatusMessage
        {
            get { return m_stringMessage; }
            set { m_stringMessage = value; }
        }
    }
}
