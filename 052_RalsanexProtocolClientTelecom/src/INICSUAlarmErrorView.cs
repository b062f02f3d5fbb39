/*
 * View contract for the NICSU alarm/error display, pairing an interface alarms/errors sub-view
 * with a DS1 alarms/errors sub-view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUAlarmErrorView : IApplicationViewContent
    {
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }

        IDS1AlarmsErrorsView Ds1AlarmsErrorsView { get; }
    }
}
