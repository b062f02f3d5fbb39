/*
 * Holds three 64-bit counters for commands sent, sent in error and received in error; each starts
 * at zero and is read or overwritten through a property with no checks.
 */
namespace Ralsanex.MiniToolbox
{
    public class StreamStatistics
    {
        private long numberOfCommandsSent = 0L;
        private long numberOfCommandsSentInError = 0L;
        private long numberOfCommandsReceivedInError = 0L;

        public StreamStatistics()
        {
        }

        /// <summary>
        /// Setters replace the count outright, so callers must read, add and write back to
        /// increment.
        /// </summary>
        public long NumberOfCommandsSent
        {
            get { return numberOfCommandsSent; }
            set { numberOfCommandsSent = value; }
        }

        public long NumberOfCommandsSentInError
        {
            get { return numberOfCommandsSentInError; }
            set { numberOfCommandsSentInError = value; }
        }

        public long NumberOfCommandsReceivedInError
        {
            get { return numberOfCommandsReceivedInError; }
            set { numberOfCommandsReceivedInError = value; }
        }
    }
}
