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
            Step = step;
            Validate = validate;
            IsAutoIncrementStartStopStepEditable = isAutoIncrementStartStopStepEditable;
            IsApplied = isApplied;
        }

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
