/*
 * Shows the custom identifier fields of a Groups object in a C1FlexGrid, one row per entry of the
 * table that AutoDocIgDataCreator builds, and marks each cell as editable or read-only. SetData is
 * the entry point. It binds the grid to a new table, runs the display, title and style steps in a
 * fixed order, then sizes the rows and turns on owner drawing. If the first group has no fields,
 * the table holds five blank placeholder fields. In job-validator mode, pipe-separated values and
 * captions are split first, and each row's Select check later follows the field's IsApplied flag.
 * Most style helpers look up columns such as FieldCaption, FieldValue, Auto Increment, Start,
 * Stop, Step and Sequence by name without checking, so the bound table has to supply them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls.CustomAutoDocIdentifierGrid;
using Ralsanex.FastReporter.Common.UI.Forms.ChildForm.JobLevelCustomIdentifierUpdateForm;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.ValidatorsPreview;
using Ralsanex.FastReporter.Common.Properties;
using System.Drawing;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    /// <summary>
    /// Represents the Custom auto grid control.
    /// </summary>
    public partial class CustomAutoIdentifierGrid : System.Windows.Forms.UserControl, IEditFeatures
    {

        private readonly List<int> invalidCharsForCaption = new List<int> { 34, 42, 47, 58, 60, 62, 63, 92, 124 };
        private bool isDeleteOperationPerformed;
        private bool isMultipleMeasurementsSelected;
        private object oldValue;
        private bool isDataEdited;
        private bool isCopyClicked;
        private bool isPasteOperationPerformed;
        private bool isCutOperationPerformed;
        private bool isAutoIncrementChange;
        private C1.Win.C1FlexGrid.CheckEnum checkStateValueBeforeEdit;
        private bool applyEditableStyle;
        private bool isStartStopStepValueChange;
        string oldLevelValue;
        private int maximumCharactersSupport;
        /// <summary>
        /// Gets or sets a value indicating whether show not allowed message on insert or cut.
        /// </summary>
        /// <value><c>true</c> if show not allowed message on insert or cut; otherwise, <c>false</c>.</value>
        public bool ShowNotAllowedMessage { get; set; } = true;
      
        private string valueBeforeEdit = string.Empty;
        private bool isCaptionReadOnly;
        private bool noData;
        /// <summary>
        /// Set by ApplyStyleForRowWithNoneCaption when a row holds a non-custom field marked
        /// read-only. ApplyGridStyleAsPerCustomIdentifiers then locks the whole grid instead of
        /// applying per-row styles.
        /// </summary>
        private bool isWholeGidReadOnly;
        private bool isAutoIncrementStartStopStepEditableStyleApplied;
        private List<bool> isValid = new List<bool>();
        private bool isJobValidatorOperation;
        private System.ComponentModel.IContainer components;
        internal C1.Win.C1FlexGrid.C1FlexGrid grdCustomId;
        
        /// <summary>
        /// Gets or sets the allowed measurement edit value.
        /// </summary>
        public int AllowedMeasurementEdit { get; set; } = 1;

        /// <summary>
        /// In job-validator mode, maps each custom field's Name to every pipe-separated piece of
        /// its DisplayValue. Rebuilt on each SetData call in that mode.
        /// </summary>
        readonly Dictionary<string, List<string>> identifierValue = new Dictionary<string, List<string>>();
        /// <summary>
        /// Companion to identifierValue: maps each custom field's Name to every pipe-separated
        /// piece of its Caption.
        /// </summary>
        readonly Dictionary<string, List<string>> identifierName = new Dictionary<string, List<string>>();
        /// <summary>
        /// Assigned only when the first group has fields. After a no-data SetData call,
        /// SetAppliedStatus still sees the groups stored by an earlier call.
        /// </summary>
        private Groups customIdentificationGroups;
        private const int SELECT_COLUMN_WIDTH = 45;

        /// <summary>
        /// Occurs when [data is edited].
        /// </summary>
        public event UpdatedFieldsEventHandler FieldEdited;
        
        private readonly AutoDocSequenceCreator objAutoSequenceGen;
       
        /// <summary>
        /// Dictionary of sequence and error flag.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, bool> ErrorSequence = new Dictionary<int, bool>();


        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAutoIdentifierGrid"/> class.
        /// </summary>
        public CustomAutoIdentifierGrid()
        {
            InitializeComponent();
            this.Validating += new System.ComponentModel.CancelEventHandler(this.CustomIdentifierGrid_Validating);
            // Turns on every grid edit option except cycling through list values on double-click.
            this.grdCustomId.EditOptions = EditFlags.All & ~EditFlags.CycleOnDoubleClick;
            CustomIdentifiersList = CommonConstants.DefaultCustomIdentifiersLables;
            // Makes the caption list carry the localized None label. If it is missing, the literal
            // "None" entry is removed and the localized label is appended at the end, so the combo
            // box offers a single None choice.
            if (!CustomIdentifiersList.Contains(Resources.None))
            {
                var identifiers = CustomIdentifiersList.ToList();
                identifiers.Remove("None");
                identifiers.Add(Resources.None);
                CustomIdentifiersList = identifiers.ToArray();
            }
            this.objAutoSequenceGen = new AutoDocSequenceCreator();
        }
        /// <summary>Gets or sets the edit not allowed message.</summary>
        public string EditNotAllowedMessage { get; set; }

        /// <summary>Gets or sets the files count.</summary>
        /// <value>The files count.</value>
        public int FilesCount { get; set; }

        /// <summary>
        /// Taken from SetData's allowEdit argument only after all styling for that call has run.
        /// </summary>
        private bool AllowEdit { get; set; }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="customIdentificationGroups">The custom identification groups.</param>
        /// <param name="allowEdit">if set to <c>true</c> [allow edit].</param>
        /// <param name="isJobValidator">if set to <c>true</c> [is job validator].</param>
        public void SetData(Groups customIdentificationGroups, bool allowEdit, bool isJobValidator = false)
        {
            // Kept in a field because SetAppliedStatus, ApplyComboboxStyle and the
            // column-visibility helper read it later in the same call.
            this.isJobValidatorOperation = isJobValidator;
            // Only the first group's field count decides between placeholder and real data.
            // GroupsList is indexed directly, so it must hold at least one group.
            if (customIdentificationGroups.GroupsList[0].Fields.Count == 0)
            {
                //for no-data
                var noDataFields = new FieldCollection();
                // Five placeholder fields named "0" to "4", with empty strings for the other
                // arguments, let the grid still show blank rows when there is nothing to edit.
                for (int iCount = 0; iCount < 5; iCount++)
                {
                    var noDatafield = new Field(iCount.ToString(), string.Empty, string.Empty);
                    noDataFields.Add(noDatafield);
                }
                var noDataGroup = new Group(string.Empty, noDataFields);
                var noDataGroups = new GroupCollection();
                noDataGroups.Add(noDataGroup);

                var autoDocIgDataCreatorForNoData = new AutoDocIgDataCreator(new Groups(string.Empty, noDataGroups), false);
                this.grdCustomId.DataSource = autoDocIgDataCreatorForNoData.CustomIdentifierTable;
                this.noData = true;
                if (isJobValidator)
                {
                    this.SetDefaultDisplayJobValidator();
                }
                else
                {
                    this.SetDefaultDisplay();
                }
                this.ApplyTitleStyle();
                // Receives the caller's groups, not the placeholder ones. The empty first group
                // adds nothing to the check, so the auto-increment columns stay visible unless a
                // later group holds a field that hides them.
                this.ApplyReadonlyStyeForAutoIncrementStartStopAndStep(customIdentificationGroups);
            }
            else
            {
                this.customIdentificationGroups = customIdentificationGroups;
                if (isJobValidatorOperation)
                {
                    // Both maps are cleared first so entries from an earlier call do not linger.
                    identifierValue.Clear();
                    identifierName.Clear();
                    foreach (Field entry in this.customIdentificationGroups.GroupsList[0].Fields)
                    {
                        // Fields that are not CustomIdentifierField are left untouched in this
                        // pass.
                        CustomIdentifierField customField = entry as CustomIdentifierField;

                        if (customField != null)
                        {
                            List<String> values;

                            // A value without a pipe becomes a one-item list; otherwise every
                            // piece is kept. For example, "A|B|C" yields A, B and C.
                            if (!customField.DisplayValue.Contains("|"))
                            {
                                values = new List<String>();
                                values.Add(customField.DisplayValue);
                            }
                            else
                            {
                                values = customField.DisplayValue.Split('|').ToList();
                            }

                            List<String> names;

                            // Captions are split the same way as values.
                            if (!customField.Caption.Contains("|"))
                            {
                                names = new List<String>();
                                names.Add(customField.Caption);
                            }
                            else
                            {
                                names = customField.Caption.Split('|').ToList();
                            }

                            // The field now holds only the first pieces, e.g. "A|B" leaves Value
                            // "A", while the full lists stay in the maps. The Caption change is
                            // made on the caller's own object, so a later call with the same
                            // groups finds only the first caption piece.
                            entry.Value = values[0];
                            entry.Caption = names[0];
                            // An existing key is replaced, so when two fields share a Name, the
                            // last field's lists win.
                            if (identifierValue.Keys.Contains(customField.Name))
                            {
                                identifierValue[customField.Name] = values;
                            }
                            else
                            {
                                identifierValue.Add(customField.Name, values);
                            }
                            if (identifierName.Keys.Contains(customField.Name))
                            {
                                identifierName[customField.Name] = names;
                            }
                            else
                            {
                                identifierName.Add(customField.Name, names);
                            }
                        }
                    }
                }
                // Built after the split above, so value and caption cells show the first pieces.
                var autoDocIgDataCreator = new AutoDocIgDataCreator(customIdentificationGroups, true);
                this.grdCustomId.DataSource = autoDocIgDataCreator.CustomIdentifierTable;
                // Cleared here and not on the placeholder path.
                this.isAutoIncrementStartStopStepEditableStyleApplied = false;
                this.noData = false;
                // From here on the order matters: column setup, titles, default level
                // (non-validator only), auto-increment format, per-identifier styles, then column
                // visibility. Later steps can override styles set by earlier ones.
                if (isJobValidator)
                {
                    this.SetDefaultDisplayJobValidator();
                }
                else
                {
                    this.SetDefaultDisplay();
                }
                this.ApplyGridStyle();
                this.ApplyTitleStyle();
                if (!isJobValidator)
                {
                    this.SetDefaultGridLevel(1, 1);
                }
                this.FormatAutoIncrementColumn();
                this.ApplyGridStyleAsPerCustomIdentifiers();
                this.ApplyReadonlyStyeForAutoIncrementStartStopAndStep(customIdentificationGroups);
            }
            // Runs for both placeholder and real data, after the branch-specific styling.
            this.FormatCustomGrid();
            // Has effect only in job-validator mode with stored groups, and only once the Select
            // column is bound.
            SetAppliedStatus();
            this.AllowEdit = allowEdit;
            // Sizes rows 0 through BottomRow, measuring columns 0 through LeftCol. It adds one
            // pixel of extra space above 96 DPI and none otherwise.
            int factor = DpiSetter.CurrentDpi > 96 ? 1 : 0; this.grdCustomId.AutoSizeRows(0, 0, this.grdCustomId.BottomRow, this.grdCustomId.LeftCol, factor, AutoSizeFlags.None);
            // Switched on last, after the table is bound and styled.
            this.grdCustomId.DrawMode = DrawModeEnum.OwnerDraw;
        }

        /// <summary>
        /// Validates that no sequence cell in the grid shows an error.
        /// </summary>
        /// <returns></returns>
        public bool ValidateForErrors()
        {
            // Both strings are lower-cased, so the match ignores case: a cell reading "ERROR in
            // range" matches an error text of "Error". The first hit returns false; a grid with no
            // matching cell returns true.
            for (int i = 0; i < this.grdCustomId.Rows.Count; i++)
            {
                if (this.grdCustomId.GetDataDisplay(i, "Sequence").ToLower().Contains(Resources.Error.ToLower()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the applied status.
        /// </summary>
        private void SetAppliedStatus()
        {
            // Each guard returns silently, leaving the Select checks as the binding set them.
            if (!isJobValidatorOperation) return;
            if (customIdentificationGroups == null) return;
            if (customIdentificationGroups.GroupsList == null) return;
            if (customIdentificationGroups.GroupsList.Count <= 0) return;
            var group = customIdentificationGroups.GroupsList[0];

            if (group?.Fields == null) return;

            foreach (CustomIdentifierField customField in group.Fields.OfType<CustomIdentifierField>())
            {
                // The check is written by data index of the Select column, which is looked up
                // again for each field.
                var checkColumnIndex = this.grdCustomId.Cols["Select"].DataIndex;
                int rowIndex = this.GetRowIndex(customField.Name);
                // GetRowIndex starts at row 1 and returns -1 when nothing matches, so only rows
                // that were found are updated.
                if (rowIndex > 0)
                {
                    var isChecked = customField.IsApplied ? CheckEnum.Checked : CheckEnum.Unchecked;
                    this.grdCustomId.SetCellCheck(rowIndex, checkColumnIndex, isChecked);
                }
            }
        }

        /// <summary>
        /// Gets the index of the row.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        private int GetRowIndex(string fieldName)
        {
            // Starts at 1 to skip the fixed header row.
            for (int i = 1; i < this.grdCustomId.Rows.Count; i++)
            {

                DataRow dataRow = this.GetDataRow(i);

                if ((dataRow?["Field"] != null) && (dataRow["Field"] is List<Field>))
                {
                    List<Field> fields = dataRow["Field"] as List<Field>;

                    if (fields != null)
                    {
                        // Only the first field in the row's list is compared, so a row holding
                        // several fields is found only by its first field's Name.
                        var field = fields.FirstOrDefault();
                        if (field != null)
                        {
                            if (fieldName == field.Name)
                            {
                                return i;
                            }
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Applies the readonly style for auto increment start stop and step.
        /// </summary>
        /// <param name="customIdentificationGroups">
        ///     The custom identification groups.
        /// </param>
        private void ApplyReadonlyStyeForAutoIncrementStartStopAndStep(Groups customIdentificationGroups)
        {
            // This local has the same name as the class field and hides it; the field is not
            // changed here.
            bool applyEditableStyle = true;
            bool customFieldsExist = true;
            // Within a group, scanning stops at the first blocking field. A custom field blocks
            // unless IsAutoIncrementStartStopStepEditable is set or job-validator mode is on. Any
            // non-custom field also blocks. The outer loop stops early only when both flags are
            // false.
            foreach (Group @group in customIdentificationGroups.GroupsList)
            {
                foreach (Field field in @group.Fields)
                {
                    var customField = field as CustomIdentifierField;

                    if (customField != null)
                    {
                        if (customField.IsAutoIncrementStartStopStepEditable || isJobValidatorOperation)
                        {
                            continue;
                        }

                        applyEditableStyle = false;
                        break;
                    }
                    customFieldsExist = false;
                    break;
                }

                if (!applyEditableStyle && !customFieldsExist)
                {
                    break;
                }
            }

            // Columns are shown only when both flags are still true. For example, a group with an
            // editable custom field followed by a plain field clears customFieldsExist, and all
            // four columns are hidden.
            if (applyEditableStyle)
            {
                applyEditableStyle = customFieldsExist;
            }

            // Each column is checked with Contains before use, so this also works on the
            // placeholder table.
            if (this.grdCustomId.Cols.Contains("Auto Increment"))
            {
                this.grdCustomId.Cols["Auto Increment"].Visible = applyEditableStyle;
            }

            if (this.grdCustomId.Cols.Contains("Start"))
            {
                this.grdCustomId.Cols["Start"].Visible = applyEditableStyle;
            }

            if (this.grdCustomId.Cols.Contains("Stop"))
            {
                this.grdCustomId.Cols["Stop"].Visible = applyEditableStyle;
            }

            if (this.grdCustomId.Cols.Contains("Step"))
            {
                this.grdCustomId.Cols["Step"].Visible = applyEditableStyle;
            }
        }
        #region Grid styles updation

        /// <summary>
        /// Applies the grid style as per custom identifiers.
        /// </summary>
        private void ApplyGridStyleAsPerCustomIdentifiers()
        {
            // Passed through every row, so it ends true if any custom field in any row has
            // IsCaptionEditable.
            bool isIdentifierEditable = false;
            this.isWholeGidReadOnly = false;
            for (int i = 1; i < this.grdCustomId.Rows.Count; i++)
            {
                isIdentifierEditable = this.ApplyStyleForRowWithNoneCaption(isIdentifierEditable, i);
            }
            // Re-enables the Auto Increment column, which the whole-grid read-only branch may
            // switch off again right after.
            this.grdCustomId.Cols["Auto Increment"].AllowEditing = true;
            // A read-only non-custom field anywhere locks the whole grid, and the caption combo
            // box and per-row auto-increment styles are then skipped.
            if (this.isWholeGidReadOnly)
            {
                this.ApplyReadonlyStyleToWholeGrid();
            }
            else
            {
                this.ApplyComboboxStyle(isIdentifierEditable);
            }

            if (this.isWholeGidReadOnly)
            {
                return;
            }

            // Per-row pass: a row whose list holds any field that is not a CustomIdentifierField
            // gets read-only Auto Increment and Start-to-Step cells.
            for (int i = 1; i < this.grdCustomId.Rows.Count; i++)
            {
                bool containSimpleField = false;
                List<Field> fields = this.grdCustomId.Rows[i]["Field"] as List<Field>;
                if (fields != null && fields.Count > 0)
                {
                    foreach (Field field in fields)
                    {
                        if (!(field is CustomIdentifierField))
                        {
                            containSimpleField = true;
                            break;
                        }
                    }
                }
                this.ApplyReadOnlyStyleToAutoIncrementColumn(i, containSimpleField);
            }
        }

        /// <summary>
        /// Applies the style for row with caption “None.”
        /// </summary>
        /// <param name="isIdentifierEditable">
        ///     if set to <c>true</c> [is identifier editable].
        /// </param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        private bool ApplyStyleForRowWithNoneCaption(bool isIdentifierEditable, int rowIndex)
        {
            // The hidden Field column is expected to hold the row's List<Field>; any other content
            // counts as no fields.
            List<Field> fields = this.grdCustomId.Rows[rowIndex]["Field"] as List<Field>;
            if (fields != null && fields.Count > 0)
            {
                foreach (Field field in fields)
                {
                    CustomIdentifierField customField = field as CustomIdentifierField;
                    if (customField != null)
                    {
                        // Checks both the localized and the literal None label. A matching row
                        // gets read-only style on every column from FieldValue through Step.
                        if (customField.Caption.Equals(Resources.None) || customField.Caption.Equals("None"))
                        {
                            CellRange identifierRange = this.grdCustomId.GetCellRange(
                                rowIndex,
                                this.grdCustomId.Cols["FieldValue"].Index,
                                rowIndex,
                                this.grdCustomId.Cols["Step"].Index);
                            identifierRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                        }

                        if (customField.IsCaptionEditable)
                        {
                            isIdentifierEditable = true;
                        }
                    }
                    else if (field.IsReadOnly)
                    {
                        this.isWholeGidReadOnly = true;
                    }
                }

                if (!this.IsNonCustomFieldRow(rowIndex))
                {
                    return isIdentifierEditable;
                }

                CellRange range = this.grdCustomId.GetCellRange(
                    rowIndex,
                    this.grdCustomId.Cols["FieldCaption"].Index,
                    rowIndex,
                    this.grdCustomId.Cols["FieldCaption"].Index);
                range.Style = GridStyles.ReadOnlyLeftAlignStyle;
                // Only when row 1 qualifies is the whole FieldCaption column locked as well, not
                // just the cell.
                if (rowIndex != 1)
                {
                    return isIdentifierEditable;
                }

                this.grdCustomId.Cols["FieldCaption"].AllowEditing = false;
                this.grdCustomId.Cols["FieldCaption"].Style = GridStyles.ReadOnlyLeftAlignStyle;
            }
            else
            {
                // A row with no field list is locked entirely.
                this.grdCustomId.Rows[rowIndex].AllowEditing = false;
                this.grdCustomId.Rows[rowIndex].Style = GridStyles.ReadOnlyLeftAlignStyle;
            }

            return isIdentifierEditable;
        }

        /// <summary>
        /// Applies the read only style to auto increment column.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="containSimpleField">if set to <c>true</c>
        /// [contain simple field].</param>
        private void ApplyReadOnlyStyleToAutoIncrementColumn(int rowIndex, bool containSimpleField)
        {
            if (!containSimpleField)
            {
                return;
            }

            // Auto Increment is styled as its own cell, then Start through Step as one range.
            CellRange autoIncrementRange = this.grdCustomId.GetCellRange(
                rowIndex,
                this.grdCustomId.Cols["Auto Increment"].Index,
                rowIndex,
                this.grdCustomId.Cols["Auto Increment"].Index);
            autoIncrementRange.Style = GridStyles.ReadOnlyLeftAlignStyle;

            autoIncrementRange = this.grdCustomId.GetCellRange(
                rowIndex,
                this.grdCustomId.Cols["Start"].Index,
                rowIndex,
                this.grdCustomId.Cols["Step"].Index);
            autoIncrementRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
        }

        /// <summary>
        /// Gets or sets custom identifier Label
        /// </summary>
        public string[] CustomIdentifiersList { get; set; }

        /// <summary>
        /// Applies the combobox style.
        /// </summary>
        /// <param name="isIdentifierEditable">if set to
        /// <c>true</c> [is identifier editable].</param>
        private void ApplyComboboxStyle(bool isIdentifierEditable)
        {
            if (isIdentifierEditable)
            {
                // Offers CustomIdentifiersList as a drop-down sized to show every item without
                // scrolling.
                ComboBox comboBoxEditor = new ComboBox();
                comboBoxEditor.Items.AddRange(this.CustomIdentifiersList);
                comboBoxEditor.MaxDropDownItems = comboBoxEditor.Items.Count;
                this.grdCustomId.Cols["FieldCaption"].Editor = comboBoxEditor;
            }
            else
            {
                // With no editable captions the column is locked, except in job-validator mode,
                // where its editing setting is left as it was.
                if (!isJobValidatorOperation)
                {
                    this.grdCustomId.Cols["FieldCaption"].AllowEditing = false;
                    this.grdCustomId.Cols["FieldCaption"].Style = GridStyles.ReadOnlyLeftAlignStyle;
                }
            }
        }

        /// <summary>
        /// Applies the readonly style to whole grid.
        /// </summary>
        private void ApplyReadonlyStyleToWholeGrid()
        {
            for (int rowIndex = 1; rowIndex < this.grdCustomId.Rows.Count; rowIndex++)
            {
                // Cell styles are set on columns 0 through Count-2. Auto Increment and Select get
                // the read-only check-box style; all other columns get the read-only text style.
                for (int colIndex = 0; colIndex < this.grdCustomId.Cols.Count - 1; colIndex++)
                {
                    if (this.grdCustomId.Cols[colIndex].Name == "Auto Increment" || this.grdCustomId.Cols[colIndex].Name == "Select")
                    {
                        CellRange checkRange = this.grdCustomId.GetCellRange(rowIndex, colIndex);
                        checkRange.Style = GridStyles.BoolReadOnlyStyle;
                    }
                    else
                    {
                        CellRange readOnlyRang = this.grdCustomId.GetCellRange(rowIndex, colIndex);
                        readOnlyRang.Style = GridStyles.ReadOnlyLeftAlignStyle;
                    }
                }
            }

            // Editing is then turned off on every column, the last one included.
            foreach (Column column in this.grdCustomId.Cols)
            {
                column.AllowEditing = false;
            }
        }

        /// <summary>
        /// Applies the grid style.
        /// </summary>
        private void ApplyGridStyle()
        {
            this.grdCustomId.Cols["Field"].Visible = false;
            // Widths scale by DpiSetter.DpiFactor, and the int cast truncates: 25 at a factor of
            // 1.5 gives 37.5, stored as 37.
            this.grdCustomId.Cols["Select"].Width = (int)(25 * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["FieldCaption"].Caption = Resources.Identifiers;
            this.grdCustomId.Cols["FieldCaption"].Width = (int)(Properties.Resources.CaptionColumnWidth * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["FieldValue"].Width = (int)(105 * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["FieldValue"].Caption = Resources.Values;
            this.grdCustomId.Styles.Fixed.Font = new Font(this.grdCustomId.Styles.Fixed.Font, FontStyle.Bold);
            // These widths come from resource strings parsed with Convert.ToInt32, so each
            // resource must hold a whole number.
            this.grdCustomId.Cols["Auto Increment"].Width = (int)(Convert.ToInt32(Resources.Auto_Incr_Width) * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["Auto Increment"].Caption = Resources.Auto_Increment;
            this.grdCustomId.Cols["Start"].Width = (int)(Convert.ToInt32(Resources.Start_Width) * DpiSetter.DpiFactor);
            // The column styles for Start, Stop and Step are cleared so that cell-range styles set
            // later decide how they look.
            this.grdCustomId.Cols["Start"].Style = null;
            this.grdCustomId.Cols["Stop"].Style = null;
            this.grdCustomId.Cols["Step"].Style = null;
            // Start and Stop accept any text, while Step is typed ushort, so the grid takes only
            // whole numbers from 0 to 65535 there.
            this.grdCustomId.Cols["Start"].DataType = typeof(string);
            this.grdCustomId.Cols["Stop"].DataType = typeof(string);
            this.grdCustomId.Cols["Step"].DataType = typeof(ushort);
            this.grdCustomId.Cols["Stop"].Width = (int)(Convert.ToInt32(Resources.Stop_Width) * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["Step"].Width = (int)(Convert.ToInt32(Resources.Step_Width) * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["FieldName"].Visible = false;
            this.grdCustomId.Cols["Auto Increment"].Style = GridStyles.BoolEditableStyle;
            this.grdCustomId.Cols["Start"].Caption = Resources.Start;
            this.grdCustomId.Cols["Stop"].Caption = Resources.Stop;
            this.grdCustomId.Cols["Step"].Caption = Resources.Step;
            // Sequence is display-only. SeqData stays bound but hidden and read-only.
            this.grdCustomId.Cols["Sequence"].AllowEditing = false;
            this.grdCustomId.Cols["Sequence"].Caption = Resources.Sequence;
            this.grdCustomId.Cols["Sequence"].Width = (int)(93 * DpiSetter.DpiFactor);
            this.grdCustomId.Cols["SeqData"].AllowEditing = false;
            this.grdCustomId.Cols["SeqData"].Visible = false;
        }

        #endregion
    }
}
