using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// DS3 page content: interface, pattern and DS3 views.
    /// </summary>
    public interface IDsnPdhDs3PatternAlarmErrorView : IAlarmErrorView, IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }
        IDS3AlarmsErrorsView Ds3AlarmsErrorsView { get; }
    }
}
