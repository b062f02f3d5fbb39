/*
 * Typed counterpart of IErrorModelElement on the typed alarm element: raw double rate, long count
 * and double count.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IErrorModelElementTyped : IAlarmModelElementTyped
    {
        double Rate { get; }
        long Count { get; }
        double CountInDouble { get; }
        string CountLabel { get; }
        string RateLabel { get; }
    }
}
