/*
 * Declares the DS1 pattern alarm-and-error view, which groups interface, single-port pattern and
 * DS1 sub-views, the same view types the DS1 pattern presenter factory's methods take.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDs1PatternAlarmErrorView: IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }
        IDS1AlarmsErrorsView Ds1AlarmsErrorsView { get; }
    }
}
