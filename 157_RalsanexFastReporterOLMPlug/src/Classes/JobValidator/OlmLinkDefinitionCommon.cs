/*
 * Turns a contract-layer field into a flat set of strings: the allowed values, the shown value
 * and, for a range field, its bounds as text. The constructor that takes a field picks the case by
 * the field's runtime type.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    public class OlmLinkDefinitionCommon
    {
        public OlmLinkDefinitionCommon()
        {
            Values = new List<string>();
        }


        /// <summary>
        /// For a field that is neither an OptionField nor a RangeField no branch runs, so Values,
        /// DisplayValue, MinValue and MaxValue stay null. Neither constructor sets DefaultValue.
        /// </summary>
        public OlmLinkDefinitionCommon(Field fiberTypeField)
        {
            this.fiberTypeField = fiberTypeField;
            if (this.fiberTypeField is OptionField)
            {
                OptionField tempField = this.fiberTypeField as OptionField;
                Values = tempField.Options;
                DisplayValue = tempField.DisplayValue;
                return;
            }
            if(this.fiberTypeField is RangeField)
            {
                RangeField rangeField = this.fiberTypeField as RangeField;
                Values = new List<string>();
                // Example: a range field with an empty DisplayValue and DefaultValue 2 gives
                // DisplayValue "2", and Values then holds only "2".
                DisplayValue = string.IsNullOrEmpty(rangeField.DisplayValue)
                    ? rangeField.DefaultValue.ToString()
                    : rangeField.DisplayValue;
                if(!Values.Contains(DisplayValue)) Values.Add(DisplayValue);
                MinValue = rangeField.MinValue.ToString();
                MaxValue = rangeField.MaxValue.ToString();
                return;
            }
        }

        public List<string> Values { get; set; }
        public string DisplayValue { get; set; }
        public string DefaultValue { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }

        private readonly Field fiberTypeField;
    }
}
