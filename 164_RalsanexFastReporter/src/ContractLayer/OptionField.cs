using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A field whose value is picked from a list of options (shown as a combo list "a|b|c").
    /// </summary>
    public class OptionField : Field
    {
        public OptionField(List<string> options, string name, string resource)
            : base(name, resource)
        {
            Options = options ?? new List<string>();
            if (Options.Count > 0)
            {
                Value = Options[0];
            }
        }

        public List<string> Options { get; set; }

        public string Key { get; set; }

        public string PipeDelimitedOptions
        {
            get { return string.Join("|", Options); }
        }
    }
}
