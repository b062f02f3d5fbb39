/*
 * Declares the E1 pattern alarm-and-error view, which groups interface, single-port pattern and E1
 * sub-views, the same view types the E1 pattern presenter factory takes.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhE1PatternAlarmErrorView: IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }
        IE1AlarmsErrorsView E1AlarmsErrorsView { get; }
    }
}
