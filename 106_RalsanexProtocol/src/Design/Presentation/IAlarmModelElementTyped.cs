/*
 * Typed counterpart of IAlarmModelElement: same states, but Seconds is a raw int with no
 * formatter.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IAlarmModelElementTyped : IModelElement
    {
        AlarmState Current { get; }
        AlarmState History { get; }
        string SecondsLabel { get; }
        int Seconds { get; }
    }
}
