/*
 * Holds one row of network configuration results: a step number, jitter, latency, throughput, max
 * throughput and frame-loss figures, and a verdict. Values are set only by the constructors. The
 * parameterless constructor gives step 0 and a new empty element for each result.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public class NetworkConfigurationResultTableElement
	{
		/// <summary>
		/// Throughput is a readonly field behind a get-only property, while the other results use
		/// private setters. Either way, nothing outside the constructors changes them.
		/// </summary>
		private readonly ResultDoubleElement m_throughputResult;

		public NetworkConfigurationResultTableElement()
		{
            MaxJitterResult = new ResultDoubleElement();
			MaxLatencyResult = new ResultDoubleElement();
			m_throughputResult = new ResultDoubleElement();
			MaxThroughputResult = new ResultDoubleElement();
			FrameLossResult = new ResultDoubleElement();
			ServiceVerdict = new ResultVerdictElement();
		}

        public NetworkConfigurationResultTableElement(int step, ResultDoubleElement maxJitterResult, ResultDoubleElement maxLatencyResult, ResultDoubleElement throughputResult, ResultDoubleElement maxThroughputResult, ResultDoubleElement frameLossResult, ResultVerdictElement serviceVerdict)
		{
			this.step = step;
			MaxJitterResult = maxJitterResult;
			MaxLatencyResult = maxLatencyResult;
			m_throughputResult = throughputResult;
			MaxThroughputResult = maxThroughputResult;
			FrameLossResult = frameLossResult;
			ServiceVerdict = serviceVerdict;
		}

        public int step { get; private set; }

        public ResultDoubleElement MaxJitterResult { get; private set; }

        public ResultDoubleElement MaxLatencyResult { get; private set; }

        public ResultDoubleElement ThroughputResult
        {
            get { return m_throughputResult; }
        }

        public ResultDoubleElement MaxThroughputResult  { get; private set; }

        public ResultDoubleElement FrameLossResult  { get; private set; }

        public ResultVerdictElement ServiceVerdict { get; private set; }
    }
}
