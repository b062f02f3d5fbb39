/*
 * Decides what the user may do in the selected cell of the custom identifier grid, and carries out
 * Delete and Paste and the recording of undo entries. EditableType looks at the selected column
 * and at the "Field" list of the row behind it. Delete and Paste check that result first, then
 * either change the grid through EditOperations or show the activation message dialog. Value and
 * caption edits become FieldDetails lists pushed to UndoHistory.Instance with this control as
 * UndoControl. PerformUndo and PerformRedo later raise UndoRedoOperationEvent with those details
 * and reselect the stored range. The flags oldValue, isDataEdited, isDeleteOperationPerformed and
 * isPasteOperationPerformed are shared with the edit handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    /// <summary>
    /// CustomIdentifierGrid class to display custom identifier fields
    /// </summary>
    public partial class CustomIdentifierGrid : UserControl, IEditFeatures, IUndoOperations
    {
        /// <summary>
        /// Container for all invalid characters
        /// </summary>
        private static readonly HashSet<int> InvalidCharacters = new HashSet<int>()
        {
            34, 42, 47, 58, 60, 62, 63, 92, 124
        };

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete()
        {
            // Nothing happens with no selected cell, when the type allows no deletion, or when an
            // earlier delete has already left this cell empty.
            if (this.grdCustomId.RowSel == -1 || this.grdCustomId.ColSel == -1 ||
                (isDeleteOperationPerformed && this.grdCustomId[this.grdCustomId.RowSel, this.grdCustomId.ColSel].ToString() == string.Empty) ||
                (this.EditableType != EditableFeatureType.DELETE && this.EditableType != EditableFeatureType.DELETE_AND_EDITABLE_CONTROL))
            {
                return;
            }

            if (this.AllowEdit)
            {
                // The text is read before deleting, so oldValue keeps the last non-empty content
                // and is not overwritten with an empty cell.
                var oldtext = this.grdCustomId[this.grdCustomId.RowSel, this.grdCustomId.ColSel].ToString();
                if (!string.IsNullOrEmpty(oldtext))
                {
                    this.oldValue = oldtext;
                }

                EditOperations.Delete(this.grdCustomId);
                // The flag stays set, so a later Delete on an already empty cell returns at the
                // first guard.
                isDeleteOperationPerformed = true;
                this.isDataEdited = true;
                return;
            }

            bool showFullString;
            // The message is shown only when EditNotAllowedMessage parses as a bool, and the
            // parsed value chooses between the full and the short dialog text.
            if (this.ShowNotAllowedMessage && bool.TryParse(this.EditNotAllowedMessage, out showFullString))
            {
                ActivateFeaturesMessageDialog message = new ActivateFeaturesMessageDialog(showFullString);
                message.ShowMessage();
            }
        }

        /// <summary>
        /// Gets a value indicating whether cell is editable.
        /// </summary>
        /// <value><c>true</c> if: cell is editable; otherwise, <c>false</c>.</value>
        public EditableFeatureType EditableType
        {
            get
            {
                // Any path that is not set below returns NO_OPERATION, including a caption or
                // value row whose field list is null or empty.
                EditableFeatureType editableType = EditableFeatureType.NO_OPERATION;
                if (this.grdCustomId.ColSel == this.grdCustomId.Cols["FieldValue"].Index ||
                    this.grdCustomId.ColSel == this.grdCustomId.Cols["FieldCaption"].Index)
                {
                    if (this.grdCustomId.RowSel == -1)
                    {
                        editableType = EditableFeatureType.NO_OPERATION;
                    }
                    else
                    {
                        var dataRow = this.GetDataRow(this.grdCustomId.RowSel);
                        if (dataRow == null)
                        {
                            return editableType;
                        }

                        // A read-only grid blocks caption and value cells only; the Start, Stop
                        // and Step branch does not check this flag.
                        if (isWholeGidReadOnly)
                        {
                            return editableType;
                        }

                        var fieldObject = dataRow["Field"] as List<Ralsanex.FastReporter.ContractLayer.Field>;

                        if (fieldObject != null && fieldObject.Count > 0)
                        {
                            // Only the first field of the row is tested, so a row headed by an
                            // OptionField cannot be edited or deleted here.
                            editableType = fieldObject[0] is OptionField ? EditableFeatureType.NO_OPERATION : EditableFeatureType.DELETE_AND_EDITABLE_CONTROL;
                        }
                    }
                }
                else if (this.grdCustomId.ColSel == this.grdCustomId.Cols["Auto Increment"].Index)
                {
                    // The Auto Increment column can never be deleted or pasted into through these
                    // operations.
                    editableType = EditableFeatureType.NO_OPERATION;
                }
                else if (this.grdCustomId.ColSel == this.grdCustomId.Cols["Start"].Index || this.grdCustomId.ColSel == this.grdCustomId.Cols["Stop"].Index ||
                    this.grdCustomId.ColSel == this.grdCustomId.Cols["Step"].Index)
                {
                    bool isEditable = true;

                    if (this.grdCustomId.RowSel == -1)
                    {
                        return editableType;
                    }

                    var dataRow = this.GetDataRow(this.grdCustomId.RowSel);
                    if (dataRow != null)
                    {
                        // This is a direct cast, unlike the 'as' used for captions, so the "Field"
                        // entry must be a field list or null here.
                        var fieldObject = (List<Ralsanex.FastReporter.ContractLayer.Field>)dataRow["Field"];

                        if (fieldObject != null && fieldObject.Count > 0)
                        {
                            // Each item must be a CustomIdentifierField; the cast throws
                            // InvalidCastException otherwise.
                            foreach (Ralsanex.FastReporter.ContractLayer.Field item in fieldObject)
                            {
                                // One field that does not auto-increment but has a caption locks
                                // the cell. For example, fields (auto-increment, caption "A") and
                                // (no auto-increment, caption "") stay editable, while (no
                                // auto-increment, caption "B") locks it.
                                if (!((CustomIdentifierField)item).AutoIncrement && !(item.Caption == string.Empty))
                                {
                                    isEditable = false;
                                    break;
                                }
                            }
                        }
                    }

                    // When the row is missing or its list is empty, isEditable stays true, so
                    // Start, Stop and Step count as editable.
                    editableType = isEditable ? EditableFeatureType.DELETE_AND_EDITABLE_CONTROL : EditableFeatureType.NO_OPERATION;
                }

                return editableType;
            }
        }

        /// <summary>
        /// Pastes this instance.
        /// </summary>
        public void Paste()
        {
            // Paste is allowed only for PASTE or DELETE_AND_EDITABLE_CONTROL, so OptionField rows
            // and the Auto Increment column are turned away here.
            if (this.EditableType != EditableFeatureType.PASTE && this.EditableType != EditableFeatureType.DELETE_AND_EDITABLE_CONTROL)
            {
                return;
            }

            // Both AllowEdit and isOperationAllowed must be true. Otherwise the optional
            // activation message is shown and nothing is pasted.
            if ((AllowEdit && this.isOperationAllowed) == false)
            {
                bool showFullString;
                if (this.ShowNotAllowedMessage && bool.TryParse(this.EditNotAllowedMessage, out showFullString))
                {
                    ActivateFeaturesMessageDialog message = new ActivateFeaturesMessageDialog(showFullString);
                    message.ShowMessage();
                }

                return;
            }

            var range = this.grdCustomId.Selection;
            if (!range.IsValid)
            {
                return;
            }

            var dataRow = this.GetDataRow(this.grdCustomId.RowSel);
            if (dataRow == null)
            {
                return;
            }

            var fieldObject = (List<Ralsanex.FastReporter.ContractLayer.Field>)dataRow["Field"];
            // This repeats the OptionField check on the selected row, separately from the
            // EditableType test.
            if (fieldObject != null && fieldObject.Count > 0 && fieldObject[0] is OptionField)
            {
                return;
            }

            this.isPasteOperationPerformed = true;
            // The cell content is captured before the paste overwrites it, so the after-edit
            // handling can compare old and new values.
            this.oldValue = this.grdCustomId[this.grdCustomId.RowSel, this.grdCustomId.ColSel];

            EditOperations.Paste(this.grdCustomId);

            // With no cell editor open after pasting, the AfterEdit handler is called directly, so
            // the pasted value goes through the same after-edit handling as a typed one.
            if (this.grdCustomId.Editor == null)
            {
                this.grdCustomId_AfterEdit(this.grdCustomId, new RowColEventArgs(this.grdCustomId.RowSel, this.grdCustomId.ColSel));
            }

            this.isDataEdited = true;
        }

        #region IUndoOperations

        /// <summary>
        /// Gets or sets a value indicating whether this instance is undo supported.
        /// </summary>
        /// <value><c>true</c> if this instance is undo supported; otherwise, <c>false</c>.</value>
        public bool IsUndoSupported
        {
            get; set;
        }

        /// <summary>
        /// Occurs when [undo redo operation event].
        /// </summary>
        public event EventHandler<UndoRedoOperationEventArgs> UndoRedoOperationEvent;

        /// <summary>
        /// Performs the undo.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public void PerformUndo(UndoableOperation operation)
        {
            // Listeners apply the recorded values to their data. The grid then reselects the
            // affected range and takes focus, so the user sees where the undo landed.
            this.UndoRedoOperationEvent?.Invoke(this, new UndoRedoOperationEventArgs(operation.Details, UndoRedoOperation.Undo));
            this.grdCustomId.Select(operation.SelectRange);
            this.grdCustomId.Focus();
        }

        /// <summary>
        /// Performs the redo.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public void PerformRedo(UndoableOperation operation)
        {
            // Redo mirrors PerformUndo and differs only in the UndoRedoOperation value passed to
            // listeners.
            this.UndoRedoOperationEvent?.Invoke(this, new UndoRedoOperationEventArgs(operation.Details, UndoRedoOperation.Redo));
            this.grdCustomId.Select(operation.SelectRange);
            this.grdCustomId.Focus();
        }

        /// <summary>
        /// Creates the and add undo operation for value.
        /// </summary>
        /// <param name="fields">The field list.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="range">The range.</param>
        private void CreateAndAddUndoOperationForValue(List<Field> fields, object newValue, CellRange range)
        {
            if (!this.IsUndoSupported)
            {
                return;
            }

            var fieldDetail = new List<FieldDetails>();
            foreach (var field in fields)
            {
                // Fields already holding the new value are skipped. For example, values "A", "B"
                // and "A" with newValue "A" give one detail, for the "B" field. Value must not be
                // null, because Equals is called on it.
                if (!field.Value.Equals(newValue))
                {
                    var customField = field as CustomIdentifierField;
                    if (customField != null)
                    {
                        // Custom identifier fields record the literal "Value" in the caption slot,
                        // together with their auto-increment state and both update callbacks.
                        fieldDetail.Add(new FieldDetails(field.MeasurementId, field.Name, "Value", customField.AutoIncrement, field.Value, newValue, customField.UpdateMeasurementForUndoRedo, customField.UpdateMeasurementForCaption));
                    }
                    else
                    {
                        // Other fields record their own caption, with auto-increment false and no
                        // caption callback.
                        fieldDetail.Add(new FieldDetails(field.MeasurementId, field.Name, field.Caption, false, field.Value, newValue, field.UpdateMeasurementForUndoRedo, false));
                    }
                }
            }

            // When no field actually changes, no entry is pushed, so undo never replays a no-op.
            if (fieldDetail.Count == 0)
            {
                return;
            }

            UndoHistory.Instance.AddOperation(new UndoableOperation()
            {
                Details = fieldDetail,
                UndoControl = this,
                SelectRange = range
            });
        }

        /// <summary>
        /// Creates the and add undo operation for caption.
        /// </summary>
        /// <param name="fieldDetails">The field details.</param>
        /// <param name="range">The range.</param>
        private void CreateAndAddUndoOperationForCaptionAutoIncStartStopStep(List<FieldDetails> fieldDetails, CellRange range)
        {
            // An empty detail list or disabled undo support adds nothing to the history.
            if (!this.IsUndoSupported || fieldDetails.Count == 0)
            {
                return;
            }

            UndoHistory.Instance.AddOperation(new UndoableOperation()
            {
                Details = fieldDetails,
                UndoControl = this,
                SelectRange = range
            });
        }

        #endregion IUndoOperations
        #region Window Generated Code

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the base control also disposes child controls such as grdCustomId, so only
            // the components container needs releasing here.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomIdentifierGrid));
            this.grdCustomId = new ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomId)).BeginInit();
            this.SuspendLayout();
            // 
            // grdCustomId
            // 
            this.grdCustomId.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdCustomId.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.grdCustomId.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdCustomId.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdCustomId.AutoResize = false;
            this.grdCustomId.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdCustomId.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdCustomId.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdCustomId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCustomId.ExtendLastCol = true;
            this.grdCustomId.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdCustomId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdCustomId.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdCustomId.Location = new System.Drawing.Point(0, 0);
            this.grdCustomId.Name = "grdCustomId";
            this.grdCustomId.Rows.Count = 7;
            this.grdCustomId.Rows.DefaultSize = 18;
            this.grdCustomId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdCustomId.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdCustomId.ShowCellLabels = true;
            this.grdCustomId.Size = new System.Drawing.Size(458, 131);
            this.grdCustomId.StyleInfo = ((string)(resources.GetObject("grdCustomId.StyleInfo")));
            this.grdCustomId.TabIndex = 1;
            this.grdCustomId.AfterSelChange += new RangeEventHandler(this.grdCustomId_AfterSelChange);
            this.grdCustomId.Enter += new EventHandler(this.grdCustomId_Enter);
            this.grdCustomId.ChangeEdit += new EventHandler(this.grdCustomId_ChangeEdit);
            this.grdCustomId.KeyPressEdit += new KeyPressEditEventHandler(this.grdCustomId_KeyPressEdit);
            this.grdCustomId.StartEdit += new RowColEventHandler(this.grdCustomId_StartEdit);
            this.grdCustomId.AfterEdit += new RowColEventHandler(this.grdCustomId_AfterEdit);
            this.grdCustomId.LostFocus += new EventHandler(this.grdCustomId_LostFocus);
            this.grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
            this.grdCustomId.KeyDownEdit += grdCustomId_KeyDownEdit;
            this.grdCustomId.SetupEditor += new RowColEventHandler(this.grdCustomId_SetupEditor);
            this.grdCustomId.BeforeEdit += new RowColEventHandler(this.grdCustomId_BeforeEdit);
            this.grdCustomId.Click += this.GrdCustomId_Click;
            this.grdCustomId.DoubleClick += this.GrdCustomId_DoubleClick;

            // me
            // 
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grdCustomId);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "CustomIdentifierGrid";
            this.Size = new System.Drawing.Size(458, 131);
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomId)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
