/*
 * String loader for the column headers of the services test result summary: direction, frame loss,
 * RTL, throughput and average throughput, service and SLA verdicts, and maximum jitter.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtheSamServicesTestResultSummaryStringLoader : IStringLoader
    {
        string DirectionHeader { get; }

        string FrameLossHeader { get; }
    
        string RTLHeader { get; }

        string ThroughputHeader { get; }
        
        string AvgThroughputHeader { get; }

        string ServiceVerdictHeader { get; }

        string SLAVerdictHeader { get; }

        string MaxJitterHeader { get; }

    }
}
