using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A range field whose name (caption) may also be picked from a list of names.
    /// </summary>
    public class NameEditableField : RangeField
    {
        public NameEditableField(string name, string caption, object value, string unit, int? precision, double minimum, double maximum, double defaultValue)
            : base(name, caption, value, unit, precision, minimum, maximum, defaultValue)
        {
        }

        public bool AllowNameEdit { get; set; } = true;

        public List<string> NameOptions { get; set; } = new List<string>();

        public string NamePipeDelimitedOptions
        {
            get { return string.Join("|", NameOptions); }
        }
    }
}
