/*
 * Declares the combined DS3 and DS1 pattern alarm-and-error view, which exposes interface,
 * single-port pattern, DS3 and DS1 sub-views, each of a view type that one of the matching
 * factory's methods takes.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhDs3Ds1PatternAlarmErrorView : IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }
        IDS3AlarmsErrorsView Ds3AlarmsErrorsView { get; }
        IDS1AlarmsErrorsView Ds1AlarmsErrorsView { get; }
    }
}
