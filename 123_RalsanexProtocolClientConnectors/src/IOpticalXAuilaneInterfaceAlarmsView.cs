/*
 * Lane alarms view: the per-lane Los, Loc and frequency items are fetched by index, and the
 * optical and Caui lane counts are set separately.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IOpticalXAuilaneInterfaceAlarmsView : IApplicationViewContent
    {
        ITextViewItem AuiLaneViewItem { get; }
        IAlarmErrorAppendageViewItem LosAlmLane(int index);

        IAlarmErrorAppendageViewItem LocAlmLane(int index);

        IAlarmErrorAppendageViewItem FreqAlmLane(int index);

        void SetNumberOfOpticalLanes(int nbLanes);

        void SetNumberOfCauiLanes(int nbLanes);
    }
}
