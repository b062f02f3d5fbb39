using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
    /// <summary>
    /// Custom combobox specifically for tos/ds items which uses its own value and does not at all use spinner
    /// </summary>
    public class TosDsComboBox : Services.UI.Controls.A200CompUIComboBox
    {
        private int m_currentSelection;
        /// <summary>
        /// Kept in step with Items: both are added together in AddItem, so an index into this list
        /// is also the combobox index.
        /// </summary>
        private List<EnumSpinnerItem> m_availableValues = new List<EnumSpinnerItem>();

        public TosDsComboBox()
        {
            this.SelectionChangeCommitted += new EventHandler(TosDsComboBox_SelectionChangeCommitted);
        }


        void TosDsComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This event fires only for user picks, not for programmatic changes, so setters in
            // this class update m_currentSelection themselves.
            m_currentSelection = SelectedIndex;
        }

        /// <summary>
        /// Override the text property to allow us to handle all the 'wrong values'
        /// this is mainly to allow setting encoded hex
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The raw text is always written to the base first, even when no entry matches
                // below.
                base.Text = value;
                int index = -1;
                bool found = false;
                // The first entry that matches in any of three ways wins. It can match on the full
                // display text, on the first space-separated word (so "16" matches "16 (0x10 :
                // default)"), or on the value's string form.
                foreach (EnumSpinnerItem value_i in m_availableValues)
                {
                    string[] textItems = value_i.Text.Split(new char[] { ' ' });
                    index++;

                    if (value_i.Text == value)
                    {
                        found = true;
                        break;
                    }
                    else if (textItems[0].Equals(value))
                    {
                        found = true;
                        break;
                    }
                    else if (value_i.Value.ToString() == value)
                    {
                        found = true;
                        break;
                    }

                }

                // With no match, the previous selection is kept.
                if (found == true)
                {
                    m_currentSelection = index;
                    SelectedIndex = index;
                }
            }
        }

        public int CurrentValue
        {
            get
            {
                // Returns 0 when the list is empty or the stored selection is out of range.
                int value = 0;
                // if we have an amount of items bigger than zero AND the current selection is within that amount, then use it
                if (m_availableValues.Count > 0 && m_currentSelection <= m_availableValues.Count && m_currentSelection >= 0)
                {
                    // Value must hold a boxed int, or the cast throws.
                    value = (int)m_availableValues[m_currentSelection].Value;
                }
                return value;
            }
            set
            {
                // The stored selection and SelectedIndex change together. A value
                // with no matching entry is ignored.
                int index = -1;
                bool found = false;
                foreach (EnumSpinnerItem value_i in m_availableValues)
                {
                    index++;
                    // As in the getter, every Value must be a boxed int for this cast.
                    if ((int)value_i.Value == value)
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    m_currentSelection = index;
                    SelectedIndex = index;
                }
            }
        }

        public void AddItem(object value, string textDisplay, string labelDisplay)
        {
            EnumSpinnerItem item = new EnumSpinnerItem(value, textDisplay, labelDisplay);

            // Contains uses EnumSpinnerItem.Equals, which compares Value only. An item whose value
            // is already present is dropped even if its text differs.
            if (!m_availableValues.Contains(item))
            {
                m_availableValues.Add(item);
                // The label is shown after a run of spaces in parentheses, e.g. "16      ( default
                // )". Because of this, the Text setter matches on the first word.
                Items.Add(textDisplay + "      ( " + labelDisplay + " )");
            }
        }

        public void AddItem(object value, string textDisplay)
        {
            EnumSpinnerItem item = new EnumSpinnerItem(value, textDisplay);

            if (!m_availableValues.Contains(item))
            {
                m_availableValues.Add(item);
                Items.Add(textDisplay);
            }
        }
    }

    public class EnumSpinnerItem
    {
        private object m_value;
        private string m_textDisplay;
        private string m_labelDisplay;
        public EnumSpinnerItem(object value, string textDisplay, string labelDisplay)
        {
            this.m_value = value;
            this.m_textDisplay = textDisplay;
            this.m_labelDisplay = labelDisplay;
        }

        public EnumSpinnerItem(object value, string textDisplay)
        {
            this.m_value = value;
            this.m_textDisplay = textDisplay;
        }

        /// <summary>
        /// The value represented by the item
        /// </summary>
        public object Value
        {
            get { return m_value; }
        }

        /// <summary>
        /// The Text visible to the user
        ///  Example '16' (0x10 : default )
        /// </summary>
        public string Text
        {
            get { return m_textDisplay; }
        }

        /// <summary>
        /// If present, a label will be overlaid on the text to explain the value
        ///  Example '16' (0x10) is mapped to the label 'default'. It is perfectly normal that Label is null, as it is optional
        /// </summary>
        public string Label
        {
            get { return m_labelDisplay; }
        }

        /// <summary>
        /// Determines if 2 2 enums are the same or not.
        /// </summary>
        /// <param name="obj">The other EnumSpinnerItem to compare with.</param>
        /// <returns>True if values are equal else false.</returns>
        public override bool Equals(object obj)
        {
            if (obj is EnumSpinnerItem)
            {
                EnumSpinnerItem instance = obj as EnumSpinnerItem;

                // if the enums are exactly the same they are equal. For our purposes names do not have to be same.
                return this.Value.Equals(instance.Value);
            }

            return false;
        }

        /// <summary>
        /// generates a hashcode for identifying unique objects.
        /// </summary>
        /// <returns>Hashcode for the enum.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
