/*
 * Pairs a caption (a checkbox or a plain label) with an editable combo box and a unit label, and
 * tracks whether the user has changed the field's value. Most property setters store the value in
 * a backing field and also push it to the matching child control, so reading a property usually
 * returns the stored value rather than the live control state. Edits pass through a fixed
 * sequence: Enter records PreviousComboBoxText, KeyPress filters characters by
 * ComboBoxValidationType, Leave reformats the text, and Validating checks for empty input and
 * range through IsValidated and GetValueForValidation. When validation fails, Validating shows a
 * message box and restores the previous text. Validated and the change handlers call
 * OnFieldModified, and the control listens to its own ValueChanged event to set FieldModified.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using System.Linq;

namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    public partial class JobValidatorFieldControl : UserControl
    {
        /// <summary>
        /// Define the CheckBox control's visible property.
        /// </summary>
        private bool checkBoxControlVisible = true;
        /// <summary>
        /// Chooses which of the two caption controls receives visibility, text and size changes. It
        /// starts as CheckBox, the first member of the enum.
        /// </summary>
        private CheckBoxStyle checkBoxControlCheckBoxStyle;
        /// <summary>
        /// Define the check box control's default size.
        /// </summary>
        private Size checkBoxControlSize = new Size(100, 23);
        /// <summary>
        /// Kept in step with the checkbox by both the CheckBoxControlChecked setter and the
        /// checkbox's CheckedChanged handler, which calls that setter.
        /// </summary>
        private bool checkBoxControlChecked;
        /// <summary>
        /// Define the CheckBOx control's text property.
        /// </summary>
        private string checkBoxControlText = "comboBox1";
        /// <summary>
        /// Define is the field value  to be modified or not.
        /// </summary>
        private bool fieldModified = false;
        /// <summary>
        ///  Define empty value is allow or not.
        /// </summary>
        private bool allowEmptyValue = true;
        /// <summary>
        /// Set only through LabelRequiredFieldVisible, and also read by ComboTextBoxJobValues to
        /// decide whether the "*" marker may be shown.
        /// </summary>
        private bool labelRequiredFieldVisible = false;
        /// <summary>
        /// Define the label required field text.
        /// Just for * if zone count is greater than 1.
        /// </summary>
        private string labelRequiredFieldText = "";
        /// <summary>
        /// CheckBox shows checkBoxControlName as the caption; TextBox hides it and shows
        /// labelControlName instead.
        /// </summary>
        public enum CheckBoxStyle { CheckBox, TextBox }

        #region Combo Box define varibles

        /// <summary>
        /// Define the combox box is visible or not,if this is false,only the control that checkbox or label left.
        /// </summary>
        private bool comboBoxJobVisible = true;
        /// <summary>
        /// Define the combobox control is multiple selected
        /// </summary>
        public bool ComboBoxMultipleValueVisible { get; set; }
        /// <summary>
        /// Define the Drop down list style.
        /// Default style:DropDown.
        /// </summary>
        private ComboBoxStyle comboBoxJobDropDownStyle = ComboBoxStyle.DropDown;
        /// <summary>
        /// Holds the same list reference that ComboTextBoxJobValues passes on to
        /// ComboBoxJobDataSource.
        /// </summary>
        private List<string> comboBoxJobValues = new List<string>();
        private Size comboBoxJobSize = new Size(125, 23);
        private string comboBoxJobDisplayMember = string.Empty;
        private string comboBoxJobValueMember = string.Empty;
        /// <summary>
        /// Matches the MaxLength that the constructor applies to the combo box.
        /// </summary>
        private int comboBoxJobMaxLength = 10;
        private List<string> comboBoxJobDataSource;
        /// <summary>
        /// Last item seen by the SelectedIndexChanged handler, used to tell a real change of
        /// selection from a repeat of the same item.
        /// </summary>
        private object comboBoxJobSelectedItem;
        /// <summary>
        /// Written by the ComboBoxText setter, but the getter reads the combo box's live text
        /// instead, so this copy is never read back.
        /// </summary>
        private string comboBoxText;
        /// <summary>
        /// Integer and Double get character filtering in KeyPress; Integer, Double and
        /// DoubleWithText get range checks in IsValidated. None, DoubleWithText and Backscatter use
        /// the identifier character check in KeyPress, and None and Backscatter get no range check.
        /// </summary>
        public enum ValidationType { None, Integer, Double, DoubleWithText, /* the iOLM plug-in (157) */ Backscatter = 4 }
        #endregion
      
        #region Label Unit define varibles
        private bool labelUnitControlVisible = true;
        private string labelUnitControlText = "km";
        private Size labelUnitControlSize = new Size(20, 10);
        /// <summary>
        /// When true, KeyPress swallows typed characters, KeyDown swallows Delete, and the combo
        /// box receives an empty context menu.
        /// </summary>
        private bool isReadOnly;
        #endregion
        /// <summary>
        /// InitializeComponent must run first because every later line uses child controls that it
        /// creates. ComboBoxApplyValidation starts false, so Validating does nothing until a caller
        /// turns it on.
        /// </summary>
        public JobValidatorFieldControl()
        {
            InitializeComponent();
            this.labelUnitControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.ComboBoxMultipleValueVisible = true;
            this.checkBoxControlName.Checked = true;
            this.labelControlName.Visible = false;
            this.labelUnitControl.Visible = true;
            this.labelRequiredFieldControl.Visible = false;
            this.comboBoxJobControl.Size = new System.Drawing.Size(125, 23);
            this.comboBoxJobControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxJobControl.MaxLength = 10;
            ComboBoxApplyValidation = false;
            this.IsComboboxEnableByCheckbox = true;
            this.labelUnitControl.Focus();
            comboBoxJobControl.TextUpdate += new System.EventHandler(ComboBoxJobControl_TextUpdate);
            // Subscribed here, before any outside code can attach a handler, so marking
            // FieldModified is the first thing that happens whenever OnFieldModified raises
            // ValueChanged.
            this.ValueChanged += new System.EventHandler(JobValidatorFieldControl_ValueChanged);
        }

        #region Events

        /// <summary>
        /// Each of these public events that the control raises passes the control itself as sender,
        /// not the inner child control.
        /// </summary>
        public event EventHandler CheckedChanged;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler ControlKeyPress;
        public event EventHandler ComboValidating;
        public event EventHandler ComboLeave;
        public event EventHandler ValueChanged;

        /// <summary>
        /// Set to true by the internal ValueChanged handler. Nothing in this control sets it back
        /// to false, so a caller that wants to detect later edits must clear it itself.
        /// </summary>
        public bool FieldModified
        {
            get
            {
                return this.fieldModified;
            }
            set
            {
                this.fieldModified = value;
            }
        }

        /// <summary>
        /// When true, Validating keeps unparsable text that matches the text on entry without an
        /// error, a general exception restores the previous text without cancelling focus change, a
        /// single click selects all the text, and a double click clears it.
        /// </summary>
        public bool SupportSemiColon { get; set; }

        /// <summary>
        /// Handling value changed for combotextbox.
        /// </summary>
        public void OnFieldModified(object sender, System.EventArgs e)
        {
            // The internal JobValidatorFieldControl_ValueChanged handler is the first subscriber,
            // so FieldModified becomes true before outside handlers run.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }


        /// <summary>
        /// Every route to a "modified" state goes through OnFieldModified and lands here.
        /// </summary>
        private void JobValidatorFieldControl_ValueChanged(object sender, EventArgs e)
        {
            FieldModified = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get and Set whether key press validation is applied.
        /// </summary>
        public bool ValidateKeyPressEvent { get; set; } = true;

        /// <summary>
        /// Get and Set whether an empty value is allowed.
        /// </summary>
        public bool AllowEmptyValue
        {
            // Read only by Validating, and only while ComboBoxApplyValidation is true; otherwise
            // empty text is never rejected.
            get
            {
                return allowEmptyValue;
            }
            set
            {
                allowEmptyValue = value;
            }
        }

        /// <summary>
        /// Get and Set whether the checkbox enables or disables the combobox.
        /// </summary>
        public bool IsComboboxEnableByCheckbox { get; set; } = true;

        /// <summary>
        /// Get and Set whether a checkbox change marks the value as modified.
        /// </summary>
        public bool ValueModified { get; set; } = true;

        #region CheckBoxLabelControl

        /// <summary>
        /// Getset CheckBoxLabel Control visible
        /// </summary>
        public bool CheckBoxLabelControlVisible
        {
            get
            {
                return checkBoxControlVisible;
            }
            set
            {
                checkBoxControlVisible = value;
                // When the caption is shown, only the control that matches
                // CheckBoxControlCheckBoxStyle becomes visible. When it is hidden, both caption
                // controls are hidden.
                if (checkBoxControlVisible)
                {
                    if (checkBoxControlCheckBoxStyle == CheckBoxStyle.CheckBox)
                    {
                        checkBoxControlName.Visible = true;
                        labelControlName.Visible = false;
                    }
                    else
                    {
                        labelControlName.Visible = true;
                        checkBoxControlName.Visible = false;
                    }
                }
                else
                {
                    checkBoxControlName.Visible = this.checkBoxControlVisible;
                    labelControlName.Visible = checkBoxControlVisible;
                }
            }
        }

         /// <summary>
        /// Get ser checkbox control check box style 
        /// </summary>
        public CheckBoxStyle CheckBoxControlCheckBoxStyle
        {
            get
            {
                return checkBoxControlCheckBoxStyle;
            }
            set
            {
                checkBoxControlCheckBoxStyle = value;
                // Resets the visible caption's text to a fixed placeholder and ignores
                // CheckBoxLabelControlVisible, so set the style first and then the text and
                // visibility, or the placeholder and a visible caption will win.
                if (checkBoxControlCheckBoxStyle == CheckBoxStyle.CheckBox)
                {
                    checkBoxControlName.Visible = true;
                    checkBoxControlName.Text = "comboBox1";
                    
                    labelControlName.Visible = false;
                }
                else
                {
                    labelControlName.Visible = true;
                    labelControlName.Text = "label1";
                    checkBoxControlName.Visible = false;
                }
            }
        }
       
        /// <summary>
        /// GEt aSet Checkbox Control Size
        /// </summary>
        public Size CheckBoxLabelControlSize
        {
            get
            {

                return checkBoxControlSize;
            }
            set
            {
                this.checkBoxControlSize = value;
                // Applies only to the caption for the current style. The stored size is not copied
                // over if the style is switched later.
                if (checkBoxControlCheckBoxStyle == CheckBoxStyle.CheckBox)
                {
                    checkBoxControlName.Size = checkBoxControlSize;
                }
                else
                {
                    labelControlName.Size = checkBoxControlSize;
                }
            }
        }
        /// <summary>
        /// Get and Set Checkbox control text
        /// </summary>
        public string CheckBoxLabelControlText
        {
            get
            {
                return checkBoxControlText;
            }
            set
            {
                checkBoxControlText = value;
                // Like the size, the text reaches only the current caption control. The other
                // control keeps its old text until this property is set again.
                if (checkBoxControlCheckBoxStyle == CheckBoxStyle.CheckBox)
                {
                    checkBoxControlName.Text = checkBoxControlText;
                }
                else
                {
                    labelControlName.Text = checkBoxControlText;
                }
            }
        }
        /// <summary>
        /// Get and set Checkbox Control checked.
        /// </summary>
        public bool CheckBoxControlChecked
        {
            get
            {
                return checkBoxControlChecked;
            }
            set
            {
                // The checkbox's CheckedChanged handler calls back into this setter, so the combo
                // box's Enabled state follows both code-driven and user toggles while
                // IsComboboxEnableByCheckbox is true.
                checkBoxControlChecked = value;
                this.checkBoxControlName.Checked = checkBoxControlChecked;
                if (IsComboboxEnableByCheckbox)
                {
                    if (this.checkBoxControlName.Checked)
                    {
                        this.comboBoxJobControl.Enabled = true;
                    }
                    else
                    {
                        this.comboBoxJobControl.Enabled = false;
                    }
                }
            }
        }

        #endregion

        #region LabelRequiredFiled

        /// <summary>
        /// Get and Set RequiredField Lable
        /// </summary>
        public bool LabelRequiredFieldVisible
        {
            get
            {
                return labelRequiredFieldVisible;
            }
            set
            {
                // Changes visibility only. The "*" text itself is chosen by ComboTextBoxJobValues
                // or set through LabelRequiredFieldText.
                labelRequiredFieldVisible = value;
                labelRequiredFieldControl.Visible = labelRequiredFieldVisible;
            }
        }
        /// <summary>
        /// Get anad Set required field text.
        /// </summary>
        public string LabelRequiredFieldText
        {
            get
            {
                return labelRequiredFieldText;
            }
            set
            {
                labelRequiredFieldText = value;
                labelRequiredFieldControl.Text = labelRequiredFieldText;
            }
        }

        #endregion

        #region ComboTextBox for Job

        /// <summary>
        /// Get Set Combobox is visible
        /// </summary>
        public bool ComboTextBoxJobVisible
        {
            get
            {
                return comboBoxJobVisible;
            }
            set
            {
                comboBoxJobVisible = value;
                comboBoxJobControl.Visible = comboBoxJobVisible;
            }
        }

        

        /// <summary>
        /// Get and Set combobox job values
        /// </summary>
        public List<string> ComboTextBoxJobValues
        {
            get
            {
                return comboBoxJobValues;
            }
            set
            {
                // The same list becomes the data source, which clears the combo box, refills it
                // and selects the first item.
                comboBoxJobValues = value;
                ComboBoxJobDataSource = comboBoxJobValues;
                if (comboBoxJobValues != null && comboBoxJobValues.Count > 0)
                {
                    // With the marker enabled, ["1","2"] shows "*" and ["1"] shows empty text. A
                    // null or empty list skips this block and leaves the marker unchanged.
                    if (LabelRequiredFieldVisible)
                    {
                        labelRequiredFieldControl.Visible = true;
                        if (comboBoxJobValues.Count() > 1)
                        {
                            labelRequiredFieldControl.Text = "*";
                        }
                        else
                        {
                            labelRequiredFieldControl.Text = "";
                        }
                    }
                    else 
                    {
                        labelRequiredFieldControl.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Get and Set if the combobox enabled.
        /// </summary>
        public bool IsComboBoxEnabled
        {
            get
            {
                return comboBoxJobControl.Enabled;
            }
            set
            {
                // Reads and writes the live control, so the result reflects any disabling caused
                // by the checkbox link.
                comboBoxJobControl.Enabled = value;
            }
        }
        /// <summary>
        /// Get and Set Combobox Drop down style.
        /// </summary>
        public ComboBoxStyle ComboBoxJobDropDownStyle
        {
            get
            {
                return comboBoxJobDropDownStyle;
            }
            set
            {
                comboBoxJobDropDownStyle = value;
                comboBoxJobControl.DropDownStyle = comboBoxJobDropDownStyle;
            }
        }
        /// <summary>
        /// Get and set Combobox default size.
        /// </summary>
        public Size ComboTextBoxJobSize
        {
            get
            {
                return comboBoxJobSize;
            }
            set
            {
                comboBoxJobSize = value;
                comboBoxJobControl.Size = comboBoxJobSize;
            }
        }
        /// <summary>
        /// Get and set Combobox data source.
        /// </summary>
        public List<string> ComboBoxJobDataSource
        {
            get
            {
                return comboBoxJobDataSource;
            }
            set
            {
                // Clears the items and text even when the new value is null or empty, which leaves
                // an empty combo box.
                this.comboBoxJobDataSource = value;
                this.comboBoxJobControl.Items.Clear();
                this.comboBoxJobControl.Text = string.Empty;
                if (comboBoxJobDataSource != null && comboBoxJobDataSource.Count > 0)
                {
                    // The items are a copy made at assignment time, so later changes to the list
                    // do not show up. Selecting index 0 raises SelectedIndexChanged, which stores
                    // the item and re-raises the public event. That counts as a modification only
                    // when the combo box has focus.
                    this.comboBoxJobControl.Items.AddRange(comboBoxJobDataSource.ToArray());
                    this.comboBoxJobControl.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Get and Set Combobox Display member.
        /// </summary>
        public string ComboBoxJobDisplayMember
        {
            get
            {
                return this.comboBoxJobDisplayMember;
            }
            set
            {
                this.comboBoxJobDisplayMember = value;
                this.comboBoxJobControl.DisplayMember = comboBoxJobDisplayMember;
            }
        }
        /// <summary>
        /// Get and Set Combobox Control's values member
        /// </summary>
        public string ComboBoxJobValueMember
        {
            get
            {
                return this.comboBoxJobValueMember;
            }
            set
            {
                this.comboBoxJobValueMember = value;
                this.comboBoxJobControl.ValueMember = comboBoxJobValueMember;
            }
        }
        /// <summary>
        /// get and set combobox control's maxlength.
        /// </summary>
        public int ComboBoxJobMaxLength
        {
            get
            {
                return comboBoxJobMaxLength;
            }
            set
            {
                comboBoxJobMaxLength = value;
                comboBoxJobControl.MaxLength = comboBoxJobMaxLength;
            }
        }
        /// <summary>
        /// Get and Set ComboBox Selected item
        /// </summary>
        public object ComboBoxJobSelectedItem
        {
            get
            {
                return comboBoxJobSelectedItem;
            }
            set
            {
                comboBoxJobSelectedItem = value;
                // Setting SelectedItem on the control can raise SelectedIndexChanged, which in
                // turn assigns this property again with the control's own item.
                comboBoxJobControl.SelectedItem = comboBoxJobSelectedItem;
            }
        }
        /// <summary>
        /// Master switch for Validating. The constructor sets it to false, so no empty, range or
        /// format check runs until a caller enables it.
        /// </summary>
        public bool ComboBoxApplyValidation
        {
            get;
            set;
        }
        public ValidationType ComboBoxValidationType
        {
            get;
            set;
        }
        /// <summary>
        /// Read by GetValueForValidation through ToString, or through Convert.ToInt32 when the text
        /// ends in µs. For that unit the value is divided by 1000 with integer division, so a
        /// stored 1500 is shown and checked as 1.
        /// </summary>
        public object ComboBoxMinValue
        {
            get;
            set;
        }
        public object ComboBoxMaxValue
        {
            get;
            set;
        }

        /// <summary>
        /// Get and Set ComboBoxControl Text.
        /// </summary>
        public string ComboBoxText
        {
            // The getter returns the live text. The setter writes to the control only when the
            // text differs ignoring case, so assigning "KM" over "km" leaves the control and its
            // TextChanged event untouched.
            get
            {
                return comboBoxJobControl.Text;
            }
            set
            {
                comboBoxText = value;
                if (comboBoxJobControl.Text.ToLowerInvariant() != value.ToLowerInvariant())
                {
                    comboBoxJobControl.Text = value;
                }
            }
        }

        /// <summary>
        /// Captured on Enter. Failed validation restores this text, and Validated compares against
        /// it to decide whether the value changed.
        /// </summary>
        private string PreviousComboBoxText
        {
            get;
            set;
        }

        /// <summary>
        /// This property and the three below it are overwritten by each call to
        /// GetValueForValidation. IsValidated uses them as bounds and in its messages.
        /// </summary>
        private string DefaultMaxUnit
        {
            get;
            set;
        }

        private string DefaultMinUnit
        {
            get;
            set;
        }

        private string DisplayMaxValue
        {
            get;
            set;
        }

        private string DisplayMinValue
        {
            get;
            set;
        }

        /// <summary>
        /// A .NET numeric format string applied to the text as a decimal in Leave and Validating,
        /// and to the bounds in range messages. With "0.00", the text "3.1" becomes "3.10".
        /// </summary>
        public string DistanceAndLengthPrecisionValue
        {
            get;
            set;
        }

        /// <summary>
        /// Must hold an integer string. KeyUp converts it on every key release and compares it with
        /// KeyEventArgs.KeyValue.
        /// </summary>
        public string KeyCharInvalid
        {
            get;
            set;
        }
        #endregion

        #region LabelUnitControl

        /// <summary>
        /// Get and Set LabelUnitControlVisible
        /// </summary>
        public bool LabelUnitControlVisible
        {
            get
            {
                return labelUnitControlVisible;
            }
            set
            {
                labelUnitControlVisible = value;
                labelUnitControl.Visible = labelUnitControlVisible;
            }
        }
        /// <summary>
        /// Get and Set LabelUnitControl text.
        /// </summary>
        public string LabelUnitControlText
        {
            get
            {
                return labelUnitControlText;
            }
            set
            {
                labelUnitControlText = value;
                labelUnitControl.Text = labelUnitControlText;
            }
        }
        /// <summary>
        /// Get And Set Control's size
        /// </summary>
        public Size LabelUnitControlSize
        {
            get
            {
                return labelUnitControlSize;
            }
            set
            {
                labelUnitControlSize = value;
                labelUnitControl.Size = labelUnitControlSize;
            }
        }
        #endregion

        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                // An empty ContextMenu replaces the default edit menu, so its cut and paste
                // commands are gone while read-only. Null restores the default menu.
                if (value)
                {
                    comboBoxJobControl.ContextMenu = new ContextMenu();
                }
                else
                {
                    comboBoxJobControl.ContextMenu = null;
                }
                isReadOnly = value;
            }
        }

        #endregion

        #region ClassMethods

        #region EventHadlers
        /// <summary>
        /// ComboBoxTextUpdate
        /// </summary>
        private void ComboBoxJobControl_TextUpdate(object sender, System.EventArgs e)
        {
            // Counts only edits made while the combo box has focus, so text set by code does not
            // mark the field modified.
            if (this.comboBoxJobControl.Focused)
            {
                OnFieldModified(sender,e);
            }
        }

        private void comboBoxJobControl_SelectedIndexChanged(object sender,
            System.EventArgs e)
        {

            // The first focused selection is only recorded. A later focused selection whose string
            // differs from the stored item raises ValueChanged. For example, with "A" stored,
            // picking "B" marks the field modified, while picking "A" again does not.
            Control control = (sender as ComboBox);
            if (control.Focused)
            {
                if (comboBoxJobSelectedItem == null)
                {
                    comboBoxJobSelectedItem = ((ComboBox)sender).SelectedItem;
                }
                else if (ComboBoxJobSelectedItem.ToString() != Convert.ToString(((ComboBox)sender).SelectedItem))
                {
                    OnFieldModified(sender, e);
                }
            }

            // Runs whether or not the box has focus, so a selection made by code also refreshes
            // the stored item and raises the public event.
            ComboBoxJobSelectedItem = ((ComboBox)sender).SelectedItem;
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(this, e);
            }
        }

        /// <summary>
        /// On checkBox is Modified.
        /// </summary>
        private void checkBoxControlName_CheckedChanged(object sender, System.EventArgs e)
        {
            // Syncs the stored state and the combo box's Enabled state first, then raises
            // CheckedChanged. The field is marked modified only when ValueModified is true and the
            // checkbox has focus, which means a user click.
            CheckBoxControlChecked = ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked;
            if (this.CheckedChanged != null)
            {
                this.CheckedChanged(this, e);
            }

            if (ValueModified)
            {
                if (this.checkBoxControlName.Focused)
                {
                    OnFieldModified(sender, e);
                }
            }
        }

        private void comboBoxJobControl_KeyPress(object sender,
                System.Windows.Forms.KeyPressEventArgs e)
        {
            // Turning off ValidateKeyPressEvent skips both the filters and the read-only block on
            // typed characters.
            if (this.ValidateKeyPressEvent)
            {
                if (isReadOnly)
                {
                    e.Handled = true;
                }
                else
                {
                    if (ComboBoxValidationType == ValidationType.Double)
                    {
                        // The separator and the negative sign come from the current culture, so in
                        // en-US "." and "-" are allowed and in de-DE "," is allowed. Each may
                        // appear only once anywhere in the text. Typing "." into "1.5" is
                        // swallowed.
                        char separator = Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                        char negative = Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NegativeSign);
                        // Allows for integers and decimal separator
                        if (!char.IsControl(e.KeyChar)
                            && !char.IsDigit(e.KeyChar)
                            && e.KeyChar != separator
                            && e.KeyChar != negative)
                        {
                            e.Handled = true;
                        }
                        // Checks to see if the decimal separator has been pressed one time
                        // remove it to stop multiple clicks of decimal separator
                        if (e.KeyChar == separator
                            && (sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Text.IndexOf(separator) > -1)
                        {
                            e.Handled = true;
                        }
                        if (e.KeyChar == negative
                            && (sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Text.IndexOf(negative) > -1)
                        {
                            e.Handled = true;
                        }
                    }
                    else if (ComboBoxValidationType == ValidationType.Integer)
                    {
                        // Digits and control keys such as Backspace only. No negative sign is
                        // accepted here, so negative integers cannot be typed.
                        if (!char.IsControl(e.KeyChar)
                            && !char.IsDigit(e.KeyChar))
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Every type other than Double and Integer, including DoubleWithText,
                        // checks each single character with
                        // Utilities.ValidateSpecialCharactersForIdentifiers.
                        string key = e.KeyChar.ToString();
                        if (!Utilities.ValidateSpecialCharactersForIdentifiers(key))
                        {
                            e.Handled = true;
                        }
                    }
                }
            }            
        }

        private void comboBoxJobControl_Validating(object sender, CancelEventArgs e)
        {
            // Starts as not cancelled, so when ApplyValidation is off, focus always moves on.
            e.Cancel = false;
            if (ComboBoxApplyValidation)
            {
                #region Validations
                try
                {
                    // Empty or whitespace-only text is rejected first. The control's Tag is used
                    // as the field name in the message, and the text reverts to what it was on
                    // Enter.
                    if (!AllowEmptyValue && String.IsNullOrEmpty(comboBoxJobControl.Text.Trim()))
                    {
                        e.Cancel = true;
                        MessageBox.Show(string.Format("{0} {1}", this.Tag, Resources.Message_CanNotBeEmpty),
                            System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                    else if (IsValidated(e))
                    {
                        // IsValidated also returns true on its out-of-range path after restoring
                        // the previous text, so this branch then re-stores, and reformats if a
                        // precision is set, the restored text.
                        if (!String.IsNullOrEmpty(DistanceAndLengthPrecisionValue))
                        {
                            string newValue = Convert.ToDecimal(this.comboBoxJobControl.Text).ToString(DistanceAndLengthPrecisionValue);
                            this.comboBoxJobControl.Text = newValue;
                            ComboBoxText = this.comboBoxJobControl.Text;
                        }
                        else
                        {
                            ComboBoxText = this.comboBoxJobControl.Text;
                        }
                    }
                }
                catch (InvalidCastException)
                {
                    // Shows the current display bounds and units that GetValueForValidation
                    // computed during this validation.
                    e.Cancel = true;
                    MessageBox.Show(string.Format(Resources.ComboBoxCastingException,
                        this.Tag != null ? this.Tag.ToString() : "ComboBoxControl", DisplayMinValue + " " + DefaultMinUnit,
                        DisplayMaxValue + " " + DefaultMaxUnit), System.Windows.Forms.Application.ProductName, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.comboBoxJobControl.Text = PreviousComboBoxText;
                }
                catch (Exception)
                {
                    // Any other exception ends up here, for example a FormatException from
                    // converting the text to decimal or from converting an empty bound. With
                    // SupportSemiColon, the text reverts quietly and focus is still allowed to
                    // move on.
                    if (SupportSemiColon != true)
                    {
                        MessageBox.Show(string.Format(Resources.ComboBoxInvalidaValue,
                            this.Tag != null ? this.Tag.ToString() : "ComboBoxControl"),
                            System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                        e.Cancel = true;
                    }
                    else
                    {
                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                }
                #endregion
            }
        }

        private void comboBoxJobControl_Validated(object sender, EventArgs e)
        {
            // Runs only if Validating did not cancel. Typing "12" over an entry value of "10"
            // raises ValueChanged, and leaving "10" unchanged does not.
            if (PreviousComboBoxText != null && ComboBoxText != null && PreviousComboBoxText != ComboBoxText)
            {
                OnFieldModified(sender, e);
            }
        }

        private bool IsValidated(System.ComponentModel.CancelEventArgs e)
        {
            // Stays true on both the pass path and the cancel paths. It becomes false only when
            // the text cannot be parsed, SupportSemiColon is on and the text still equals the
            // entry text.
            bool isvalidated = true;
            string valueToValidate = GetValueForValidation(comboBoxJobControl.Text);
            if (ComboBoxValidationType == ValidationType.Integer)
            {
                // Both bounds must be set for the Integer and Double types. A null bound becomes
                // string.Empty, and converting it throws, which Validating reports as an invalid
                // value.
                int minInt = Convert.ToInt32(DisplayMinValue);
                int maxInt = Convert.ToInt32(DisplayMaxValue);
                int value = -1;
                if (int.TryParse(valueToValidate, out value))
                {
                    // Inclusive range: with bounds 0 and 100, "100" passes and "150" is rejected,
                    // and the text reverts to its value on entry.
                    if (value > maxInt || value < minInt)
                    {
                        //Cancel Event.
                        e.Cancel = true;

                        //Show error message.
                        MessageBox.Show(string.Format(Resources.NewComboValueOutofRange,
                            this.Tag != null ? this.Tag.ToString() : "ComboBoxControl",
                            minInt.ToString(DistanceAndLengthPrecisionValue) + " " + DefaultMinUnit,
                            maxInt.ToString(DistanceAndLengthPrecisionValue) + " " + DefaultMaxUnit),
                            System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                }
                else
                {
                    // Unparsable text, such as a semicolon-separated list, is rejected outright
                    // unless SupportSemiColon is on. In that case it is accepted only when it
                    // equals the text on entry.
                    if (SupportSemiColon != true)
                    {
                        //Cancel Event.
                        e.Cancel = true;

                        //Show error message.
                        MessageBox.Show(Resources.InvalidInput, 
                            System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                    else if (PreviousComboBoxText != this.comboBoxJobControl.Text)
                    {
                        //Cancel Event.
                        e.Cancel = true;

                        //Show error message.
                        MessageBox.Show(Resources.InvalidInput,
                            System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                    else
                    {
                        isvalidated = false;
                    }
                }
            }
            else if (ComboBoxValidationType == ValidationType.Double ||
                ComboBoxValidationType == ValidationType.DoubleWithText)
            {
                // Shares the Integer branch's rules, but parses with double. DoubleWithText values
                // arrive here with their unit suffix already removed by GetValueForValidation.
                double minDouble = Convert.ToDouble(DisplayMinValue);
                double maxDouble = Convert.ToDouble(DisplayMaxValue);
                double value = double.NaN;
                if (double.TryParse(valueToValidate, out value))
                {
                    if (value > maxDouble || value < minDouble)
                    {
                        //Cancel Event.
                        e.Cancel = true;

                        //Show error message.
                        MessageBox.Show(string.Format(Resources.NewComboValueOutofRange,
                            this.Tag != null ? this.Tag.ToString() : "ComboBoxControl",
                            minDouble.ToString(DistanceAndLengthPrecisionValue) + " " + DefaultMinUnit,
                            maxDouble.ToString(DistanceAndLengthPrecisionValue) + " " + DefaultMaxUnit),
                            System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                }
                else
                {
                    if (SupportSemiColon != true)
                    {
                        //Cancel Event.
                        e.Cancel = true;

                        //Show error message.
                        MessageBox.Show(Resources.InvalidInput, System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                    else if (PreviousComboBoxText != this.comboBoxJobControl.Text)
                    {
                        //Cancel Event.
                        e.Cancel = true;

                        //Show error message.
                        MessageBox.Show(Resources.InvalidInput, System.Windows.Forms.Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        this.comboBoxJobControl.Text = PreviousComboBoxText;
                    }
                    else
                    {
                        isvalidated = false;
                    }
                }
            }

            return isvalidated;
        }

        public string GetValueForValidation(string value)
        {
            string valueForvalidation;
            // "µs" is checked before "ns" anywhere in the text, and then the last two characters
            // are dropped. "2.5µs" becomes "2.5" and is compared with bounds divided by 1000, so
            // bounds 100 and 10000 become 0 and 10.
            if (ValidationType.DoubleWithText == ComboBoxValidationType && value.Contains("µs"))
            {
                valueForvalidation = value.Substring(0, value.Length - 2);
                DefaultMaxUnit = "µs";
                DefaultMinUnit = "µs";
                DisplayMaxValue = ComboBoxMaxValue == null ? string.Empty : (Convert.ToInt32(ComboBoxMaxValue) / 1000).ToString();
                DisplayMinValue = ComboBoxMinValue == null ? string.Empty : (Convert.ToInt32(ComboBoxMinValue) / 1000).ToString();
            }
            else if (ValidationType.DoubleWithText == ComboBoxValidationType && value.Contains("ns"))
            {
                // Nanoseconds use the stored bounds unchanged, so "500ns" with bounds 100 and
                // 10000 is checked as 500 against 100 to 10000.
                valueForvalidation = value.Substring(0, value.Length - 2);
                DefaultMinUnit = "ns";
                DefaultMaxUnit = "ns";
                DisplayMaxValue = ComboBoxMaxValue == null ? string.Empty : ComboBoxMaxValue.ToString();
                DisplayMinValue = ComboBoxMinValue == null ? string.Empty : ComboBoxMinValue.ToString();
            }
            else
            {
                // Every other case validates the text as it stands and uses the unit label's text
                // as the unit in messages.
                valueForvalidation = value;
                DefaultMinUnit = LabelUnitControlText;
                DefaultMaxUnit = LabelUnitControlText;
                DisplayMaxValue = ComboBoxMaxValue == null ? string.Empty : ComboBoxMaxValue.ToString();
                DisplayMinValue = ComboBoxMinValue == null ? string.Empty : ComboBoxMinValue.ToString();
            }
            return valueForvalidation;
        }

        private void comboBoxJobControl_MouseHover(object sender, System.EventArgs e)
        {
            // Rebuilt on every hover, so the tooltip always shows the latest text.
            SetSuperToolTip();
        }

        private void SetSuperToolTip()
        {
            // The caption's text becomes the tooltip header and the current combo text its body.
            // If neither caption is visible, the previous tooltip stays as it was.
            if (checkBoxControlName.Visible)
            {
                this.superTooltip.SetSuperTooltip(comboBoxJobControl,
                    new DevComponents.DotNetBar.SuperTooltipInfo(checkBoxControlName.Text,
                        "", this.comboBoxJobControl.Text, null,
                        null, DevComponents.DotNetBar.eTooltipColor.System));
            }
            else if (labelControlName.Visible)
            {
                this.superTooltip.SetSuperTooltip(comboBoxJobControl,
                    new DevComponents.DotNetBar.SuperTooltipInfo(labelControlName.Text,
                        "", this.comboBoxJobControl.Text, null,
                        null, DevComponents.DotNetBar.eTooltipColor.System));
            }
        }

        private void comboBoxJobControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (SupportSemiColon == true)
            {
                // Selects the whole text on each click, so typing replaces it rather than
                // inserting into it.
                comboBoxJobControl.SelectAll();
            }
        }

        private void comboBoxJobControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SupportSemiColon == true)
            {
                this.comboBoxJobControl.Text = "";
            }
        }

        private void comboBoxJobControl_Enter(object sender, System.EventArgs e)
        {
            // Recorded on each Enter, so a second focus visit validates against the text as it was
            // at the start of that visit.
            PreviousComboBoxText = comboBoxJobControl.Text;
        }

        private void comboBoxJobControl_Leave(object sender, System.EventArgs e)
        {
            // Leave fires before Validating, so the text formatted here is what Validating later
            // checks. With "0.00", the input "3.14159" becomes "3.14". Unparsable text is left as
            // it is.
            if (!String.IsNullOrEmpty(DistanceAndLengthPrecisionValue))
            {
                double value;
                if (double.TryParse(comboBoxJobControl.Text, out value))
                {
                    string newValue = Convert.ToDecimal(this.comboBoxJobControl.Text).ToString(DistanceAndLengthPrecisionValue);
                    this.comboBoxJobControl.Text = newValue;
                }
            }
            else
            {
                // Without a precision format, only the stored copy is updated. With one,
                // ComboBoxText is not touched here.
                ComboBoxText = this.comboBoxJobControl.Text;
            }
            if (ComboLeave != null)
            {
                // Raised after any reformatting, so handlers see the final text.
                ComboLeave(this, e);
            }
        }

        private void comboBoxJobControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace arrives as a character and is blocked in KeyPress. Delete produces no
            // character, so it has to be caught here.
            if (isReadOnly && e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void comboBoxJobControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(KeyCharInvalid))
            {
                // For example, a KeyCharInvalid of "46" matches a key whose KeyValue is 46.
                if (Convert.ToInt32(KeyCharInvalid) == e.KeyValue)
                {
                    e.Handled = true;
                }
            }
        }

        private void comboBoxJobControl_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Applies only when Tag is exactly that string. A Tag that is not a string fails
                // the cast, and the catch below swallows it.
                if ((string)Tag == "Configuration name")
                {
                    if (ValidateKeyPressEvent)
                    {
                        // Restoring the entry text raises TextChanged again, which then checks the
                        // restored text.
                        if (!Utilities.ValidateSpecialCharactersForIdentifiers(comboBoxJobControl.Text))
                        {
                            (sender as ComboBox).Text = PreviousComboBoxText;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //nothing to do
            }
        }

        private void comboBoxJobControl_Resize(object sender, EventArgs e)
        {
            try
            {
                // After a resize, any highlighted text is cleared while the box is enabled. Errors
                // from this are ignored.
                if (comboBoxJobControl.Enabled && comboBoxJobControl.SelectionLength > 0)
                {
                    comboBoxJobControl.SelectionLength = 0;
                }
            }
            catch (Exception)
            {
                //nothing to do
            }
        }

        private void comboBoxJobControl_DropDown(object sender, System.EventArgs e)
        {
            // The dropdown only ever grows. Each string item needs its measured text width plus 10
            // pixels, and one opening can add at most 50 pixels. For example, at a width of 125 an
            // item measuring 200 gives 210, which is capped to 175. The next opening can grow it
            // again from there. Items that are not strings are ignored.
            if (this.comboBoxJobControl != null && 
                this.comboBoxJobControl.Items != null && this.comboBoxJobControl.Items.Count > 0)
            {
                int width = comboBoxJobControl.DropDownWidth;
                foreach (Object obj in comboBoxJobControl.Items)
                {
                    //Otherwise iterates through all items 
                    //getting the width of each items
                    //and assigning the widest item
                    if (obj is String)
                    {
                        //Get the width of the current item
                        int itemwidth = TextRenderer.MeasureText(obj.ToString(), this.Font).Width + 10;

                        //If the itemwidth is larger,assign the item width to the dropdown width 
                        if (itemwidth > width)
                        {
                            if (itemwidth > comboBoxJobControl.DropDownWidth + 50)
                            {
                                itemwidth = comboBoxJobControl.DropDownWidth + 50;
                            }
                            width = itemwidth;
                        }
                    }
                }
                // assign the value to the width of the combobox dropdown.
                comboBoxJobControl.DropDownWidth = width;
            }
        }

        #endregion

        #endregion
    }
}
