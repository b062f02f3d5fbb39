/*
 * Holds the validator setting for one job field: whether to validate it, its display and default
 * value, and a list of known values. UpdateField fills it either from a UI Field or from an XML
 * node; both paths set DisplayValue and DefaultValue to the same text and append that text to
 * Values when it is non-empty and not already there. JobValidatorRangeFields also records min and
 * max limits, and JobValidatorCommentFields adds an ExactMatch flag while leaving updating to the
 * base.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class JobValidatorField
    {
        /// <summary>
        /// Validation is on by default; Values starts empty so the Contains checks in UpdateField
        /// never meet a null list.
        /// </summary>
        public JobValidatorField()
        {
            Validate = true;
            Values = new List<string>();
        }

        public JobValidatorField(bool isValidate)
        {
            Validate = isValidate;
            Values = new List<string>();
        }

        /// <summary>
        /// Gets or sets whether the field should be validated or not
        /// </summary>
        public bool Validate { get; set; }

        /// <summary>
        /// Gets or sets the display value
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        /// Gets or sets the default value
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the field caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the field name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the default values
        /// </summary>
        public List<string> Values { get; set; }

        public virtual void UpdateField(Field field)
        {
            if (field != null)
            {
                this.Caption = field.Caption;
                this.Name = field.Name;
                this.DisplayValue = field.DisplayValue;

                // For option, range and name-editable fields Values is replaced, not merged, so
                // earlier entries are dropped; an OptionField with options A and B and display
                // value C ends with Values A, B, C. Other Field types keep the old list and only
                // gain the display value.
                if (field is OptionField)
                {
                    this.Values =
                        new List<string>((field as OptionField).Options);
                }
                else if (field is RangeField)
                {
                    this.Values =
                        new List<string> { (field as RangeField).DisplayValue };
                }
                else if (field is NameEditableField)
                {
                    this.Values =
                        new List<string> { (field as NameEditableField).DisplayValue };
                }

                if (!string.IsNullOrEmpty(field.DisplayValue) && !this.Values.Contains(field.DisplayValue))
                {
                    this.Values.Add(field.DisplayValue);
                }

                DefaultValue = field.DisplayValue;
            }
        }

        public virtual void UpdateField(XmlNode node)
        {
            if (node != null)
            {
                // Validate keeps its current value when the node has no Validate child;
                // Convert.ToBoolean throws FormatException on text other than true or false.
                XmlNode validate = node.SelectSingleNode("Validate");

                if (validate != null)
                {
                    Validate = Convert.ToBoolean(validate.InnerText);
                }

                XmlNode displayValue = node.SelectSingleNode("Value");
                if (displayValue != null)
                {
                    DisplayValue = displayValue.InnerText;
                    DefaultValue = displayValue.InnerText;
                }
                else
                {
                    // Without a Value child the node's whole InnerText is used, which joins the
                    // text of all its descendants, including a Validate child if one exists.
                    DisplayValue = node.InnerText;
                    DefaultValue = node.InnerText;
                }

                if (!this.Values.Contains(DisplayValue) && !string.IsNullOrEmpty(DisplayValue))
                {
                    this.Values.Add(DisplayValue);
                }
            }
        }
    }

    public class JobValidatorRangeFields : JobValidatorField
    {
        public JobValidatorRangeFields()
        {
        }

        /// <summary>
        /// Gets or sets the min value
        /// </summary>
        public string MinValue { get; set; }

        /// <summary>
        /// Gets or sets the max value
        /// </summary>
        public string MaxValue { get; set; }

        /// <summary>
        /// The base update runs first, so Values and DisplayValue are set before the limits; for
        /// other Field types MinValue and MaxValue keep their previous values.
        /// </summary>
        public override void UpdateField(Field field)
        {
            base.UpdateField(field);

            if (field is RangeField)
            {
                // Limits are formatted with the current culture, so 2.5 becomes "2,5" under a
                // culture with a comma decimal separator; the return skips the NameEditableField
                // check.
                MinValue = (field as RangeField).MinValue.ToString(CultureInfo.CurrentCulture);
                MaxValue = (field as RangeField).MaxValue.ToString(CultureInfo.CurrentCulture);
                return;
            }

            if (field is NameEditableField)
            {
                MinValue = (field as NameEditableField).MinValue.ToString();
                MaxValue = (field as NameEditableField).MaxValue.ToString();
            }
        }

        public override void UpdateField(XmlNode node)
        {
            base.UpdateField(node);
        }
    }

    public class JobValidatorCommentFields : JobValidatorField
    {
        public JobValidatorCommentFields()
        {
        }

        /// <summary>
        /// Gets or sets the exact or multiple match option value
        /// </summary>
        public bool ExactMatch { get; set; }

        public override void UpdateField(Field field)
        {
            base.UpdateField(field);
        }

        public override void UpdateField(XmlNode node)
        {
            base.UpdateField(node);
        }
    }
}
