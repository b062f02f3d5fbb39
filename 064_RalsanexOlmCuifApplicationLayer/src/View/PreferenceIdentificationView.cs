/*
 * Shows and edits job identification preferences: five text fields (job ID, company, customer,
 * operator, comments) and a one-row grid of named identifiers, some of which carry an extra
 * numeric range column. The presenter hands in VariableDataElement objects through the Set
 * methods, and each one is kept in its control's Tag so that the Validating handlers can call
 * ValidateAndSaveData on it with the edited text. Grid data goes into a DataTable whose range
 * columns are named with a "RANGE|" prefix. Header texts are gathered in a parallel list and
 * applied by column index once the grid has columns. Edits are copied back into the shared
 * preferenceIdentifiersList objects and mark the presenter dirty. Validation pauses while
 * SuppressValidation is set or the parent dialog reports a cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Olm.Cuif.Windows.Controls.IdentifierControl;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// The class handles all the user interactions with the application
    /// </summary>
    public class PreferenceIdentificationView : Page, IMvpViewPreferenceIdentification
    {
        #region Variable Declaration

        /// <summary>
        /// Filled through MvpPresenter with an as cast, so it is null when the assigned presenter
        /// does not implement the identification interface.
        /// </summary>
        private IMvpPresenterPreferenceIdentification presenter = null;
        /// <summary>
        /// Prefix that marks range columns. Every column check uses StartsWith on these letters, so
        /// any column name beginning with them is handled as a numeric range column.
        /// </summary>
        private const string PREFERENCE_COLUMN_RANGE = "RANGE";
        /// <summary>
        /// Joins the prefix and the identifier name into a range column name: identifier "Lot"
        /// gives "RANGE|Lot". This keeps it distinct from the value column "Lot" in the same
        /// DataTable.
        /// </summary>
        private const char PREFERENCE_COLUMN_RANGE_SPLITTER = '|';
        /// <summary>
        /// The grid always holds exactly one data row, built by
        /// createPreferenceIdentifiersDataTable, so every grid read uses row 0.
        /// </summary>
        private const int ROW_INDEX = 0;
        /// <summary>
        /// DataGridView reports row index -1 for clicks on the column header row.
        /// </summary>
        private const int HEADER_ROW_INDEX = -1;
        /// <summary>
        /// Pixel padding added to measured text width when sizing the first column. A header
        /// measuring 40 px gives a column width of 63.
        /// </summary>
        private const int precisionfirstColumnWidth = 23;
        /// <summary>
        /// The same list object the presenter's element holds. getPreferenceIdentifierData writes
        /// grid values into these PreferenceIdentifiers instances in place.
        /// </summary>
        private List<PreferenceIdentifiers> preferenceIdentifiersList;
        /// <summary>
        /// Backing field for SuppressValidation. Set only around Restore Defaults in this class.
        /// </summary>
        private bool isSuppressValidation = false;
        /// <summary>
        /// KeyChar values: Ctrl+V arrives as character 22, Ctrl+C as 3, Enter as 13. The others are
        /// the printable characters named in validateSpecialCharKeys.
        /// </summary>
        const int KEY_CONTROL_V = 22;
        const int KEY_CONTROL_C = 3;
        const int KEY_QUOTATION_MARK = 34;
        const int KEY_ASTERISK = 42;
        const int KEY_SLANT = 47;
        const int KEY_COLON = 58;
        const int KEY_LESS_THAN = 60;
        const int KEY_GREATER_THAN = 62;
        const int KEY_QUESTION_MARK = 63;
        const int KEY_REVERSE_SLANT = 92;
        const int KEY_VERTICAL_LINE = 124;
        const int KEY_CARRIAGE_RETURN = 13;
        /// <summary>
        /// Length limits: 25 for the four short fields and non-range grid cells, 255 for comments,
        /// 4 for range cells. The last allows at most four digits, 0 to 9999.
        /// </summary>
        const int TEXTBOX_MAXLENGTH_RANGE1 = 25;
        const int TEXTBOX_MAXLENGTH_RANGE2 = 255;
        const int TEXTBOX_MAXLENGTH_RANGE3 = 4;
        /// <summary>
        /// Header texts in DataTable column order, one entry per column added.
        /// applyDataGridViewColumnStyle reads it by grid column index, so both must stay in the
        /// same order.
        /// </summary>
        private ArrayList preferenceIdentifierHeaders = new ArrayList();
        /// <summary>
        /// Loaded from resources in the constructor. Placed between Start and Stop to form a range
        /// column's header.
        /// </summary>
        string preferenceRangeHeaderSplitter = string.Empty;
        /// <summary>
        /// Width of the first column as set from its header text. setFirstColumnWidth never shrinks
        /// column 0 below it.
        /// </summary>
        private int firstcolumnHeaderWidth = 0;
        /// <summary>
        /// The grid's current editing text box, captured in EditingControlShowing. setValidValue
        /// writes a corrected number into it.
        /// </summary>
        private TextBox txtBox;
        /// <summary>
        /// Original clipboard text saved before a numeric paste is trimmed. CellValidating restores
        /// it and clears this field.
        /// </summary>
        private string clipboardText = string.Empty;
        
        /// <summary>
        /// Enum used to identify columns
        /// </summary>
        enum IDENTIFIER { Name, Value, AutoIncrement, Start, Stop, RangeValue }
        #endregion

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public PreferenceIdentificationView()
        {
            // InitializeComponent creates every control that the following lines label, size and
            // subscribe to, so it has to run first.
            InitializeComponent();
            setControlLabels();
            // The four short fields get 25 characters and comments 255. The Validating and
            // KeyPress handlers attached below then check what is typed.
            setTextboxProperties();

            // Validating
            xtxtJobId.Validating += new System.ComponentModel.CancelEventHandler(xtxtJobId_Validating);
            xtxtCompany.Validating += new System.ComponentModel.CancelEventHandler(xtxtCompany_Validating);
            xtxtCustomer.Validating += new System.ComponentModel.CancelEventHandler(xtxtCustomer_Validating);
            xtxtOperator.Validating += new System.ComponentModel.CancelEventHandler(xtxtOperator_Validating);
            xtxtComments.Validating += new System.ComponentModel.CancelEventHandler(xtxtComments_Validating);

            // KeyPress
            xtxtJobId.KeyPress += new KeyPressEventHandler(xtxtJobId_KeyPress);
            xtxtCompany.KeyPress += new KeyPressEventHandler(xtxtCompany_KeyPress);
            xtxtCustomer.KeyPress += new KeyPressEventHandler(xtxtCustomer_KeyPress);
            xtxtOperator.KeyPress += new KeyPressEventHandler(xtxtOperator_KeyPress);
            xtxtComments.KeyPress += new KeyPressEventHandler(xtxtComments_KeyPress);

            //RestoreDefault            
            xbtnRestoreDefault.Click += new EventHandler(xbtnRestoreDefault_Click);

            //DataGrid
            preferenceRangeHeaderSplitter = Properties.Resources.AUTOINCREMENT_RANGE_SPLITTER;
            // CellValidating is not attached here. enableDataGridViewCellValidating attaches it
            // after a list has been bound, so no cell checks run on an empty grid.
            dgridviewPreferenceIdentifier.Validating += new CancelEventHandler(dgridviewPreferenceIdentifier_Validating);
            // Each generated column is made unsortable as it is added, since the grid has one row
            // and column order matters for the header list.
            dgridviewPreferenceIdentifier.ColumnAdded += new DataGridViewColumnEventHandler(dgridviewPreferenceIdentifier_ColumnAdded);
            //  Mono's grid makes the bound columns only once it is on a form: give them their headers and tags when they are made
            dgridviewPreferenceIdentifier.DataBindingComplete += delegate { if (dgridviewPreferenceIdentifier.DataSource != null) applyDataGridViewColumnStyle(); };
            // The grid reuses its editing text box, and this handler sets its length limit and key
            // hooks each time editing starts.
            dgridviewPreferenceIdentifier.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgridviewPreferenceIdentifier_EditingControlShowing);
            dgridviewPreferenceIdentifier.Leave += new EventHandler(dgridviewPreferenceIdentifier_Leave);
            dgridviewPreferenceIdentifier.CellLeave += new DataGridViewCellEventHandler(dgridviewPreferenceIdentifier_CellLeave);
            dgridviewPreferenceIdentifier.CellMouseClick += new DataGridViewCellMouseEventHandler(dgridviewPreferenceIdentifier_CellMouseClick);
            // XPreferenceGridView raises ValidateChange and ValidateIdentifier. Both are answered
            // below with the dirty flag and presenter validation.
            dgridviewPreferenceIdentifier.ValidateChange += new XPreferenceGridView.ValidateHandler(dgridviewPreferenceIdentifier_ValidateChange);
            dgridviewPreferenceIdentifier.ValidateIdentifier += new XPreferenceGridView.ValidateIdentifierHandler(dgridviewPreferenceIdentifier_ValidateIdentifier);
        }
        #endregion

        #region Interface methods

        /// <summary>
        /// Get or Set Reset varibale variable
        /// </summary>
        public bool SuppressValidation
        {
            // While true, SetPreferenceIdentifiers leaves the grid unchanged, and the grid and
            // cell validation handlers skip their checks. The text field handlers ignore it and
            // use cancelValidation only.
            get { return isSuppressValidation; }
            set { isSuppressValidation = value; }
        }

        /// <summary>
        /// Get or Set MvpPresenter
        /// </summary>
        public Olm.Cuif.MvpBase.IMvpPresenter MvpPresenter
        {
            get { return this.presenter; }
            // A presenter of another type is stored as null.
            set { this.presenter = value as IMvpPresenterPreferenceIdentification; }
        }

        /// <summary>
        /// Get or Set Control
        /// </summary>
        public Control Control
        {
            // The view is itself the control the framework hosts.
            get { return this; }
        }

        /// <summary>
        /// Set Job ID
        /// </summary> 
        public void SetJobID(Olm.Cuif.MvpBase.VariableDataElement<string> jobId)
        {
            // The element goes into Tag so that Validating can save through it and Escape can
            // restore its Value.
            this.xtxtJobId.Text = Convert.ToString(jobId.Value);
            this.xtxtJobId.Tag = jobId;
        }

        /// <summary>
        /// Set Company
        /// </summary>
        public void SetCompany(Olm.Cuif.MvpBase.VariableDataElement<string> company)
        {
            // Same Text and Tag pairing as the job ID field.
            this.xtxtCompany.Text = Convert.ToString(company.Value);
            this.xtxtCompany.Tag = company;
        }

        /// <summary>
        /// Set Customer
        /// </summary>
        public void SetCustomer(Olm.Cuif.MvpBase.VariableDataElement<string> customer)
        {
            // Same Text and Tag pairing as the job ID field.
            this.xtxtCustomer.Text = Convert.ToString(customer.Value);
            this.xtxtCustomer.Tag = customer;
        }
        /// <summary>
        /// Set Operator
        /// </summary> 
        public void SetOperator(Olm.Cuif.MvpBase.VariableDataElement<string> operatorValue)
        {
            // Same Text and Tag pairing as the job ID field.
            this.xtxtOperator.Text = Convert.ToString(operatorValue.Value);
            this.xtxtOperator.Tag = operatorValue;
        }
        /// <summary>
        /// Set Comments
        /// </summary>
        public void SetComments(Olm.Cuif.MvpBase.VariableDataElement<string> comments)
        {
            // Same Text and Tag pairing as the job ID field.
            this.xtxtComments.Text = Convert.ToString(comments.Value);
            this.xtxtComments.Tag = comments;
        }

        /// <summary>
        /// Set preferenceIdentifiersList
        /// </summary>
        public void SetPreferenceIdentifiers(Olm.Cuif.MvpBase.VariableDataElement<List<PreferenceIdentifiers>> preferenceIdentifiersList)
        {         
            // Layout is suspended while columns are regenerated and resumed after the try block,
            // whether or not building succeeded.
            this.dgridviewPreferenceIdentifier.SuspendLayout();
            try
            {
                // When suppressed or given null, the grid is left as is, and only its Tag and the
                // TextChanged hooks below are updated.
                if (!SuppressValidation && preferenceIdentifiersList != null)
                {
                    // An empty list hides the grid rather than binding a table with no columns.
                    if (preferenceIdentifiersList.Value.Count > 0)
                    {
                        DataTable dTblPreferenceIdentifierList = new DataTable();
                        // Style is applied before binding so AutoGenerateColumns is on when the
                        // DataTable view is assigned.
                        applyDataGridViewStyle();
                        // Keeps a reference, not a copy: later grid edits are written into these
                        // same objects.
                        this.preferenceIdentifiersList = preferenceIdentifiersList.Value;  
                        dTblPreferenceIdentifierList = createPreferenceIdentifiersDataTable(this.preferenceIdentifiersList);
                        if (dTblPreferenceIdentifierList != null)
                        {
                            // Clearing DataSource first drops the previously generated columns, so
                            // they are created afresh for the new table.
                            dgridviewPreferenceIdentifier.DataSource = null;
                            dgridviewPreferenceIdentifier.DataSource = dTblPreferenceIdentifierList.DefaultView;
                            // Called directly as well as from DataBindingComplete, so headers and
                            // tags are set whichever way the columns appear.
                            applyDataGridViewColumnStyle();
                            // Attached only once data is bound. Repeated calls leave a single
                            // subscription.
                            enableDataGridViewCellValidating(true);
                        }
                    }
                    else
                    {
                        this.dgridviewPreferenceIdentifier.Visible = false;
                    }
                }
            }
            catch
            {
            }

            // Reached even when an exception was swallowed above. A null element here makes the
            // grid Validating handler do nothing.
            this.dgridviewPreferenceIdentifier.Tag = preferenceIdentifiersList;
            this.dgridviewPreferenceIdentifier.ResumeLayout();
            // TextChanged is hooked only now, so text put into the fields by the earlier Set calls
            // does not mark the presenter dirty.
            enableTextChanged(true);
        }
             
        /// <summary>
        /// Set the visibility state of restore default button
        /// </summary>
        public void SetRestoreDefaultVisibilty(bool visible)
        {
            // Only visibility changes; the click handler stays attached either way.
            this.xbtnRestoreDefault.Visible = visible;
        }

        /// <summary>
        /// Set Read Only
        /// </summary> 
        public void SetReadOnly(bool readOnly)
        {
        }

        /// <summary>
        /// Enable or Disable the Apply Button
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetEnableStateOfApply(bool isEnable)
        {
            // Only an enable request is forwarded, so false never disables Apply. A parent that is
            // not a PreferencesDialogView yields null from the cast, and the resulting exception
            // is swallowed.
            try
            {
                if (isEnable && this.ParentForm != null)
                {
                    (this.ParentForm as PreferencesDialogView).SetApplyButton(isEnable);
                }
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Destroys the view
        /// </summary>
        public override void DestroyView()
        { 
            // The presenter is told before the base class tears the view down.
            if (this.presenter != null)
            {                
                this.presenter.ViewUnloaded();
            }
            base.DestroyView();
        }
        #endregion


        #region Event Handlers

        /// <summary>
        /// Creation of view
        /// </summary>     
        public override void OnCreateView(ViewID ID, object tag)
        {
            // The base setup runs first. The zone then joins the preference dialog's shared
            // activation manager with priority 1.
            base.OnCreateView(ID, tag);
            this.navigableZone.ZonePriority = 1;
            this.navigableZone.ZoneActivationManager = PreferencesDialogView.PreferenceDialogWorkspaceRoot.ZoneActivationManager;
        }

        /// <summary>
        /// Validation of JobID
        /// </summary>
        private void xtxtJobId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The element stored by SetJobID. It is null if the setter was never called, which
            // skips validation.
            Olm.Cuif.MvpBase.VariableDataElement<string> identificationJobId = this.xtxtJobId.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>;
            string strMsg;
            // Skipped while the parent dialog is closing for cancel, so a discarded edit raises no
            // warning.
            if (!cancelValidation() && identificationJobId != null)
            {
                // On success the element stores the new text. On failure strMsg carries the
                // message shown to the user.
                if (!identificationJobId.ValidateAndSaveData(identificationJobId, this.xtxtJobId.Text, out strMsg))// Validation Failed
                {
                    //Revert back to the old value if strige validation failed.
                    MessageBox.ShowWithKeypadNavigation(strMsg, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The element's Value is assigned back to itself rather than to the text box.
                    // e.Cancel stays false, and Focus below returns the caret to the field.
                    identificationJobId.Value = identificationJobId.Value;                    
                    this.xtxtJobId.Focus();
                }
            }
        }

        /// <summary>
        /// Validation of Company Name
        /// </summary>
        private void xtxtCompany_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same validate-and-save flow as the job ID field, using the company element.
            Olm.Cuif.MvpBase.VariableDataElement<string> identificationCompany = this.xtxtCompany.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>;
            string strMsg;
            if (!cancelValidation() && identificationCompany != null)
            {
                if (!identificationCompany.ValidateAndSaveData(identificationCompany, this.xtxtCompany.Text, out strMsg))// Validation Failed
                {
                    //Revert back to the old value if strige validation failed.
                    MessageBox.ShowWithKeypadNavigation(strMsg, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    identificationCompany.Value = identificationCompany.Value;
                    this.xtxtCompany.Focus();
                }
            }
        }

        /// <summary>
        /// Validation for Customer name
        /// </summary>
        private void xtxtCustomer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same validate-and-save flow as the job ID field, using the customer element.
            Olm.Cuif.MvpBase.VariableDataElement<string> identificationCustomer = this.xtxtCustomer.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>;
            string strMsg;
            if (!cancelValidation() && identificationCustomer != null)
            {
                if (!identificationCustomer.ValidateAndSaveData(identificationCustomer, this.xtxtCustomer.Text, out strMsg))// Validation Failed
                {
                    //Revert back to the old value if strige validation failed.
                    MessageBox.ShowWithKeypadNavigation(strMsg, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    identificationCustomer.Value = identificationCustomer.Value;
                    this.xtxtCustomer.Focus();
                }
            }
        }

        /// <summary>
        /// Validation of Operator name
        /// </summary>
        private void xtxtOperator_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same validate-and-save flow as the job ID field, using the operator element.
            Olm.Cuif.MvpBase.VariableDataElement<string> identificationOperator = this.xtxtOperator.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>;
            string strMsg;
            if (!cancelValidation() && identificationOperator != null)
            {
                if (!identificationOperator.ValidateAndSaveData(identificationOperator, this.xtxtOperator.Text, out strMsg))// Validation Failed
                {
                    //Revert back to the old value if strige validation failed.
                    MessageBox.ShowWithKeypadNavigation(strMsg, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    identificationOperator.Value = identificationOperator.Value;
                    this.xtxtOperator.Focus();
                }
            }
        }

        /// <summary>
        /// Validation of Comments
        /// </summary>
        private void xtxtComments_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same validate-and-save flow as the job ID field. Comments accept the special
            // characters the other fields block.
            Olm.Cuif.MvpBase.VariableDataElement<string> identificationComments = this.xtxtComments.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>;
            string strMsg;
            if (!cancelValidation() && identificationComments != null)
            {
                if (!identificationComments.ValidateAndSaveData(identificationComments, this.xtxtComments.Text, out strMsg))// Validation Failed
                {
                    //Revert back to the old value if strige validation failed.
                    MessageBox.ShowWithKeypadNavigation(strMsg, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    identificationComments.Value = identificationComments.Value;
                    this.xtxtComments.Focus();
                }
            }
        }

        /// <summary>
        /// KeyPress event for JobID textBox
        /// </summary>
        private void xtxtJobId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+V and Ctrl+C pass untouched, so pasted text skips the character filter and is
            // checked only when Validating runs.
            if (e.KeyChar == KEY_CONTROL_V)
            {
                //allow the user to paste the copied data.
            }
            else if (e.KeyChar != KEY_CONTROL_C) // Do not restrict to press CTRL+C for copying.
            {
                //Validates Special Characters
                if (!validateSpecialCharKeys(e))
                {
                    // Marking the event handled drops the character before it reaches the text
                    // box.
                    e.Handled = true;
                }               
            }
        }        

        /// <summary>
        /// KeyPress event for company textBox
        /// </summary>
        private void xtxtCompany_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the job ID field: pasting and copying pass, and blocked characters
            // are dropped.
            if (e.KeyChar == KEY_CONTROL_V)
            {
                //allow the user to paste the copied data.
            }
            else if (e.KeyChar != KEY_CONTROL_C) // Do not restrict to press CTRL+C for copying.
            {
                if (!validateSpecialCharKeys(e))
                {
                    e.Handled = true;
                }                
            }
        }      

        /// <summary>
        /// KeyPress event for customer textBox
        /// </summary>
        private void xtxtCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the job ID field.
            if (e.KeyChar == KEY_CONTROL_V)
            {
                //allow the user to paste the copied data.
            }
            else if (e.KeyChar != KEY_CONTROL_C)// Do not restrict to press CTRL+C for copying.
            {
                if (!validateSpecialCharKeys(e))
                {
                    e.Handled = true;
                }                             
            }
        }

        /// <summary>
        /// KeyPress event for operator textBox
        /// </summary>
        private void xtxtOperator_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the job ID field.
            if (e.KeyChar == KEY_CONTROL_V)
            {
                //allow the user to paste the copied data.
            }
            else if (e.KeyChar != KEY_CONTROL_C)// Do not restrict to press CTRL+C for copying.
            {
                if (!validateSpecialCharKeys(e))
                {
                    e.Handled = true;
                }
                
            }
        }

        /// <summary>
        /// Comments are not character-filtered. Only Enter is dropped, which keeps the single-line
        /// field from gaining hidden line breaks.
        /// </summary>
        private void xtxtComments_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Pasting CR to comments field may increase the lines in comments but not shows.
            if (e.KeyChar == KEY_CONTROL_V)
            {
                //allow the user to paste the copied data.
            }
            else if (e.KeyChar == KEY_CARRIAGE_RETURN)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// TextChanged event for textboxes
        /// </summary>
        private void xtxt_TextChanged(object sender, System.EventArgs e)
        {
            // Fires only after enableTextChanged(true) has run, so any later typing, paste or
            // Escape restore marks the presenter dirty.
            setModifiedFlag();
        }

        /// <summary>
        /// Restore Defult event for Restore Defult button
        /// </summary>
        private void xbtnRestoreDefault_Click(object sender, System.EventArgs e)
        {
            // The button has CausesValidation off, and suppression here also stops grid checks
            // while the presenter resets its data.
            this.SuppressValidation = true;
            this.presenter.RestoreDefaults();
            // Range cells get their identifier's Start and value cells become empty. This runs
            // after the presenter has restored its defaults.
            setPreferenceIdentifierDefault();
            // Copies the reset cells into the shared identifier objects so the list matches the
            // grid.
            getPreferenceIdentifierData();
            this.SuppressValidation = false;
            // Ends any edit and clears the current cell once suppression is off.
            nullifyCurrentCellOnLeave();
        }

        /// <summary>
        /// Validating event for DataGridView
        /// </summary>
        private void dgridviewPreferenceIdentifier_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The element stored by SetPreferenceIdentifiers. It is null when no list was given,
            // which skips the check.
            Olm.Cuif.MvpBase.VariableDataElement<List<PreferenceIdentifiers>> preferenceIdentifierList = dgridviewPreferenceIdentifier.Tag as Olm.Cuif.MvpBase.VariableDataElement<List<PreferenceIdentifiers>>;
            string strMsg;
            if (preferenceIdentifierList != null)
            {
                // Short-circuit order matters: grid values are copied into the list only when not
                // suppressed, and the updated list is then validated and saved as a whole.
                if (!this.SuppressValidation && !preferenceIdentifierList.ValidateAndSaveData(preferenceIdentifierList, getPreferenceIdentifierData(), out strMsg))
                {
                    // Validation Failed
                    //Revert back to the old value if stringue validation failed.
                    MessageBox.ShowWithKeypadNavigation(strMsg, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Reassigns the stored list to its own element and keeps focus on the grid;
                    // the Validating event is not cancelled.
                    preferenceIdentifierList.Value = preferenceIdentifierList.Value;
                    dgridviewPreferenceIdentifier.Focus();
                }
            }
        }

        /// <summary>
        /// Column added to DataGridView
        /// </summary>
        private void dgridviewPreferenceIdentifier_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Sorting a single-row grid serves no purpose and would break the index match between
            // columns and headers.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Set the Mode when cell is editable
        /// </summary>
        private void dgridviewPreferenceIdentifier_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text editors are configured. Any other editing control type is left as
            // supplied.
            if (e.Control is TextBox)
            {
                txtBox = e.Control as System.Windows.Forms.TextBox;
                if (txtBox != null)
                {
                    // Range cells accept 4 characters and identifier value cells 25, matching the
                    // short text fields.
                    if (this.dgridviewPreferenceIdentifier.Columns[this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex].Name.StartsWith(PREFERENCE_COLUMN_RANGE))
                    {
                        txtBox.MaxLength = TEXTBOX_MAXLENGTH_RANGE3;
                    }
                    else
                    {
                        txtBox.MaxLength = TEXTBOX_MAXLENGTH_RANGE1;
                    }
                    // The editor gets the same context menu strip as the text fields in place of
                    // its standard edit menu.
                    txtBox.ContextMenuStrip = contextmenuIdentifier;
                    // The grid hands back the same editor each time, so each handler is removed
                    // before adding it to avoid stacking duplicate subscriptions.
                    txtBox.GotFocus -= new EventHandler(txtBox_GotFocus);
                    txtBox.GotFocus += new EventHandler(txtBox_GotFocus);
                    txtBox.KeyPress -= new KeyPressEventHandler(txtBox_KeyPress);
                    txtBox.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
                    txtBox.KeyDown -= new KeyEventHandler(txtBox_KeyDown);
                    txtBox.KeyDown += new KeyEventHandler(txtBox_KeyDown);
                    txtBox.LostFocus -= new EventHandler(txtBox_LostFocus);
                    txtBox.LostFocus += new EventHandler(txtBox_LostFocus);
                    // BeginEdit(true) selects the whole value, so without this the first key typed
                    // would replace it instead of editing it.
                    if (txtBox.Text.Length > 1) // to unselect the default seletected text. the text length getting greater than 1 after setting the value for selectionStart.
                    {
                        txtBox.SelectionStart = 0;
                        txtBox.SelectionLength = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs with GotFocus: the on-screen keyboard is shown only while the cell editor has
        /// focus.
        /// </summary>
        private void txtBox_LostFocus(object sender, EventArgs e)
        {
            VirtualKeyboard.HideKeyboard();
        }

        /// <summary>
        /// TextBox Got Focus event Handler
        /// </summary>
        void txtBox_GotFocus(object sender, EventArgs e)
        {
            // The keyboard is placed against the grid's screen rectangle from getKeyboardPoint.
            VirtualKeyboard.ShowKeyboard();
            VirtualKeyboard.SetKeyboardBoundPosition(getKeyboardPoint());
        }

        /// <summary>
        /// DataGridView's textbox Key Down event Handler
        /// </summary>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Insert and Ctrl+Insert are the alternative paste and copy shortcuts. They are
            // marked handled here, unlike Ctrl+V, which KeyPress validates first.
            if (e.KeyCode == Keys.Insert)
            {
                if (e.Shift || e.Control)
                {
                    e.Handled = true;
                }
            }
            // Delete produces no KeyPress character, so the dirty flag has to be set here.
            if (e.KeyCode == Keys.Delete)
            {
                setModifiedFlag();
            }
        }

        /// <summary>
        /// DataGridView's textbox Key Press event Handler
        /// </summary>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Tracks whether the key will change the cell, so only accepted input marks the
            // presenter dirty.
            bool accepted = false;
            if (e.KeyChar == KEY_CONTROL_V)
            {
                //validate copy and paste for Preferece Identifier data's
                accepted = validateCopyPasteForPreferenceIdentifierData();
                if (!accepted)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar != KEY_CONTROL_C)
            {
                if (dgridviewPreferenceIdentifier.CurrentCell != null)
                {
                    // Range cells take digits and Backspace only. Other cells reject the nine
                    // blocked punctuation characters.
                    if (this.dgridviewPreferenceIdentifier.Columns[this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex].Name.StartsWith(PREFERENCE_COLUMN_RANGE))
                    {
                        if (!validateNumericKeys(e))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            accepted = true;
                        }
                    }
                    else
                    {
                        if (!validateSpecialCharKeys(e))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            accepted = true;
                        }
                    }
                }                 
            }
            // Set by an accepted paste or key. Blocked keys leave the dirty flag unchanged.
            if (accepted)
            {
                setModifiedFlag();
            }
        }
        
        /// <summary>
        /// dgridviewPreferenceIdentifier control Validating event
        /// </summary>
        private void dgridviewPreferenceIdentifier_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only plain text box cells are validated, and the type comparison is exact, so
            // subclasses are excluded too.
            Type clType = dgridviewPreferenceIdentifier.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType();
            string oldValue = string.Empty;
            string newValue = string.Empty;
            string message = string.Empty;
            int validValue = 0;
            // Taken from the current cell, which needs a current cell to exist.
            string validationParameter = findIdentifierValidationParameter(); 
            // Puts back the clipboard text the paste check trimmed: " 12 " was pasted as "12" and
            // is restored here as " 12 ".
            if (!string.IsNullOrEmpty(clipboardText))
            {
                Clipboard.SetText(clipboardText);
                clipboardText = string.Empty;
            }
            // Skipped when the dialog is cancelling, the cell is not a text box cell, or Restore
            // Defaults is running.
            if (!cancelValidation() && (typeof(DataGridViewTextBoxCell) == clType) && !SuppressValidation)
            {
                oldValue = Convert.ToString(dgridviewPreferenceIdentifier.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                newValue = Convert.ToString(e.FormattedValue);                
                // The presenter judges the formatted new value against the identifier built for
                // this column and may return a corrected number in validValue.
                if (!validateIdentifier(e.ColumnIndex, e.FormattedValue ,out message, validationParameter, out validValue))											  
                {
                    MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // For numeric columns the presenter's validValue is written into the open
                    // editor. A rejected 12000 might become the stop value, for example.
                    setValidValue(dgridviewPreferenceIdentifier.Rows[e.RowIndex].Cells[e.ColumnIndex], validationParameter, validValue);
                    // Cancelling keeps the cell in edit mode, so the user fixes the value before
                    // leaving.
                    e.Cancel = true;
                    this.dgridviewPreferenceIdentifier.NotifyEditingMode();
                }
                else
                {
                    // Commits the edit to the bound DataRowView so the DataTable holds the new
                    // text.
                    BindingContext[dgridviewPreferenceIdentifier.DataSource].EndCurrentEdit();
                    // Only acts when the current cell is in column 0, widening it to fit the new
                    // text.
                    setFirstColumnWidth(newValue);
                    // Typing already marks the view dirty, but mouse-driven changes do not, so a
                    // real difference is flagged here.
                    if (oldValue != newValue)
                    {
                        setModifiedFlag(); //Updating has no problem for text entering, however there is a need to detect text changing by other methods (mouse events for example)
                    }
                }
            }
        }
                
        /// <summary>
        /// Leave Event handler for DataGridView
        /// </summary>
        private void dgridviewPreferenceIdentifier_Leave(object sender, EventArgs e)
        {
            // Leaving the grid copies its cells into the shared identifier objects even if no cell
            // was validated.
            getPreferenceIdentifierData();
            if (this.dgridviewPreferenceIdentifier.CurrentCell != null)
            {
                this.dgridviewPreferenceIdentifier.CurrentCell.Selected = false;
            }
        }

        /// <summary>
        /// Cell leave event handler
        /// </summary>
        private void dgridviewPreferenceIdentifier_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            //Do not delete this code, as data grid view's current cell is changed when changing row's also
            if (this.dgridviewPreferenceIdentifier.CurrentCell != null)
            {
                // Resets both colours so the cell does not keep a highlight after focus moves.
                this.dgridviewPreferenceIdentifier.CurrentCell.Style.BackColor = Constants.CELL_ENABLE_COLOR;
                this.dgridviewPreferenceIdentifier.CurrentCell.Style.SelectionBackColor = Constants.CELL_ENABLE_COLOR;
            }
        }

        /// <summary>
        /// Mouse click event handler
        /// </summary>
        private void dgridviewPreferenceIdentifier_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (row -1) are ignored. With EditMode set to EditProgrammatically, this
            // click is what starts editing.
            if (e.RowIndex != HEADER_ROW_INDEX && !this.dgridviewPreferenceIdentifier.IsCurrentCellInEditMode)
            {
                //Do not delete this code, as while performing cell selection mouse click, data grid view's current cell is not changed 
                this.dgridviewPreferenceIdentifier.CurrentCell.Style.BackColor = Constants.CELL_ENABLE_COLOR;
                // Starts editing with all text selected; EditingControlShowing then clears that
                // selection.
                this.dgridviewPreferenceIdentifier.BeginEdit(true);
            }
        }

        /// <summary>
        /// Validation event handler to validate cell change
        /// </summary>
        private void dgridviewPreferenceIdentifier_ValidateChange(bool isChanged)
        {
            // The grid reports a change, and the isChanged argument is not consulted: any report
            // marks the view dirty.
            setModifiedFlag(); 
        }

        /// <summary>
        /// Cell validation event handler
        /// </summary>
        private bool dgridviewPreferenceIdentifier_ValidateIdentifier(out string message, out int validValue)
        {
            // Validates the text still being typed (EditedFormattedValue) and widens column 0 to
            // fit it, using the same path as CellValidating.
            string validationParameter = findIdentifierValidationParameter();
            bool isValid = validateIdentifier(this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex, this.dgridviewPreferenceIdentifier.CurrentCell.EditedFormattedValue, out message, validationParameter, out validValue);
            setFirstColumnWidth(Convert.ToString(this.dgridviewPreferenceIdentifier.CurrentCell.EditedFormattedValue));

            return isValid;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Set control Labels
        /// </summary> 
        private void setControlLabels()
        {
            // Designer label texts are replaced by trimmed resource strings followed by a colon
            // resource.
            this.xlblJobId.Text = Convert.ToString(Properties.Resources.SC_LBLJOBID).Trim() + Properties.Resources.SYMBOL_COLON;
            this.xlblCompany.Text = Convert.ToString(Properties.Resources.SC_LBLCOMPANY).Trim() + Properties.Resources.SYMBOL_COLON;
            this.xlblCustomer.Text = Convert.ToString(Properties.Resources.SC_LBLCUSTOMER).Trim() + Properties.Resources.SYMBOL_COLON;
            this.xlblOperator.Text = Convert.ToString(Properties.Resources.SC_LBLOPERATOR).Trim() + Properties.Resources.SYMBOL_COLON;
            this.xlblComments.Text = Convert.ToString(Properties.Resources.SC_LBLPREFERENCE_COMMENTS).Trim() + Properties.Resources.SYMBOL_COLON;
            // The button text comes from resources without a colon.
            this.xbtnRestoreDefault.Text = Convert.ToString(Properties.Resources.BTN_RESTORE_DEFAULT).Trim();
        }

        /// <summary>
        /// Set textBoxe's properties
        /// </summary>
        private void setTextboxProperties()
        {
            // Limits match TEXTBOX_MAXLENGTH_RANGE1 and RANGE2: 25 characters for short fields,
            // 255 for comments.
            this.xtxtJobId.MaxLength = TEXTBOX_MAXLENGTH_RANGE1;
            this.xtxtCompany.MaxLength = TEXTBOX_MAXLENGTH_RANGE1;
            this.xtxtCustomer.MaxLength = TEXTBOX_MAXLENGTH_RANGE1;
            this.xtxtOperator.MaxLength = TEXTBOX_MAXLENGTH_RANGE1;
            this.xtxtComments.MaxLength = TEXTBOX_MAXLENGTH_RANGE2;
        }

        /// <summary>
        /// Validate special character keys
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool validateSpecialCharKeys(KeyPressEventArgs e)
        {
            // Returns false for the nine characters " * / : < > ? \ |, the set Windows forbids in
            // file names. Every other character, control keys included, passes.
            bool isValid = true;   //set true to allow edit by default 
            if (((e.KeyChar == KEY_QUOTATION_MARK) //"-->34
                         || (e.KeyChar == KEY_ASTERISK) //*-->42
                         || (e.KeyChar == KEY_SLANT) // / -->47
                         || (e.KeyChar == KEY_COLON) //58  :
                         || (e.KeyChar == KEY_LESS_THAN) //<-->60
                         || (e.KeyChar == KEY_GREATER_THAN) //>-->62
                         || (e.KeyChar == KEY_QUESTION_MARK) //?-->63
                         || (e.KeyChar == KEY_REVERSE_SLANT) //\ -->92
                         || (e.KeyChar == KEY_VERTICAL_LINE))) // | -->124
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Validates Numeric keys
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool validateNumericKeys(KeyPressEventArgs e)
        {
            // Digits 0-9 and Backspace (8) pass: '5' and Backspace are accepted, 'a' or '-' is
            // rejected.
            bool isValid = true;
            if ((e.KeyChar < '0' || e.KeyChar > '9') && !((e.KeyChar == 8)))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Validate copy and paste for Preference Identifier data's
        /// </summary>
        private bool validateCopyPasteForPreferenceIdentifierData()
        {
            // Runs on Ctrl+V in a grid cell before the text is inserted. It returns false to block
            // the paste.
            bool isValid = true;
            string oldValue = string.Empty;
            string newValue = string.Empty;
            string message = string.Empty;
            int validValue = 0;
            string validationParameter = findIdentifierValidationParameter();
            // Saved so CellValidating can restore it if the clipboard is rewritten below.
            clipboardText = Clipboard.GetText();
            // For range cells the clipboard is trimmed. Text that is empty or all whitespace is
            // rejected without a message.
            if (validationParameter == "NUMERICS")
            {
                newValue = Clipboard.GetText().Trim();
                if (!string.IsNullOrEmpty(newValue))
                {
                    // The trimmed text is written back so the paste inserts "12" rather than " 12
                    // ".
                    Clipboard.SetText(newValue);
                }
                else
                {
                    return false;
                }
            }
            else if (validationParameter == "SPECIAL_CHARACTERS")
            {
                // Non-range cells validate the clipboard text exactly as it is.
                newValue = Clipboard.GetText();
            }
            // The clipboard text is validated on its own, as if it were the whole cell value.
            if (!validateIdentifier(this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex, newValue, out message, validationParameter, out validValue))
            {
                MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.dgridviewPreferenceIdentifier.NotifyEditingMode();
                // After a failed paste the grid stays in edit mode with the cell selected.
                this.dgridviewPreferenceIdentifier.CurrentCell.Selected = true;
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Set Data Grid view's style
        /// </summary>
        private void applyDataGridViewStyle()
        {
            // Columns are generated from the DataTable, and applyDataGridViewColumnStyle then
            // retitles them.
            this.dgridviewPreferenceIdentifier.AutoGenerateColumns = true;
            // Cells enter editing only through BeginEdit, called in CellMouseClick.
            this.dgridviewPreferenceIdentifier.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgridviewPreferenceIdentifier.ShowCellToolTips = true;
            this.dgridviewPreferenceIdentifier.RowTemplate.Height = 20;//RowTemplate.Height is also used for programmatically setting row height
            // The constant 22 doubles here as the header height in pixels.
            this.dgridviewPreferenceIdentifier.ColumnHeadersHeight = KEY_CONTROL_V;
            this.dgridviewPreferenceIdentifier.RowTemplate.MinimumHeight = 20;
            // Fixes the header height, overriding the AutoSize mode set in InitializeComponent.
            this.dgridviewPreferenceIdentifier.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgridviewPreferenceIdentifier.AllowUserToAddRows = false;
            this.dgridviewPreferenceIdentifier.AllowUserToDeleteRows = false;
            this.dgridviewPreferenceIdentifier.AllowUserToOrderColumns = false;
            this.dgridviewPreferenceIdentifier.AllowUserToResizeRows = false;
            this.dgridviewPreferenceIdentifier.MultiSelect = false;
        }

        /// <summary>
        /// Create DataTable to Set DataGridView's dataSource
        /// </summary>
        private DataTable createPreferenceIdentifiersDataTable(List<PreferenceIdentifiers> preferenceIdentifiersList)
        {
            // One string column per named identifier, then a range column after each
            // auto-increment identifier that has both bounds.
            DataTable dTblPreferenceIdentifierList = new DataTable();
            DataRow drowPreferenceIdentifier;
            // Lot (auto, Start 1, Stop 50) and Line (not auto) give columns "Lot", "RANGE|Lot",
            // "Line" with headers "Lot", "1" + splitter + "50", "Line".
            foreach (PreferenceIdentifiers preferenceIdentifier in preferenceIdentifiersList)
            {
                // Identifiers with blank names get no value column and no header, though they can
                // still add a range column.
                if (!string.IsNullOrEmpty(preferenceIdentifier.IdentifierName.Trim()))
                {
                    dTblPreferenceIdentifierList.Columns.Add(addColumn(preferenceIdentifier.IdentifierName.Trim()));
                    preferenceIdentifierHeaders.Add(preferenceIdentifier.IdentifierName.Trim());
                }
                // A Start or Stop of -1 means no range, so no range column is created and the
                // header list gains no entry.
                if (preferenceIdentifier.AutoIncrement && preferenceIdentifier.Start != -1 && preferenceIdentifier.Stop != -1)
                {
                    //DataTable can't accept duplicate column name Idenifier Name so added survtfix to column name and used tag property to set the actual one
                    dTblPreferenceIdentifierList.Columns.Add(addColumn(PREFERENCE_COLUMN_RANGE.Trim() + PREFERENCE_COLUMN_RANGE_SPLITTER + preferenceIdentifier.IdentifierName.Trim()));
                    preferenceIdentifierHeaders.Add(preferenceIdentifier.Start + preferenceRangeHeaderSplitter + preferenceIdentifier.Stop);
                }
            }
            // The single data row is filled from the same list, with the same range test, so it
            // sets only columns that exist.
            drowPreferenceIdentifier = dTblPreferenceIdentifierList.NewRow();
            drowPreferenceIdentifier = addPreferenceIdentifierRow(preferenceIdentifiersList, drowPreferenceIdentifier);
            dTblPreferenceIdentifierList.Rows.Add(drowPreferenceIdentifier);

            return dTblPreferenceIdentifierList;
        }

        /// <summary>
        /// Add a column in the datatable
        /// </summary>
        private static DataColumn addColumn(string preferenceIdentifierColumnName)
        {
            // Every column holds strings, including range numbers.
            return (new DataColumn(preferenceIdentifierColumnName, typeof(string))
            {
                ColumnName = preferenceIdentifierColumnName
            });
        }

        /// <summary>
        /// Add a row in the datatable
        /// </summary>
        private static DataRow addPreferenceIdentifierRow(List<PreferenceIdentifiers> preferenceIdentifiersList, DataRow drowPreferenceIdentifier)
        {
            // Fills the one row: value columns by trimmed name, and range columns using the same
            // test as column creation.
            int rangeValue;
            foreach (PreferenceIdentifiers preferenceIdentifier in preferenceIdentifiersList)
            {
                if (!string.IsNullOrEmpty(preferenceIdentifier.IdentifierName))
                {
                    // Convert.ToString turns a null value into an empty string.
                    drowPreferenceIdentifier[preferenceIdentifier.IdentifierName.Trim()] = Convert.ToString(preferenceIdentifier.IdentifierValue);
                }
                if (preferenceIdentifier.AutoIncrement && preferenceIdentifier.Start != -1 && preferenceIdentifier.Stop != -1)
                {
                    // A RangeValue of -1 means unset and shows Start: Start 1 with RangeValue -1
                    // shows 1, while RangeValue 7 shows 7.
                    if (preferenceIdentifier.RangeValue == -1)
                    {
                        rangeValue = preferenceIdentifier.Start;
                    }
                    else
                    {
                        rangeValue = preferenceIdentifier.RangeValue;
                    }
                    //DataTable can't accept duplicate column name Idenifier Name so added RANGE to column name and used tag property to set the actual one 
                    drowPreferenceIdentifier[PREFERENCE_COLUMN_RANGE + PREFERENCE_COLUMN_RANGE_SPLITTER + preferenceIdentifier.IdentifierName.Trim()] = rangeValue;
                }
            }
            return drowPreferenceIdentifier;
        }

        /// <summary>
        /// Set Data Grid view column's style
        /// </summary>
        private void applyDataGridViewColumnStyle()
        {
            // Sets each column's header, alignment and Tag. The Tag always holds the plain
            // identifier name.
            string columnName = string.Empty;
            string rowValue = string.Empty;
            //for Preference Identifier Value's 
            for (int index = 0; index < dgridviewPreferenceIdentifier.Columns.Count; index++)
            {
                // Headers are matched purely by position in preferenceIdentifierHeaders.
                setDataGridViewHeaderText(index, Convert.ToString(preferenceIdentifierHeaders[index]).Trim());
                columnName = dgridviewPreferenceIdentifier.Columns[index].Name.Trim();

                // Range columns are right-aligned numbers. Their Tag strips the prefix:
                // "RANGE|Lot" has '|' at index 5, and Remove(0, 6) leaves "Lot".
                if (columnName.StartsWith(PREFERENCE_COLUMN_RANGE))
                {
                    dgridviewPreferenceIdentifier.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    rowValue = columnName.Remove(0, columnName.IndexOf(PREFERENCE_COLUMN_RANGE_SPLITTER) + 1);
                    dgridviewPreferenceIdentifier.Columns[index].Tag = rowValue;
                }
                else
                {
                    // Value columns are left-aligned and tagged with their own name.
                    dgridviewPreferenceIdentifier.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                    dgridviewPreferenceIdentifier.Columns[index].Tag = columnName;
                }
            }
        }
        /// <summary>
        /// Method to set DataGridView header Column header text.
        /// </summary>
        private void setDataGridViewHeaderText(int colIndex, string headerText)
        {
            // Every header is set, but only column 0 also gets a fixed width.
            dgridviewPreferenceIdentifier.Columns[colIndex].HeaderText = headerText;
            // Auto-sizing is turned off so the measured width stays. A 40 px header gives 63,
            // which also becomes the minimum in setFirstColumnWidth.
            if (colIndex == 0 && !string.IsNullOrEmpty(headerText))  // To set First column's Width.
            {
                Size strSize = getStringWidth(headerText, dgridviewPreferenceIdentifier.Font);
                dgridviewPreferenceIdentifier.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                firstcolumnHeaderWidth = strSize.Width + precisionfirstColumnWidth;
                dgridviewPreferenceIdentifier.Columns[0].Width = firstcolumnHeaderWidth;
            }
        }

        /// <summary>
        /// Method to Apply / UnApply dgridviewPreferenceIdentifier.CellValidating event  with valid settigns.
        /// </summary>
        private void enableDataGridViewCellValidating(bool enable)
        {
            // Removing before adding means repeated binds leave exactly one handler; removing a
            // handler that is not attached does nothing.
            if (enable)
            {
                dgridviewPreferenceIdentifier.CellValidating -= new DataGridViewCellValidatingEventHandler(this.dgridviewPreferenceIdentifier_CellValidating);
                dgridviewPreferenceIdentifier.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgridviewPreferenceIdentifier_CellValidating);
            }
            else
            {
                dgridviewPreferenceIdentifier.CellValidating -= new DataGridViewCellValidatingEventHandler(this.dgridviewPreferenceIdentifier_CellValidating);
            }
        }

        /// <summary>
        /// Method to Apply / UnApply xtxt_TextChanged event for all textboxes in this UserControl.
        /// </summary>
        private void enableTextChanged(bool enable)
        {
            // Every field is detached first, so false leaves none attached and true leaves exactly
            // one each.
            xtxtJobId.TextChanged -= new System.EventHandler(this.xtxt_TextChanged);
            xtxtCompany.TextChanged -= new System.EventHandler(this.xtxt_TextChanged);
            xtxtCustomer.TextChanged -= new System.EventHandler(this.xtxt_TextChanged);
            xtxtOperator.TextChanged -= new System.EventHandler(this.xtxt_TextChanged);
            xtxtComments.TextChanged -= new System.EventHandler(this.xtxt_TextChanged);
            if (enable)
            {
                xtxtJobId.TextChanged += new System.EventHandler(this.xtxt_TextChanged);
                xtxtCompany.TextChanged += new System.EventHandler(this.xtxt_TextChanged);
                xtxtCustomer.TextChanged += new System.EventHandler(this.xtxt_TextChanged);
                xtxtOperator.TextChanged += new System.EventHandler(this.xtxt_TextChanged);
                xtxtComments.TextChanged += new System.EventHandler(this.xtxt_TextChanged);
            }
        }

        /// <summary>
        /// Validate text value for Min and Max values
        /// </summary>
        private bool validateIdentifier(int columnIndex, object value, out string msg, string validationParameter , out int validValue)
        {
            // Builds a stand-alone identifier for the column and lets the presenter decide
            // validity, message and corrected value.
            PreferenceIdentifiers identifierToValidate = preferenceIdentifierToValidate(columnIndex);
            msg = string.Empty;
            validValue = 0;
            return (this.presenter.ValidateIdentifier(value, identifierToValidate, validationParameter, out msg, out validValue));
        }


        /// <summary>
        /// Find the instance of Preference Identifer to validate
        /// </summary>
        /// <param name="colIndex">col Index in DataGridView</param>
        /// <returns>PreferenceIdentifier</returns>
        private PreferenceIdentifiers preferenceIdentifierToValidate(int colIndex)
        {
            // A fresh object; only the name and, for range columns, Start and Stop are filled.
            PreferenceIdentifiers identifier = new PreferenceIdentifiers();
            // Column Tag holds the plain identifier name for both column kinds, as set in
            // applyDataGridViewColumnStyle.
            identifier.IdentifierName = dgridviewPreferenceIdentifier.Columns[colIndex].Tag.ToString().Trim();
            string columnName = dgridviewPreferenceIdentifier.Columns[this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex].Name.Trim();
            // The column kind is read from the current cell's column, and bounds are looked up by
            // name in the shared list.
            if (columnName.StartsWith(PREFERENCE_COLUMN_RANGE))
            {
                identifier.Start = getValue(identifier.IdentifierName, IDENTIFIER.Start);
                identifier.Stop = getValue(identifier.IdentifierName, IDENTIFIER.Stop);
            }
            return identifier;
        }

        /// <summary>
        /// Get Start or End value for a preferenceIdentifier
        /// </summary>
        /// <param name="identifierName">Identifier Name</param>
        /// <param name="identifier">Start or Stop</param>
        /// <returns>Value</returns>
        private int getValue(string identifierName, IDENTIFIER identifier)
        {
            // Returns -1 when the list is null or no name matches, so a missing identifier reads
            // as no bound.
            int identifierValue = -1;
            if (this.preferenceIdentifiersList != null)
            {
                foreach (var preferenceIdentifier in this.preferenceIdentifiersList)
                {
                    // Names are compared trimmed and case-insensitively, and the first match wins:
                    // "lot " matches "Lot".
                    if (string.Compare(preferenceIdentifier.IdentifierName.Trim(), identifierName.Trim(), true) == 0)
                    {
                        if (identifier == IDENTIFIER.Start)
                        {
                            identifierValue = preferenceIdentifier.Start;                            
                        }
                        else if (identifier == IDENTIFIER.Stop)
                        {
                            identifierValue = preferenceIdentifier.Stop;
                        }
                        // Stops at the first match even if the enum value asked for is neither
                        // Start nor Stop; in that case -1 is returned.
                        break;
                    }
                }
            }
            return identifierValue;
        }

        /// <summary>
        /// Return valid parameter for validation
        /// </summary>
        /// Validation parameters are "SPECIAL_CHARACTERS" for special characters; "NUMERICS" for Numbers;
        private string findIdentifierValidationParameter()
        {
            // Defaults to the special-character check and returns "NUMERICS" for range columns;
            // needs a non-null current cell.
            string validationParameter = "SPECIAL_CHARACTERS";
            if (this.dgridviewPreferenceIdentifier.Columns[this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex].Name.StartsWith(PREFERENCE_COLUMN_RANGE))
            {
                validationParameter = "NUMERICS";
            }
            return validationParameter;
        }

        /// <summary>
        /// Update Preference Identifier Data from Grid
        /// </summary>
        private List<PreferenceIdentifiers> getPreferenceIdentifierData()
        {
            // Updates each shared object in place and returns the same list, or null if none was
            // bound.
            if (this.preferenceIdentifiersList != null)
            {
                foreach (var preferenceIdentifier in this.preferenceIdentifiersList)
                {
                    getupdatedPreferenceIdentifier(preferenceIdentifier);                   
                }
            }
            return this.preferenceIdentifiersList;
        }

        /// <summary>
        /// Updates the properties of preferenceIdentifier with changes
        /// </summary>
        /// <param name="PreferenceIdentifier">The preferenceIdentifier instance to be update </param>
        /// <returns>The updated PreferenceIdentifier instance</returns>
        private PreferenceIdentifiers getupdatedPreferenceIdentifier(PreferenceIdentifiers preferenceIdentifier)
        {
            try
            {
                string rangeValue = string.Empty;
                // Reads row 0 by column name. An identifier with no matching column throws, and
                // the catch returns it unchanged.
                string value = Convert.ToString(dgridviewPreferenceIdentifier[preferenceIdentifier.IdentifierName, ROW_INDEX].Value);
                preferenceIdentifier.IdentifierValue = value;
                // Only auto-increment identifiers read a range cell, and IdentifierValue is
                // already set before that read.
                if (preferenceIdentifier.AutoIncrement)
                {
                    // When an identifier has no range column because a bound is -1, this lookup
                    // throws, and the catch keeps the value already set.
                    rangeValue = Convert.ToString(dgridviewPreferenceIdentifier[PREFERENCE_COLUMN_RANGE + PREFERENCE_COLUMN_RANGE_SPLITTER + preferenceIdentifier.IdentifierName, ROW_INDEX].Value).Trim();
                    if (!string.IsNullOrEmpty(rangeValue))
                    {
                        // "12" becomes 12. Non-numeric text throws and leaves the previous
                        // RangeValue.
                        preferenceIdentifier.RangeValue = Convert.ToInt32(rangeValue);
                    }
                    else
                    {
                        // An empty range cell is stored as -1, the same unset marker
                        // addPreferenceIdentifierRow treats as Start.
                        preferenceIdentifier.RangeValue = -1;
                    }
                }
                return preferenceIdentifier;
            }
            catch 
            {
                return preferenceIdentifier;
            }
        }

        /// <summary>
        /// Sets the datagridview values to default
        /// </summary>
        private void setPreferenceIdentifierDefault()
        {            
            // Every cell in the grid is reset, not only the current row or column.
            string columnName = string.Empty;            
            for (int cntRow = 0; cntRow < dgridviewPreferenceIdentifier.Rows.Count; cntRow++)
            {
                for (int cntCol = 0; cntCol < dgridviewPreferenceIdentifier.Columns.Count; cntCol++)
                {
                    columnName = dgridviewPreferenceIdentifier.Columns[cntCol].Name.Trim();
                    // Matches the full "RANGE|" prefix, so range cells get their Start, found by
                    // the Tag name.
                    if (columnName.StartsWith(PREFERENCE_COLUMN_RANGE.Trim() + PREFERENCE_COLUMN_RANGE_SPLITTER))
                    {
                        // With Start 1 the range cell shows 1. A name not found in the list shows
                        // -1.
                        dgridviewPreferenceIdentifier[cntCol, cntRow].Value = getValue(Convert.ToString(dgridviewPreferenceIdentifier.Columns[cntCol].Tag).Trim(), IDENTIFIER.Start);
                    }
                    else
                    {
                        // Value cells are emptied, leaving defaults to whatever the presenter
                        // supplies next.
                        dgridviewPreferenceIdentifier[cntCol, cntRow].Value = string.Empty;
                    }
                }
            }                        
        }

        /// <summary>
        /// Nullify current Cell on leave
        /// </summary>
        private void nullifyCurrentCellOnLeave()
        {
            try
            {
                // Only acts when rows exist and the current cell holds no uncommitted change. Any
                // exception is swallowed.
                if (this.dgridviewPreferenceIdentifier.Rows.Count > 0 && !this.dgridviewPreferenceIdentifier.IsCurrentCellDirty)
                {
                    this.dgridviewPreferenceIdentifier.EndEdit();
                    // Clearing the current cell removes the focus highlight from the grid.
                    this.dgridviewPreferenceIdentifier.CurrentCell = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the modified flag in Identification presenter
        /// </summary>
        private void setModifiedFlag()
        {
            // Every edit path in this view ends here.
            presenter.IsDirty(true);
        }

        /// <summary>
        /// To get Validation Cancellation status from Parent Window
        /// </summary>
        private bool cancelValidation()
        {
            // False when there is no parent form. A parent of another type yields null from the
            // cast, and the exception is swallowed, also giving false.
            bool cancel = false;
            try
            {
                if (this.ParentForm != null)
                {
                    cancel = (this.ParentForm as PreferencesDialogView).CloseForCancelValidation();
                }
            }
            catch
            {
            }
            return cancel;
        }

        /// <summary>
        /// To get the width of a particular given string
        /// </summary>
        /// <param name="text">Input string</param>
        /// <param name="font">Corresponding font size of the control</param>
        /// <returns>width of the string</returns>
        private static Size getStringWidth(string text, Font font)
        {
            // Pixel size of the text drawn in the given font.
            Size textSize = TextRenderer.MeasureText(text, font);
            return textSize;
        }

        /// <summary>
        /// Set First column of DataGridView with Width
        /// </summary>
        /// <param name="firstColumnData"></param>
        private void setFirstColumnWidth(string firstColumnData)
        {
            // Only edits in column 0 resize it, keeping the header-based width as the minimum.
            if (this.dgridviewPreferenceIdentifier.CurrentCell != null && this.dgridviewPreferenceIdentifier.CurrentCell.ColumnIndex == 0)
            {
                Size textSize; int cellWidth;
                textSize = getStringWidth(firstColumnData, dgridviewPreferenceIdentifier.Font);
                cellWidth = textSize.Width + precisionfirstColumnWidth;

                // With a header width of 63, text measuring 80 gives 103, while text measuring 20
                // gives 43 and the column stays at 63.
                if (firstcolumnHeaderWidth > cellWidth)
                {
                    dgridviewPreferenceIdentifier.Columns[0].Width = firstcolumnHeaderWidth;
                }
                else
                {
                    dgridviewPreferenceIdentifier.Columns[0].Width = cellWidth;
                }
            }
        }

        /// <summary>
        /// Get Conrol point for Keyboard
        /// </summary>
        /// <returns></returns>
        private Rectangle getKeyboardPoint()
        {
            // Bounds are relative to the parent, so the parent converts them to screen coordinates
            // for the keyboard.
            Rectangle pt = this.dgridviewPreferenceIdentifier.Bounds;
            Control con = this.dgridviewPreferenceIdentifier.Parent;
            pt = con.RectangleToScreen(pt);
            return pt;
        }

        /// <summary>
        /// Assigns the valid value to cell on lost focus
        /// </summary>
        /// <param name="datagridViewCell">DataGridViewCell</param>
        /// <param name="validationParameter">Cell Validation Parameter</param>
        /// <param name="value">Valid value</param>
        private void setValidValue(DataGridViewCell datagridViewCell, string validationParameter, int value)
        {
            // Only numeric columns are corrected. The value goes into the editing text box, and
            // the cell argument is only checked for null.
            if (datagridViewCell != null)
            {
                if (validationParameter == "NUMERICS")
                {
                    txtBox.Text = Convert.ToString(value);
                }
            }
        }

        /// <summary>
        /// Compile for Escape Key pressed.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {            
            // Escape in one of the five fields reloads its text from the element in its Tag, which
            // still holds the last saved value.
            if (keyData == (Keys.Escape) && this.ActiveControl is TextBox)
            {
                TextBox txtBoxEsc = this.ActiveControl as TextBox;
                //restore the original value in textbox
                if (txtBoxEsc.Name == xtxtJobId.Name)
                {
                    this.SetJobID(txtBoxEsc.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>);
                }
                else if (txtBoxEsc.Name == xtxtCompany.Name)
                {
                    this.SetCompany(txtBoxEsc.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>);
                }
                else if (txtBoxEsc.Name == xtxtCustomer.Name)
                {
                    this.SetCustomer(txtBoxEsc.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>);
                }
                else if (txtBoxEsc.Name == xtxtOperator.Name)
                {
                    this.SetOperator(txtBoxEsc.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>);
                }
                else if (txtBoxEsc.Name == xtxtComments.Name)
                {
                    this.SetComments(txtBoxEsc.Tag as Olm.Cuif.MvpBase.VariableDataElement<string>);
                }
                // Returning false leaves Escape unprocessed, so it is still passed on for normal
                // handling.
                return false;
            }
            else
            {
                // All other keys, and Escape outside a text box, follow the default handling.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the context menu strip created in InitializeComponent and is disposed with the
        /// view.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private KBXTextBox xtxtComments;
        private KBXTextBox xtxtOperator;
        private KBXTextBox xtxtCustomer;
        private KBXTextBox xtxtCompany;
        private KBXTextBox xtxtJobId;
        private XLabel xlblComments;
        private XLabel xlblOperator;
        private XLabel xlblCustomer;
        private XLabel xlblCompany;
        private XLabel xlblJobId;
        private XButton xbtnRestoreDefault;
        /// <summary>
        /// One menu strip shared by the five text fields and the grid's editing box.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextmenuIdentifier;
        private NavigableZone navigableZone;
        /// <summary>
        /// Custom grid that raises the ValidateChange and ValidateIdentifier events used above.
        /// </summary>
        private XPreferenceGridView dgridviewPreferenceIdentifier;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing; base disposal always
            // follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.navigableZone = new NavigableZone();
            this.dgridviewPreferenceIdentifier = new XPreferenceGridView();
            this.xtxtComments = new KBXTextBox();
            this.contextmenuIdentifier = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.xtxtOperator = new KBXTextBox();
            this.xtxtCustomer = new KBXTextBox();
            this.xtxtCompany = new KBXTextBox();
            this.xtxtJobId = new KBXTextBox();
            this.xlblComments = new XLabel();
            this.xlblOperator = new XLabel();
            this.xlblCustomer = new XLabel();
            this.xlblCompany = new XLabel();
            this.xlblJobId = new XLabel();
            this.xbtnRestoreDefault = new XButton();
            this.navigableZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgridviewPreferenceIdentifier)).BeginInit();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.navigableZone.Controls.Add(this.dgridviewPreferenceIdentifier);
            this.navigableZone.Controls.Add(this.xtxtComments);
            this.navigableZone.Controls.Add(this.xtxtOperator);
            this.navigableZone.Controls.Add(this.xtxtCustomer);
            this.navigableZone.Controls.Add(this.xtxtCompany);
            this.navigableZone.Controls.Add(this.xtxtJobId);
            this.navigableZone.Controls.Add(this.xlblComments);
            this.navigableZone.Controls.Add(this.xlblOperator);
            this.navigableZone.Controls.Add(this.xlblCustomer);
            this.navigableZone.Controls.Add(this.xlblCompany);
            this.navigableZone.Controls.Add(this.xlblJobId);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(480, 305);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            // 
            // dgridviewPreferenceIdentifier
            // 
            this.dgridviewPreferenceIdentifier.AllowUserToAddRows = false;
            this.dgridviewPreferenceIdentifier.AllowUserToDeleteRows = false;
            this.dgridviewPreferenceIdentifier.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgridviewPreferenceIdentifier.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgridviewPreferenceIdentifier.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgridviewPreferenceIdentifier.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgridviewPreferenceIdentifier.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgridviewPreferenceIdentifier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgridviewPreferenceIdentifier.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgridviewPreferenceIdentifier.Location = new System.Drawing.Point(9, 156);
            this.dgridviewPreferenceIdentifier.Name = "dgridviewPreferenceIdentifier";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgridviewPreferenceIdentifier.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgridviewPreferenceIdentifier.RowHeadersVisible = false;
            this.dgridviewPreferenceIdentifier.Size = new System.Drawing.Size(462, 69);
            this.dgridviewPreferenceIdentifier.TabIndex = 5;
            // 
            // xtxtComments
            // 
            this.xtxtComments.AvsRegistrationName = null;
            this.xtxtComments.ContextMenuStrip = this.contextmenuIdentifier;
            this.xtxtComments.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xtxtComments.IsNumberOnly = false;
            this.xtxtComments.IsSetPositionManual = false;
            this.xtxtComments.Location = new System.Drawing.Point(141, 116);
            this.xtxtComments.Name = "xtxtComments";
            this.xtxtComments.Size = new System.Drawing.Size(330, 22);
            this.xtxtComments.TabIndex = 4;
            this.xtxtComments.TextInputManager = null;
            this.xtxtComments.XKeyboardPosition = 0;
            this.xtxtComments.YKeyboardPosition = 0;
            // 
            // contextmenuIdentifier
            // 
            this.contextmenuIdentifier.Name = "contextmenuIdentifier";
            this.contextmenuIdentifier.Size = new System.Drawing.Size(61, 4);
            // 
            // xtxtOperator
            // 
            this.xtxtOperator.AvsRegistrationName = null;
            this.xtxtOperator.ContextMenuStrip = this.contextmenuIdentifier;
            this.xtxtOperator.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xtxtOperator.IsNumberOnly = false;
            this.xtxtOperator.IsSetPositionManual = false;
            this.xtxtOperator.Location = new System.Drawing.Point(141, 90);
            this.xtxtOperator.Name = "xtxtOperator";
            this.xtxtOperator.Size = new System.Drawing.Size(330, 22);
            this.xtxtOperator.TabIndex = 3;
            this.xtxtOperator.TextInputManager = null;
            this.xtxtOperator.XKeyboardPosition = 0;
            this.xtxtOperator.YKeyboardPosition = 0;
            // 
            // xtxtCustomer
            // 
            this.xtxtCustomer.AvsRegistrationName = null;
            this.xtxtCustomer.ContextMenuStrip = this.contextmenuIdentifier;
            this.xtxtCustomer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xtxtCustomer.IsNumberOnly = false;
            this.xtxtCustomer.IsSetPositionManual = false;
            this.xtxtCustomer.Location = new System.Drawing.Point(141, 64);
            this.xtxtCustomer.Name = "xtxtCustomer";
            this.xtxtCustomer.Size = new System.Drawing.Size(330, 22);
            this.xtxtCustomer.TabIndex = 2;
            this.xtxtCustomer.TextInputManager = null;
            this.xtxtCustomer.XKeyboardPosition = 0;
            this.xtxtCustomer.YKeyboardPosition = 0;
            // 
            // xtxtCompany
            // 
            this.xtxtCompany.AvsRegistrationName = null;
            this.xtxtCompany.ContextMenuStrip = this.contextmenuIdentifier;
            this.xtxtCompany.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xtxtCompany.IsNumberOnly = false;
            this.xtxtCompany.IsSetPositionManual = false;
            this.xtxtCompany.Location = new System.Drawing.Point(141, 38);
            this.xtxtCompany.Name = "xtxtCompany";
            this.xtxtCompany.Size = new System.Drawing.Size(330, 22);
            this.xtxtCompany.TabIndex = 1;
            this.xtxtCompany.TextInputManager = null;
            this.xtxtCompany.XKeyboardPosition = 0;
            this.xtxtCompany.YKeyboardPosition = 0;
            // 
            // xtxtJobId
            // 
            this.xtxtJobId.AvsRegistrationName = null;
            this.xtxtJobId.ContextMenuStrip = this.contextmenuIdentifier;
            this.xtxtJobId.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xtxtJobId.IsNumberOnly = false;
            this.xtxtJobId.IsSetPositionManual = false;
            this.xtxtJobId.Location = new System.Drawing.Point(141, 12);
            this.xtxtJobId.Name = "xtxtJobId";
            this.xtxtJobId.Size = new System.Drawing.Size(330, 22);
            this.xtxtJobId.TabIndex = 0;
            this.xtxtJobId.TextInputManager = null;
            this.xtxtJobId.XKeyboardPosition = 0;
            this.xtxtJobId.YKeyboardPosition = 0;
            // 
            // xlblComments
            // 
            this.xlblComments.AvsRegistrationName = null;
            this.xlblComments.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblComments.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xlblComments.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblComments.Location = new System.Drawing.Point(9, 119);
            this.xlblComments.Name = "xlblComments";
            this.xlblComments.Size = new System.Drawing.Size(100, 16);
            this.xlblComments.TabIndex = 32;
            this.xlblComments.Text = "Comments:";
            // 
            // xlblOperator
            // 
            this.xlblOperator.AvsRegistrationName = null;
            this.xlblOperator.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblOperator.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xlblOperator.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblOperator.Location = new System.Drawing.Point(9, 93);
            this.xlblOperator.Name = "xlblOperator";
            this.xlblOperator.Size = new System.Drawing.Size(100, 16);
            this.xlblOperator.TabIndex = 31;
            this.xlblOperator.Text = "Operator:";
            // 
            // xlblCustomer
            // 
            this.xlblCustomer.AvsRegistrationName = null;
            this.xlblCustomer.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblCustomer.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xlblCustomer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblCustomer.Location = new System.Drawing.Point(9, 67);
            this.xlblCustomer.Name = "xlblCustomer";
            this.xlblCustomer.Size = new System.Drawing.Size(100, 16);
            this.xlblCustomer.TabIndex = 30;
            this.xlblCustomer.Text = "Customer:";
            // 
            // xlblCompany
            // 
            this.xlblCompany.AvsRegistrationName = null;
            this.xlblCompany.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblCompany.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xlblCompany.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblCompany.Location = new System.Drawing.Point(9, 41);
            this.xlblCompany.Name = "xlblCompany";
            this.xlblCompany.Size = new System.Drawing.Size(100, 16);
            this.xlblCompany.TabIndex = 2;
            this.xlblCompany.Text = "Company:";
            // 
            // xlblJobId
            // 
            this.xlblJobId.AvsRegistrationName = null;
            this.xlblJobId.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblJobId.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xlblJobId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblJobId.Location = new System.Drawing.Point(9, 15);
            this.xlblJobId.Name = "xlblJobId";
            this.xlblJobId.Size = new System.Drawing.Size(100, 16);
            this.xlblJobId.TabIndex = 0;
            this.xlblJobId.Text = "Job ID:";
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AvsRegistrationName = null;
            this.xbtnRestoreDefault.CausesValidation = false;
            this.xbtnRestoreDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnRestoreDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnRestoreDefault.Location = new System.Drawing.Point(259, 267);
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.Size = new System.Drawing.Size(212, 32);
            this.xbtnRestoreDefault.TabIndex = 6;
            this.xbtnRestoreDefault.Text = "Restore Factory Settings";
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;
            // 
            // PreferenceIdentificationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "PreferenceIdentificationView";
            this.Size = new System.Drawing.Size(480, 305);
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgridviewPreferenceIdentifier)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
