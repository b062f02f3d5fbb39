using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>The column layout read from the header row of a CSV job template.</summary>
    internal sealed class CsvJobHeaderData
    {
        public string ErrorMessage { get; set; }
        public int TestPointNameColumnIndex { get; set; } = -1;
        public int DueDateColumnIndex { get; set; } = -1;
        public int FirstTestTypeColumnIndex { get; set; } = -1;
        public int LastTestTypeColumnIndex { get; set; } = -1;
        public Dictionary<int, string> CustomPropertiesColumns { get; } = new Dictionary<int, string>();
        public Dictionary<int, string> IdentifiersColumns { get; } = new Dictionary<int, string>();
    }
}
