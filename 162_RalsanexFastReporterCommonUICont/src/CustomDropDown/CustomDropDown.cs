using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomDropDown
{
    /// <summary>
    /// Allows the user to select a value or input a custom value from a dropdown.
    /// If the mouse moves over the Text Box, a tooltip will indicate the entire contents of the text box, which could be the selected value or a manual input.
    /// </summary>
    public partial class CustomDropDown : UserControl
    {
        private string displayText;
        private List<string> comboBoxValues; //  This is a list of string values used to populate the dropdown.

        public event EventHandler ComboSelectedIndexChanged;

        /// <summary>
        /// Raises the ComboSelectedIndexChanged event
        /// </summary>
        /// <param name="sender">Where the event is triggered from</param>
        /// <param name="e">Event arguments</param>
        public void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboSelectedIndexChanged?.Invoke(this, e);
        }

        public CustomDropDown()
        {
            InitializeComponent();
            comboBoxValues = new List<string>();
        }

        /// <summary>
        /// Gets or sets the text shown in the text box and selects the matching item in the dropdown
        /// </summary>
        public string DisplayText
        {
            get { return displayText; }
            set
            {
                displayText = value;
                displayTextBox.Text = displayText;
                SelectComboBoxItem(displayText);
            }
        }

        private void SelectComboBoxItem(string displayText)
        {
            //do not trigger the index changed event when the display text is programmatically set
            itemPanel1.SelectedIndexChanged -= itemPanel1_SelectedIndexChanged;
            // If several items share the text, the last match stays selected. With no match, the
            // previous selection is kept.
            foreach (DevComponents.DotNetBar.ComboBoxItem item in itemPanel1.Items)
            {
                if (item.Text == displayText)
                {
                    itemPanel1.SelectedItem = item;
                }
            }
            // Reattached only after the loop, so user picks in the list raise
            // ComboSelectedIndexChanged again while programmatic selection does not.
            itemPanel1.SelectedIndexChanged += itemPanel1_SelectedIndexChanged;
        }

        /// <summary>
        /// This property is used to populate the avaliable items in the dropdown list
        /// </summary>
        public List<string> ComboBoxValues
        {
            get { return comboBoxValues; }
            set
            {
                comboBoxValues = value;

                itemPanel1.Items.Clear();

                // An empty list leaves the dropdown empty and the text box unchanged. The list
                // itself must not be null.
                if (comboBoxValues.Count > 0)
                {
                    // Only the text box shows the first value. DisplayText keeps its previous
                    // value until the text box is validated.
                    displayTextBox.Text = comboBoxValues[0];

                    foreach (var tabItemText in comboBoxValues)
                    {
                        var comboBoxItem = new DevComponents.DotNetBar.ComboBoxItem { Text = tabItemText };
                        comboBoxItem.MouseHover += TextItem_MouseHover;
                        comboBoxItem.Click += TextItem_Click;

                        itemPanel1.Items.Add(comboBoxItem);
                    }
                }

                // The hint is shown only for two or more values. With one value there is nothing
                // else to choose.
                visualClueLabel.Visible = comboBoxValues.Count > 1;
            }
        }

        private void TextItem_Click(object sender, EventArgs e)
        {
            var menuSender = sender as DevComponents.DotNetBar.ComboBoxItem;
            // An item with empty text leaves the current text in place.
            if (!string.IsNullOrEmpty(menuSender.Text))
            {
                displayTextBox.Text = menuSender.Text;
            }
        }

        private void TextItem_MouseHover(object sender, EventArgs e)
        {
            var menuSender = sender as DevComponents.DotNetBar.ComboBoxItem;
            superTooltip1.SetSuperTooltip(menuSender, new DevComponents.DotNetBar.SuperTooltipInfo("", "", menuSender.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
        }

        private void itemPanel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            displayTextBox.Text = itemPanel1.Text;
            displayText = displayTextBox.Text;

            ComboSelectedIndexChanged?.Invoke(sender, e);
        }


        
        private void displayTextBox_Validated(object sender, EventArgs e)
        {
            // Typed text reaches DisplayText only on validation, usually when focus leaves, not on
            // each keystroke.
            displayText = displayTextBox.Text;
        }

        private void displayTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must match exactly, so Ctrl+Shift+A is not handled here.
            if (e.KeyData == (Keys.A | Keys.Control))
            {
                displayTextBox.SelectAll();
                e.Handled = true;
                // Suppressing the key press keeps the character from reaching the text box.
                e.SuppressKeyPress = true;
            }
        }

        private void displayTextBox_MouseHover(object sender, EventArgs e)
        {
            superTooltip1.SetSuperTooltip(displayTextBox, new DevComponents.DotNetBar.SuperTooltipInfo("", "", displayTextBox.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
        }

    }
}
