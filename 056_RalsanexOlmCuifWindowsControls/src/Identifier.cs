/*
 * Keeps an ordered list of custom identifiers in a grid, one row per name, each with an optional
 * auto-increment range of start, stop and step. SetData sorts the incoming list and builds the
 * rows. Every edit goes back through getData, which rebuilds the list using the row index as the
 * level and raises IdentifierInfoChanged with tip text built from the auto-increment rows. Names
 * are edited in a combo box laid over the read-only name cell, while start, stop and step are
 * edited in place through programmatic BeginEdit calls. ProcessCmdKey and the arrow-key helpers
 * replace the grid's own navigation, using each cell's disable colour to mark cells to skip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.Windows.Controls.IdentifierControl;
using Ralsanex.Olm.Cuif.Windows.Controls.Properties;


namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    /// <summary>
    /// basic Identifier control
    /// </summary>
    public partial class Identifier : UserControl, IEditableControl
    {
        #region Internal delegates declarations

        /// <summary>
        /// This delgate is used to accept error message when text validation fails.
        /// </summary>
        /// <param name="errorMessage">error message</param>
        public delegate void ErrorHandler(string errorMessage);

        /// <summary>
        /// This delgate is used to accept identifier information.
        /// </summary>
        /// <param name="identifierInfo">identifier information</param>
        public delegate void IdentifierInfoChangedHandler(string identifierInfo);
        
        #endregion

        #region Constants

        /// <summary>
        /// Specifies constant for header row index.
        /// </summary>
        private const int HEADER_ROW_INDEX = -1;

        /// <summary>
        /// specifies constant for empty autoincrement value
        /// </summary>
        private const int AUTOINCREMENT_EMPTY_VALUE = -1;

        /// <summary>
        /// This constant specifies max drop down items to be shown.
        /// </summary>
        private const int MAX_DROPDOWN_ITEMS = 9;

        /// <summary>
        /// This constant defines key value for control + v.
        /// </summary>
        private const int KEY_CONTROL_V = 22;

        /// <summary>
        /// This constant defines key value for control + c.
        /// </summary>
        private const int KEY_CONTROL_C = 3;

        /// <summary>
        /// Specifies constant for quotation mark unicode
        /// </summary>
        private const int KEY_QUOTATION_MARK = 34;

        /// <summary>
        /// Specifies constant for asterisk symbol unicode
        /// </summary>
        private const int KEY_ASTERISK = 42;

        /// <summary>
        /// Specifies constant for slant symbol unicode
        /// </summary>
        private const int KEY_SLANT = 47;

        /// <summary>
        /// Specifies constant for colon symbol unicode
        /// </summary>
        private const int KEY_COLON = 58;

        /// <summary>
        /// Specifies constant for lessthan symbol unicode
        /// </summary>
        private const int KEY_LESS_THAN = 60;

        /// <summary>
        /// Specifies constant for greaterthan symbol unicode
        /// </summary>
        private const int KEY_GREATER_THAN = 62;

        /// <summary>
        /// Specifies constant for questionmark symbol unicode
        /// </summary>
        private const int KEY_QUESTION_MARK = 63;

        /// <summary>
        /// Specifies constant for backslash symbol unicode
        /// </summary>
        private const int KEY_REVERSE_SLANT = 92;

        /// <summary>
        /// Specifies constant for verticalbar symbol unicode
        /// </summary>
        private const int KEY_VERTICAL_LINE = 124;

        /// <summary>
        /// Specifies constant for enter key unicode
        /// </summary>
        private const int KEY_CARRIAGE_RETURN = 13;

        /// <summary>
        /// This constant defines validating range for Customtextbox1.
        /// </summary>
        private const int TEXTBOX_MAXLENGTH_RANGE1 = 25;

        /// <summary>
        /// This constant defines validating range for Customtextbox2.
        /// </summary>
        private const int TEXTBOX_MAXLENGTH_RANGE2 = 255;

        /// <summary>
        /// This constant defines validating range for Customtextbox3.
        /// </summary>
        private const int TEXTBOX_MAXLENGTH_RANGE3 = 4;

        /// <summary>
        /// This constant defines space.
        /// </summary>
        private const string SPACE = " ";

        #endregion

        #region Private Variables

        /// <summary>
        /// This field stores list object of Identifiers.
        /// </summary>
        private List<CustomIdentifier> identifierInfoList;

        /// <summary>
        /// Holds custom identifier list
        /// </summary>
        private List<CustomIdentifier> customIdentifiers;

        /// <summary>
        /// This boolean variable specifies whether validation is to be suppressed or not
        /// </summary>
        private bool isSuppressValidation;

        /// <summary>
        /// This variable specifies whether identifier validation is required or not.
        /// </summary>
        private bool isIdentifierValidationReq;

        /// <summary>
        /// This field holds the row index to validate during cellvalidating event.
        /// </summary>
        private int validatingRowIndex;

        /// <summary>
        /// Holds the bool status whether cell validation is required or not.
        /// </summary>
        private bool iscellvalidateRequired;

        /// <summary>
        /// This BOOL is to check where is the focus inside the dgridviewCustomIdentifier
        /// </summary>
        private bool isEditing;

        /// <summary>
        /// MultiView control is used to display identifier component.
        /// This boolean variable is used in kernos framework to indicate editing of component.
        /// </summary>
        private bool m_editing;

        /// <summary>
        /// MultiView control is used to display identifier component.
        /// Navigational handler used in multiview.
        /// </summary>
        private NavigableControl m_navigableControl;

        /// <summary>
        /// Holds class instance
        /// </summary>
        private IEditionObserver m_editionObserver;

        /// <summary>
        /// This field specifies whether the control is read only or not.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// This field gets or sets the edit close button.
        /// </summary>
        private Button closeButton;

        /// <summary>
        /// This boolean specifies the previous autoincrement value
        /// </summary>
        private bool previousAutoIncrement;

        /// <summary>
        /// This field stores the textbox control for handling context menu.
        /// </summary>
        private TextBox txtBox;
        #endregion

        #region Events

        /// <summary>
        /// This event is fired when ErrorMessage is required to display. 
        /// </summary>
        public event Identifier.ErrorHandler SecondLevelValidating;

        /// <summary>
        /// This event is fired when identifier information is available.
        /// </summary>
        public event Identifier.IdentifierInfoChangedHandler IdentifierInfoChanged;
        #endregion

        /// <summary>
        /// Start value saved by saveAutoIncrementStatus when the name combo opens. -1 means the
        /// cell was blank, and setAutoIncrementStatus restores the three saved values only when
        /// none of them is -1.
        /// </summary>
        private int previousStartValue = -1;

        /// <summary>
        /// Stop value from the same snapshot. It uses the same -1 sentinel and is always written
        /// and reset together with the start and step snapshots.
        /// </summary>
        private int previousStopValue = -1;

        /// <summary>
        /// Step value from the same snapshot. resetAutoIncrementStatusValues sets all three back to
        /// -1 once a name is accepted, so a later Escape cannot restore numbers from an earlier
        /// edit.
        /// </summary>
        private int previousStepValue = -1;

        #region Constructors

        /// <summary>
        /// This is constructor
        /// </summary>
        public Identifier()
        {
            // The designer layout is built first so that the grid, the combo and the context menu
            // exist before any handler below is attached to them.
            InitializeComponent();

            // Replaces the designer's 561 by 134 size with a width and height read as strings from
            // the resources. Convert.ToInt32 throws if either string is not an integer.
            Size = new System.Drawing.Size(Convert.ToInt32(Resources.IdentifierControlWidth), Convert.ToInt32(Resources.IdentifierControlHeight));
            #region MultiviewEvents

            m_navigableControl = new NavigableControl(this, this, null, null, null);

            // The handler acts only when Enabled turns off: it detaches the editing handlers and
            // greys every cell. Turning Enabled back on does nothing in that handler.
            EnabledChanged += new EventHandler(Identifier_EnabledChanged);

            #endregion

            #region DataGridViewEvents

            // CellEnter is not attached here. SetData attaches it only after the rows have been
            // rebuilt, so cell-enter highlighting never runs against an empty or half-filled grid.
            dgridviewCustomIdentifier.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgridviewCustomIdentifier_EditingControlShowing);
            // Checks start, stop and step values when a cell is left. The check is gated by
            // iscellvalidateRequired and skipped while the close button has focus.
            dgridviewCustomIdentifier.CellValidating += new DataGridViewCellValidatingEventHandler(dgridviewCustomIdentifier_CellValidating);
            // Main mouse path: a click toggles auto-increment on the image cell, opens the name
            // combo on the current name cell and then reapplies indentation.
            dgridviewCustomIdentifier.CellClick += new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellClick);
            // Because the grid's EditMode is EditProgrammatically, this handler is the only mouse
            // route into editing a start, stop or step cell.
            dgridviewCustomIdentifier.CellMouseClick += new DataGridViewCellMouseEventHandler(dgridviewCustomIdentifier_CellMouseClick);
            // After each committed cell edit the grid is re-read, which refreshes the cached list
            // and the tip text.
            dgridviewCustomIdentifier.CellEndEdit += new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellEndEdit);
            
            dgridviewCustomIdentifier.CellLeave += new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellLeave);
            

            dgridviewCustomIdentifier.Leave += new EventHandler(dgridviewCustomIdentifier_Leave);
            // MouseDown decides whether CellValidating will check the cell being left, based on
            // which cell is hit.
            dgridviewCustomIdentifier.MouseDown += new MouseEventHandler(dgridviewCustomIdentifier_MouseDown);
            // Lets Space on the auto-increment image cell toggle it, the same as a click.
            dgridviewCustomIdentifier.KeyPress += new KeyPressEventHandler(dgridviewCustomIdentifier_KeyPress);
            // Single and double header clicks share one handler, so neither sorts or selects; both
            // only send focus to the identifier combo.
            dgridviewCustomIdentifier.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgridviewCustomIdentifier_ColumnHeaderMouseClick);
            dgridviewCustomIdentifier.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgridviewCustomIdentifier_ColumnHeaderMouseClick);
            // When focus comes into the grid with no current cell, the edition observer is told
            // that editing has started.
            dgridviewCustomIdentifier.Enter += new EventHandler(dgridviewCustomIdentifier_Enter);
            #endregion

            #region ComboBoxEvents

            cboIdentifiers.TextChanged += new EventHandler(cboIdentifiers_TextChanged);
            // Filters the characters typed or pasted into the name combo.
            cboIdentifiers.KeyPress += new KeyPressEventHandler(cboIdentifiers_KeyPress);
            // Marks Shift+Insert and Ctrl+Insert as handled in the combo, as the start/stop/step
            // editor also does.
            cboIdentifiers.KeyDown += new KeyEventHandler(cboIdentifiers_KeyDown);
            // The on-screen keyboard is shown while the combo has focus and hidden when focus
            // leaves it.
            cboIdentifiers.GotFocus += new EventHandler(cboIdentifiers_GotFocus);
            cboIdentifiers.LostFocus += new EventHandler(cboIdentifiers_LostFocus);
            #endregion


            //MultiView Initialization
            identifierInfoList = new List<CustomIdentifier>();

            applyDataGridViewStyle();
            // Columns are created here in a fixed order before SetData can add rows, because
            // setData adds each row's cells in that same order.
            addColumns();
            // Fills the combo's fixed list of choices and sets its drop-down behaviour.
            setIdentifierComboStyle();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or set the flag for suppressing validation in case of clicking on close button
        /// </summary>
        public bool SuppressValidation
        {
            // suppressValidation also sets this flag to true whenever CloseButton has focus.
            // Nothing in this class sets it back to false, so a caller clears it through this
            // setter.
            get { return isSuppressValidation; }
            set { isSuppressValidation = value; }
        }
        /// <summary>
        /// Gets or sets the CloseButton.
        /// </summary>
        public Button CloseButton
        {
            // Must be assigned before any grid or combo validation runs, because
            // suppressValidation reads its Focused property without a null check.
            get { return closeButton; }
            set { closeButton = value; }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This is enable changed event for the custom control if enabled is set to false then readonly will be set
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void Identifier_EnabledChanged(object sender, EventArgs e)
        {
            // Only the change to disabled is handled. The control becomes read-only, and most
            // editing handlers are removed so the greyed grid stops reacting to clicks and keys.
            if (!Enabled)
            {
                // Inside this branch Enabled is false, so isReadOnly becomes true; setReadOnly
                // reads this field to lock the cells.
                isReadOnly = !Enabled;
                dgridviewCustomIdentifier.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dgridviewCustomIdentifier_EditingControlShowing);
                dgridviewCustomIdentifier.CellValidating -= new DataGridViewCellValidatingEventHandler(dgridviewCustomIdentifier_CellValidating);
                dgridviewCustomIdentifier.CellClick -= new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellClick);
                dgridviewCustomIdentifier.CellEndEdit -= new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellEndEdit);
                dgridviewCustomIdentifier.Leave -= new EventHandler(dgridviewCustomIdentifier_Leave);
                dgridviewCustomIdentifier.MouseDown -= new MouseEventHandler(dgridviewCustomIdentifier_MouseDown);
                dgridviewCustomIdentifier.KeyPress -= new KeyPressEventHandler(dgridviewCustomIdentifier_KeyPress);
                dgridviewCustomIdentifier.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(dgridviewCustomIdentifier_ColumnHeaderMouseClick);
                dgridviewCustomIdentifier.ColumnHeaderMouseDoubleClick -= new DataGridViewCellMouseEventHandler(dgridviewCustomIdentifier_ColumnHeaderMouseClick);
                dgridviewCustomIdentifier.Enter -= new EventHandler(dgridviewCustomIdentifier_Enter);
                // CellEnter is removed even when SetData never attached it; removing a delegate
                // that was never added has no effect in C#.
                dgridviewCustomIdentifier.CellEnter -= new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellEnter);

                //Removing the event handler for omplus32 identifier control
                cboIdentifiers.TextChanged -= new EventHandler(cboIdentifiers_TextChanged);
                cboIdentifiers.KeyPress -= new KeyPressEventHandler(cboIdentifiers_KeyPress);
                cboIdentifiers.KeyDown -= new KeyEventHandler(cboIdentifiers_KeyDown);
                // Greys every cell and swaps in the disabled checkbox images, after the handlers
                // that could react to clicks and keys are gone.
                setReadOnly();
            }
        }

        /// <summary>
        /// This is cell leave event for dgridview identifier.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // When an editable start, stop or step cell is left, its colours go back to the enable
            // colour, removing the selected colour set on entry or edit. Read-only cells keep the
            // disable colour, which navigation uses to skip them.
            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name== "start" || dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "stop" || dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "step")
            {
                if (!dgridviewCustomIdentifier.CurrentCell.ReadOnly)
                {
                    dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.BackColor = Constants.CELL_ENABLE_COLOR;
                    dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
                }
            }
            // The name cell always returns to the enable colour on leave, because CellEnter paints
            // both its back colour and its selection colour.
            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "subIdentifier")
            {
                dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.BackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
            }

        }

        /// <summary>
        /// This is cell enter event for dgridview identifier.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // An enabled auto-increment image cell shows the selected colour only as its selection
            // colour. A disabled one keeps the disable colour, so it still looks inactive when
            // focused.
            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "imgAutoIncrement")
            {
                 if(!(dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.BackColor == Constants.CELL_DISABLE_COLOR))
                 {
                    dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Constants.CELL_SELECTED_COLOR;
                 }
            }
            // Entering any column other than the name column hides the combo and detaches its
            // Validating handler, so the hidden combo cannot hold focus with a validation failure.
            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name != "subIdentifier")
            {
                cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
                cboIdentifiers.Visible = false;
            }

            // Indentation is reapplied on entering the name or auto-increment cell, because either
            // may follow a change in which rows auto-increment.
            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "subIdentifier" || dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "imgAutoIncrement")
            {
                setIdentifierIndentation();

            }

            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "start" || dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "stop" || dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "step")
            {
                // The selected colour is applied only to a writable start, stop or step cell that
                // is not already being edited; read-only cells keep the disable colour.
                if (!dgridviewCustomIdentifier.IsCurrentCellInEditMode && !dgridviewCustomIdentifier.CurrentCell.ReadOnly)
                {
                   dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Constants.CELL_SELECTED_COLOR;
                }
            }

            // The name cell gets the selected colour as both its back and selection colour;
            // CellLeave resets both.
            if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "subIdentifier")
            {
                dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Constants.CELL_SELECTED_COLOR;
                dgridviewCustomIdentifier[e.ColumnIndex, e.RowIndex].Style.BackColor = Constants.CELL_SELECTED_COLOR;
            }
        }

        /// <summary>
        /// This is key press event for dgridview identifier
        /// Handles spacebar click.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space on the auto-increment image cell toggles it the same way a click does.
            // Indentation is refreshed because the set of indented rows may have changed.
            if (e.KeyChar == ' ' && dgridviewCustomIdentifier.Columns[dgridviewCustomIdentifier.CurrentCell.ColumnIndex].Name == "imgAutoIncrement")
            {
                setAutoIncrement(dgridviewCustomIdentifier.CurrentCell.RowIndex, dgridviewCustomIdentifier.CurrentCell.ColumnIndex);
                setIdentifierIndentation();
            }
        }

        /// <summary>
        /// This is mouse down event for dgridview identifier.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_MouseDown(object sender, MouseEventArgs e)
        {
            // Any exception while examining the hit point is swallowed, so a click on a position
            // without a usable cell cannot escape this handler.
            try
            {
                DataGridView.HitTestInfo hitInfo = dgridviewCustomIdentifier.HitTest(e.X, e.Y);
                if (hitInfo.Type == DataGridViewHitTestType.Cell)
                {
                    // Column 1 is imgAutoIncrement in the order addColumns creates. Clicking it on
                    // the row held in validatingRowIndex turns cell validation off, so toggling
                    // that row's auto-increment does not first run the range check on the cell
                    // being left. Any other cell turns validation back on.
                    if (dgridviewCustomIdentifier.Rows[hitInfo.RowIndex].Cells[hitInfo.ColumnIndex].ColumnIndex == 1)
                    {
                        if (hitInfo.RowIndex == validatingRowIndex)
                        {
                            enableCellValidating(false);
                        }
                        else
                        {
                            enableCellValidating(true);
                        }
                    }
                    else
                    {
                        enableCellValidating(true);
                    }
                }
                // Column 0 is the name column. setIdentifierEditing opens the combo only when the
                // hit cell is also the grid's current cell; otherwise it hides the combo.
                if (hitInfo.ColumnIndex == 0)
                {
                    setIdentifierEditing(hitInfo.RowIndex, hitInfo.ColumnIndex);
                }
            }
            catch { }
        }

        /// <summary>
        /// This is editing control showing event for dgridview identifier.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        void dgridviewCustomIdentifier_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The name column is edited through the overlay combo, so its editing control gets
            // none of the numeric filters below.
            if (dgridviewCustomIdentifier.Columns[dgridviewCustomIdentifier.CurrentCell.ColumnIndex].Name == "subIdentifier")
            {
                return;
            }
            if (e.Control is TextBox)
            {

                // The editing TextBox is kept in txtBox so that processArrowKeys can read its
                // caret position and selection while a cell is in edit mode.
                txtBox = e.Control as TextBox;

                if (txtBox != null)
                {
                    // The start, stop and step editors accept at most four characters, and their
                    // context menu is replaced by the identifier strip.
                    txtBox.MaxLength = TEXTBOX_MAXLENGTH_RANGE3;
                    txtBox.ContextMenuStrip = contextmenuIdentifier;

                    //Adding textbox event for OMPlus32 Identifier control
                    txtBox.KeyPress -= new KeyPressEventHandler(txtBox_KeyPress);
                    // Each handler is removed before it is added because the grid can hand the
                    // same editing TextBox back for later edits. Without the removal, each edit
                    // would add another copy and every key would be processed several times.
                    txtBox.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
                   txtBox.KeyDown -= new KeyEventHandler(txtBox_KeyDown);
                   txtBox.KeyDown += new KeyEventHandler(txtBox_KeyDown);


                    txtBox.GotFocus -= new EventHandler(txtBox_GotFocus);
                    txtBox.GotFocus += new EventHandler(txtBox_GotFocus);
                    

                    txtBox.LostFocus -= new EventHandler(txtBox_LostFocus);
                    txtBox.LostFocus += new EventHandler(txtBox_LostFocus);

                }
            }
        }

        /// <summary>
        /// This is lost focus event for txtbox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        void txtBox_LostFocus(object sender, EventArgs e)
        {
            //to hide keyboard
            hideKeyboard();
        }

        /// <summary>
        /// This is got focus event for txtbox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        void txtBox_GotFocus(object sender, EventArgs e)
        {
            //to show  keyboard
            showKeyboard();
        }

        /// <summary>
        /// This is cell validating event for dgridview identifier
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            // Checking the close button first means a click on it turns validation off before this
            // cell's value is judged.
            suppressValidation();
            if (!isSuppressValidation)
            {
                if (iscellvalidateRequired)
                {
                    // Cancelling keeps focus in the invalid start, stop or step cell.
                    // validateAutoIncrementAndCancelHandler has already raised the message and
                    // notified the observer.
                    if (validateAutoIncrementAndCancelHandler(e.ColumnIndex, e.RowIndex, Convert.ToString(e.FormattedValue).Trim()))
                    {
                        e.Cancel = true;
                        m_editionObserver.NotifyEnterEditMode(this);
                        return;
                    }
                }
            }
            else
            { 
                //Validating the text box when closebutton is clicked.
                cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
                // While the close button has focus no values are checked. The combo is hidden and
                // unhooked so it cannot start its own validation during close.
                cboIdentifiers.Visible = false;
                isEditing = false;
            }
        }

        /// <summary>
        /// This is cell click event for dgridview.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks are ignored. The steps run in this order because indentation reads the
            // autoIncrement flags the toggle may just have changed.
            if (e.RowIndex != HEADER_ROW_INDEX)
            {
                setAutoIncrement(e.RowIndex, e.ColumnIndex);
                setIdentifierEditing(e.RowIndex, e.ColumnIndex);
                setIdentifierIndentation();
            }
        }

        /// <summary>
        /// This is cell mouse click event for dgridview identifier control
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only data rows outside edit mode with a writable current cell qualify. The name
            // column is read-only, so it never reaches BeginEdit here and is edited through the
            // combo.
            if (e.RowIndex != -1 && !dgridviewCustomIdentifier.IsCurrentCellInEditMode && !dgridviewCustomIdentifier.CurrentCell.ReadOnly)
            {
                if (dgridviewCustomIdentifier.Columns[e.ColumnIndex].Name == "imgAutoIncrement")
                {
                    // A disabled auto-increment image cell does nothing on mouse click; for
                    // enabled ones the toggle itself happens in CellClick.
                    if(dgridviewCustomIdentifier.CurrentCell.Style.BackColor==Constants.CELL_DISABLE_COLOR)
                        return;
                }
                else
                {
                // The cell is painted with the enable colour and BeginEdit(true) opens the editor
                // with all text selected, so typing replaces the old number.
                dgridviewCustomIdentifier.CurrentCell.Style.BackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// This is cell end edit event for dgridview identifier control
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Re-reads the whole grid so the cached list and the IdentifierInfoChanged text
            // reflect the value just committed.
            getData();
        }
        /// <summary>
        /// This is lost focus event for dgridview identifier control
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_Leave(object sender, EventArgs e)
        {

            // CurrentCell is null when the grid is empty or navigation cleared it. Otherwise the
            // selection highlight is removed so no cell looks active after focus leaves.
            if (dgridviewCustomIdentifier.CurrentCell != null)
            {
                dgridviewCustomIdentifier.CurrentCell.Selected = false;
            }
        }

        /// <summary>
        /// This mouse click event for identifier control
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks move focus to the name combo instead of acting on the grid.
            cboIdentifiers.Focus();
        }

        /// <summary>
        /// This is dgridview identifier enter event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void dgridviewCustomIdentifier_Enter(object sender, EventArgs e)
        {
            // The observer is notified only on the first entry, when no cell is current yet and
            // m_editing is still false. m_editing then blocks a repeat from OnEnter.
            if (dgridviewCustomIdentifier.CurrentCell == null)
            {
                if (!m_editing)
                {

                    if (m_editionObserver != null)
                    {
                        m_editionObserver.NotifyEnterEditMode(this);
                        m_editing = true;
                    }
                }
            }
        }
               
        /// <summary>
        /// This is keydown event for textbox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Shift+Insert and Ctrl+Insert as handled in the start/stop/step editor.
            if (!validateShiftInsert(e))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is textbox keypress event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The clipboard is read and trimmed on every key press, although only the Ctrl+V
            // branch uses the text.
            int defaultValue = 0;
            string clipboardData = Clipboard.GetText().Trim();
            string errorMessage = string.Empty;

            if (e.KeyChar == KEY_CONTROL_V)
            {
               
                if (!(string.IsNullOrEmpty(clipboardData)))
                {
                    // Writing the trimmed text back to the clipboard means the paste that follows
                    // inserts the value without surrounding whitespace.
                    Clipboard.SetText(clipboardData);
                    // The pasted text is range-checked against the rules for the current column,
                    // named "start", "stop" or "step".
                    if (!validateAutoIncrementRangeValue(clipboardData, dgridviewCustomIdentifier.Columns[dgridviewCustomIdentifier.CurrentCell.ColumnIndex].Name, out defaultValue))
                    {
                        errorMessage = Resources.MESSAGE_IDENTIFIER_AUTOINCREMENT_INVALID_RANGE;
                    }
                }
                else
                {
                    // Ctrl+V with an empty or whitespace-only clipboard is swallowed, so nothing
                    // is pasted.
                    e.Handled = true;
                }
                // A range failure is reported through SecondLevelValidating and the paste is
                // swallowed. A valid value stays unhandled, so the TextBox performs the paste
                // itself.
                if ((SecondLevelValidating != null) && !string.IsNullOrEmpty(errorMessage.Trim()))
                {
                    SecondLevelValidating(errorMessage);

                    e.Handled = true;
                }
            }
            else if (e.KeyChar == KEY_CONTROL_C)
            {
                // Ctrl+C is left to the TextBox so copying works.
                return;
            }
            else
            {
                // Any other key passes only if it is a digit or Backspace. For example '7' and
                // '\b' get through, while '-', '.' and letters are dropped, so negative or
                // fractional numbers cannot be typed.
                if ((!(e.KeyChar >= '0' && e.KeyChar <= '9')) && (!(e.KeyChar == '\b')))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This is combobox key press eventtoadd restricted symbols.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void cboIdentifiers_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same paste handling as the numeric editor, but the pasted text is checked for
            // forbidden identifier characters instead of a numeric range.
            string clipboardData = Clipboard.GetText().Trim();
            string errorMessage = string.Empty;
            if (e.KeyChar == KEY_CONTROL_V)
            {

                if (!(string.IsNullOrEmpty(clipboardData)))
                {
                    Clipboard.SetText(clipboardData);
                    // Pasted text that fails Validation.validateSpecialCharacters yields the
                    // invalid-identifier message, which is reported below and stops the paste.
                    if (!Validation.validateSpecialCharacters(clipboardData))
                    {
                        errorMessage = Resources.MESSAGE_IDENTIFIER_INVALID;
                    }
                }
                else
                {
                    e.Handled = true;
                }
                if ((SecondLevelValidating != null) && !string.IsNullOrEmpty(errorMessage.Trim()))
                {
                    SecondLevelValidating(errorMessage);

                    e.Handled = true;
                }
            }
            // This check runs for every key, Ctrl+V included. It blocks the nine characters listed
            // in validateSpecialCharKeys; Ctrl+V's control code is not among them.
            if (!validateSpecialCharKeys(e))
            {
                    e.Handled = true;
            } 
            
        }

        /// <summary>
        /// This is combo box text change event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void cboIdentifiers_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This is combo box validating event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument instance</param>
        private void cboIdentifiers_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            bool isValid = true;

            // With the close button focused, the method returns at once. That early return also
            // skips the reset of isIdentifierValidationReq at the end.
            suppressValidation();
            if (isSuppressValidation == true)
            {
                return;
            }
            
            // Validation applies only while the combo is shown over a name cell; a hidden combo
            // passes.
            if (cboIdentifiers.Visible)
            {
                //Setting values
                setValidations();
                // isIdentifierValidationReq is a one-shot skip flag set by Escape handling and by
                // cancelIdentifierHandler when they move on without these checks. By this point
                // setValidations has already styled the row for the typed text.
                if (!isIdentifierValidationReq)
                {
                    string Value = Convert.ToString(cboIdentifiers.Text).Trim();

                    if (!string.IsNullOrEmpty(Value))
                    {
                        // The duplicate test ignores case and the row being edited. For example,
                        // typing "olt" fails when another row already holds "OLT".
                        if (isIdentifierPresent(Value, dgridviewCustomIdentifier.CurrentCell.RowIndex))
                        {
                            isValid = false;
                            errorMessage = Resources.MESSAGE_IDENTIFIER_UNIQUE;

                        }
                    }
                    else
                    {
                        // Blank or whitespace-only text fails with the empty-identifier message.
                        isValid = false;
                        errorMessage = Resources.MESSAGE_IDENTIFIER_EMPTY;
                    }
                    if (!isValid)
                    {
                        if (SecondLevelValidating != null)
                        {
                            SecondLevelValidating(errorMessage);
                        }
                        // The observer is told editing continues, and cancelling keeps focus in
                        // the combo until the name is corrected or Escape is pressed.
                        m_editionObserver.NotifyEnterEditMode(this);
                        e.Cancel = true;
                    }
                    else
                    {
                        
                        // On success the auto-increment snapshot is cleared first, so a later
                        // Escape cannot bring back values from before this accepted name. Then the
                        // trimmed text is written into the name cell.
                        resetAutoIncrementStatusValues();
                        commitComboboxValueToIdentifierGridViewCell();
                    }
                }
              
            }
            

            // Clears the one-shot skip flag so the next validation of the combo runs normally.
            isIdentifierValidationReq = false;
        }

        /// <summary>
        /// This is keydown event for combobox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument as keyevent args</param>
        private void cboIdentifiers_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Shift+Insert and Ctrl+Insert as handled, the same as in the start/stop/step
            // editor.
            if (!validateShiftInsert(e))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is got focus event for combobox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        /// <remarks>Method is added for Virtual keyboard implementation for OMPlus32</remarks>
        private void cboIdentifiers_GotFocus(object sender, EventArgs e)
        {
            //to show virtual keyboard
            showKeyboard();
        }

        /// <summary>
        /// This is lost focus event for combobox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        /// <remarks>Method is added for Virtual keyboard implementation for OMPlus32</remarks>
        private void cboIdentifiers_LostFocus(object sender, EventArgs e)
        {
            //To hide virtual keyboard
            hideKeyboard();
        }

        
        #endregion

        #region Private methods

        /// <summary>
        /// Method to check closebutton is focused or not.
        /// </summary>
        private void suppressValidation()
        {
            // CloseButton must be set before this runs. The flag only ever moves to true here.
            if (CloseButton.Focused == true)
            {
                isSuppressValidation = true;
            }
        }

        /// <summary>
        /// This method populates data into identifier grid view
        /// </summary>
        /// <param name="customIdentifiers">list object of CustomIdentifier class</param>
        public void SetData(List<CustomIdentifier> customIdentifiers)
        {
            // Before rows are rebuilt, the combo is hidden and unhooked and CellEnter is detached,
            // so clearing and adding rows cannot start combo validation or cell-enter colouring.
            cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
            cboIdentifiers.Visible = false;

            dgridviewCustomIdentifier.CellEnter -= new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellEnter);

            // A null list leaves the grid unchanged. CellEnter then stays detached until a later
            // call with a non-null list.
            if (customIdentifiers != null)
            {
                // The caller's list is kept by reference and sorted in place with its element
                // type's default ordering, so the caller also sees the new order.
                this.customIdentifiers = customIdentifiers;
                this.customIdentifiers.Sort();
                // Rows are added only when clearing succeeded; otherwise the old rows stay and
                // CellEnter is still reattached.
                if (clearIdentifierData())
                {
                    setData(customIdentifiers);
                }
                // CellEnter is reattached only after every row exists, so its colour changes start
                // with the finished grid.
                dgridviewCustomIdentifier.CellEnter += new DataGridViewCellEventHandler(dgridviewCustomIdentifier_CellEnter);
            }
        }

        /// <summary>
        /// This method returns data in grid view of type CustomIdentifier
        /// </summary>
        /// <returns>list object of CustomIdentifier</returns>
        public List<CustomIdentifier> GetData()
        {
            // Rebuilds the list from the grid; as a side effect it refreshes the cached list and
            // raises IdentifierInfoChanged.
            return getData();
        }

        /// <summary>
        /// This method sets control focus to which that has derived this method.
        /// </summary>
        /// <param name="error">error object</param>
        public void SetErrorFocus(Error error)
        {
            // A null error is ignored; nothing changes focus or selection.
            if (error != null)
            {
                // The control is focused first and then the grid, so the cell selection below
                // happens inside a focused grid.
                Focus();
                dgridviewCustomIdentifier.Focus();
                if (dgridviewCustomIdentifier.Rows.Count > 0)
                {
                    dgridviewCustomIdentifier["subIdentifier", 0].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
                }
                // The message is raised before focus moves to the faulty cell.
                if (SecondLevelValidating != null)
                {
                    SecondLevelValidating(error.ErrorText);
                }
                // ErrorColumn is a column name such as "start" or "subIdentifier" and ErrorRow is
                // an index taken from IdentifierLevel. That level matches the grid row index for
                // lists built by getData.
                dgridviewCustomIdentifier[error.ErrorColumn, error.ErrorRow].Selected = true;
                dgridviewCustomIdentifier.CurrentCell = dgridviewCustomIdentifier[error.ErrorColumn, error.ErrorRow];
                // Recording the row and turning validation on means the CellValidating range check
                // runs again when the faulty cell is left.
                validatingRowIndex = error.ErrorRow;
                enableCellValidating(true);
                // BeginEdit(false) opens the editor without selecting all of its text.
                dgridviewCustomIdentifier.BeginEdit(false);
                // m_editionObserver must already be set through SetEditionObserver, because it is
                // used without a null check.
                m_editionObserver.NotifyEnterEditMode(this);
            }

        }

        /// <summary>
        /// This method validates the identifier in identifier grid view for duplicate identifier and autoincrement.
        /// </summary>
        /// <param name="customIdentifierList">list object of CustomIdentifier</param>
        /// <param name="error">error object holding error related information</param>
        /// <returns>true if validation is success else false</returns>
        public static bool ValidateCustomIdentifier(List<CustomIdentifier> customIdentifierList, out Error error)
        {
            // Checks run in a fixed order and stop at the first failure. Names must be unique
            // across the whole list. Then each auto-increment row not using the default name needs
            // all three values present and within range, start different from stop, and a step no
            // larger than the span.
            bool isValidationSuccess = true;
            error = null;
            // A null list passes with error left null. For a non-null list, error is always
            // replaced by an Error object from a validator, even when every check passes, so
            // callers go by the return value.
            if (customIdentifierList != null)
            {
                if (!validateDuplicateIdentifier(customIdentifierList, out error))
                {
                    isValidationSuccess = false;
                    return isValidationSuccess;
                }

                foreach (CustomIdentifier identifier in customIdentifierList)
                {
                    // Rows named with the default value are skipped even if their AutoIncrement
                    // flag is set.
                    if (string.Compare(identifier.IdentifierName.Trim(), Constants.IDENTIFIER_DEFAULT_VALUE, true) != 0
                       && identifier.AutoIncrement == true)
                    {
                        // The empty check runs first, so a -1 sentinel never reaches the range,
                        // equality or step checks.
                        if (!validateAutoIncrementEmptyValue(identifier, out error))
                        {
                            isValidationSuccess = false;
                            break;
                        }
                        if (!validateAutoIncrementRange(identifier, out error))
                        {
                            isValidationSuccess = false;
                            break;
                        }
                        if (!validateUniqueStartStop(identifier, out error))
                        {
                            isValidationSuccess = false;
                            break;
                        }
                        if (!validateStep(identifier, out error))
                        {
                            isValidationSuccess = false;
                            break;
                        }
                    }
                }
            }
            return isValidationSuccess;
        }
        /// <summary>
        /// This method applies style to datagridview
        /// </summary>
        private void applyDataGridViewStyle()
        {
            // With EditProgrammatically no cell enters edit mode by itself. Every edit starts from
            // a BeginEdit call in CellMouseClick, processEnterKeyForAutoIncrement or
            // SetErrorFocus.
            dgridviewCustomIdentifier.AutoGenerateColumns = true;
            dgridviewCustomIdentifier.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgridviewCustomIdentifier.ShowCellToolTips = false;
        }

        /// <summary>
        /// This method applies style to combobox
        /// </summary>
        private void setIdentifierComboStyle()
        {
            // Items are added once, here, during construction; fillCustomIdentifier appends rather
            // than replaces.
            fillCustomIdentifier();
            cboIdentifiers.MaxDropDownItems = MAX_DROPDOWN_ITEMS;
            // DropDown style lets the user type names that are not in the list, up to 15
            // characters.
            cboIdentifiers.DropDownStyle = ComboBoxStyle.DropDown;
            cboIdentifiers.MaxLength = 15;
            // The same strip is set on the start/stop/step editors. The designer creates it with
            // no items, so it stands in for the default edit menu of the combo.
            cboIdentifiers.ContextMenuStrip = contextmenuIdentifier;
            // The overlay combo is left out of the tab order; Tab while it is shown is handled by
            // ProcessDialogKey and ProcessCmdKey.
            cboIdentifiers.TabStop = false;
        }

        /// <summary>
        /// This method adds column to datagridview.
        /// </summary>
        private void addColumns()
        {
            // This order fixes the column indices used elsewhere: 0 subIdentifier, 1
            // imgAutoIncrement, 2 autoIncrement (hidden flag), 3 start, 4 stop, 5 step, and 6 and
            // 7 hidden image holders. setData adds cells in the same order, and MouseDown uses the
            // raw indices 0 and 1.
            addColumns("subIdentifier", "DataGridViewTextBoxColumn", true, null);
            addColumns("imgAutoIncrement", "DataGridViewImageColumn", true, null);
            // The hidden checkbox column holds the real auto-increment flag; the visible image
            // column only shows it.
            addColumns("autoIncrement", "DataGridViewCheckBoxColumn", false, null);
            addColumns("start", "DataGridViewTextBoxColumn", true, null);
            addColumns("stop", "DataGridViewTextBoxColumn", true, null);
            addColumns("step", "DataGridViewTextBoxColumn", true, null);
            // Hidden columns that carry the checked and unchecked images; setAutoIncrement copies
            // their values into the visible image cell.
            addColumns("checkedImage", "DataGridViewImageColumn", false, Resources.IMG_CHECKBOX_CHECKED);
            addColumns("unCheckedImage", "DataGridViewImageColumn", false, Resources.IMG_CHECKBOX_UNCHECKED);
            // Formatting runs after every column exists, because applyColumnStyle looks each one
            // up by name.
            formatColumns();
        }

        /// <summary>
        /// This method add column of specified type to datagridview.
        /// </summary>
        /// <param name="columnName">string</param>
        /// <param name="columnType">string</param>
        /// <param name="isVisible">bool</param>
        /// <param name="image">bitmap</param>
        private void addColumns(string columnName, string columnType, bool isVisible, Bitmap image)
        {
            // An unknown type string matches no case, so no column is created and nothing is
            // added.
            DataGridViewColumn column = null;
            switch (columnType)
            {
                case "DataGridViewComboBoxColumn":
                    column = new DataGridViewComboBoxColumn();
                    column.Name = columnName;
                    ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    break;
                case "DataGridViewTextBoxColumn":
                    // The text type maps to the custom text box column class. isVisible is not
                    // applied in this case, so text columns are always visible.
                    column = new DataGridViewCustomTextBoxColumn();
                    column.Name = columnName;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    break;
                case "DataGridViewImageColumn":
                    column = new DataGridViewImageColumn();
                    column.Name = columnName;
                    // The image is set only when one is given; the visible auto-increment column
                    // gets its images per cell in setData.
                    if (image != null)
                    {
                        ((DataGridViewImageColumn)column).Image = image;
                    }
                    column.Visible = isVisible;
                    break;
                case "DataGridViewCheckBoxColumn":
                    column = new DataGridViewCheckBoxColumn();
                    column.Name = columnName;
                    column.Visible = isVisible;
                    break;
            }
            if (column != null)
            {
                dgridviewCustomIdentifier.Columns.Add(column);
            }
        }

        /// <summary>
        /// This method applies format to datagridview columns.
        /// </summary>
        private void formatColumns()
        {
            // Only the first six columns get a header, a width from the resources and an
            // alignment; the two hidden image holders keep their defaults.
            applyColumnStyle("subIdentifier", Resources.GRIDVIEW_IDENTIFIER_COLUMN_IDENTIFIERNAME, Convert.ToInt32(Resources.GRIDVIEW_IDENTIFIER_COLUMN_IDENTIFIERNAME_WIDTH), DataGridViewContentAlignment.BottomLeft);
            applyColumnStyle("imgAutoIncrement", Resources.GRIDVIEW_IDENTIFIER_COLUMN_AUTOINCREMENT, Convert.ToInt32(Resources.GRIDVIEW_IDENTIFIER_COLUMN_AUTOINCREMENT_WIDTH), DataGridViewContentAlignment.MiddleCenter);
            applyColumnStyle("autoIncrement", Resources.GRIDVIEW_IDENTIFIER_COLUMN_AUTOINCREMENT, Convert.ToInt32(Resources.GRIDVIEW_IDENTIFIER_COLUMN_AUTOINCREMENT_WIDTH), DataGridViewContentAlignment.MiddleCenter);
            applyColumnStyle("start", Resources.GRIDVIEW_IDENTIFIER_COLUMN_START, Convert.ToInt32(Resources.GRIDVIEW_IDENTIFIER_COLUMN_START_WIDTH), DataGridViewContentAlignment.BottomRight);
            applyColumnStyle("stop", Resources.GRIDVIEW_IDENTIFIER_COLUMN_STOP, Convert.ToInt32(Resources.GRIDVIEW_IDENTIFIER_COLUMN_STOP_WIDTH), DataGridViewContentAlignment.BottomRight);
            applyColumnStyle("step", Resources.GRIDVIEW_IDENTIFIER_COLUMN_STEP, Convert.ToInt32(Resources.GRIDVIEW_IDENTIFIER_COLUMN_STEP_WIDTH), DataGridViewContentAlignment.BottomRight);
            // The name column is read-only, so names are changed only through the combo and
            // written back by commitComboboxValueToIdentifierGridViewCell.
            dgridviewCustomIdentifier.Columns["subIdentifier"].ReadOnly = true;
        }

        /// <summary>
        /// This method applies style to column.
        /// </summary>
        /// <param name="columnName">string</param>
        /// <param name="columnHeaderText">string</param>
        /// <param name="columnWidth">integer</param>
        /// <param name="contentAlignment">DataGridViewContentAlignment</param>
        private void applyColumnStyle(string columnName, string columnHeaderText, int columnWidth, DataGridViewContentAlignment contentAlignment)
        {
            dgridviewCustomIdentifier.Columns[columnName].Width = Convert.ToInt32(columnWidth);
            dgridviewCustomIdentifier.Columns[columnName].HeaderText = columnHeaderText;

            // Column widths are fixed, matching the designer setting that forbids user resizing of
            // columns.
            dgridviewCustomIdentifier.Columns[columnName].Resizable = DataGridViewTriState.False;

            dgridviewCustomIdentifier.Columns[columnName].DefaultCellStyle.Alignment = contentAlignment;
        }

        /// <summary>
        /// This method clears identifier grid view.
        /// </summary>
        /// <returns>true if cleared successfully</returns>
        private bool clearIdentifierData()
        {
            // An empty grid counts as cleared.
            bool isGridReset = true;
            if (dgridviewCustomIdentifier.RowCount > 0)
            {
                try
                {
                    dgridviewCustomIdentifier.Rows.Clear();
                }
                catch
                {
                    // If Rows.Clear throws, false is returned and SetData leaves the old rows
                    // instead of adding new ones.
                    isGridReset = false;
                }
            }
            return isGridReset;
        }

        /// <summary>
        /// This method sets data.
        /// </summary>
        /// <param name="customIdentifiers"></param>
        private void setData(List<CustomIdentifier> customIdentifiers)
        {
            DataGridViewRow customIdentifierRow;
            DataGridViewCell customIdentifierCell;
            CustomIdentifier customIdentifier;
            string identifierName = string.Empty;
            foreach (CustomIdentifier identifier in customIdentifiers)
            {
                customIdentifierRow = new DataGridViewRow();
                formatRows(ref customIdentifierRow);

                customIdentifierCell = new DataGridViewCustomTextBoxCell();
                identifierName = Convert.ToString(identifier.IdentifierName).Trim();
                // Entries whose name is null, empty or only spaces get no row at all, so the grid
                // can hold fewer rows than the list and later rows move up.
                if (!string.IsNullOrEmpty(identifierName))
                {
                    customIdentifierCell.Value = identifierName.Trim();
                    customIdentifierRow.Cells.Add(customIdentifierCell);

                    // The visible image cell mirrors the flag: checked image for true, unchecked
                    // for false.
                    customIdentifierCell = new DataGridViewImageCell();
                    if (identifier.AutoIncrement)
                    {
                        customIdentifierCell.Value = Resources.IMG_CHECKBOX_CHECKED;
                    }
                    else
                    {
                        customIdentifierCell.Value = Resources.IMG_CHECKBOX_UNCHECKED;
                    }
                    customIdentifierRow.Cells.Add(customIdentifierCell);

                    //use this cell to hide original autoincrement value.
                    customIdentifierCell = new DataGridViewCheckBoxCell();
                    customIdentifierCell.Value = identifier.AutoIncrement;
                    customIdentifierRow.Cells.Add(customIdentifierCell);

                    customIdentifierCell = new DataGridViewCustomTextBoxCell();
                    // -1 is the empty sentinel. It is shown as a blank cell, and getData turns a
                    // blank cell back into -1, so the value survives a round trip.
                    if (identifier.Start == AUTOINCREMENT_EMPTY_VALUE)
                    {
                        customIdentifierCell.Value = string.Empty;
                    }
                    else
                    {
                        customIdentifierCell.Value = identifier.Start;
                    }
                    customIdentifierRow.Cells.Add(customIdentifierCell);

                    customIdentifierCell = new DataGridViewCustomTextBoxCell();
                    if (identifier.Stop == AUTOINCREMENT_EMPTY_VALUE)
                    {
                        customIdentifierCell.Value = string.Empty;
                    }
                    else
                    {
                        customIdentifierCell.Value = identifier.Stop;
                    }
                    customIdentifierRow.Cells.Add(customIdentifierCell);

                    customIdentifierCell = new DataGridViewCustomTextBoxCell();
                    if (identifier.Step == AUTOINCREMENT_EMPTY_VALUE)
                    {
                        customIdentifierCell.Value = string.Empty;
                    }
                    else
                    {
                        customIdentifierCell.Value = identifier.Step;
                    }
                    customIdentifierRow.Cells.Add(customIdentifierCell);

                    // The row is added only after all six of its cells are filled in column order.
                    dgridviewCustomIdentifier.Rows.Add(customIdentifierRow);
                    // Auto-increment entries are copied into identifierInfoList with their
                    // original level, to feed the tip text built after the loop.
                    if (identifier.AutoIncrement)
                    {
                        customIdentifier = new CustomIdentifier(identifier.IdentifierLevel, identifierName.Trim(), identifier.AutoIncrement, identifier.Start, identifier.Stop, identifier.Step);
                        identifierInfoList.Add(customIdentifier);

                    }

                    // A row named with the default value is forced to the default state, with its
                    // auto-increment cell disabled, whatever values the entry carried.
                    if (string.Compare(identifier.IdentifierName.Trim(), Constants.IDENTIFIER_DEFAULT_VALUE, true) == 0)
                    {
                        setDefaultValuesForNone(customIdentifierRow.Index);
                        setAutoIncrementEnable(customIdentifierRow.Index, false);
                    }

                    // Rows without auto-increment have start, stop and step locked and greyed;
                    // auto-increment rows keep the grid's default editable state.
                    if (identifier.AutoIncrement == false)
                    {
                        setStartStopEnable(customIdentifierRow.Index, identifier.AutoIncrement);
                    }
                }
            }
            // The tip is built once after all rows exist, then the auto-increment rows are
            // indented.
            setIndentifierInfo(identifierInfoList);
            setIdentifierIndentation();
        }

        /// <summary>
        /// This method prepares rows.
        /// </summary>
        /// <param name="customIdentifierRow"></param>
        private static void formatRows(ref DataGridViewRow customIdentifierRow)
        {
            // Rows cannot be resized by the user; the row is changed through the reference passed
            // in.
            customIdentifierRow.Resizable = DataGridViewTriState.False;
        }

        /// <summary>
        /// This method fires event with identifier info.
        /// </summary>
        /// <param name="identifierInfoList">list</param>
        private void setIndentifierInfo(List<CustomIdentifier> identifierInfoList)
        {
            // Builds one tip sentence per adjacent pair of auto-increment entries, walking the
            // list from last to first. For example, entries A, B and C at levels 0, 1 and 2 are
            // reversed to C, B, A: C becomes the first name, B gives a tip formatted with (C, B),
            // and A gives one with (B, A).
            bool bfirstIdentifier = false;
            string firstIdentifier = string.Empty;
            StringBuilder identifierInfo = new StringBuilder();
            string identifierMessage = string.Empty;
            int currentRowIndex = -1;
            int lastRowIndex = identifierInfoList.Count - 1;
            // currentRowIndex stays -1 unless the combo is shown, which turns off the combo-text
            // substitution below. When the combo is shown, CurrentRow must be non-null.
            if(cboIdentifiers.Visible)
                currentRowIndex= dgridviewCustomIdentifier.CurrentRow.Index;
            // The list is reversed in place. Callers pass the shared identifierInfoList field, so
            // the field itself is reordered and is then cleared at the end.
            identifierInfoList.Reverse();
            foreach (CustomIdentifier customIdentifier in identifierInfoList)
            {
                // Entries named with the default value are skipped without breaking the chain, so
                // their neighbours on either side form a pair.
                if (string.Compare(customIdentifier.IdentifierName.Trim(), Constants.IDENTIFIER_DEFAULT_VALUE, true) != 0)
                {
                    if (!bfirstIdentifier)
                    {
                        string currentIdentifierName = string.Empty;
                        // While the combo is open, the entry whose level equals the
                        // current row index takes the combo's uncommitted text instead of its
                        // stored name. This lets the tip preview a name before it is committed.
                        if (currentRowIndex != -1 && currentRowIndex == customIdentifier.IdentifierLevel)
                            currentIdentifierName = cboIdentifiers.Text.Trim();
                        else
                            currentIdentifierName = customIdentifier.IdentifierName.Trim();
                        firstIdentifier = currentIdentifierName;
                        bfirstIdentifier = true;
                    }
                    else
                    {

                        string currentIdentifierName = string.Empty;
                        if (currentRowIndex!=-1 && currentRowIndex== customIdentifier.IdentifierLevel)
                            currentIdentifierName = cboIdentifiers.Text.Trim();
                        else
                            currentIdentifierName = customIdentifier.IdentifierName.Trim();
                        // The direction comes from the later entry of each pair. Stop below Start,
                        // for example start 64 and stop 1, picks the decrement tip; otherwise the
                        // increment tip is used, including when the two are equal.
                        if (customIdentifier.Stop < customIdentifier.Start)
                        {
                            identifierMessage = string.Format(Resources.MESSAGE_IDENTIFIER_DECREMENT_TIP, firstIdentifier.Trim(), currentIdentifierName).Trim() + SPACE;
                        }
                        else
                        {
                            identifierMessage = string.Format(Resources.MESSAGE_IDENTIFIER_INCREMENT_TIP, firstIdentifier.Trim(), currentIdentifierName).Trim() + SPACE;
                        }
                        identifierInfo.Append(identifierMessage);
                        // The current name becomes the left-hand name for the next pair.
                        firstIdentifier = currentIdentifierName;

                    }
                }
                lastRowIndex--;
            }
            // The event is raised even when there are no pairs, in which case it carries an empty
            // string; the final Trim removes the trailing space.
            if (IdentifierInfoChanged != null)
            {
                IdentifierInfoChanged(Convert.ToString(identifierInfo).Trim());
            }
            // The shared list is emptied so the next setData or getData starts from an empty list.
            identifierInfoList.Clear();
        }

        /// <summary>
        /// This method fills items in combobox.
        /// </summary>
        private void fillCustomIdentifier()
        {
            // The first entry is the default value that setData, setValidations and the validators
            // treat as no identifier; the others are preset choices, and typed names outside this
            // list are also accepted.
            string[] customIdentifiers = { Constants.IDENTIFIER_DEFAULT_VALUE, "OLT", "ONT", "FDH", "Drop Terminal", "Splitter", "Fiber ID", "Cable ID", "Location" };
            cboIdentifiers.Items.AddRange(customIdentifiers);
        }

        /// <summary>
        /// This methods enables start/stop cells based on autoincrement flag
        /// </summary>
        /// <param name="rowIndex">integer indiciating rowindex to be changed</param>
        /// <param name="isEnabled">bool flag indicating whether start/stop is to be enabled or not</param>
        private void setStartStopEnable(int rowIndex, bool isEnabled)
        {
            // ReadOnly and the colours change together. Navigation skips a cell by its disable
            // back colour, while CellMouseClick and processEnterKeyForAutoIncrement refuse
            // read-only cells, so both must agree.
            if (isEnabled)
            {
                dgridviewCustomIdentifier["start", rowIndex].ReadOnly = !isEnabled;
                dgridviewCustomIdentifier["stop", rowIndex].ReadOnly = !isEnabled;
                dgridviewCustomIdentifier["step", rowIndex].ReadOnly = !isEnabled;
                dgridviewCustomIdentifier["start", rowIndex].Style.BackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["start", rowIndex].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["start", rowIndex].Style.ForeColor = Constants.ENABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["start", rowIndex].Style.SelectionForeColor = Constants.ENABLE_CELL_FORECOLOR;

                dgridviewCustomIdentifier["stop", rowIndex].Style.BackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.ForeColor = Constants.ENABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.SelectionForeColor = Constants.ENABLE_CELL_FORECOLOR;

                dgridviewCustomIdentifier["step", rowIndex].Style.BackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.ForeColor = Constants.ENABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.SelectionForeColor = Constants.ENABLE_CELL_FORECOLOR;
            }
            else
            {
                dgridviewCustomIdentifier["start", rowIndex].ReadOnly = !isEnabled;
                dgridviewCustomIdentifier["stop", rowIndex].ReadOnly = !isEnabled;
                dgridviewCustomIdentifier["step", rowIndex].ReadOnly = !isEnabled;

                dgridviewCustomIdentifier["start", rowIndex].Style.BackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["start", rowIndex].Style.SelectionBackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["start", rowIndex].Style.ForeColor = Constants.DISABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["start", rowIndex].Style.SelectionForeColor = Constants.DISABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.BackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.SelectionBackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.ForeColor = Constants.DISABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["stop", rowIndex].Style.SelectionForeColor = Constants.DISABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.BackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.SelectionBackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.ForeColor = Constants.DISABLE_CELL_FORECOLOR;
                dgridviewCustomIdentifier["step", rowIndex].Style.SelectionForeColor = Constants.DISABLE_CELL_FORECOLOR;
                }
        }


        /// <summary>
        /// This methods enables autoincrement cell based on the flag
        /// </summary>
        /// <param name="rowIndex">integer indiciating rowindex to be changed</param>
        /// <param name="isEnabled">bool flag indicating whether autoincrement is to be enabled or not</param>
        private void setAutoIncrementEnable(int rowIndex, bool isEnabled)
        {
            // Enabling recolours the image cell and redraws its image from the hidden
            // autoIncrement flag; the cast expects that cell to hold a bool.
            if (isEnabled)
            {
                dgridviewCustomIdentifier["imgAutoIncrement", rowIndex].Style.BackColor = Constants.CELL_ENABLE_COLOR;
                dgridviewCustomIdentifier["imgAutoIncrement", rowIndex].Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;

                if ((bool)(dgridviewCustomIdentifier["autoIncrement", rowIndex].Value))
                {
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["imgAutoIncrement"].Value = Resources.IMG_CHECKBOX_CHECKED;
                }
                else
                {
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["imgAutoIncrement"].Value = Resources.IMG_CHECKBOX_UNCHECKED;
                }
            }
            else
            {

                // Disabling only recolours the cell, and the image stays as it was last set. The
                // disable colour is what CellEnter, CellMouseClick, arrow navigation and Shift+Tab
                // test.
                dgridviewCustomIdentifier["imgAutoIncrement", rowIndex].Style.BackColor = Constants.CELL_DISABLE_COLOR;
                dgridviewCustomIdentifier["imgAutoIncrement", rowIndex].Style.SelectionBackColor = Constants.CELL_DISABLE_COLOR;
            }
        }

        /// <summary>
        /// This method checks for duplicate identifier
        /// </summary>
        /// <param name="identifier">object</param>
        /// <param name="rowIndex">integer</param>
        /// <returns>true if identifier exists in grid</returns>
        private bool isIdentifierPresent(object identifier, int rowIndex)
        {
            bool IsAlreadyPresent = false;
            // The default value is never reported as a duplicate, so several rows can use it at
            // once.
            if (string.Compare(Convert.ToString(identifier).Trim(), Constants.IDENTIFIER_DEFAULT_VALUE, true) != 0)
            {
                for (int currentRow = 0; currentRow < dgridviewCustomIdentifier.Rows.Count; currentRow++)
                {
                    if (rowIndex != currentRow)
                    {
                        // Grid names can carry indentation spaces, so both sides are trimmed, and
                        // case is ignored, so "Olt" matches "OLT". The row being edited is
                        // skipped.
                        if (string.Compare(Convert.ToString(dgridviewCustomIdentifier["subIdentifier", currentRow].Value).Trim(), Convert.ToString(identifier).Trim(), true) == 0)
                        {
                            IsAlreadyPresent = true;
                            break;
                        }
                    }
                }
            }
            return IsAlreadyPresent;
        }

        /// <summary>
        /// This method sets default values in controls when specified option selected from identifier combo box.
        /// </summary>
        /// <param name="rowIndex">integer</param>
        private void setDefaultValuesForNone(int rowIndex)
        {
            {
                // The header row index is refused, so only data rows are reset.
                if (rowIndex != HEADER_ROW_INDEX)
                {
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["autoIncrement"].Value = false;
                    // The disabled unchecked image shows that auto-increment cannot be set for
                    // this row.
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["imgAutoIncrement"].Value = Resources.IMG_DISABLE_CHECKBOX_UNCHECKED;
                    // Blank start, stop and step cells are read back as -1 by getData.
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["start"].Value = string.Empty;
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["stop"].Value = string.Empty;
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["step"].Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// This method sets default values in controls when autoincrement flag enabled for the selected identifier.
        /// </summary>
        /// <param name="currentRowIndex">integer</param>
        private void setAutoIncrementDefaultValues(int currentRowIndex)
        {
            // Only blank cells are filled, so values typed earlier survive turning auto-increment
            // off and on. For example, blank start, stop 10 and blank step become 1, 10 and 1. Any
            // exception is swallowed.
            try
            {
                if (currentRowIndex != HEADER_ROW_INDEX)
			{
				if (string.IsNullOrEmpty(Convert.ToString(dgridviewCustomIdentifier.Rows[currentRowIndex].Cells["start"].Value).Trim()))
				{
				    dgridviewCustomIdentifier.Rows[currentRowIndex].Cells["start"].Value = 1;
				}
				if (string.IsNullOrEmpty(Convert.ToString(dgridviewCustomIdentifier.Rows[currentRowIndex].Cells["stop"].Value).Trim()))
				{
				    // A blank stop cell gets 64 when auto-increment is turned on.
				    dgridviewCustomIdentifier.Rows[currentRowIndex].Cells["stop"].Value = 64;
				}
				if (string.IsNullOrEmpty(Convert.ToString(dgridviewCustomIdentifier.Rows[currentRowIndex].Cells["step"].Value).Trim()))
				{
				    dgridviewCustomIdentifier.Rows[currentRowIndex].Cells["step"].Value = 1;
				}
                    }
                }
            catch{}
        }

        /// <summary>
        /// This method retrieves data from identifier grid view as list of CustomIdentifier.
        /// </summary>
        /// <returns>list object of CustomIdentifier</returns>
        private List<CustomIdentifier> getData()
        {
            List<CustomIdentifier> customIdentifierList = new List<CustomIdentifier>();
            try
            {
                CustomIdentifier customIdentifier;
                // The shared auto-increment list is rebuilt from scratch on every read.
                identifierInfoList.Clear();
                CustomIdentifier identifierInfo;
                for (int currentRowIndex = 0; currentRowIndex < dgridviewCustomIdentifier.Rows.Count; currentRowIndex++)
                {

                    customIdentifier = new CustomIdentifier();
                    // The level is the row index, so levels always run 0, 1, 2 and so on in grid
                    // order, whatever levels were passed to SetData.
                    customIdentifier.IdentifierLevel = currentRowIndex;
                    // Trim removes the display indentation, so stored names never carry the
                    // leading spaces added by setIdentifierIndentation.
                    customIdentifier.IdentifierName = Convert.ToString(dgridviewCustomIdentifier["subIdentifier", currentRowIndex].Value).Trim();
                    // The cast requires the hidden cell to hold a bool. An exception here is
                    // caught below, and the rows read so far are returned.
                    customIdentifier.AutoIncrement = (bool)(dgridviewCustomIdentifier["autoIncrement", currentRowIndex].Value);
                    // A blank cell, or one that fails Validation.IsInteger, becomes -1. For
                    // example, start "5" gives 5, while start "" or "x" gives -1.
                    if (!string.IsNullOrEmpty(Convert.ToString(dgridviewCustomIdentifier["start", currentRowIndex].Value).Trim()) && Validation.IsInteger(dgridviewCustomIdentifier["start", currentRowIndex].Value))
                    {
                        customIdentifier.Start = Convert.ToInt32(dgridviewCustomIdentifier["start", currentRowIndex].Value);
                    }
                    else
                    {
                        customIdentifier.Start = -1;
                    }
                    if (!string.IsNullOrEmpty(Convert.ToString(dgridviewCustomIdentifier["stop", currentRowIndex].Value).Trim()) && Validation.IsInteger(dgridviewCustomIdentifier["stop", currentRowIndex].Value))
                    {
                        customIdentifier.Stop = Convert.ToInt32(dgridviewCustomIdentifier["stop", currentRowIndex].Value);
                    }
                    else
                    {
                        customIdentifier.Stop = -1;
                    }
                    if (!string.IsNullOrEmpty(Convert.ToString(dgridviewCustomIdentifier["step", currentRowIndex].Value).Trim()) && Validation.IsInteger(dgridviewCustomIdentifier["step", currentRowIndex].Value))
                    {
                        customIdentifier.Step = Convert.ToInt32(dgridviewCustomIdentifier["step", currentRowIndex].Value);
                    }
                    else
                    {
                        customIdentifier.Step = -1;
                    }

                    customIdentifierList.Add(customIdentifier);
                    if (customIdentifier.AutoIncrement == true)
                    {
                        identifierInfo = new CustomIdentifier(customIdentifier.IdentifierLevel, customIdentifier.IdentifierName.Trim(), customIdentifier.AutoIncrement, customIdentifier.Start, customIdentifier.Stop, customIdentifier.Step);
                        identifierInfoList.Add(identifierInfo);
                    }
                }
                // The cached list is replaced and then sorted. Both names refer to the same
                // object, so the cache ends up sorted as well.
                customIdentifiers = customIdentifierList;
                customIdentifierList.Sort();
                // Raises IdentifierInfoChanged from the auto-increment rows and empties
                // identifierInfoList.
                setIndentifierInfo(identifierInfoList);
            }
            catch { }
            // On an exception, the list holds only the rows read before the failure.
            return customIdentifierList;
        }

        /// <summary>
        /// Sets the autoincrement flag
        /// </summary>
        /// <param name="rowIndex">integer indicating which row is to be set</param>
        private void setAutoIncrement(int rowIndex, int columnIndex)
        {
            // Any click on a data row, in any column, records that row; MouseDown compares later
            // hits on the image column against it.
            if (rowIndex != HEADER_ROW_INDEX)
            {
                validatingRowIndex = rowIndex;
            }
            // The toggle happens only on the image column of a row not named with the default
            // value. Other columns and default rows only update validatingRowIndex.
            if (rowIndex != HEADER_ROW_INDEX
                && string.Compare(Convert.ToString(dgridviewCustomIdentifier.Rows[rowIndex].Cells["subIdentifier"].Value), Constants.IDENTIFIER_DEFAULT_VALUE, true) != 0
                && dgridviewCustomIdentifier.Columns[columnIndex].Name== "imgAutoIncrement")
            {
                bool isAutoIncrementEnabled = false;
                DataGridViewRow dataGridViewRow = dgridviewCustomIdentifier.Rows[rowIndex];
                {
                    // The hidden flag is flipped first because it is the source of truth; the
                    // image, the enabled cells and getData all follow it.
                    isAutoIncrementEnabled = !((bool)dataGridViewRow.Cells["autoIncrement"].Value);
                    dgridviewCustomIdentifier.Rows[rowIndex].Cells["autoIncrement"].Value = isAutoIncrementEnabled;
                    if (isAutoIncrementEnabled)
                    {
                        // The image is copied from the hidden holder column's cell.
                        dgridviewCustomIdentifier.Rows[rowIndex].Cells["imgAutoIncrement"].Value = dgridviewCustomIdentifier.Rows[rowIndex].Cells["checkedImage"].Value;
                        setStartStopEnable(rowIndex, isAutoIncrementEnabled);
                        // Default values are filled only after the cells are enabled.
                        setAutoIncrementDefaultValues(rowIndex);
                    }
                    else
                    {
                        dgridviewCustomIdentifier.Rows[rowIndex].Cells["imgAutoIncrement"].Value = dgridviewCustomIdentifier.Rows[rowIndex].Cells["unCheckedImage"].Value;
                        // Turning auto-increment off keeps the start, stop and step values and
                        // just locks and greys them.
                        setStartStopEnable(rowIndex, isAutoIncrementEnabled);
                    }
                }
                // Re-reads the grid so the cache and the tip text include the toggled row.
                getData();
            }
        }

        /// <summary>
        /// Sets the identifier editing.
        /// </summary>
        /// <param name="rowIndex">integer indicating which row is to be set</param>
        /// <param name="columnIndex">integer indicating which column is to be set</param>
        private void setIdentifierEditing(int rowIndex, int columnIndex)
        {
            // Exceptions are swallowed, including the case where the grid has no current cell.
            try
            {
                DataGridViewCell cell = dgridviewCustomIdentifier.CurrentCell;
                // The combo opens or closes only when the given cell is the current cell; for any
                // other data row it is hidden.
                if (rowIndex == cell.RowIndex && columnIndex == cell.ColumnIndex)
                {
                    if (dgridviewCustomIdentifier.Columns[columnIndex].Name == "subIdentifier")
                    {
                        // The cell rectangle is converted to screen coordinates and then into this
                        // control's coordinates. The combo lives in a panel docked at 0,0 that
                        // fills the control, so these coordinates also fit the combo's parent.
                        Rectangle cellRectangle = dgridviewCustomIdentifier.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
                        cboIdentifiers.Bounds = RectangleToClient(dgridviewCustomIdentifier.RectangleToScreen(cellRectangle));

                        // The cast to string expects the name cell to hold a string or null. A
                        // blank cell leaves the combo showing whatever text it last had.
                        if (!string.IsNullOrEmpty((string)dgridviewCustomIdentifier[cell.ColumnIndex, cell.RowIndex].Value))
                        {
                            cboIdentifiers.Text = Convert.ToString(dgridviewCustomIdentifier[cell.ColumnIndex, cell.RowIndex].Value).Trim();
                        }
                        // Removing and then adding leaves exactly one Validating handler attached,
                        // however often the combo is opened.
                        cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
                        cboIdentifiers.Validating += new CancelEventHandler(cboIdentifiers_Validating);
                        cboIdentifiers.Visible = true;
                        // BringToFront places the combo over the grid in the shared panel, and
                        // SelectAll lets typing replace the old name.
                        cboIdentifiers.BringToFront();
                        cboIdentifiers.Focus();
                        cboIdentifiers.SelectAll();

                        // The row's auto-increment state is saved before the name is changed, so
                        // Escape can restore it.
                        saveAutoIncrementStatus(dgridviewCustomIdentifier.CurrentRow.Index);
                        
                    }
                    else
                    {
                        cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
                        cboIdentifiers.Visible = false;
                    }
                    isEditing = true;
                }
                else if (rowIndex != HEADER_ROW_INDEX)
                {
                    cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
                    cboIdentifiers.Visible = false;
                    isEditing = false;
                }
            }
            catch{}
        }

        /// <summary>
        /// This method sets validations
        /// </summary>
        private void setValidations()
        {
            // Works on the current row, so CurrentRow must be non-null; the name is taken from the
            // combo text, not the cell.
            int currentRowIndex = dgridviewCustomIdentifier.CurrentRow.Index;
            string Value = cboIdentifiers.Text.Trim();
            if (currentRowIndex != HEADER_ROW_INDEX && dgridviewCustomIdentifier.Columns[0].Name == "subIdentifier")
            {
                // Choosing the default value resets the row, disables auto-increment and locks
                // start, stop and step.
                if (string.Compare(Value, Constants.IDENTIFIER_DEFAULT_VALUE, true) == 0)
                {
                    setDefaultValuesForNone(currentRowIndex);
                    setAutoIncrementEnable(currentRowIndex, false);
                    setStartStopEnable(currentRowIndex, false);
                }
                else
                {
                    // Any other name re-enables the auto-increment cell and redraws its image from
                    // the hidden flag.
                    setAutoIncrementEnable(currentRowIndex, true);
                }

                // getData runs only for a non-duplicate name. The cell still holds the old name at
                // this point, and setIndentifierInfo substitutes the combo text for the current
                // row.
                if (!isIdentifierPresent(Value, currentRowIndex))
                {
                    getData();
                }
            }
        }

        /// <summary>
        /// Enable cell validating
        /// </summary>
        /// <param name="isvalidating">bool</param>
        private void enableCellValidating(bool isvalidating)
        {
            // Sets the flag that decides whether CellValidating runs the start/stop/step check.
            if (isvalidating)
            {
                iscellvalidateRequired = true;
            }
            else
            {
                iscellvalidateRequired = false;
            }
        }

        /// <summary>
        /// Cancel identifier handler
        /// </summary>
        /// <param name="e">keys enum</param>
        /// <returns>bool</returns>
        private bool cancelIdentifierHandler(Keys e)
        {
            // Used for F6. With the combo open, an empty or duplicate name is reported and true is
            // returned, so ProcessCmdKey keeps edit mode.
            bool IsCancelled = false;
            string errorMessage = string.Empty;
            bool isValid = true;
            int columnIndex = dgridviewCustomIdentifier.CurrentCell.ColumnIndex;
            int rowIndex = dgridviewCustomIdentifier.CurrentCell.RowIndex;
            if (cboIdentifiers.Visible)
            {

                string Value = Convert.ToString(cboIdentifiers.Text).Trim();

                if (!string.IsNullOrEmpty(Value))
                {
                    if (isIdentifierPresent(Value, dgridviewCustomIdentifier.CurrentCell.RowIndex))
                    {
                        isValid = false;
                        errorMessage = Resources.MESSAGE_IDENTIFIER_UNIQUE;

                    }
                }
                else
                {
                    isValid = false;
                    errorMessage = Resources.MESSAGE_IDENTIFIER_EMPTY;
                }
                if (!isValid)
                {
                    if (SecondLevelValidating != null)
                    {
                        SecondLevelValidating(errorMessage);
                    }
                    IsCancelled = true;
                }
                else
                {
                    // For a valid name in column 0, getDataGridViewCell picks a neighbour for the
                    // key. F6 matches none of its cases, so the result is null and IsCancelled
                    // stays false, letting F6 processing go on.
                    if (columnIndex == 0)
                    {
                        DataGridViewCell cell = getDataGridViewCell(e);

                        if (cell != null)
                        {
                            // When a neighbour exists, focus moves there and the one-shot skip
                            // flag is set, so the combo's Validating passes without checks when
                            // focus leaves it.
                            dgridviewCustomIdentifier.CurrentCell = cell;
                            dgridviewCustomIdentifier.CurrentCell.Selected = true;
                            isIdentifierValidationReq = true;
                            IsCancelled = true;

                        }
                        else
                        {
                            if (e == Keys.Left)
                            {
                                IsCancelled = false;
                            }

                        }

                    }
                }
            }
            return IsCancelled;
        }

        /// <summary>
        /// This returns data grid view cell
        /// </summary>
        /// <param name="e">key argument</param>
        /// <returns>data grid view cell</returns>
        private DataGridViewCell getDataGridViewCell(Keys e)
        {
            // Returns null when there is no current cell, or for Left and any key without a case.
            DataGridViewCell cell = null;
            if (dgridviewCustomIdentifier.CurrentCell != null)
            {
                int currentColumnIndex = dgridviewCustomIdentifier.CurrentCell.ColumnIndex;
                int currentRowIndex = dgridviewCustomIdentifier.CurrentCell.RowIndex;

                switch (e)
                {
                    case Keys.Left:
                        break;
                    case Keys.Right:
                        // Right takes the next column; it is reached only from column 0, so it
                        // gives the auto-increment cell of the same row.
                        cell = dgridviewCustomIdentifier[currentColumnIndex + 1, currentRowIndex];
                        break;
                    case Keys.Up:
                        // Up from the first row and Down from the last row return null instead of
                        // an index outside the grid.
                        if (currentRowIndex != 0)
                            cell = dgridviewCustomIdentifier[currentColumnIndex, currentRowIndex - 1];
                        break;
                    case Keys.Down:
                        if (currentRowIndex != dgridviewCustomIdentifier.RowCount - 1)
                        {
                            cell = dgridviewCustomIdentifier[currentColumnIndex, currentRowIndex + 1];
                           
                        }
                        break; 
                    
                }
            }
            return cell;
        }

        /// <summary>
        /// This method validates cell data and handles cancel
        /// </summary>
        /// <param name="columnIndex">Holds column index</param>
        /// <returns>true if cancelled</returns>
        private bool validateAutoIncrementAndCancelHandler(int columnIndex, int rowIndex, string data)
        {
            bool IsCancelled = false;
            int defaultValue = 0;
            string errorMessage = string.Empty;
            // Convert.ToBoolean turns a null cell into false, so rows without a stored flag pass
            // without checks.
            if (Convert.ToBoolean(dgridviewCustomIdentifier.Rows[rowIndex].Cells["autoIncrement"].Value))
            {
                if (dgridviewCustomIdentifier.Columns[columnIndex].Name == "start" || dgridviewCustomIdentifier.Columns[columnIndex].Name == "stop" || dgridviewCustomIdentifier.Columns[columnIndex].Name == "step")
                {
                    // Non-empty text out of range gives the range message; empty text on an
                    // auto-increment row gives the empty message. For example, a blank start on an
                    // auto-increment row is refused, while rows without auto-increment are not
                    // checked.
                    if (!string.IsNullOrEmpty(Convert.ToString(data).Trim()) && !validateAutoIncrementRangeValue(Convert.ToString(data).Trim(), dgridviewCustomIdentifier.Columns[columnIndex].Name, out defaultValue))
                    {
                        // The message is stored in the row's ErrorText, and that same text is
                        // raised through SecondLevelValidating below.
                        dgridviewCustomIdentifier.Rows[rowIndex].ErrorText = Resources.MESSAGE_IDENTIFIER_AUTOINCREMENT_INVALID_RANGE;
                        IsCancelled = true;
                    }
                    else if (string.IsNullOrEmpty(Convert.ToString(data).Trim()) && (bool)dgridviewCustomIdentifier.Rows[rowIndex].Cells["autoIncrement"].Value)
                    {
                        dgridviewCustomIdentifier.Rows[rowIndex].ErrorText = Resources.MESSAGE_IDENTIFIER_AUTOINCREMENT_EMPTY;
                        IsCancelled = true;
                    }
                }
            }
            if (IsCancelled)
            {
                if (SecondLevelValidating != null)
                {
                    SecondLevelValidating(dgridviewCustomIdentifier.Rows[rowIndex].ErrorText);
                }
                // m_editionObserver must be set before this runs, because it is used without a
                // null check.
                m_editionObserver.NotifyEnterEditMode(this);

            }

            return IsCancelled;

        }

        /// <summary>
        /// This method sets control to readonly
        /// </summary>
        private void setReadOnly()
        {
            // The whole grid is disabled, in addition to each cell being marked read-only below.
            dgridviewCustomIdentifier.Enabled = !isReadOnly;

            for (int currentRow = 0; currentRow < dgridviewCustomIdentifier.Rows.Count; currentRow++)
            {
                if (Convert.ToBoolean(dgridviewCustomIdentifier["autoIncrement", currentRow].Value))
                {
                    // Disabled images are chosen from the hidden flag, so read-only rows still
                    // show whether auto-increment is on.
                    dgridviewCustomIdentifier["imgAutoIncrement", currentRow].Value = Resources.IMG_DISABLE_CHECKBOX_CHECKED;
                }
                else
                {
                    dgridviewCustomIdentifier["imgAutoIncrement", currentRow].Value = Resources.IMG_DISABLE_CHECKBOX_UNCHECKED;
                }

                for (int currentColumn = 0; currentColumn < dgridviewCustomIdentifier.Columns.Count; currentColumn++)
                {
                    // Every cell, hidden columns included, becomes read-only and gets the disable
                    // colours that navigation treats as skippable.
                    dgridviewCustomIdentifier[currentColumn, currentRow].ReadOnly = isReadOnly;
                    dgridviewCustomIdentifier[currentColumn, currentRow].Style.BackColor = Constants.CELL_DISABLE_COLOR;
                    dgridviewCustomIdentifier[currentColumn, currentRow].Style.ForeColor = Constants.DISABLE_CELL_FORECOLOR;
                    dgridviewCustomIdentifier[currentColumn, currentRow].Style.SelectionBackColor = Constants.CELL_DISABLE_COLOR;
                    dgridviewCustomIdentifier[currentColumn, currentRow].Style.SelectionForeColor = Constants.DISABLE_CELL_FORECOLOR;
                }
            }
        }

        /// <summary>
        /// commit combobox value to identifier grid view
        /// </summary>
        private void commitComboboxValueToIdentifierGridViewCell()
        {
            // The trimmed combo text goes into the current row's name cell without indentation;
            // setIdentifierIndentation adds the spaces again later.
            if (dgridviewCustomIdentifier.CurrentRow.Index != HEADER_ROW_INDEX)
            {
                dgridviewCustomIdentifier["subIdentifier", dgridviewCustomIdentifier.CurrentRow.Index].Value = cboIdentifiers.Text.Trim();
            }
        }

        /// <summary>
        /// Sets the start stop step values before identification combo rendering
        /// </summary>
        /// <param name="rowIndex">Integer Value to hold row index</param>
        private void saveAutoIncrementStatus(int rowIndex)
        {
            // The cast expects a bool in the hidden flag cell.
            previousAutoIncrement = (bool)dgridviewCustomIdentifier.Rows[rowIndex].Cells["autoIncrement"].Value;

            string valueToProcess=System.Convert.ToString(dgridviewCustomIdentifier.Rows[rowIndex].Cells["start"].Value);
            
            // A blank cell is saved as -1. Non-blank text must be an integer for Convert.ToInt32.
            if (!string.IsNullOrEmpty(valueToProcess))
            {
                previousStartValue=System.Convert.ToInt32(valueToProcess);
            }
            else
            {
                previousStartValue=-1;
            }

 valueToProcess=System.Convert.ToString(dgridviewCustomIdentifier.Rows[rowIndex].Cells["stop"].Value);
            
            if (!string.IsNullOrEmpty(valueToProcess))
            {
                previousStopValue=System.Convert.ToInt32(valueToProcess);
            }
            else
            {
                previousStopValue=-1;
            }

 valueToProcess=System.Convert.ToString(dgridviewCustomIdentifier.Rows[rowIndex].Cells["step"].Value);
            
            if (!string.IsNullOrEmpty(valueToProcess))
            {
                previousStepValue=System.Convert.ToInt32(valueToProcess);
            }
            else
            {
                previousStepValue=-1;
            }

            
        }

        /// <summary>
        /// Restores the autoincrement flag
        /// </summary>
        /// <param name="rowIndex">intereger value indicating row index</param>
        private void setAutoIncrementStatus(int rowIndex)
        {
            // The flag is always restored. The numbers are restored only when all three were saved
            // non-blank: saved 1, 64 and 1 come back as "1", "64" and "1", and any blank leaves
            // the current cells untouched.
            dgridviewCustomIdentifier.Rows[rowIndex].Cells["autoIncrement"].Value = previousAutoIncrement;

            if (previousStartValue != -1 && previousStopValue != -1 && previousStepValue != -1)
            {

                dgridviewCustomIdentifier.Rows[rowIndex].Cells["start"].Value = previousStartValue.ToString();
                dgridviewCustomIdentifier.Rows[rowIndex].Cells["stop"].Value = previousStopValue.ToString();
                dgridviewCustomIdentifier.Rows[rowIndex].Cells["step"].Value = previousStepValue.ToString();
            }


        }

        /// <summary>
        /// resets value of flag once the selection is confirmed
        /// </summary>
        private void resetAutoIncrementStatusValues()
        {
            // Clears the snapshot once a name is accepted, so Escape later has nothing stale to
            // restore.
            previousAutoIncrement = false;
            previousStartValue = -1;
            previousStopValue = -1;
            previousStepValue = -1;
        }

        #region VirtualKeyboard

        /// <summary>
        /// This method is to display keyboard in the bottom portion of the screen where ever is focus has arrived.
        /// </summary>
        private void showKeyboard()
        {
            // The keyboard is shown first and then moved to this control's screen rectangle.
            VirtualKeyboard.ShowKeyboard();
            VirtualKeyboard.SetKeyboardBoundPosition(getKeyboardPoint());
        }

        /// <summary>
        /// This method is to hide the keyboard when lost focus event occurs
        /// </summary>
        private static void hideKeyboard()
        {
            VirtualKeyboard.HideKeyboard();
        }

        /// <summary>
        /// This method gets the rectangle area of the control to be displayed
        /// </summary>
        /// <returns>Rectangle containing values of x,y,width and height</returns>
        private Rectangle getKeyboardPoint()
        {
            // Bounds is relative to the parent, so it is converted with the parent's
            // RectangleToScreen; the control must have a parent when this runs.
            Rectangle keyboardPoint = Bounds;
            Control parentControl = this.Parent;
            keyboardPoint = parentControl.RectangleToScreen(keyboardPoint);
            return keyboardPoint;
        }
        #endregion

        /// <summary>
        /// This method indents the identifier based on the autoincrement property to identify the heirarchy of identifier.
        /// This is UI change and will not affect actual value of identifier that is stored.
        /// </summary>
        private void setIdentifierIndentation()
        {
            string currentIdentifierData = string.Empty;
            int indentCount = 0;
            string indentedData = string.Empty;
            try
            {
                DataGridViewCustomTextBoxCell dataGridViewCustomIdentifierCell;

                foreach (DataGridViewRow dataGridViewCustomIdentifierRow in dgridviewCustomIdentifier.Rows)
                {
                    // The cast expects the custom text box cell that setData puts in the name
                    // column. Any exception in the loop is swallowed.
                    dataGridViewCustomIdentifierCell = ((DataGridViewCustomTextBoxCell)dataGridViewCustomIdentifierRow.Cells["subIdentifier"]);
                    // Each auto-increment row is indented one level deeper than the previous one,
                    // at five spaces per level, and other rows are trimmed flat. For example, rows
                    // A (auto), B, C (auto) and D (auto) show "A", "B", five spaces and "C", then
                    // ten spaces and "D". Trimming before adding spaces stops repeated calls from
                    // piling up indentation.
                    if ((bool)dataGridViewCustomIdentifierRow.Cells["autoIncrement"].Value)
                    {
                        currentIdentifierData = Convert.ToString(dataGridViewCustomIdentifierCell.Value).Trim();
                        indentedData = indentTabs(indentCount);
                        dataGridViewCustomIdentifierCell.Value = indentedData + currentIdentifierData;
                        indentCount++;
                    }
                    else
                    {
                        dataGridViewCustomIdentifierCell.Value = Convert.ToString(dataGridViewCustomIdentifierCell.Value).Trim();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// this method defines number of tabs to be identified for indentation of identifier by autoincrement property
        /// </summary>
        /// <param name="indentBy">integer value indicating nth level autoincrement</param>
        /// <returns>string with identifier prepended with required number of spaces</returns>
        private static string indentTabs(int indentBy)
        {
            // Returns five spaces per level; level 0 gives an empty string and level 2 gives ten
            // spaces.
            StringBuilder indentStringBuilder = new StringBuilder();
            for (int identifierLevel = 0; identifierLevel < indentBy; identifierLevel++)
            {
                indentStringBuilder.Append("     ");
            }
            return indentStringBuilder.ToString();
        }

        /// <summary>
        /// this method validates duplicate identifier entered in the grid
        /// </summary>
        /// <param name="customIdentifierList">list containing custom identifier for validation</param>
        /// <param name="error">error object that is to highlighted for failure</param>
        /// <returns>true if validation passes else false</returns>
        private static bool validateDuplicateIdentifier(List<CustomIdentifier> customIdentifierList, out Error error)
        {
            bool isValidationSuccess = true;
            error = new Error();
            // The Hashtable keys are trimmed names and are case-sensitive, so "OLT" and "olt" pass
            // here even though isIdentifierPresent refuses that pair while typing. Default-name
            // entries are not stored, so they may repeat.
            Hashtable identifierHashTable = new Hashtable();
            foreach (CustomIdentifier identifier in customIdentifierList)
            {
                if (string.Compare(identifier.IdentifierName.Trim(), Constants.IDENTIFIER_DEFAULT_VALUE, true) != 0)
                {
                    if (identifierHashTable.ContainsKey(identifier.IdentifierName.Trim()))
                    {
                        // The error points at the level of the second occurrence, not the first.
                        error.ErrorRow = identifier.IdentifierLevel;
                        error.ErrorColumn = "subIdentifier";
                        error.ErrorText = Resources.MESSAGE_IDENTIFIER_UNIQUE;
                        isValidationSuccess = false;
                        break;
                    }
                    identifierHashTable.Add(identifier.IdentifierName.Trim(), identifier.IdentifierName.Trim());
                }
            }
            return isValidationSuccess;
        }

        /// <summary>
        /// this method validates empty value for autoincrement parameter
        /// </summary>
        /// <param name="identifier">CustomIdentifier class object holding identifier</param>
        /// <param name="error">error object for reporting purpose</param>
        /// <returns>true if data is available else false</returns>
        private static bool validateAutoIncrementEmptyValue(CustomIdentifier identifier, out Error error)
        {
            // Start, stop and step are checked in that order, and only the first -1 is reported.
            bool isValidationSuccess = true;
            error = new Error();
            error.ErrorRow = identifier.IdentifierLevel;
            error.ErrorText = Resources.MESSAGE_IDENTIFIER_AUTOINCREMENT_EMPTY;
            if (identifier.Start == AUTOINCREMENT_EMPTY_VALUE)
            {
                error.ErrorColumn = "start";
                isValidationSuccess = false;
            }
            else if (identifier.Stop == AUTOINCREMENT_EMPTY_VALUE)
            {
                error.ErrorColumn = "stop";
                isValidationSuccess = false;
            }
            else if (identifier.Step == AUTOINCREMENT_EMPTY_VALUE)
            {
                error.ErrorColumn = "step";
                isValidationSuccess = false;
            }
            return isValidationSuccess;
        }

        /// <summary>
        /// this method validates range for autoincrement parameters is within range
        /// </summary>
        /// <param name="identifier">CustomIdentifier class object holding identifier</param>
        /// <param name="error">error object for reporting</param>
        /// <returns>true if range is correct</returns>
        private static bool validateAutoIncrementRange(CustomIdentifier identifier, out Error error)
        {
            bool isValidationSuccess = true;
            error = new Error();
            error.ErrorRow = identifier.IdentifierLevel;
            error.ErrorText = Resources.MESSAGE_IDENTIFIER_AUTOINCREMENT_INVALID_RANGE;
            int defaultValue = 0;
            // Each value is range-checked by its column name, in the same start, stop, step order;
            // the first failure sets the error column.
            if (!validateAutoIncrementRangeValue(identifier.Start, "start", out defaultValue))
            {
                error.ErrorColumn = "start";
                isValidationSuccess = false;
            }
            else if (!validateAutoIncrementRangeValue(identifier.Stop, "stop", out defaultValue))
            {
                error.ErrorColumn = "stop";
                isValidationSuccess = false;
            }
            else if (!validateAutoIncrementRangeValue(identifier.Step, "step", out defaultValue))
            {
                error.ErrorColumn = "step";
                isValidationSuccess = false;
            }
            return isValidationSuccess;
        }

        /// <summary>
        /// this method validations for unique start/stop.
        /// </summary>
        /// <param name="identifier">CustomIdentifier class object holding identifier</param>
        /// <param name="error">error object for reporting purpose</param>
        /// <returns>true if start/stop are unique</returns>
        private static bool validateUniqueStartStop(CustomIdentifier identifier, out Error error)
        {
            bool isValidationSuccess = true;
            error = new Error();
            // Equal values fail; for example, start 5 and stop 5 is reported on the start column.
            if (identifier.Start == identifier.Stop)
            {
                error.ErrorRow = identifier.IdentifierLevel;
                error.ErrorText = Resources.MESSAGE_IDENTIFIER_START_STOP_DUPLICATE;
                error.ErrorColumn = "start";
                isValidationSuccess = false;
            }
            return isValidationSuccess;
        }

        /// <summary>
        /// this method validations for stepint is in valid range.
        /// </summary>
        /// <param name="identifier">CustomIdentifier class object holding identifier</param>
        /// <param name="error">error object for reporting</param>
        /// <returns>true if valid else false</returns>
        static bool validateStep(CustomIdentifier identifier, out Error error)
        {
            bool isValidationSuccess = true;
            error = new Error();
            // stepBoundary is the distance between start and stop whichever is larger. For
            // example, start 10 and stop 2 gives 8, so step 9 fails and step 8 passes; start 1 and
            // stop 64 gives 63.
            int stepBoundary = ((Convert.ToInt32(identifier.Start) > Convert.ToInt32(identifier.Stop)) ? (Convert.ToInt32(identifier.Start) - Convert.ToInt32(identifier.Stop)) : (Convert.ToInt32(identifier.Stop) - Convert.ToInt32(identifier.Start)));
            if (identifier.Step > stepBoundary)
            {
                error.ErrorRow = identifier.IdentifierLevel;
                error.ErrorColumn = "step";
                error.ErrorText = Resources.MESSAGE_IDENTIFIER_STEP_INVALID;
                isValidationSuccess = false;
            }
            return isValidationSuccess;
        }

        /// <summary>
        /// This method validates range for autoincrement parameters
        /// </summary>
        /// <param name="value">object type value holding any data</param>
        /// <param name="autoIncrementParameter">string representing autoincrement property</param>
        /// <returns>true if range is valid</returns>
        private static bool validateAutoIncrementRangeValue(object value, string autoIncrementParameter, out int defaultValue)
        {
            // Delegates completely to Validation.IsValidAutoIncrement, with the column name
            // "start", "stop" or "step" as the second argument.
            return Validation.IsValidAutoIncrement(value, autoIncrementParameter, out defaultValue);
        }

        /// <summary>
        /// this method handles validates default non identifier values.
        /// </summary>
        /// <param name="e">event arguments</param>
        /// <returns>true if valid input else false</returns>
        private static bool validateSpecialCharKeys(KeyPressEventArgs e)
        {
            // Blocks the quotation mark, asterisk, slash, colon, less-than, greater-than, question
            // mark, backslash and vertical bar; every other character passes.
            if ((e.KeyChar == KEY_QUOTATION_MARK) ||(e.KeyChar == KEY_ASTERISK) || (e.KeyChar == KEY_SLANT) || (e.KeyChar == KEY_COLON) ||
                (e.KeyChar == KEY_LESS_THAN) || (e.KeyChar == KEY_GREATER_THAN) || (e.KeyChar == KEY_QUESTION_MARK) || (e.KeyChar == KEY_REVERSE_SLANT) || (e.KeyChar == KEY_VERTICAL_LINE))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// this method handles shift/ctrl+insert key event
        /// </summary>
        /// <param name="e">KeyEventargs</param>
        /// <returns>true if valid else false</returns>
        private static bool validateShiftInsert(KeyEventArgs e)
        {
            bool isValidKey = true;
            // Only Insert combined with Shift or Ctrl is refused; Insert on its own passes.
            if (e.KeyCode == Keys.Insert)
            {
                if (e.Shift || e.Control)
                {
                    isValidKey = false;
                }
            }
            return isValidKey;
        }
        #endregion

        #region Kernos interface methods
        /// <summary>
        /// Only clears the editing flag; grid selection, the combo and any open cell editor are
        /// left as they are.
        /// </summary>
        public void CancelEdition()
        {
            //Remove edit mode
            m_editing = false;
        }

        /// <summary>
        /// Raised by OnLeave and by OnEndEditMode.
        /// </summary>
        public event EventHandler EndEditMode;

        /// <summary>
        /// Focuses the control and marks editing as started. Returning false reports that the key
        /// was not used to enter edit mode.
        /// </summary>
        public bool EnterEditModeOnKeyDown()
        {
            Focus();

            //Set edit mode
            m_editing = true;

            return false;
        }

        /// <summary>
        /// Editing is never started on key up.
        /// </summary>
        public bool EnterEditModeOnKeyUp()
        {
            return false;
        }

        /// <summary>
        /// The observer must be set before any validation path runs, because several of them call
        /// it without a null check.
        /// </summary>
        public void SetEditionObserver(IEditionObserver editionObserver)
        {
            m_editionObserver = editionObserver;
        }
        #endregion

        #region Framework interaction methods

        /// <summary>
        /// Redefines OnEnter event to notify observer that editing can be activated.
        /// </summary>
        /// <param name="e">Event parameter</param>
        protected override void OnEnter(EventArgs e)
        {
            // The observer is notified once per editing session; m_editing blocks repeats until
            // OnLeave, OnEndEditMode or CancelEdition clears it.
            base.OnEnter(e);

            if (!m_editing)
            {
                if (m_editionObserver != null)
                {
                    m_editionObserver.NotifyEnterEditMode(this);
                    m_editing = true;
                }
            }
        }

        /// <summary>
        /// Event handler for Tab key processing for identifier combo box.
        /// </summary>
        /// <param name="keyData">key information</param>
        /// <returns>true if key is handled.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // While the combo is shown, Tab and Shift+Tab are swallowed so focus cannot leave the
            // name being typed.
            if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
            {
                if ((dgridviewCustomIdentifier.CurrentCell != null) && cboIdentifiers.Visible)
                {
                    return true;
                }
            }
            else if (keyData == Keys.Space)
            {
                // Returning false while the combo is shown stops the base class from treating
                // Space as a dialog key, so it reaches the combo as text.
                if (cboIdentifiers.Visible)
                {
                    return false;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// This is key command handler event for identifier control/
        /// </summary>
        /// <param name="msg">Windows message</param>
        /// <param name="keyData">Contains key information</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
           bool isValid = false;
            // Navigation keys are claimed here before the grid sees them.
            if (keyData == Keys.Tab || keyData == Keys.Right || keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Down || keyData == (Keys.Shift | Keys.Tab))
            {
                // With the combo shown, false is returned without calling the base, so the arrow
                // keys go to the combo's own text handling.
                if (cboIdentifiers.Visible)
                {
                    return false;
                }
                // processArrowKeys returns true whenever no cell is being edited, so the grid's
                // own navigation never runs in that state.
                if (processArrowKeys(keyData))
                {
                    return true;
                }
            }
            else if (keyData == Keys.F6)           //MultiView close key (CLR)
            {
                //if we click f6 when cursor is in custom identifier
                if (dgridviewCustomIdentifier.CurrentCell != null)
                {
                    // F6 first checks the name in the combo; an empty or duplicate name keeps edit
                    // mode and consumes the key.
                    if (cancelIdentifierHandler(keyData))
                    {
                        m_editionObserver.NotifyEnterEditMode(this);
                        return true;
                    }

                    isValid = true;
                    // Next, the current start, stop or step value is checked using its edited,
                    // uncommitted text.
                    if (validateAutoIncrementAndCancelHandler(dgridviewCustomIdentifier.CurrentCell.ColumnIndex, dgridviewCustomIdentifier.CurrentCell.RowIndex, Convert.ToString(dgridviewCustomIdentifier.CurrentCell.EditedFormattedValue).Trim()))
                    {
                        isValid = false;
                        m_editionObserver.NotifyEnterEditMode(this);

                    }
                    else
                    {
                        isValid = true;
                    }
                    if (isValid)
                    {
                        // If a cell editor or the combo is open, F6 only closes it and marks the
                        // cell selected. A second F6 with nothing open clears the current cell and
                        // ends edit mode.
                        if (dgridviewCustomIdentifier.CurrentCell.IsInEditMode || cboIdentifiers.Visible)
                        {
                            dgridviewCustomIdentifier.EndEdit();
                            cboIdentifiers.Visible = false;
                            dgridviewCustomIdentifier.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                        }
                        else
                        {
                            if (dgridviewCustomIdentifier.CurrentCell != null)
                            {
                                dgridviewCustomIdentifier.CurrentCell = null;
                            }

                            if (m_editing)
                            {
                                OnEndEditMode();
                            }

                        }
                    }

                }
                // F6 is always consumed, whatever the checks decided.
                return true;
            }
            else if (keyData == Keys.Escape)    //ClearKey
            {
                // Escape is always consumed after processEscapeKey runs.
                processEscapeKey();
                return true;
            }
            else if (keyData == Keys.Return)
            {
                // Enter is dispatched by column: the name column opens or commits the combo, and
                // other columns toggle or edit. Unhandled cases go on to the base class.
                if (dgridviewCustomIdentifier.CurrentCell != null)
                {
                    int columnIndex = dgridviewCustomIdentifier.CurrentCell.ColumnIndex;
                    if (dgridviewCustomIdentifier.Columns[columnIndex].Name == "subIdentifier")
                    {
                        if (processEnterKeyForIdentifier())
                            return true;
                    }
                    else
                    {
                        if (processEnterKeyForAutoIncrement())
                            return true;
                    }
                }

            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Redefines OnLeave event of DgridView identifier to notify observer that editing is finished.
        /// When edit mode is over OnLeave is fired so no need more to call OnEndEditMode.
        /// </summary>
        /// <param name="e">Event parameter</param>
        protected override void OnLeave(EventArgs e)
        {
            // Leaving the control always raises EndEditMode and ends the editing session.
            base.OnLeave(e);
            if (EndEditMode != null)
            {
                EndEditMode(this, EventArgs.Empty);
            }
            m_editing = false;
        }

        /// <summary>
        /// This method processes enter key pressed by user for autoincrement cells.
        /// </summary>
        /// <returns>true if processing is complete else false</returns>
        private bool processEnterKeyForAutoIncrement()
        {
            bool isTraversingCompleted = false;
            if (dgridviewCustomIdentifier.CurrentCell != null)
            {
                int columnIndex = dgridviewCustomIdentifier.CurrentCell.ColumnIndex;
                // The row is recorded so MouseDown can tell whether a later image click is on this
                // same row.
                validatingRowIndex = dgridviewCustomIdentifier.CurrentCell.RowIndex;
                if (!dgridviewCustomIdentifier.IsCurrentCellInEditMode)
                {
                    if (dgridviewCustomIdentifier.Columns[columnIndex].Name == "start" || dgridviewCustomIdentifier.Columns[columnIndex].Name == "stop" || dgridviewCustomIdentifier.Columns[columnIndex].Name == "step")
                    {
                        if (!dgridviewCustomIdentifier.CurrentCell.ReadOnly)
                        {
                            dgridviewCustomIdentifier.CurrentCell.Style.BackColor = Constants.CELL_ENABLE_COLOR;
                            // A writable start, stop or step cell opens its editor with all text
                            // selected; read-only cells leave Enter to the base class.
                            dgridviewCustomIdentifier.BeginEdit(true);
                            isTraversingCompleted = true;
                        }
                    }
                    else if (dgridviewCustomIdentifier.Columns[dgridviewCustomIdentifier.CurrentCell.ColumnIndex].Name == "imgAutoIncrement")
                    {
                        // Enter on the auto-increment image cell toggles it, the same as Space or
                        // a click.
                        setAutoIncrement(dgridviewCustomIdentifier.CurrentCell.RowIndex, dgridviewCustomIdentifier.CurrentCell.ColumnIndex);
                        setIdentifierIndentation();
                        isTraversingCompleted = true;
                    }
                }
                else
                {
                    // While editing, an invalid value keeps the editor open and consumes Enter;
                    // the message was already raised.
                    if (validateAutoIncrementAndCancelHandler(dgridviewCustomIdentifier.CurrentCell.ColumnIndex, dgridviewCustomIdentifier.CurrentCell.RowIndex, Convert.ToString(dgridviewCustomIdentifier.CurrentCell.EditedFormattedValue).Trim()))
                    {
                       isTraversingCompleted= true;
                    }
                    else if (dgridviewCustomIdentifier.Columns[columnIndex].Name == "start" || dgridviewCustomIdentifier.Columns[columnIndex].Name == "stop" || dgridviewCustomIdentifier.Columns[columnIndex].Name == "step")
                    {
                        // A valid value is committed with EndEdit, and CellEndEdit then calls
                        // getData.
                        dgridviewCustomIdentifier.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                        dgridviewCustomIdentifier.EndEdit();
                    isTraversingCompleted = true;
                    }
                }
            }
            return isTraversingCompleted;

        }

        /// <summary>
        /// The first Enter on a name cell opens the combo and the second validates and commits it.
        /// Every path returns true, so Enter on this column never reaches the base class.
        /// </summary>
        private bool processEnterKeyForIdentifier()
        {
            bool isTraversingCompleted = false;
            int rowIndex = dgridviewCustomIdentifier.CurrentCell.RowIndex;
            int columnIndex = dgridviewCustomIdentifier.CurrentCell.ColumnIndex;

            string errorMessage = string.Empty;
            bool isValid = true;

            if (cboIdentifiers.Visible)
            {

                string Value = Convert.ToString(cboIdentifiers.Text).Trim();

                if (!string.IsNullOrEmpty(Value))
                {
                    if (isIdentifierPresent(Value, dgridviewCustomIdentifier.CurrentCell.RowIndex))
                    {
                        isValid = false;
                        errorMessage = Resources.MESSAGE_IDENTIFIER_UNIQUE;

                    }
                }
                else
                {
                    isValid = false;
                    errorMessage = Resources.MESSAGE_IDENTIFIER_EMPTY;
                }
                if (!isValid)
                {
                    if (SecondLevelValidating != null)
                    {
                        SecondLevelValidating(errorMessage);
                    }
                    m_editionObserver.NotifyEnterEditMode(this);
                    isTraversingCompleted = true;
                }
                else
                {
                    // Styling from setValidations is applied before the name is written, the same
                    // order as in cboIdentifiers_Validating.
                    setValidations();
                    commitComboboxValueToIdentifierGridViewCell();
                    // Hiding the combo returns the view to the committed grid cell.
                    cboIdentifiers.Visible=false;
                }
                isTraversingCompleted = true;
            }
            else
            {
                setIdentifierEditing(rowIndex, columnIndex);
            isTraversingCompleted = true;
            }
            return isTraversingCompleted;
        }

        /// <summary>
        /// This method processes arrows pressed by user.
        /// </summary>
        /// <param name="keyData">key information</param>
        /// <returns>true to skip processing if already handled in control</returns>
        private bool processArrowKeys(Keys keyData)
        {
            bool isTraversingCompleted = false;
            if (dgridviewCustomIdentifier.CurrentCell != null)
            {
                if (dgridviewCustomIdentifier.CurrentCell.IsInEditMode)
                {
                    if (keyData == Keys.Right)
                    {
                        if (txtBox != null)
                        {
                            // Right with the caret at the end of the text is consumed, so the
                            // caret stays in the editor instead of leaving the cell; for example,
                            // text "12" with the caret at 2.
                            if (txtBox.SelectionStart == txtBox.Text.Trim().Length)
                            {
                                return true;
                            }
                        }
                    }
                    else if (keyData == Keys.Left)
                    {
                        if (txtBox != null)
                        {
                            // Left is consumed when the text is empty, or when the caret is at 0
                            // without the whole text selected. When all text is selected, as after
                            // BeginEdit(true), Left goes on to the editor.
                            if (string.IsNullOrEmpty(txtBox.Text.Trim()))
                            {
                                return true;
                            }
                            if (txtBox.SelectedText.Length != txtBox.Text.Trim().Length)
                            {
                                if (txtBox.SelectionStart == 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else if (keyData == Keys.Up)
                    {
                        // Up, Down, Tab and Shift+Tab are consumed while editing, so an edit ends
                        // only through Enter, F6 or Escape.
                        return true;
                    }
                    else if (keyData == Keys.Down)
                    {
                        return true;
                    }
                    else if (keyData == Keys.Tab)
                    {
                        return true;
                    }
                    else if (keyData == (Keys.Shift | Keys.Tab))
                    {
                        return true;
                    }
                }
                else
                {
                    // Outside edit mode, every navigation key is handled by the custom traversal
                    // below.
                    if (cancelTraversingForDisableCells(keyData))
                    {
                        isTraversingCompleted = true;
                    }
                }
            }
            return isTraversingCompleted;
        }

        /// <summary>
        /// This method cancels traversing for disabled cells
        /// </summary>
        /// <param name="keyData">key information</param>
        /// <returns>true if traversing is completed</returns>
        private bool cancelTraversingForDisableCells(Keys keyData)
        {
            // isTraversed never changes, so this always reports the key as handled.
            bool isTraversed = true;
            if (dgridviewCustomIdentifier.CurrentCell != null)
            {
                int rowIndex = dgridviewCustomIdentifier.CurrentCell.RowIndex;
                int columnIndex = dgridviewCustomIdentifier.CurrentCell.ColumnIndex;

                switch (keyData)
                {
                    // Tab moves like Right and Shift+Tab like Left; they differ only at the ends
                    // of a row.
                    case Keys.Tab:
                    case Keys.Right:
                        processRightArrowKey(rowIndex, columnIndex, keyData);
                        break;
                    case Keys.Left:
                    case Keys.Shift | Keys.Tab:
                        processLeftArrowKey(rowIndex, columnIndex, keyData);
                        break;
                    case Keys.Down:
                        processDownArrowKey(rowIndex, columnIndex);
                        break;
                    case Keys.Up:
                        processUpArrowKey(rowIndex, columnIndex);
                        break;
                    default:
                        break;
                }
            }
            return isTraversed;
        }

        /// <summary>
        /// This method processes right navigation arrows
        /// </summary>
        /// <param name="rowIndex">integer</param>
        /// <param name="columnIndex">integer</param>
        /// <param name="keyData">key</param>
        private void processRightArrowKey(int rowIndex, int columnIndex, Keys keyData)
        {
            bool isValidCell = false;
            int subIdentifierColumnIndex = dgridviewCustomIdentifier.Columns["subIdentifier"].Index;
            if (keyData == Keys.Right || keyData == Keys.Tab)
            {
                // Cells to the right are scanned, skipping hidden and greyed ones. For example, on
                // a row without auto-increment, Right from the name cell lands on the image cell,
                // and from there nothing qualifies.
                for (int currentColumn = columnIndex; currentColumn < dgridviewCustomIdentifier.Columns.Count - 1; currentColumn++)
                {
                    if (currentColumn != columnIndex)
                    {
                        // A cell qualifies if it is visible and not disable-coloured, or visible,
                        // writable and not the image column.
                        if (dgridviewCustomIdentifier[currentColumn, rowIndex].Visible && dgridviewCustomIdentifier[currentColumn, rowIndex].Style.BackColor != Constants.CELL_DISABLE_COLOR)
                        {
                            isValidCell = true;
                        }
                        else if (dgridviewCustomIdentifier[currentColumn, rowIndex].Visible && !dgridviewCustomIdentifier[currentColumn, rowIndex].ReadOnly && dgridviewCustomIdentifier.Columns[currentColumn].Name != "imgAutoIncrement")
                        {
                            isValidCell = true;
                        }

                        if (isValidCell)
                        {
                            setCurrentCell(currentColumn, rowIndex);
                            break;
                        }
                    }
                }
                // Tab with no cell to the right wraps to the next row's name cell; on the last row
                // it stays put.
                if (keyData == Keys.Tab && !isValidCell)
                {
                    if (!isValidCell)
                    {
                        if (rowIndex < dgridviewCustomIdentifier.RowCount - 1)
                        {
                            setCurrentCell(subIdentifierColumnIndex, rowIndex + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method processes left arrow key
        /// </summary>
        /// <param name="rowIndex">integer</param>
        /// <param name="columnIndex">integer</param>
        /// <param name="keyData">key</param>
        private void processLeftArrowKey(int rowIndex, int columnIndex, Keys keyData)
        {
            bool isValidCell = false;
            int subIdentifierColumnIndex = dgridviewCustomIdentifier.Columns["subIdentifier"].Index;
            for (int currentColumn = columnIndex; currentColumn >= 0; currentColumn--)
            {
                if (currentColumn != columnIndex)
                {
                    // The name column always qualifies, so Left from any later column stops at
                    // column 0 at the latest; Left from column 0 does nothing.
                    if (currentColumn == subIdentifierColumnIndex)
                    {
                        isValidCell = true;
                    }
                    else if (dgridviewCustomIdentifier[currentColumn, rowIndex].Visible && dgridviewCustomIdentifier[currentColumn, rowIndex].Style.BackColor != Constants.CELL_DISABLE_COLOR)
                    {
                        isValidCell = true;
                    }
                    else if (dgridviewCustomIdentifier[currentColumn, rowIndex].Visible && !dgridviewCustomIdentifier[currentColumn, rowIndex].ReadOnly && dgridviewCustomIdentifier.Columns[currentColumn].Name != "imgAutoIncrement")
                    {
                        isValidCell = true;
                    }

                    if (isValidCell)
                    {
                        setCurrentCell(currentColumn, rowIndex);
                        break;
                    }
                }
            }

            // Shift+Tab from the name cell goes to the previous row's last reachable cell: step if
            // writable, otherwise the image cell if enabled, otherwise the name cell.
            if (keyData == (Keys.Shift | Keys.Tab) && !isValidCell)
            {
                if (rowIndex > 0)
                {
                    if (dgridviewCustomIdentifier["step", rowIndex - 1].ReadOnly)
                    {
                        if (dgridviewCustomIdentifier["imgAutoIncrement", rowIndex - 1].Style.BackColor==Constants.CELL_DISABLE_COLOR)
                        {
                            setCurrentCell(subIdentifierColumnIndex, rowIndex - 1);
                        }
                        else
                        {
                        setCurrentCell(dgridviewCustomIdentifier.Columns["imgAutoIncrement"].Index, rowIndex - 1);
                        }
                    }
                    else
                    {
                        setCurrentCell(dgridviewCustomIdentifier.Columns["step"].Index, rowIndex - 1);

                    }
                }

            }
        }

        /// <summary>
        /// This method processes down arrow key
        /// </summary>
        /// <param name="rowIndex">integer</param>
        /// <param name="columnIndex">integer</param>
        private void processDownArrowKey(int rowIndex, int columnIndex)
        {
            int subIdentifierColumnIndex = dgridviewCustomIdentifier.Columns["subIdentifier"].Index;
            for (int currentRow = rowIndex; currentRow < dgridviewCustomIdentifier.Rows.Count; currentRow++)
            {
                // In the name column, Down simply moves to the next row if there is one.
                if (columnIndex == subIdentifierColumnIndex)
                {
                    int nextRow = currentRow + 1;
                    if (nextRow <= dgridviewCustomIdentifier.RowCount - 1)
                    {
                        setCurrentCell(columnIndex, nextRow);
                        break;
                    }
                }
                else if (dgridviewCustomIdentifier[columnIndex, currentRow].Visible && dgridviewCustomIdentifier[columnIndex, currentRow].Style.BackColor != Constants.CELL_DISABLE_COLOR)
                {
                    // The starting row is skipped. For example, with start cells enabled on rows 0
                    // and 2 and greyed on row 1, Down from row 0 lands on row 2; with no eligible
                    // cell below, the selection stays.
                    if (currentRow != rowIndex)
                    {
                        setCurrentCell(columnIndex, currentRow);
                        break;
                    }
                }
                else if (dgridviewCustomIdentifier[columnIndex, currentRow].Visible && !dgridviewCustomIdentifier[columnIndex, currentRow].ReadOnly && dgridviewCustomIdentifier.Columns[columnIndex].Name != "imgAutoIncrement" && currentRow != rowIndex)
                {
                    setCurrentCell(columnIndex, currentRow);
                    break;
                }
            }
        }

        /// <summary>
        /// This method processes up arrow key
        /// </summary>
        /// <param name="rowIndex">integer</param>
        /// <param name="columnIndex">integer</param>
        private void processUpArrowKey(int rowIndex, int columnIndex)
        {
            int subIdentifierColumnIndex = dgridviewCustomIdentifier.Columns["subIdentifier"].Index;
            for (int currentRow = rowIndex; currentRow >= 0; currentRow--)
            {
                // In the name column, Up moves to the previous row, and nothing happens on the
                // first row, where the target would be the header index.
                if (columnIndex == subIdentifierColumnIndex)
                {
                    int upperRow = currentRow - 1;
                    if (upperRow != HEADER_ROW_INDEX)
                    {
                        setCurrentCell(columnIndex, upperRow);
                        break;
                    }
                }
                else if (dgridviewCustomIdentifier[columnIndex, currentRow].Visible && dgridviewCustomIdentifier[columnIndex, currentRow].Style.BackColor != Constants.CELL_DISABLE_COLOR)
                {
                    // The same skip rules as Down apply, scanning upward and ignoring the starting
                    // row.
                    if (currentRow != rowIndex)
                    {
                        setCurrentCell(columnIndex, currentRow);
                        break;
                    }
                }
                else if (dgridviewCustomIdentifier[columnIndex, currentRow].Visible && !dgridviewCustomIdentifier[columnIndex, currentRow].ReadOnly && dgridviewCustomIdentifier.Columns[columnIndex].Name != "imgAutoIncrement" && currentRow != rowIndex)
                {
                    setCurrentCell(columnIndex, currentRow);
                    break;
                }
            }
        }

        /// <summary>
        /// This method handles escape key processing.
        /// </summary>
        private void processEscapeKey()
        {
            if (dgridviewCustomIdentifier.CurrentCell != null)
            {
                if (dgridviewCustomIdentifier.CurrentCell.IsInEditMode || cboIdentifiers.Visible)
                {
                    // Sets the one-shot flag and unhooks Validating, so the cancelled combo cannot
                    // report an error as it closes.
                    isIdentifierValidationReq = true;
                    cboIdentifiers.Validating -= new CancelEventHandler(cboIdentifiers_Validating);
                    // The committed value is read before CancelEdit and written back after
                    // EndEdit, so the cell ends with its value from before this edit.
                    string Value = Convert.ToString(dgridviewCustomIdentifier.CurrentCell.Value);
                    dgridviewCustomIdentifier.CancelEdit();
                    dgridviewCustomIdentifier.EndEdit();
                    dgridviewCustomIdentifier.CurrentCell.Value = Value;

                    // Only when the combo was open is the auto-increment snapshot restored, since
                    // the snapshot is taken when the combo opens.
                    if (cboIdentifiers.Visible)
                    {
                        setAutoIncrementStatus(dgridviewCustomIdentifier.CurrentRow.Index);
                    }


                    // Row styling is reapplied from the restored name: the default value locks the
                    // row, and any other name re-enables the image cell.
                    if (string.Compare(Value, Constants.IDENTIFIER_DEFAULT_VALUE, true) == 0)
                    {
                        setDefaultValuesForNone(dgridviewCustomIdentifier.CurrentRow.Index);
                        setAutoIncrementEnable(dgridviewCustomIdentifier.CurrentRow.Index, false);
                        setStartStopEnable(dgridviewCustomIdentifier.CurrentRow.Index, false);
                    }
                    else
                    {
                        setAutoIncrementEnable(dgridviewCustomIdentifier.CurrentRow.Index, true);
                        // Start, stop and step follow the restored flag only when the combo was
                        // open; otherwise their state is left alone.
                        if (cboIdentifiers.Visible)
                        {
                            setStartStopEnable(dgridviewCustomIdentifier.CurrentRow.Index, (bool)dgridviewCustomIdentifier.Rows[dgridviewCustomIdentifier.CurrentRow.Index].Cells["autoIncrement"].Value);
                        }
                    }
                    cboIdentifiers.Visible = false;
                    dgridviewCustomIdentifier.CurrentCell.Style.BackColor = Constants.CELL_SELECTED_COLOR;
                    // Re-reads the grid so the cache and the tip text match the restored row.
                    getData();
                }
                else
                {
                    // With nothing open, Escape clears the current cell and ends edit mode, the
                    // same as a second F6.
                    if (dgridviewCustomIdentifier.CurrentCell != null)
                    {
                        dgridviewCustomIdentifier.CurrentCell = null;
                    }
                    if (m_editing)
                    {
                        OnEndEditMode();
                    }
                }
            }
        }

        /// <summary>
        /// This method sets focus to current cell
        /// </summary>
        /// <param name="columnIndex">integer</param>
        /// <param name="rowIndex">integer</param>
        private void setCurrentCell(int columnIndex, int rowIndex)
        {
            // Assigning a cell in a hidden column or at an index outside the grid throws; the
            // exception is discarded and the current cell stays where it was.
            try
            {
                dgridviewCustomIdentifier.CurrentCell = dgridviewCustomIdentifier[columnIndex, rowIndex];
                dgridviewCustomIdentifier.CurrentCell.Selected = true;
            }
            catch {}

        }

        /// <summary>
        /// Finalize internal task concerning exit of edit mode.
        /// </summary>
        private void OnEndEditMode()
        {
            // Notify observer an edit mode end. 
            if (EndEditMode != null)
            {
                // Observers hear about the end of editing before focus moves away.
                EndEditMode(this, EventArgs.Empty);
            }

            // Focus the parent activable zone.
            Control topParent = GetActivableZone(this);
            // Focus goes to the nearest ancestor that is an activable zone; with none, focus is
            // not moved.
            if (topParent != null)
            {
                topParent.Focus();
            }

            // The flag is cleared last, so the next entry notifies the observer again.
            m_editing = false;
        }

        /// <summary>
        /// Search the first activable zone for the control.
        /// </summary>
        /// <param name="control">Control inside an activable zone</param>
        /// <returns>First activable zone</returns>
        protected Control GetActivableZone(Control control)
        {
            // The control itself is tested before its parents, so a control that is itself an
            // activable zone is returned. Null comes back when no ancestor is one.
            if (control == null)
            {
                return null;
            }

            if (((control as IActivableZone)) != null)
            {
                return control;
            }
            else if (control.Parent != null)
            {
                return GetActivableZone(control.Parent);
            }
            return null;
        }

        #endregion
    }

}
