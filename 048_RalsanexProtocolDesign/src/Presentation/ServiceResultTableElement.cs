/*
 * Holds one service's result row: a service ID, jitter, latency, throughput and frame-loss
 * figures, and a ResultVerdictElement verdict. Every value is stored once by a constructor and
 * read back through get-only properties, so a row does not change after creation.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public class ServiceResultTableElement
    {
        private ResultDoubleElement m_maxJitterResult;
        private ResultDoubleElement m_maxLatencyResult;
        private ResultDoubleElement m_throughputResult;
        private ResultDoubleElement m_frameLossResult;
        private ResultVerdictElement m_serviceVerdict;
        private int m_serviceID;

        /// <summary>
        /// The parameterless form leaves ServiceID at 0 and gives each result a fresh empty
        /// element, so no property returns null.
        /// </summary>
        public ServiceResultTableElement()
        {
            m_maxJitterResult = new ResultDoubleElement();
            m_maxLatencyResult = new ResultDoubleElement();
            m_throughputResult = new ResultDoubleElement();
            m_frameLossResult = new ResultDoubleElement();
            m_serviceVerdict = new ResultVerdictElement();
        }

        /// <summary>
        /// This form stores the given arguments without checks, so its property returns a null
        /// argument as is.
        /// </summary>
        public ServiceResultTableElement(int serviceID,
            ResultDoubleElement  maxJitterResult,
            ResultDoubleElement  maxLatencyResult,
            ResultDoubleElement  throughputResult,
            ResultDoubleElement  frameLossResult,
            ResultVerdictElement serviceVerdict)
        {
            m_serviceID = serviceID;
            m_maxJitterResult = maxJitterResult;
            m_maxLatencyResult = maxLatencyResult;
            m_throughputResult = throughputResult;
            m_frameLossResult = frameLossResult;
            m_serviceVerdict = serviceVerdict;
        }

        #region Property

        /// <summary>
        /// ServiceID has no counterpart in NetworkConfigurationResultTableElement, which is keyed
        /// by step instead and adds a max throughput result.
        /// </summary>
        public int ServiceID
        {
            get { return m_serviceID; }
        }

        public ResultDoubleElement MaxJitterResult
        {
            get { return m_maxJitterResult; }
        }

        public ResultDoubleElement MaxLatencyResult
        {
            get { return m_maxLatencyResult; }
        }

        public ResultDoubleElement ThroughputResult
        {
            get { return m_throughputResult; }
        }

        public ResultDoubleElement FrameLossResult
        {
            get { return m_frameLossResult; }
        }

        public ResultVerdictElement ServiceVerdict
        {
            get { return m_serviceVerdict; }
        }

        #endregion // Property
    }
}
