/*
 * Dual-port electrical report view adding write-only voltage level and amplitude level texts for
 * the second port.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISignalStatisticsElectricalDualPortReportView : ISignalStatisticsElectricalReportView, IApplicationViewContent
    {
        string VoltageLevel2Text { set;}       
        string AmplitudeLevel2Text { set;}
        
    }
}
