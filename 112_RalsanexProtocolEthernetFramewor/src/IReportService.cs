/*
 * Shows report reminders for a model provider and holds the current feature name.
 */
namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IReportService
    {
        void ShowReminder(IReportGenerationModelProvider modelProvider);
        string CurrentFeatureName { get; set; }
    }
}
