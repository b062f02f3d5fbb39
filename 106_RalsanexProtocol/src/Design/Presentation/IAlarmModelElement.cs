/*
 * Model element for an alarm: current and history state, plus a seconds count returned as text and
 * shaped by a settable int formatter.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IAlarmModelElement : IModelElement
    {
        AlarmState Current { get; }
        AlarmState History { get; }
        string SecondsLabel { get; }
        string Seconds { get; }
        IValueFormatter< int > SecondsFormatter { get; set; }
    }
}
