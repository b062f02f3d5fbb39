/*
 * Error element built on the alarm element, adding rate, count and count-as-double as text, each
 * with its own settable formatter, along with count and rate labels.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IErrorModelElement : IAlarmModelElement
    {
        string Rate { get; }
        string Count { get; }
        string CountInDouble { get; }
        string CountLabel { get; }
        string RateLabel { get; }
        IValueFormatter< double > RateFormatter { get; set; }
        IValueFormatter< long > CountFormatter { get; set; }
        IValueFormatter< double > CountInDoubleFormatter { get; set; }
    }
}
