/*
 * Optical signal report view that receives the power indicator, power and signal texts through
 * write-only setters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsOpticalReportView : IApplicationViewContent
    {
        string PowerIndicatorText { set;}       
        string PowerText { set;}       
        string SignalText { set;}     
    }
}
