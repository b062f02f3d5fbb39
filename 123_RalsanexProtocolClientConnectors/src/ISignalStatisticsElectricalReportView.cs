/*
 * Electrical signal report view; all five texts are passed in through write-only setters and
 * cannot be read back.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsElectricalReportView : IApplicationViewContent
    {
        string VoltageLevelText { set;}       
        string AmplitudeLevelText { set;}       
        string LevelText { set;}       
        string AmplitudeText { set;}       
        string SignalText { set;}     
      
    }
}
