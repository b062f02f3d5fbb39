namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// This class is for creating the data grid view for preference settings.
    /// </summary>
    public class XPreferenceGridView : DataGridView, IEditableControl
    {
        #region Private Variables

        /// <summary>
        /// Firs column index
        /// </summary>
        private const int FIRST_COLUMN_INDEX = 0;

        /// <summary>
        /// PREFERENCE_COLUMN_RANGE constant
        /// </summary>
        private const string PREFERENCE_COLUMN_RANGE = "RANGE";

        /// <summary>
        /// PREFERENCE_COLUMN_RANGE_SPLITTER constant
        /// </summary>
        private const char PREFERENCE_COLUMN_RANGE_SPLITTER = '|';

        /// <summary>
        /// PREFERENCE_HEADER_SPLITTER constant
        /// </summary>
        private const char PREFERENCE_HEADER_SPLITTER = '-';

        /// <summary>
        /// Constant for special characters
        /// </summary>
        private const string SPECIAL_CHARACTERS = "^(a-z|A-Z|0-9)*[^|*?://\"<>]*$";

        /// <summary>
        /// variable to restrict the carraige return
        /// </summary>
        private const string CARRAIGE_RETURN = @"\s*";

        /// <summary>
        /// Constant for numeric
        /// </summary>
        private const string NUMERICS = @"^[0-9]+[0-9]*$";

        #region Fields

        /// <summary>
        /// Edit mode 
        /// </summary>
        private bool m_editing;

        /// <summary>
        /// variable to hold navigation control
        /// </summary>
        private NavigableControl m_navigableControl;

        /// <summary>
        /// Holds an Edition observer
        /// </summary>
        private IEditionObserver m_editionObserver;

        /// <summary>
        /// flag to check viewer is in edit mode
        /// </summary>
        private bool flag;

        /// <summary>
        /// Updating textbox used for handling fliter.
        /// </summary>
        private TextBox txtBox;

        /// <summary>
        /// to know if you are stop editing and return to the GridView.
        /// </summary>
        private bool stopEditing;

        #endregion
        #endregion

        #region Events

        /// <summary>
        /// This delegate is for validating the change
        /// </summary>
        /// <param name="isChanged">is changed parameter</param>
        public delegate void ValidateHandler(bool isChanged);

        /// <summary>
        /// This is for validating any change
        /// </summary>
        public event ValidateHandler ValidateChange;

        /// <summary>
        /// This delegate is for validating the identifier
        /// </summary>
        /// <param name="message">message parameter</param>
        /// <param name="validValue">valid value parameter</param>
        /// <returns>returns the validation value</returns>
        public delegate bool ValidateIdentifierHandler(out string message, out int validValue);

        /// <summary>
        /// this event is to validate identifier
        /// </summary>
        public event ValidateIdentifierHandler ValidateIdentifier;

        #endregion

        /// <summary>
        /// Initializes a new instance of the XPreferenceGridView class.
        /// </summary>
        public XPreferenceGridView()
        {
            m_navigableControl = new NavigableControl(this, this, null, null, null);
        }

        #region Properties

        #region IEditableControl Members

        /// <summary>
        /// Cancels the edition mode
        /// </summary>
        public void CancelEdition()
        {
            m_editing = false;
        }

        /// <summary>
        /// Adds or removes the event handler for EndEditMode event
        /// </summary>
        public event EventHandler EndEditMode;

        /// <summary>
        /// Enters the edit mode on key down
        /// </summary>
        /// <returns>returns FALSE</returns>
        public bool EnterEditModeOnKeyDown()
        {
            // The grid takes focus and marks itself as editing. Returning false tells the caller
            // that the key was not consumed.
            Focus();
            m_editing = true;
            return false;
        }

        /// <summary>
        /// Enters the edit mode on key up
        /// </summary>
        /// <returns>returns FALSE</returns>
        public bool EnterEditModeOnKeyUp()
        {
            return false;
        }

        /// <summary>
        /// Sets the edition observer
        /// </summary>
        /// <param name="editionObserver">edition observer value</param>
        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }

        /// <summary>
        /// Notifies the edit mode of the control
        /// </summary>
        public void NotifyEditingMode()
        {
            m_editionObserver.NotifyEnterEditMode(this);
        }

        /// <summary>
        /// get and set editing mode
        /// </summary>
        public bool StopEditing
        {
            get
            {
                return this.stopEditing;
            }

            set
            {
                this.stopEditing = value;
            }
        }
        #endregion
        #endregion

        #region PROTECTED VARIABLES
        /// <summary> 
        /// Processes Dialog keys.
        /// </summary>
        /// <param name="keyData">key data value</param>
        /// <returns>returns true or false</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // While the editing TextBox has focus, Space is not treated as a dialog key, so it is
            // typed into the cell instead of toggling or activating anything.
            if (keyData == Keys.Space && this.txtBox != null && this.txtBox.Focused)
            {
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Override for special key
        /// </summary>
        /// <param name="msg">message variable</param>
        /// <param name="keyData">key value</param>
        /// <returns>returns false or true</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                if (this.processEnterKey())
                {
                    return true;
                }
            }
            else if (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
            {
                if (processArrowKeys(keyData))
                {
                    return true;
                }
            }
            else if (keyData == Keys.Escape)
            {
                if (this.processEscapeKey())
                {
                    return true;
                }
            }
            else if (keyData == Keys.F6)
            {
                if (this.processF6Key(keyData))
                {
                    return true;
                }
            }

            // Pass navigation control to external controls
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Raises the <see cref="E:Entry"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnEnter(EventArgs e)
        {
            // 'm_editing = false' is required for initial control entry because we aren't
            // handling focus changes from other controls, nor are we setting the editing
            // variable after initial entry into the control
            if (!m_editing && (m_editionObserver != null))
            {
                m_editionObserver.NotifyEnterEditMode(this);
                m_editing = true;
                this.flag = true;                
                try
                {
                    if (this.CurrentCell == null)
                    {
                        // With no current cell, the grid selects row 0 of the first column. On a
                        // grid with no rows this throws, and the empty catch swallows it, so focus
                        // still enters the grid without a highlight.
                        this.CurrentCell = this[FIRST_COLUMN_INDEX, 0];
                    }

                    this.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                    this.CurrentCell.Style.SelectionBackColor = Constants.CELL_SELECTED_COLOR;
                }
                catch
                {
                }
            }

            base.OnEnter(e);
        }

        /// <summary>
        /// This function is for cell entry
        /// </summary>
        /// <param name="e">data grid cell event arguments</param>
        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellEnter(e);
            // The selection colour is applied only after the grid has been entered once, because
            // flag is set in OnEnter and never cleared.
            if (this.flag == true)
            {
                if (this.CurrentCell != null)
                {
                    if (!this.IsCurrentCellInEditMode)
                    {
                        this.CurrentCell.Style.SelectionBackColor = Constants.CELL_SELECTED_COLOR;
                    }
                }
            }
        }

        /// <summary>
        /// Executes the OnEditingControlShowing event.
        /// </summary>
        /// <param name="e">DataGridViewEditingControlShowingEventArgs instance containing the event data.</param>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            if (e.Control as TextBox != null)
            {
                // Only TextBox editors are remembered. txtBox keeps the last such editor, which
                // the arrow, Space and fallback handling read later.
                this.txtBox = e.Control as TextBox;
            }
        }

        /// <summary>
        /// Executes the OnLeave event.
        /// </summary>
        /// <param name="e">EventArgs instance containing the event data.</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (this.EndEditMode != null)
            {
                // EndEditMode is raised on every loss of focus, including when focus leaves for a
                // message box.
                this.EndEditMode(this, EventArgs.Empty);
            }

            m_editing = false;
        }

        /// <summary>
        /// This method is for handling end edit mode
        /// </summary>
        private void OnEndEditMode()
        {
            if (this.EndEditMode != null)
            {
                this.EndEditMode(this, EventArgs.Empty);
            }

            // Focus moves to the nearest ancestor implementing IActivableZone; if there is none,
            // focus stays where it is.
            Control control = this.GetActivableZone(this);
            if (null != control)
            {
                control.Focus();
            }

            m_editing = false;
        }

        /// <summary>
        /// get activable zone
        /// </summary>
        /// <param name="control">
        /// control parameter
        /// </param>
        /// <returns>
        /// return value
        /// </returns>
        protected Control GetActivableZone(Control control)
        {
            // This walks up the parent chain starting at the given control itself, and returns
            // null when nothing on the way implements IActivableZone.
            if (control == null)
            {
                return null;
            }

            if (control as IActivableZone != null)
            {
                return control;
            }

            if (control.Parent != null)
            {
                return this.GetActivableZone(control.Parent);
            }

            return null;
        }
        #endregion

        #region Private Variable

        /// <summary>
        /// Function to handle event when enter key is pressed
        /// </summary>
        /// <returns>Returns true after processing</returns>
        private bool processEnterKey()
        {
            bool data = true;
            string existing = string.Empty;
            string newEntry = string.Empty;
            if (this.CurrentCell != null)
            {
                // The value is read before BeginEdit or EndEdit runs, so it holds the committed
                // text from before this edit and is the baseline for change detection.
                existing = Convert.ToString(this.CurrentCell.Value);
                if (!this.IsCurrentCellInEditMode)
                {
                    this.CurrentCell.Style.BackColor = Constants.CELL_ENABLE_COLOR;
                    // The first Enter only opens the editor with its text selected; validation and
                    // commit happen on the second Enter.
                    this.BeginEdit(true);
                    data = true;
                }
                else
                {
                    string message = string.Empty;
                    int validValue = 0;
                    bool valid = true;
                    if (null != this.ValidateIdentifier)
                    {
                        valid = this.ValidateIdentifier(out message, out validValue);
                    }

                    if (valid)
                    {
                        this.EndEdit();                        
                        this.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                        newEntry = Convert.ToString(this.CurrentCell.Value);
                        // The change event fires only when the committed text differs from the
                        // text read before editing, so re-entering the same value leaves the dirty
                        // state untouched.
                        setChangeModifiedFlag(existing, newEntry);
                    }
                    else if (!string.IsNullOrEmpty(message))
                    {
                        // An invalid entry with an empty message shows nothing and leaves the cell
                        // in edit mode; Enter is still reported as handled, so the grid never
                        // moves on past a rejected value.
                        MessageBox.ShowWithKeypadNavigation(
                               message,
                               Resources.APPLICATION_TITLE,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);

                        // Only columns whose name starts with "RANGE" get the validator's fallback
                        // written back, and it goes into the live editing TextBox, so the user
                        // sees the corrected number before pressing Enter again. For example, if
                        // the validator returns validValue 30, the box shows "30".
                        if (this.Columns[this.CurrentCell.ColumnIndex].Name.StartsWith(PREFERENCE_COLUMN_RANGE))
                            {
                            // Revert to previous value of acquisition time
                            this.txtBox.Text = Convert.ToString(validValue);
                            }

                        // To get validation focus back
                        this.NotifyEditingMode();
                        // NotifyEditingMode reaches m_editionObserver without a null check, so
                        // SetEditionObserver must have been called before a failed validation can
                        // reach this point.
                        this.CurrentCell.Selected = true;
                    }
                    
                    data = true;                  
                }
            }

            return data;
        }

        /// <summary>
        /// Function to handle event when arrow keys are pressed
        /// </summary>
        /// <param name="keydata">key pressed</param>
        /// <returns>Returns true after processing</returns>
        private bool processArrowKeys(Keys keydata)
        {
            bool stop = false;
            if (this.CurrentCell != null)
            {
                if (this.CurrentCell.IsInEditMode)
                {
                    // Right arrow is kept inside the cell until the caret reaches the end of the
                    // text, so moving through the text never jumps to the next cell.
                    if (keydata == Keys.Right && this.txtBox != null)
                    {
                        if (this.txtBox.SelectionStart == this.txtBox.Text.Length)
                        {
                            stop = true;
                        }
                    }
                    else if (keydata == Keys.Left && this.txtBox != null)
                    {
                        if (string.IsNullOrEmpty(this.txtBox.Text))
                        {
                            stop = true;
                        }
                        else if ((this.txtBox.SelectedText.Length != this.txtBox.Text.Length) && (this.txtBox.SelectionStart == 0))
                        {
                            stop = true;
                        }
                    }
                    else if (keydata == Keys.Up || keydata == Keys.Down || keydata == Keys.Tab || keydata == (Keys.Shift | Keys.Tab))
                    {
                        // Up, Tab and Shift+Tab are swallowed while editing, so a cell can only be
                        // left by Enter, Escape or F6. Down never reaches here, because
                        // ProcessCmdKey does not route it to this method.
                        stop = true;
                    }
                }
            }

            return stop;
        }

        /// <summary>
        /// Function to handle event when escape key is pressed
        /// </summary>
        /// <returns>Returns true after processing</returns>
        private bool processEscapeKey()
        {
            string oldValue = string.Empty;
            string newValue = string.Empty;
            if (this.CurrentCell != null)
            {
                oldValue = Convert.ToString(this.CurrentCell.Value);
                if (this.CurrentCell.IsInEditMode)
                {
                    // The pending edit is cancelled before EndEdit, so the typed text is
                    // dropped and the committed value stays; the following comparison therefore
                    // normally finds no change.
                    this.CancelEdit();
                    this.EndEdit();
                    this.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                    newValue = Convert.ToString(this.CurrentCell.Value);
                    setChangeModifiedFlag(oldValue, newValue);         
                }
                else
                {
                    if (this.CurrentCell != null)
                    {
                        // Outside edit mode, Escape clears the selection and then hands focus back
                        // to the enclosing activable zone, as long as the grid is still in editing
                        // mode.
                        this.CurrentCell = null;
                    }

                    if (m_editing)
                    {
                        this.OnEndEditMode();
                    }
                }
            }

            // Escape is always reported as handled, so it never reaches the base grid or the form.
            return true;
        }

        /// <summary>
        /// Function to handle event when F6 key is pressed
        /// </summary>
        /// <param name="keydata">key pressed</param>
        /// <returns>Returns true after processing</returns>
        private bool processF6Key(Keys keydata)
        {
            string oldValue = string.Empty;
            string newValue = string.Empty;
            if (this.CurrentCell != null)
            {
                // EndEdit and update if data is valid. If data is invalid then show error message.
                oldValue = Convert.ToString(this.CurrentCell.Value);
                if (this.CurrentCell.IsInEditMode)
                {
                    string message = string.Empty;
                    int validValue = 0;
                    bool valid = true;
                    if (null != this.ValidateIdentifier)
                    {
                        valid = this.ValidateIdentifier(out message, out validValue);
                    }

                    if (valid)
                    {
                        this.EndEdit();
                        this.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                        newValue = Convert.ToString(this.CurrentCell.Value);
                        setChangeModifiedFlag(oldValue, newValue);

                        // After a valid commit, F6 also clears the current cell, unlike Enter,
                        // which keeps the cell selected.
                        if (keydata == Keys.F6 && this.CurrentCell != null)
                        {
                            this.CurrentCell = null;
                        }
                    }
                    else if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.ShowWithKeypadNavigation(
                               message,
                               Resources.APPLICATION_TITLE,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);

                        if (this.Columns[this.CurrentCell.ColumnIndex].Name.StartsWith(PREFERENCE_COLUMN_RANGE))
                        {
                            // Revert to previous value of acquisition time
                            this.txtBox.Text = Convert.ToString(validValue);
                        }

                        // To get validation focus back
                        this.NotifyEditingMode();
                        this.CurrentCell.Selected = true;
                    }
                }
                else
                {
                    // F6 outside edit mode behaves the same as Escape: it clears the current cell
                    // and leaves the grid.
                    if (this.CurrentCell != null)
                    {
                        this.CurrentCell = null;
                    }

                    if (m_editing)
                    {
                        this.OnEndEditMode();
                    }
                }
            }

            // F6 is always reported as handled, even when no cell is current.
            return true;
        }

        /// <summary>
        /// Function to validate the value entered and sets the change modified flag.
        /// </summary>
        /// <param name="oldValue">old value parameter</param>
        /// <param name="newValue">new value for modified flag</param>
        private void setChangeModifiedFlag(string oldValue, string newValue)
        {
            // The comparison is ordinal on strings, so "5" and "05" count as a change. Nothing is
            // reported when no handler is attached.
            if (oldValue != newValue)
            {
                if (null != this.ValidateChange)
                {
                    this.ValidateChange(true);
                }
            }
        }

        #endregion
    }
}
