using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A user identifier (cable, fiber, ...) with its automatic numbering from Start to Stop by Step.
    /// </summary>
    public class CustomIdentifierField : Field
    {
        public CustomIdentifierField(string name, string caption, object value)
            : base(name, caption, value)
        {
        }

        public CustomIdentifierField(string name, string caption, object value, bool autoIncrement, object start, object stop, int step, bool validate, bool isAutoIncrementStartStopStepEditable, bool isApplied = false)
            : this(name, caption, value)
        {
            AutoIncrement = autoIncrement;
            Start = ToInt(start);
            Stop = ToInt(stop);
            // The identifier grids number the identifier from these texts.
            AutoDocumentationStart = Convert.ToString(start);
            AutoDocumentationStop = Convert.ToString(stop);
            Step = step;
            Validate = validate;
            IsAutoIncrementStartStopStepEditable = isAutoIncrementStartStopStepEditable;
            IsApplied = isApplied;
        }

        /// <summary>
        /// A custom identifier of a measurement window grid (the OPM/PX files, 173): whether it is read-only, the share
        /// of the grid's width it takes, the length of text it holds, its place, whether a long text scrolls and whether
        /// its unit can be chosen.
        /// </summary>
        public CustomIdentifierField(string name, string caption, object value, bool isReadOnly, int fieldWidthPercentage, int maxLength, int displayIndex, bool supportsMarqueeScrolling, bool customizeUnitOptions)
            : this(name, caption, value)
        {
            IsReadOnly = isReadOnly;
            FieldWidthPercentage = fieldWidthPercentage;
            MaximumSupportedCharacters = maxLength;
            DisplayIndex = displayIndex;
            SupportsMarqueeScrolling = supportsMarqueeScrolling;
            CustomizeUnitOptions = customizeUnitOptions;
        }

        public int FieldWidthPercentage { get; set; }
        public bool SupportsMarqueeScrolling { get; set; }
        public bool CustomizeUnitOptions { get; set; }

        public bool AutoIncrement { get; set; }
        public int Start { get; set; }
        public int Stop { get; set; }
        public int Step { get; set; }
        public string AutoDocumentationStart { get; set; }
        public string AutoDocumentationStop { get; set; }
        public int AutoIncrementLevel { get; set; }
        public bool Validate { get; set; }
        public bool IsApplied { get; set; }
        public bool IsCaptionEditable { get; set; }
        public bool IsAutoIncrementStartStopStepEditable { get; set; }
        public bool UpdateMeasurementForCaption { get; set; }
        public List<string> Values { get; set; } = new List<string>();

        private static int ToInt(object value)
        {
            int number;
            return int.TryParse(Convert.ToString(value), out number) ? number : 0;
        }
    }
}
