/*
 * Carries the options for one file-name generation: increment flags, an optional increment range
 * given by a field number with start and stop text, and a generic value.
 */
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    public class FileNameContext
    {
        public FileNameContext()
        {
            // The field number starts at -1 rather than 0.
            IncrementRangeField = -1;
        }

        public bool IgnoreSupportIncrement { get; set; }
        public bool AppendIncrementToValue { get; set; }
        public int IncrementRangeField { get; set; }
        public string IncrementRangeStartValue { get; set; }
        public string IncrementRangeStopValue { get; set; }
        public string GenericValue { get; set; }
    }
}
