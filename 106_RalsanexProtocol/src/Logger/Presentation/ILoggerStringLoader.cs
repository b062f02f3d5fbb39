/*
 * Declares the logger view captions: event column headings, pass and fail result text, and lookups
 * that turn an alarms-and-errors, mode or time mode code into text.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Logger.Presentation
{
    public interface ILoggerStringLoader : IStringLoader
    {
        string SortBy { get; }
        string TimeMode { get; }
        string LogFull { get; }
        string GetAlarmsAndErrorsItem(string alarmsAndErrorsItems);
        string GetModeItem(string mode);
        string GetTimeModeItem(string timemode);
        string EventID { get; }
        string Time { get; }
        string Event { get; }
        string Details { get; }
        string EventName { get; }
        string PassResult { get; }
        string FailResult { get; }
        
    }
}
