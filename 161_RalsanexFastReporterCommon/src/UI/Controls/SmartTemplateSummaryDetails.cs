namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// One row of the smart template summary. All values are kept as strings, including the event
    /// position, so sorting them orders by text, not by number.
    /// </summary>
    public class SmartTemplateSummaryDetails
    {
        /// <summary>
        /// This attribute used for to select measurement type from the measurement list
        /// </summary>
        public string Measurement {get;set;}
        /// <summary>
        /// This attribute used for to output the summary details actionName like add or delete
        /// </summary>
        public string ActionName {get;set;}
        /// <summary>
        /// This attribute used for to output the summary details eventPosition
        /// </summary>
        public string EventPosition {get;set;}
        /// <summary>
        /// This attribute used for to output the summary details description
        /// </summary>
        public string Description {get;set; }
    }
}
