/*
 * Binds custom identifier groups to a C1FlexGrid and decides, row by row and column by column,
 * which cells the user may edit and how they look. SetData is the entry point. When the first
 * group has no fields, it binds a six-row placeholder table and locks every column. Otherwise it
 * binds the real table and sets column widths, captions and types, then applies per-row read-only
 * rules on top, then hides the auto-increment columns when needed. The styling methods share state
 * through noData and isWholeGidReadOnly, so later steps see what earlier ones decided.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomIdentifierGrid : UserControl, IEditFeatures, IUndoOperations
    {
        #region Member variables
        /// <summary>
        /// Variable that signifies DELETE Operation is performed.
        /// </summary>
        bool isDeleteOperationPerformed = false;
        /// <summary>
        /// Variables that signifies if the data from multiple measurement columns selected.
        /// </summary>
        bool isMultipleMeasurementsSelected = false;
        /// <summary>
        /// Stores the value of the cell before edit.
        /// </summary>
        private object oldValue;
        /// <summary>
        /// Contains true if the data is edited
        /// </summary>
        bool isDataEdited = false;
        /// <summary>
        /// Contains true if user clicked on copy button
        /// </summary>
        bool isCopyClicked = false;
        /// <summary>
        /// Contains true if paste operation is performed.
        /// </summary>
        bool isPasteOperationPerformed = false;
        /// <summary>
        /// Variables that signifies if cut operation(copy+delete) is performed.
        /// </summary>
        bool isCutOperationPerformed = false;

        /// <summary>
        /// Determines if edition to the Autoincrement column.
        /// </summary>
        bool isAutoIncrementChange = false;
        /// <summary>
        /// Contains the value of the checkstate prior to edit
        /// </summary>
        C1.Win.C1FlexGrid.CheckEnum checkStateValueBeforeEdit;
        /// <summary>
        /// application of edit style
        /// </summary>
        bool applyEditableStyle = false;
        /// <summary>
        /// Determines the change in start,stop and step column.
        /// </summary>
        bool isStartStopStepValueChange = false;

        int maximumCharactersSupport;
        /// <summary>
        /// Set to true when the placeholder table is bound and to false when real groups are bound.
        /// </summary>
        bool noData = false;
        /// <summary>
        /// Reset at the start of ApplyGridStyleAsPerCustomIdentifiers and set to true when any
        /// field is read-only or when ApplyReadonlyStyleToWholeGrid runs.
        /// </summary>
        bool isWholeGidReadOnly = false;
        /// <summary>
        /// Cleared each time real groups are bound in SetData.
        /// </summary>
        bool isAutoIncrementStartStopStepEditableStyleApplied = false;
        /// <summary>
        /// Assigned only in the real-data branch of SetData, so binding the placeholder table keeps
        /// whatever groups were stored before.
        /// </summary>
        Groups customIdentificationGroups;
        private bool isOperationAllowed = true;
        #endregion

        #region Events

        public event UpdatedFieldsEventHandler FieldEdited;

        #endregion

        #region Props
        public string EditNotAllowedMessage { get; set; }

        /// <summary>
        /// Assigned at the end of SetData, after all styling, and none of the styling methods shown
        /// here read it.
        /// </summary>
        private bool AllowEdit { get; set; }

        public bool ShowNotAllowedMessage { get; set; } = true;

        public int AllowedMeasurementEdit { get; set; } = 1;

        private string valueBeforeEdit = string.Empty;
        private List<bool> isValid = new List<bool>();
        #endregion

        /// <summary>
        /// Hooks validation, configures editing and loads the default caption labels before any
        /// data is bound.
        /// </summary>
        public CustomIdentifierGrid()
        {
            InitializeComponent();
            Validating += CustomIdentifierGrid_Validating;
            // Turns on every edit flag except CycleOnDoubleClick, so double-clicking a cell does
            // not step through its list values.
            grdCustomId.EditOptions = EditFlags.All & ~EditFlags.CycleOnDoubleClick;
            // ApplyComboboxStyle reads this list when it builds the caption editor, so a caller
            // that wants other labels must replace it before calling SetData.
            CustomIdentifiersList = CommonConstants.DefaultCustomIdentifiersLables;
        }

        /// <summary>
        /// GroupsList must hold at least one group. Only the first group's field count decides
        /// between the placeholder path and the real-data path. When isJobFile is true, the whole
        /// grid ends up read-only whatever the fields allow.
        /// </summary>
        public void SetData(Groups customIdentificationGroups, bool allowEdit, bool isJobFile = false)
        {
            if (customIdentificationGroups.GroupsList[0].Fields.Count == 0)
            {
                FieldCollection defaultFields = new FieldCollection();

                // Builds six placeholder fields named "0" through "5" with empty caption and
                // value, so the grid shows six blank rows.
                for (int i = 0; i < 6; i++)
                {
                    Field emptyField = new Field(i.ToString(), string.Empty, string.Empty);
                    defaultFields.Add(emptyField);
                }

                Group defaultGroup = new Group(string.Empty, defaultFields);

                GroupCollection defaultCollection = new GroupCollection();
                defaultCollection.Add(defaultGroup);
                CigDataCreator defaultForCustomIdentifiers = new CigDataCreator(new Groups(string.Empty, defaultCollection), false);

                grdCustomId.DataSource = defaultForCustomIdentifiers.CustomIdentifierTable;
                noData = true;
                SetDefaultDisplay();

                ApplyTitleStyle();

                // Receives the caller's groups, not the placeholder ones. If every group is empty,
                // no field is scanned, both flags stay true and the auto-increment columns stay
                // visible, although SetDefaultDisplay has already made them read-only.
                ApplyReadonlyStyeForAutoIncrementStartStopAndStep(customIdentificationGroups);
            }
            else
            {
                this.customIdentificationGroups = customIdentificationGroups;
                CigDataCreator cigCreator = new CigDataCreator(customIdentificationGroups, true);
                grdCustomId.DataSource = cigCreator.CustomIdentifierTable;
                isAutoIncrementStartStopStepEditableStyleApplied = false;
                noData = false;

                // Order matters: column types and base styles come first, then per-row and
                // per-cell styles overwrite them, then column visibility is decided last.
                ApplyGridStyle();

                ApplyTitleStyle();

                FormatAutoIncrementColumn();

                ApplyGridStyleAsPerCustomIdentifiers();
                ApplyReadonlyStyeForAutoIncrementStartStopAndStep(customIdentificationGroups);
            }
            if (isJobFile)
            {
                // Runs after all other styling, so its read-only styles replace any editable
                // styles set above.
                ApplyReadonlyStyleToWholeGrid();
            }
            AllowEdit = allowEdit;

            // At a DPI above 96, one extra pixel is added to each auto-sized row.
            int extraWidthForHighDpi = DpiSetter.CurrentDpi > 96 ? 1 : 0;
            // Auto-sizes the rows from the header down to BottomRow, measuring the columns from 0
            // to LeftCol.
            grdCustomId.AutoSizeRows(0, 0, grdCustomId.BottomRow, grdCustomId.LeftCol, extraWidthForHighDpi, AutoSizeFlags.None);
        }

        /// <summary>
        /// Sets visibility rather than style. The four auto-increment columns are shown only if
        /// every scanned field is a CustomIdentifierField whose
        /// IsAutoIncrementStartStopStepEditable is true. For example, a group holding an editable
        /// CustomIdentifierField and then a plain Field clears isNonCustomIdentiferUsed, which
        /// hides all four columns.
        /// </summary>
        private void ApplyReadonlyStyeForAutoIncrementStartStopAndStep(Groups customIdentificationGroups)
        {
            bool result = true;
            bool isNonCustomIdentiferUsed = true;
            foreach (Group currentGroup in customIdentificationGroups.GroupsList)
            {
                foreach (Field currentField in currentGroup.Fields)
                {
                    CustomIdentifierField customIdentifierField = currentField as CustomIdentifierField;
                    if (customIdentifierField != null)
                    {
                        if (!customIdentifierField.IsAutoIncrementStartStopStepEditable)
                        {
                            result = false;
                            // The first non-editable field already settles the result, so the rest
                            // of this group is not scanned.
                            break;
                        }
                    }
                    else
                    {
                        isNonCustomIdentiferUsed = false;
                        break;
                    }
                }

                // The scan of further groups stops only when both flags are false. If just one is
                // false, later groups are still scanned.
                if (!(result || isNonCustomIdentiferUsed))
                {
                    break;
                }
            }
            if (result == true)
            {
                result = isNonCustomIdentiferUsed;
            }
            // Each column is checked with Contains first, so a table without one of them is
            // skipped instead of throwing.
            if (grdCustomId.Cols.Contains("Auto Increment"))
            {
                grdCustomId.Cols["Auto Increment"].Visible = result;
            }
            if (grdCustomId.Cols.Contains("Start"))
            {
                grdCustomId.Cols["Start"].Visible = result;
            }
            if (grdCustomId.Cols.Contains("Stop"))
            {
                grdCustomId.Cols["Stop"].Visible = result;
            }
            if (grdCustomId.Cols.Contains("Step"))
            {
                grdCustomId.Cols["Step"].Visible = result;
            }
        }

        /// <summary>
        /// Row 0 is the header, so the scans start at row 1. isIdentifierEditable is passed through
        /// every row, so one editable caption anywhere in the grid enables the caption combo box
        /// for the whole column.
        /// </summary>
        private void ApplyGridStyleAsPerCustomIdentifiers()
        {
            bool isIdentifierEditable = false;
            isWholeGidReadOnly = false;
            for (int rowIndex = 1; rowIndex < grdCustomId.Rows.Count; rowIndex++)
            {
                isIdentifierEditable = ApplyStyleForRowWithNoneCaption(isIdentifierEditable, rowIndex);
            }
            // Set before the whole-grid check, because ApplyReadonlyStyleToWholeGrid turns editing
            // off again when any field is read-only.
            grdCustomId.Cols["Auto Increment"].AllowEditing = true;
            if (isWholeGidReadOnly)
            {
                ApplyReadonlyStyleToWholeGrid();
            }
            else
            {
                ApplyComboboxStyle(isIdentifierEditable);

            }

            if (!isWholeGidReadOnly)
            {
                for (int rowIndex = 1; rowIndex < grdCustomId.Rows.Count; rowIndex++)
                {
                    // Rows whose "Field" cell does not hold a List<Field> leave containSimpleField
                    // false, so their auto-increment cells keep the column style.
                    List<Field> listOfField = grdCustomId.Rows[rowIndex]["Field"] as List<Field>;
                    bool containSimpleField = false;
                    if (listOfField != null && listOfField.Count > 0)
                    {
                        foreach (Field currentField in listOfField)
                        {
                            if (!(currentField is CustomIdentifierField))
                            {
                                containSimpleField = true;
                                break;
                            }
                        }
                    }
                    applyReadOnlyStyleToAutoIncrementColumn(rowIndex, containSimpleField);
                }
            }
        }

        /// <summary>
        /// Returns the incoming flag, raised to true if this row has a caption-editable field. It
        /// may also set isWholeGidReadOnly as a side effect. A row with no field list, or with an
        /// empty one, is made fully non-editable.
        /// </summary>
        private bool ApplyStyleForRowWithNoneCaption(bool isIdentifierEditable, int rowIndex)
        {
            List<Field> listOfField = grdCustomId.Rows[rowIndex]["Field"] as List<Field>;
            bool containsNone = false;

            if (listOfField != null && listOfField.Count > 0)
            {
                foreach (Field currentField in listOfField)
                {
                    CustomIdentifierField customIdentifierField = currentField as CustomIdentifierField;
                    if (customIdentifierField != null)
                    {
                        if (customIdentifierField.Caption == Resources.None)
                        {
                            containsNone = true;
                        }
                        if (customIdentifierField.IsCaptionEditable)
                        {
                            isIdentifierEditable = true;
                        }
                    }
                    if (currentField.IsReadOnly)
                    {
                        isWholeGidReadOnly = true;
                    }
                }
                if (containsNone)
                {
                    // The range runs from the FieldValue column to the Step column inclusive, so
                    // it covers every column between them in the grid's order.
                    CellRange Range = grdCustomId.GetCellRange(rowIndex, grdCustomId.Cols["FieldValue"].Index, rowIndex, grdCustomId.Cols["Step"].Index);
                    Range.Style = GridStyles.ReadOnlyLeftAlignStyle;
                }

                if (IsNonCustomFieldRow(rowIndex))
                {
                    CellRange rowRange = grdCustomId.GetCellRange(rowIndex, grdCustomId.Cols["FieldCaption"].Index, rowIndex, grdCustomId.Cols["FieldCaption"].Index);
                    rowRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                    // If the first data row is a non-custom field row, the whole caption column is
                    // locked, not only this cell.
                    if (rowIndex == 1)
                    {
                        grdCustomId.Cols["FieldCaption"].AllowEditing = false;
                        grdCustomId.Cols["FieldCaption"].Style = GridStyles.ReadOnlyLeftAlignStyle;
                    }
                }
            }
            else
            {
                grdCustomId.Rows[rowIndex].AllowEditing = false;
                grdCustomId.Rows[rowIndex].Style = GridStyles.ReadOnlyLeftAlignStyle;
            }
            return isIdentifierEditable;
        }

        /// <summary>
        /// Only rows holding a non-CustomIdentifierField are changed. The Auto Increment cell and
        /// the Start through Step range are styled separately, because they are two distinct column
        /// spans.
        /// </summary>
        private void applyReadOnlyStyleToAutoIncrementColumn(int rowIndex, bool containSimpleField)
        {
            if (!containSimpleField)
                return;

            CellRange rowRange = grdCustomId.GetCellRange(rowIndex, grdCustomId.Cols["Auto Increment"].Index, rowIndex, grdCustomId.Cols["Auto Increment"].Index);
            rowRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
            rowRange = grdCustomId.GetCellRange(rowIndex, grdCustomId.Cols["Start"].Index, rowIndex, grdCustomId.Cols["Step"].Index);
            rowRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
        }

        public string[] CustomIdentifiersList { get; set; }

        /// <summary>
        /// With an editable caption, the caption column gets a drop-down listing
        /// CustomIdentifiersList. MaxDropDownItems is set to the item count so every label shows
        /// without scrolling, which means the list must hold between 1 and 100 labels, the range
        /// ComboBox accepts. Otherwise the column is locked.
        /// </summary>
        private void ApplyComboboxStyle(bool isIdentifierEditable)
        {
            if (isIdentifierEditable)
            {
                ComboBox cmbFlags = new ComboBox();
                cmbFlags.Items.AddRange(CustomIdentifiersList);
                cmbFlags.MaxDropDownItems = cmbFlags.Items.Count;
                grdCustomId.Cols["FieldCaption"].Editor = cmbFlags;
            }
            else
            {
                grdCustomId.Cols["FieldCaption"].AllowEditing = false;
                grdCustomId.Cols["FieldCaption"].Style = GridStyles.ReadOnlyLeftAlignStyle;
            }
        }

        private void ApplyReadonlyStyleToWholeGrid()
        {
            for (int rowIndex = 1; rowIndex < grdCustomId.Rows.Count; rowIndex++)
            {
                // The bound is Cols.Count - 1, so this loop does not restyle the cells of the last
                // column.
                for (int colIndex = 0; colIndex < grdCustomId.Cols.Count - 1; colIndex++)
                {
                    CellRange rowRange = grdCustomId.GetCellRange(rowIndex, colIndex);
                    rowRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                }
            }

            foreach (Column currentCol in grdCustomId.Cols)
            {
                currentCol.AllowEditing = false;
            }
            // Replaces the Auto Increment column style with the non-editable tri-state style, so
            // its check boxes look disabled.
            grdCustomId.Cols["Auto Increment"].Style = GridStyles.TriStateBoolNonEditableStyle;
            // Setting this flag makes a later ApplyGridStyleAsPerCustomIdentifiers pass skip the
            // combo box and the per-row auto-increment styling.
            isWholeGidReadOnly = true;
        }

        /// <summary>
        ///  Apply styling on columns if data is present .
        /// </summary>
        private void ApplyGridStyle()
        {
            // The hidden "Field" column still holds each row's List<Field>, which the per-row
            // style methods read.
            grdCustomId.Cols["Field"].Visible = false;
            grdCustomId.Cols["FieldCaption"].Caption = Resources.Identifiers;
            // Widths are scaled by DpiFactor. For example, 120 at a factor of 1.25 gives
            // (int)150.0, which is 150 pixels.
            grdCustomId.Cols["FieldCaption"].Width = (int)(Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.CaptionColumnWidth * DpiSetter.DpiFactor);
            grdCustomId.Cols["FieldValue"].Width = (int)(120f * DpiSetter.DpiFactor);
            grdCustomId.Cols["FieldValue"].Caption = Resources.Values;
            grdCustomId.Styles.Fixed.Font = new Font(grdCustomId.Styles.Fixed.Font, FontStyle.Bold);
            // The width resources are strings parsed with Convert.ToInt32, so a non-numeric
            // resource throws a FormatException.
            grdCustomId.Cols["Auto Increment"].Width = (int)(Convert.ToInt32(Resources.Auto_Incr_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Auto Increment"].Caption = Resources.Auto_Increment;
            grdCustomId.Cols["Start"].Width = (int)(Convert.ToInt32(Resources.Start_Width) * DpiSetter.DpiFactor);

            // Typing Start, Stop and Step as UInt16 limits their values to whole numbers from 0
            // through 65535.
            grdCustomId.Cols["Start"].DataType = typeof(UInt16);
            grdCustomId.Cols["Stop"].DataType = typeof(UInt16);
            grdCustomId.Cols["Step"].DataType = typeof(UInt16);

            grdCustomId.Cols["Stop"].Width = (int)(Convert.ToInt32(Resources.Stop_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Step"].Width = (int)(Convert.ToInt32(Resources.Step_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["FieldName"].Visible = false;
            // An editable tri-state check box, which ApplyReadonlyStyleToWholeGrid later replaces
            // when the grid is locked.
            grdCustomId.Cols["Auto Increment"].Style = GridStyles.TriStateBoolEditableStyle;
            grdCustomId.Cols["Start"].Caption = Resources.Start;
            grdCustomId.Cols["Stop"].Caption = Resources.Stop;
            grdCustomId.Cols["Step"].Caption = Resources.Step;

        }

        /// <summary>
        /// Set the format for Non-Edit mode.
        /// </summary>
        private void SetDefaultDisplay()
        {
            // Columns 1 and 2 are addressed by index here because the placeholder table puts the
            // caption and value columns at those positions. Every visible column is styled
            // read-only and has editing turned off.
            grdCustomId.Cols["Field"].Visible = false;
            grdCustomId.Cols[1].Caption = Resources.Identifiers;
            grdCustomId.Cols[1].AllowEditing = false;
            grdCustomId.Cols[1].Width = (int)(115f * DpiSetter.DpiFactor);
            grdCustomId.Cols[2].Width = (int)(120f * DpiSetter.DpiFactor);
            grdCustomId.Cols[2].Caption = Resources.Values;
            grdCustomId.Styles.Fixed.Font = new Font(grdCustomId.Styles.Fixed.Font, FontStyle.Bold);
            grdCustomId.Cols["Auto Increment"].Width = (int)(Convert.ToInt32(Resources.Auto_Incr_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols[1].Style = GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Auto Increment"].Style = GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Start"].Style = GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Stop"].Style = GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Step"].Style = GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Auto Increment"].Caption = Resources.Auto_Increment;
            grdCustomId.Cols["Start"].Width = (int)(Convert.ToInt32(Resources.Start_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Stop"].Width = (int)(Convert.ToInt32(Resources.Stop_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Step"].Width = (int)(Convert.ToInt32(Resources.Step_Width) * DpiSetter.DpiFactor);

            grdCustomId.Cols["FieldName"].Visible = false;
            grdCustomId.Cols[1].AllowEditing = false;
            grdCustomId.Cols[2].AllowEditing = false;
            grdCustomId.Cols["Auto Increment"].AllowEditing = false;
            grdCustomId.Cols["Start"].AllowEditing = false;
            grdCustomId.Cols["Stop"].AllowEditing = false;
            grdCustomId.Cols["Step"].AllowEditing = false;
            grdCustomId.Cols["Start"].Caption = Resources.Start;
            grdCustomId.Cols["Stop"].Caption = Resources.Stop;
            grdCustomId.Cols["Step"].Caption = Resources.Step;
        }
    }
}
