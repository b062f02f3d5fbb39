using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the E1..E3 alarms and errors layout parameters.
    /// </summary>
    public interface IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam :
        IAlarmErrorLayoutParam, ILayoutParameterProvider
    {
        /// <summary>
        /// Provides layout parameters for E3 alarms and errors zoom in box.
        /// </summary>
        IE3E2AlarmsErrorsZoomInBoxLayoutParam E3E2AlarmsErrorsZoomInBoxLayoutParam { get; }
    }
}
