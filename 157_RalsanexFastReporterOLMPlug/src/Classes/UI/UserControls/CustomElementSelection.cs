/*
 * Shows a modal dialog that lists custom elements in a grid and writes the edited values back to
 * the caller's list when OK is clicked. Column 0 is an apply checkbox, column 1 the element name
 * and column 2 the position. The constructor fills grid rows 1..n from the list, because row 0 is
 * the header. BeforeEdit saves the position cell's text in oldPosition and attaches a combo
 * editor. ChangeEdit and AfterEdit then validate the new value and restore oldPosition if it is
 * rejected, and AfterEdit also keeps at least one row checked.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    using Ralsanex.FastReporter.iOLM.Classes;
    using Ralsanex.FastReporter.iOLM.Properties;

    /// <summary>
    ///  Class to define custom element selection
    /// </summary>
    public class CustomElementSelection : BaseForm
    {
        #region << Private variables >>

        /// <summary>
        /// The fixed, non-numeric positions offered by the combo editor. Any other accepted
        /// position must be an integer; IsValidPosition checks its range and uniqueness.
        /// </summary>
        private readonly string[] defaultPositions = { Resources.Any, Resources.SetLinkStartAction, Resources.SetLinkEndAction };
        /// <summary>
        /// Position text captured by BeforeEdit for column 2. ChangeEdit and AfterEdit write it
        /// back to undo a rejected entry, so it must be set before either of them runs for that
        /// cell.
        /// </summary>
        private string oldPosition = string.Empty;

        #endregion << Private variables >>

        #region << Constructor >>

        /// <summary>
        /// Default constructor
        /// </summary>
        public CustomElementSelection()
        {
            InitializeComponent();
            // Starts with an empty list, so btnOK_Click can clear and refill it without a null
            // check. The grid keeps only its header row here.
            this.CustomElementData = new List<CustomElementInfo>();
        }

        /// <summary>
        ///  Parameterized constructor
        /// </summary>
        /// <param name="customElementData">CustomElementInfo type list containing element details</param>
        internal CustomElementSelection(List<CustomElementInfo> customElementData)
        {
            InitializeComponent();
            // Keeps a reference to the caller's list rather than a copy. btnOK_Click clears and
            // refills this same instance, so the caller reads the edited values through it.
            this.CustomElementData = customElementData;
            //add custom element data in grid
            if (customElementData.Count > 0)
            {
                //set the column header
                this.extendedGrid1.Cols[0].Caption = CommonResourceManager.GetString("Apply");
                this.extendedGrid1.Cols[1].Caption = Resources.CONFIG_DIALOG_FILE_NAME;
                this.extendedGrid1.Cols[2].Caption = Resources.Position;
                // Compares the width of the localized caption with the width of the English word.
                // For example, a caption measuring 70 px against 40 px widens both the column and
                // the grid by 30 px, so the other columns keep their space.
                int selectAllColumnwidth = TextRenderer.MeasureText(this.extendedGrid1.Cols[0].Caption, this.extendedGrid1.Cols[0].Style.Font).Width;
                int applyWidth = TextRenderer.MeasureText("Apply", this.extendedGrid1.Cols[0].Style.Font).Width;
                //If string width is getting truncated, increase the width of the column and all as per the requirement.
                if (selectAllColumnwidth > applyWidth)
                {
                    int extraWidth = selectAllColumnwidth - applyWidth;
                    this.extendedGrid1.Cols[0].Width += extraWidth;
                    this.extendedGrid1.Width += extraWidth;
                }
                //fill the rows
                for (int customElementIndex = 0; customElementIndex < customElementData.Count; customElementIndex++)
                {
                    // Grid row index+1 holds list item index, because row 0 is the header row set
                    // up in InitializeComponent.
                    this.extendedGrid1.Rows.Add();
                    if (customElementData[customElementIndex].IsApply)
                    {
                        //check the apply cell of the element
                        this.extendedGrid1.SetCellCheck(customElementIndex + 1, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                    }
                    this.extendedGrid1[customElementIndex + 1, 1] = customElementData[customElementIndex].ElementName;
                    if (!string.IsNullOrEmpty(customElementData[customElementIndex].Position))
                    {
                        this.extendedGrid1[customElementIndex + 1, 2] = customElementData[customElementIndex].Position;
                    }
                    else
                    {
                        // A null or empty position is shown as Any, so btnOK_Click saves Any for
                        // that element rather than an empty string.
                        this.extendedGrid1[customElementIndex + 1, 2] = Resources.Any;
                    }
                }
            }

            // Runs after the grid has been filled and widened. The DPI settings are therefore read
            // from and reapplied to the final layout.
            var dpiSetting = new DpiSettings();
            dpiSetting.GetControlSettings(this);
            dpiSetting.SetControlSettings(this);
        }

        #endregion << Constructor >>

        #region << Private properties >>

        /// <summary>
        /// Getter-only, so the list reference cannot be replaced after construction. Only its
        /// contents change, when OK is clicked.
        /// </summary>
        internal List<CustomElementInfo> CustomElementData { get; }

        #endregion << Private properties >>

        #region << Event Handlers >>

        /// <summary>
        /// Check if combobox edit control has any of the valid position setting
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        private bool IsContainsValue(Control editor)
        {
            // Returns true at the first item with non-empty text. A non-combo editor, or a combo
            // whose items are all empty, yields false, and BeforeEdit then falls back to a text
            // box.
            if (editor is ComboBox)
            {
                foreach (var item in (editor as ComboBox).Items)
                {
                    if (!string.IsNullOrEmpty(item.ToString()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Method to set combo box for position initially
        /// </summary>
        private ComboBox FillComboBox(int row)
        {
            // A new combo is built on each BeforeEdit for the position column and holds only the
            // default positions. Numeric positions are typed into its text area.
            ComboBox combobox = new ComboBox();
            combobox.Items.AddRange(this.defaultPositions);
            return combobox;
        }

        /// <summary>
        /// Save all current setting to modal list
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //copy all settings from the grid values to the modal list
            this.CustomElementData.Clear();
            // Starts at row 1 to skip the header. Each grid row becomes a new CustomElementInfo in
            // grid order, so after OK the list order matches the row order.
            for (int row = 1; row < this.extendedGrid1.Rows.Count; row++)
            {
                var data = new CustomElementInfo();
                if (this.extendedGrid1.GetCellCheck(row, 0) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                {
                    data.IsApply = true;
                }
                else
                {
                    data.IsApply = false;
                }
                data.ElementName = this.extendedGrid1[row, 1].ToString();
                data.Position = this.extendedGrid1[row, 2].ToString();
                this.CustomElementData.Add(data);
            }
            // Signals OK to the ShowDialog caller. The Cancel button closes without this method
            // running, which leaves the list exactly as it was passed in.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// KeyPress editor of grid
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void extendedGrid1_KeyPressEdit(object sender, C1.Win.C1FlexGrid.KeyPressEditEventArgs e)
        {
            //restrict input to only digits
            if (!char.IsControl(e.KeyChar) && (!char.IsDigit(e.KeyChar)))
            {
                // Marks printable non-digit keys as handled so the grid does not insert them.
                // Backspace and other control characters still pass through.
                e.Handled = true;
            }
        }

        /// <summary>
        /// ChangeEdit editor of grid
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void extendedGrid1_ChangeEdit(object sender, EventArgs e)
        {
            //check is user has selected a valid position
            if (this.extendedGrid1.Selection.IsValid &&
                this.extendedGrid1.Editor != null)
            {
                //current text on editor
                var editor = this.extendedGrid1.Editor.Text;

                // Only named positions other than Any are checked for uniqueness here; Any may
                // appear on any number of rows. For example, if row 3 holds the link-start
                // position and the user picks it in row 1, a message is shown and row 1 reverts to
                // oldPosition.
                if (editor != Resources.Any && this.defaultPositions.Contains(editor))
                {
                    for (int row = 1; row < this.extendedGrid1.Rows.Count; row++)
                    {
                        // don't search in the current position column
                        if (row != this.extendedGrid1.RowSel)
                        {
                            if (this.extendedGrid1[row, 2].ToString() == editor)
                            {
                                MessageBox.Show(
                                string.Format(
                                    Resources.Message_CanNotSetTwoElementAtSamePosition,
                                    editor),
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                                // Detaches AfterEdit and ChangeEdit so that setting the editor
                                // text and calling FinishEditing below do not re-enter this
                                // handler or run AfterEdit's validation. The handlers are
                                // reattached before the loop ends.
                                this.extendedGrid1.AfterEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(this.extendedGrid1_AfterEdit);
                                this.extendedGrid1.ChangeEdit -= new EventHandler(this.extendedGrid1_ChangeEdit);
                                // restore the previous position
                                this.extendedGrid1.Editor.Text = this.oldPosition;
                                this.extendedGrid1.FinishEditing();
                                this.extendedGrid1.ChangeEdit += new EventHandler(this.extendedGrid1_ChangeEdit);
                                this.extendedGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.extendedGrid1_AfterEdit);
                                // Stops at the first clash. The return that follows skips the
                                // integer check, since a named position never parses as a number.
                                break;
                            }
                        }
                    }
                    return;
                }
                // reson for using tryparse: in case user tries to paste any string which can't be parsed it will
                // throw exception otherwise.
                int number;
                // Any other text that does not parse as an integer is blanked. For example,
                // pasting "12a" leaves the editor empty, and AfterEdit then rejects the empty
                // value and restores oldPosition.
                if (editor != Resources.Any && !int.TryParse(editor, out number))
                {
                    this.extendedGrid1.Editor.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Reset method on every value change
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void extendedGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            //after each editing reset the value
            if (e.Col == 0)
            {
                // Only unchecking needs a check. If no row is left checked, this row is checked
                // again. With two rows, unchecking the first succeeds, but unchecking the second
                // shows the message and re-checks it.
                if (this.extendedGrid1.GetCellCheck(e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Unchecked)
                {
                    try
                    {
                        if (this.extendedGrid1.Rows.Cast<C1.Win.C1FlexGrid.Row>().Count(x => this.extendedGrid1.GetCellCheck(x.Index, 0) == C1.Win.C1FlexGrid.CheckEnum.Checked) == 0)
                        {
                            MessageBox.Show(
                            Resources.Atleast_One_Custom_Element_Selected,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                            this.extendedGrid1.SetCellCheck(e.Row, e.Col, C1.Win.C1FlexGrid.CheckEnum.Checked);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else if (e.Col == 2)
            {
                // Detaches BeforeEdit and ChangeEdit while the cell may be rewritten and editing
                // finished. This stops the restored value from being captured as oldPosition or
                // revalidated; both handlers are reattached after FinishEditing.
                this.extendedGrid1.BeforeEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(this.extendedGrid1_BeforeEdit);
                this.extendedGrid1.ChangeEdit -= new EventHandler(this.extendedGrid1_ChangeEdit);
                string selectedValue = this.extendedGrid1[e.Row, e.Col].ToString();

                //in case user has selected none as value and click ok, set grid value
                if (string.IsNullOrEmpty(selectedValue))
                {
                    MessageBox.Show(
                    Resources.Message_CustomElement_Position_Cannot_Empty,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    this.extendedGrid1[e.Row, e.Col] = this.oldPosition;
                }
                else
                {
                    string message;
                    // IsValidPosition leaves the message empty when the text is neither a default
                    // position nor an integer. In that case the range message is shown instead.
                    if (!IsValidPosition(selectedValue, out message))
                    {
                        if (string.IsNullOrEmpty(message))
                        {
                            message = Resources.Message_CustomElementPositionMinMax;
                        }
      
                        MessageBox.Show(
                            message,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        this.extendedGrid1[e.Row, e.Col] = this.oldPosition;
                    }
                }
                this.extendedGrid1.FinishEditing();
                this.extendedGrid1.ChangeEdit += new EventHandler(this.extendedGrid1_ChangeEdit);
                this.extendedGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.extendedGrid1_BeforeEdit);
            }
        }

        /// <summary>
        /// Check is new enterd value is valid
        /// </summary>
        /// <param name="pos"></param>
        private bool IsValidPosition(string pos, out string message)
        {
            message = string.Empty;
            // A default position is valid as it stands; uniqueness for named positions is checked
            // in ChangeEdit. Integers from 2 to 999 are valid if no other row holds the same text.
            // For example, "1" or "1000" gets the range message, "5" already in another row gets
            // the uniqueness message, and "abc" returns false with no message.
            bool isValid = this.defaultPositions.Contains(pos);
            int skipNumbers;
            if (!isValid && int.TryParse(pos, out skipNumbers))
            {
                if (skipNumbers >= 2 && skipNumbers <= 999)
                {
                    isValid = true;
                    for (int positionIndex = 1; positionIndex < this.extendedGrid1.Rows.Count; positionIndex++)
                    {
                        // don't search in the current position column
                        if (positionIndex != this.extendedGrid1.RowSel)
                        {
                            // Compares text, not numbers, so "05" and "5" do not count as
                            // duplicates.
                            if (this.extendedGrid1[positionIndex, 2].ToString() == pos)
                            {
                                message = Resources.Message_CustomElementUnique;
                                isValid = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    message = Resources.Message_CustomElementPositionMinMax;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Before enter into edit mode
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void extendedGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == 2) //combobox for position
            {
                // Saved before the editor opens, so a rejected edit can restore the cell's
                // previous position.
                this.oldPosition = this.extendedGrid1[e.Row, e.Col].ToString();
                C1.Win.C1FlexGrid.CellRange range = this.extendedGrid1.GetCellRange(e.Row, e.Col);
                try
                {
                    // StyleNew gives this cell its own style, so the combo editor applies only to
                    // the cell being edited and not to the whole column.
                    range.StyleNew.Editor = this.FillComboBox(e.Row);
                    //if combobox is empty set textbox as editor control for free form text entry
                    if (!this.IsContainsValue(range.Style.Editor))
                    {
                        // This branch runs only when every default position text is empty. It
                        // replaces the combo with a plain text box for free entry.
                        range.Style.Editor = new TextBox();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shown CustomElementSelection form
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void CustomElementSelection_Shown(object sender, EventArgs e)
        {
            //in case we have a vertical scrollbar, reduce position column width by vertical scrollbar width
            if (this.extendedGrid1.HasVerticalScrollbar())
            {
                // Runs on Shown rather than in the constructor, after the rows have been added and
                // the DPI settings applied, so the scrollbar state reflects the final row count.
                this.extendedGrid1.Cols[2].Width -= 16;
            }
        }

        #endregion << Event Handlers >>

        #region << Design code (Generated code) >>

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container if one exists, then lets BaseForm dispose the rest
            // of the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomElementSelection));
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.extendedGrid1 = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            ((ISupportInitialize)(this.extendedGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // extendedGrid1
            // 
            resources.ApplyResources(this.extendedGrid1, "extendedGrid1");
            this.extendedGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.extendedGrid1.Cursor = System.Windows.Forms.Cursors.Default;
            this.extendedGrid1.Name = "extendedGrid1";
            this.extendedGrid1.Rows.Count = 1;
            this.extendedGrid1.Rows.DefaultSize = 18;
            this.extendedGrid1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.extendedGrid1.StyleInfo = resources.GetString("extendedGrid1.StyleInfo");
            this.extendedGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.extendedGrid1_BeforeEdit);
            this.extendedGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.extendedGrid1_AfterEdit);
            this.extendedGrid1.ChangeEdit += new System.EventHandler(this.extendedGrid1_ChangeEdit);
            this.extendedGrid1.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.extendedGrid1_KeyPressEdit);
            // 
            // CustomElementSelection
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.extendedGrid1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "CustomElementSelection";
            this.Shown += new System.EventHandler(this.CustomElementSelection_Shown);
            ((ISupportInitialize)(this.extendedGrid1)).EndInit();
            this.ResumeLayout(false);
        } 
        #endregion End of Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        /// <summary>
        /// The three-column grid. Column 0 is the apply checkbox, column 1 the element name and
        /// column 2 the position. Row 0 is the header, and all data rows start at index 1.
        /// </summary>
        private Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid extendedGrid1;

        #endregion Design code (Generated code)
    }
}
