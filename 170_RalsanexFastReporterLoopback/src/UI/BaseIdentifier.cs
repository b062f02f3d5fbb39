using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.Loopback.UI
{
    /// <summary>
    /// This is a UserControl which contains two combo boxes and a 'include as file name' checkbox. Also it contains alabel.
    /// This UserControl is used to input the tests case documentation items and the page numbers.
    /// </summary>
    public partial class BaseIdentifier : UserControl
    {
        /// <summary>
        /// Member is used for caption which is selected, beforec hanging combo box.
        /// </summary>
        private string originalCaption = string.Empty;

        /// <summary>
        /// Member is used to check 'UseInFileName' caption which is selected, before hanging combo box.
        /// </summary>
        private bool originalUseInFileName;

        /// <summary>
        /// Member is used for value which is selected, before hanging value combo box.
        /// </summary>
        private string originalValue = string.Empty;

        /// <summary>
        /// Member is used to check 'UseInFileName' caption is checked or not.
        /// </summary>
        private bool useInFileName;

        /// <summary>
        /// Member is used to check whether the value text box has just been entered.
        /// </summary>
        private bool txtIdentifierActivated = false;

        /// <summary>
        /// Member is Identifier captions list.
        /// </summary>
        private List<string> identifierList = new List<string>();

        /// <summary>
        /// Member is to store caption of ComboBox.
        /// </summary>
        private string caption;

        /// <summary> 
        /// Member is to store Value of ComboBox.
        /// </summary>
        private string value;

        /// <summary> 
        /// Member is to store text of GroupBox.
        /// </summary>
        private string groupBoxText;

        /// <summary> 
        /// Member is to store color of GroupBox.
        /// </summary>
        private System.Drawing.Color groupBoxColor;

        /// <summary>
        /// Constructor for 'Identifier' belongs to test case page.
        /// </summary>
        internal BaseIdentifier()
        {
            InitializeComponent();
            //don't get the value from resource file from the designer, run time errors are generated in platforms for designer
            chkBoxUseIdentifier.Text = Ralsanex.FastReporter.Loopback.Properties.Resources.UseInFilename;
        }

        /// <summary>
        /// This event handler gets called when a user modifies the captions in ComboBox & value in TextBox.
        /// </summary>
        public event EventHandler CaptionOrValueChanged;

        /// <summary>
        /// This event handler gets called when a user modifies 'UseInFileName' checkbox.
        /// </summary>
        public event EventHandler UseInFileNameChanged;

        /// <summary>
        /// Gets/Sets whether caption parameter is optional or must.
        /// </summary>
        internal bool IsEmptyCaptionAllowed { get; set; }

        /// <summary>
        /// Gets/Sets Identifier captions list which is sent by the parent usercontrol.
        /// </summary>
        internal List<string> IdentifierList
        {
            get
            {
                return this.identifierList;
            }
            set
            {
                // The list is kept by reference. cmbIdentifier_DropDown rebuilds the items from
                // it, so later changes the caller makes to it show up on the next drop-down.
                // Assigning null fails at ToArray.
                this.identifierList = value;
                this.cmbIdentifier.Items.Clear();
                this.cmbIdentifier.Items.AddRange(this.identifierList.ToArray());
            }
        }

        /// <summary>
        /// Gets/Sets UseInFileName checkbox.
        /// </summary>
        internal bool UseInFileName
        {
            get
            {
                return this.useInFileName;
            }
            set
            {
                this.useInFileName = value;
                // Setting Checked to a different state raises CheckedChanged. That updates
                // originalUseInFileName and raises UseInFileNameChanged.
                this.chkBoxUseIdentifier.Checked = value;
            }
        }

        /// <summary>
        /// Gets/Sets Caption(ComboBox aption) is setting during intial populate window and any user input captions.
        /// </summary>
        internal string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
                // Goes through SetCmbIdentifierText, so setting the caption from code raises no
                // CaptionOrValueChanged.
                this.SetCmbIdentifierText(this.caption);
            }
        }

        /// <summary>
        /// Gets/Sets Value(TextBox value) is setting during intial populate window and any user input values.
        /// </summary>
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
                // Sets the text box directly. No change event is raised, and the value is not run
                // through the validation in txtIdentifier_Validating.
                this.txtIdentifier.Text = this.value;
            }
        }

        /// <summary>
        /// Gets/Sets whether value will support a pair of text.
        /// </summary>
        public bool IsPairedValueSupported { get; set; }

        /// <summary>
        /// Gets/Sets GroupBox text on AVDocument and TestCaseDocument pages.
        /// </summary>
        internal string GroupBoxText
        {
            get
            {
                return groupBoxText;
            }
            set
            {
                groupBoxText = value;
                this.grpBpxMain.Text = groupBoxText;
            }
        }

        /// <summary>
        /// Gets/Sets GroupBox color on AVDocument and TestCaseDocument pages.
        /// </summary>
        internal System.Drawing.Color GroupBoxColor
        {
            get
            {
                return groupBoxColor;
            }
            set
            {
                groupBoxColor = value;
                this.grpBpxMain.BackColor = value;
            }
        }

        /// <summary>
        /// This method is to set CmbIdentifier caption text.
        /// </summary>
        /// <param name="identifierCaption">Identifier text.</param>
        private void SetCmbIdentifierText(string identifierCaption)
        {
            // Detached while the text is set from code, so no CmdIdentifierChanged runs. That call
            // would raise CaptionOrValueChanged and could call back into this method.
            this.cmbIdentifier.SelectedIndexChanged -= this.cmbIdentifier_SelectedIndexChanged;

            this.cmbIdentifier.Text = identifierCaption;
            this.CaptionModified();
            this.SetText();

            this.cmbIdentifier.SelectedIndexChanged += this.cmbIdentifier_SelectedIndexChanged;

            // Taken after CaptionModified. For an empty or "None" caption the box has just been
            // forced off, so the remembered choice becomes false here.
            this.originalUseInFileName = this.chkBoxUseIdentifier.Checked;
        }

        /// <summary>
        /// This method is to enable/disable value combo box and useinfile name checkbox, depending on the selected ccaption ComboBox.
        /// </summary>
        private void CaptionModified()
        {
            if (!string.IsNullOrEmpty(this.cmbIdentifier.Text) && 
                !this.cmbIdentifier.Text.Equals(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("None"),
                                                StringComparison.OrdinalIgnoreCase))
            {
                this.txtIdentifier.Enabled = true;
                this.chkBoxUseIdentifier.Enabled = true;

                // Detached so that restoring the box neither raises UseInFileNameChanged nor
                // overwrites originalUseInFileName.
                this.chkBoxUseIdentifier.CheckedChanged -= this.chkBoxUseIdentifier_CheckedChanged;
                this.useInFileName = this.chkBoxUseIdentifier.Checked = this.originalUseInFileName;
                this.chkBoxUseIdentifier.CheckedChanged += this.chkBoxUseIdentifier_CheckedChanged;
            }
            else
            {
                this.txtIdentifier.Enabled = false;
                this.chkBoxUseIdentifier.Enabled = false;
                this.chkBoxUseIdentifier.CheckedChanged -= this.chkBoxUseIdentifier_CheckedChanged;
                // originalUseInFileName is left as it is, so typing a real caption again restores
                // the earlier choice through cmbIdentifier_TextChanged.
                this.useInFileName = this.chkBoxUseIdentifier.Checked = false;
                this.chkBoxUseIdentifier.CheckedChanged += this.chkBoxUseIdentifier_CheckedChanged;
                // Removes any highlight left in the caption box.
                this.cmbIdentifier.Select(0, 0);
            }
        }

        /// <summary>
        /// This method is to clear/set value combo box value based on selected of caption combo box.
        /// </summary>
        private void SetText()
        {
            
            if (string.IsNullOrEmpty(this.cmbIdentifier.Text) ||
                this.cmbIdentifier.Text.Equals(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
            {
                // Only the text box is cleared; the value field keeps its previous content.
                this.txtIdentifier.Text = string.Empty;
            }
        }

        /// <summary>
        /// Fire Caption or Value Changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Args.</param>
        protected void RaiseCaptionOrValueChangedEvent(object sender, EventArgs e)
        {
            if (this.CaptionOrValueChanged != null)
            {
                this.CaptionOrValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Fire Use In File Name Changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Args.</param>
        protected void RaiseUseInFileNameChangedEvent(object sender, EventArgs e)
        {
            if (this.UseInFileNameChanged != null)
            {
                this.UseInFileNameChanged(sender, e);
            }
        }

        /// <summary>
        /// This event handler method gets called when a checkbox (chkBoxUseIdentifier) value is changed.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void chkBoxUseIdentifier_CheckedChanged(object sender, EventArgs e)
        {
            // Update the variable for UseInFile member variable everytype the checkbox status are changed
            this.useInFileName = this.originalUseInFileName = this.chkBoxUseIdentifier.Checked;

            this.RaiseUseInFileNameChangedEvent(this, e);
        }

        /// <summary>
        /// This event handler method gets called when the Combo box (cmbIdentifier) loses focus.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void cmbIdentifier_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.cmbIdentifier.Text))
            {
                // Trimmed through SetCmbIdentifierText, so the trim itself raises no event.
                if (this.cmbIdentifier.Text != this.cmbIdentifier.Text.Trim())
                {
                    this.SetCmbIdentifierText(this.cmbIdentifier.Text.Trim());
                }

                // Any casing of "None", e.g. "NONE", is replaced by the resource's own spelling,
                // so the later comparison sees the stored form.
                if (this.cmbIdentifier.Text.Equals(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    this.SetCmbIdentifierText(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("None"));
                }

                // Ordinal and case-sensitive, so a change in case alone counts as a change.
                // Leaving with the caption captured on Enter raises no event.
                if (this.originalCaption != this.cmbIdentifier.Text)
                {
                    this.CmdIdentifierChanged(e);
                }
            }
            else
            {
                // An empty caption always goes through CmdIdentifierChanged, which either turns it
                // into "None" or rejects it.
                this.CmdIdentifierChanged(e);
            }
        }

        /// <summary>
        /// This method gets called after selecting item from Combo box list(cmbIdentifier).
        /// </summary>
        /// <param name="e">Provides event arguments.</param>
        private void CmdIdentifierChanged(EventArgs e)
        {
            // An empty caption passes only when IsEmptyCaptionAllowed; it is then stored as
            // "None", never as empty.
            if (!string.IsNullOrEmpty(this.cmbIdentifier.Text) || this.IsEmptyCaptionAllowed)
            {
                if (string.IsNullOrEmpty(this.cmbIdentifier.Text))
                {
                    this.SetCmbIdentifierText(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("None"));
                }

                // Local variable that hides the field of the same name. It holds the caption as it
                // was before the event handlers ran.
                string originalCaption = this.cmbIdentifier.Text;
                this.caption = this.cmbIdentifier.Text;
                // Raised before CaptionModified and SetText, so handlers see the new caption while
                // the value box and checkbox still have their old state.
                this.RaiseCaptionOrValueChangedEvent(this, e);
                this.CaptionModified();
                this.SetText();

                // A handler may have changed the caption. If it did (ignoring case), focus goes
                // back to the combo box.
                if (!originalCaption.Equals(this.cmbIdentifier.Text, StringComparison.OrdinalIgnoreCase))
                {
                    this.ActiveControl = this.cmbIdentifier;
                }
            }
            else
            {
                MessageBox.Show(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("Identifier_Blank_Message"),
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Rejected: the caption captured on Enter is put back without raising
                // SelectedIndexChanged.
                this.SetCmbIdentifierText(this.originalCaption);
                this.cmbIdentifier.Select();
            }
        }

        /// <summary>
        /// This event handler method gets called when the control gets focus.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void cmbIdentifier_Enter(object sender, EventArgs e)
        {
            // Store the original caption text for comparision when control loses focus
            this.originalCaption = this.cmbIdentifier.Text;
            // No selection is made while the combo box is disabled.
            if (this.cmbIdentifier.Enabled)
            {
                this.cmbIdentifier.SelectAll();
            }
        }

        /// <summary>
        /// This event handler method gets called when the control gets focus.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void txtIdentifier_Enter(object sender, EventArgs e)
        {
            // Store the original value text for comparision when control loses focus
            this.originalValue = this.txtIdentifier.Text;
            this.txtIdentifier.SelectAll();
            // The first click after entering would otherwise place the caret and drop the
            // selection made above. This flag makes that one click select the whole text again.
            this.txtIdentifierActivated = true;
        }

        /// <summary>
        /// This event handler gets called when a user click the 'txtIdentifier' control.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void txtIdentifier_Click(object sender, EventArgs e)
        {
            if (txtIdentifierActivated == true)
            {
                this.SelectTxtIdentifier();
                txtIdentifierActivated = false;
            }
        }

        /// <summary>
        /// This method is to select the txtidentifier text.
        /// </summary>
        private void SelectTxtIdentifier()
        {
            if (!string.IsNullOrEmpty(this.txtIdentifier.Text))
            {
                this.txtIdentifier.Select(0, this.txtIdentifier.Text.Length);                
            }
        }

        /// <summary>
        /// This event handler method gets called to select the text of cmbIdentifier.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void cmbIdentifier_Click(object sender, EventArgs e)
        {
            // Reselects only when part of the text is already selected, keeping the highlight from
            // Enter after a click.
            if (this.cmbIdentifier.SelectionLength > 0 && this.cmbIdentifier.Enabled)
            {
                this.cmbIdentifier.SelectAll();
            }
        }

        /// <summary>
        /// This event handler method gets called when a user presses any key in key board.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void txtIdentifier_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Also wired to the caption combo box, so both fields accept the same characters.
            // Setting Handled discards the key.
            if (!Ralsanex.FastReporter.Common.Utilities.ValidateSpecialCharactersForIdentifiers(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This event handler method gets called after after selecting item from Combo box list(cmbIdentifier).
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void cmbIdentifier_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CmdIdentifierChanged(e);
        }

        /// <summary>
        /// This method gets called when an user clicks dropdown button.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void cmbIdentifier_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt on every drop-down. A typed caption that is not in
            // identifierList (ignoring case) is put first, so it stays selectable.
            this.cmbIdentifier.Items.Clear();

            if (this.cmbIdentifier.Text != null &&
                !string.IsNullOrEmpty(this.cmbIdentifier.Text.Trim()) &&
                !this.identifierList.Contains(this.cmbIdentifier.Text.Trim(), StringComparer.OrdinalIgnoreCase))
            {
                this.cmbIdentifier.Items.Add(this.cmbIdentifier.Text.Trim());
            }

            this.cmbIdentifier.Items.AddRange(this.identifierList.ToArray());
        }

        /// <summary>
        /// This event handler method gets called when text modified in cmbIdentifier.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void cmbIdentifier_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so typing "None" disables the value box and clears the
            // checkbox at once.
            this.CaptionModified();       
        }

        /// <summary>
        /// This event handler method gets called when txtIdentifier is validated.
        /// </summary>
        /// <param name="sender">Indicates sender control.</param>
        /// <param name="e">Provides event arguments.</param>
        private void txtIdentifier_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string pairedValue = this.txtIdentifier.Text;

            bool isValuedChanged = false;

            // A semicolon is treated as the pair separator only when pairs are supported.
            // Otherwise the text goes to the plain branch unchanged apart from trimming.
            if (this.IsPairedValueSupported && pairedValue.Contains(';')) // Check with this identifier is supporting paired values, sans support, semicolon is an invalid character.
            {
                string normalizedPairedValue;
                if (Ralsanex.FastReporter.Loopback.Classes.Utils.IsValidPairedIdentifierValue(pairedValue, out normalizedPairedValue))
                {
                    isValuedChanged = true;
                    // The normalised form replaces what was typed before it is stored in value.
                    this.txtIdentifier.Text = normalizedPairedValue;
                }
                else // Paired value invalid for one reason or another, cancel validation event.
                {
                    MessageBox.Show(Ralsanex.FastReporter.Loopback.Properties.Resources.Message_InvalidIdentifierFormat, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                }
            }
            else
            {
                isValuedChanged = true;
                // Only leading white space is removed, e.g. "  AB " becomes "AB ".
                this.txtIdentifier.Text = this.txtIdentifier.Text.TrimStart();
            }

            // Every successful validation stores the value and raises CaptionOrValueChanged, even
            // when the text is the same as on Enter.
            if (isValuedChanged == true)
            {
                this.value = this.txtIdentifier.Text;
                this.RaiseCaptionOrValueChangedEvent(this, e);
                this.txtIdentifier.Select(0, 0);                
            }
            else
            {
                // Reached only after a rejected pair. e.Cancel already keeps focus here, and the
                // invalid text is replaced by the value captured on Enter.
                this.txtIdentifier.Text = this.originalValue;
                this.ActiveControl = this.txtIdentifier;
                this.SelectTxtIdentifier();
            }
        }

        /// <summary>
        /// This method gets called while navigating from pages.
        /// </summary>
        /// <param name="editable">Property indicates base identifier controls enabled or not.</param>
        /// <param name="docType">Property indicates current document is AV or testcase document.</param>
        /// <param name="isCaptionEditable">Property to specify whether caption control is editable.</param>
        public virtual void SetEditable(bool editable, Ralsanex.FastReporter.Loopback.Classes.DocumentationType docType, bool isCaptionEditable)
        {
            if (docType == Ralsanex.FastReporter.Loopback.Classes.DocumentationType.New)
            {
                // Value and checkbox follow editable only while a real caption is shown; with an
                // empty or "None" caption they stay disabled.
                if (!string.IsNullOrEmpty(this.cmbIdentifier.Text) &&
                    !this.cmbIdentifier.Text.Equals(Ralsanex.FastReporter.Loopback.Classes.ServiceRepository.CommonResourceManager.GetString("None"),
                                                    StringComparison.OrdinalIgnoreCase))
                {
                    this.txtIdentifier.Enabled = editable;
                    this.chkBoxUseIdentifier.Enabled = editable;
                }
                else
                {
                    this.txtIdentifier.Enabled = false;
                    this.chkBoxUseIdentifier.Enabled = false;
                }

                // The caption can be changed only when the page is editable and the caller allows
                // caption edits.
                this.cmbIdentifier.Enabled = editable && isCaptionEditable;
            }
            else
            {
                this.txtIdentifier.Enabled = false;
                this.cmbIdentifier.Enabled = false;
                // For other documentation types only the checkbox is usable, whatever editable
                // says.
                this.chkBoxUseIdentifier.Enabled = true;
            }
        }
    }
}
