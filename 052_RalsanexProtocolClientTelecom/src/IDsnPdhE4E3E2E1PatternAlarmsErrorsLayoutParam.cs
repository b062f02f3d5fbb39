using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Topology;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the E1..E4 alarms and errors layout parameters.
    /// </summary>
    public interface IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam :
        IAlarmErrorLayoutParam, ILayoutParameterProvider
    {
        /// <summary>
        /// Provides layout parameters for E4 e3 e2 alarms and errors zoom in box.
        /// </summary>
        IE4E3E2AlarmsErrorsZoomInBoxLayoutParam E4E3E2AlarmsErrorsZoomInBoxLayoutParam { get; }
    }
}
