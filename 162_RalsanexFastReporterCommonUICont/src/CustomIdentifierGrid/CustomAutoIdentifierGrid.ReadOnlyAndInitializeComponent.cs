/*
 * Lets the custom identifier grid control be switched between editable and locked, writes sequence
 * text into grid rows, and builds the grid with its event handlers. MakeReadOnly changes the
 * Select cell style and calls FormatGridData for each captioned row, then calls
 * ReadOnlyCustomGrid. SetSequenceDataToGridRow fills the Sequence and SeqData columns and keeps
 * ErrorSequence in step per row. Both methods read grdCustomId, which InitializeComponent creates.
 */
#region Imports
using Ralsanex.FastReporter.Common.Properties;
using System;
using System.Windows.Forms;
using System.Data;
using Ralsanex.FastReporter.Common.Business;
using System.Linq;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

#endregion Imports

#region Namespace

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    #region Class Definition

    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {
        #region FUNCTIONS

        #region Function: "MakeReadOnly"

        /// <summary>
        /// Use : To lock down custom table grid for edit.
        /// </summary>
        public void MakeReadOnly(bool isReadOnly)
        {
            // Starts at row 1, so row 0 is never changed.
            for (int iRowCount = 1; iRowCount < grdCustomId.Rows.Count; iRowCount++)
            {
                // Rows with an empty FieldCaption keep their current style and data.
                if (!(grdCustomId.Rows[iRowCount]["FieldCaption"]).ToString().Equals(string.Empty))
                {
                    // One-cell range on the Select column, so the style set below applies to that
                    // cell only.
                    var cell = grdCustomId.GetCellRange(iRowCount, grdCustomId.Cols["Select"].Index, iRowCount, grdCustomId.Cols["Select"].Index);

                    if (isReadOnly)

                    {

                        FormatGridData(iRowCount, false.ToString());

                        cell.Style = GridStyles.ReadOnlyStyle;

                    }

                    else
                    {
                        cell.Style = GridStyles.BoolEditableStyle;
                        FormatGridData(iRowCount, true.ToString());
                    }
                }
            }
            // Passes the inverse flag, so ReadOnlyCustomGrid gets true when editing is allowed.
            ReadOnlyCustomGrid(!isReadOnly);
        }
        #endregion Function: "MakeReadOnly"

        #region Function: "SetSequenceDataToGridRow"

        /// <summary>
        /// Within the Grid, update the sequence data of the row
        /// </summary>

        private void SetSequenceDataToGridRow(int rowId, string strSequenceData)
        {
            // The shown text is capped at 200 characters, while SeqData keeps the full string; a
            // 250-character input shows its first 200.
            string giveMeRawString = strSequenceData.Length > 200 ? strSequenceData.Substring(0, 200) : strSequenceData;
            // Only the capped text is checked: if it has semicolons and any piece exceeds
            // maximumCharactersSupport, both columns get the error message and ErrorSequence is
            // left as it was.
            if (giveMeRawString.Contains(';') && giveMeRawString.Split(';').ToList().Any(stringSequence => stringSequence.Length > maximumCharactersSupport))
            {
                grdCustomId[rowId, grdCustomId.Cols["Sequence"].Index] = Resources.Error + ": " + Resources.Autodoc_MaxChar_Exceed;
                grdCustomId[rowId, grdCustomId.Cols["SeqData"].Index] = Resources.Error + ": " + Resources.Autodoc_MaxChar_Exceed;
            }
            else
            {
                // The flag is true only when the text contains the error resource and the row's
                // Select cell shows True.
                if (ErrorSequence.ContainsKey(rowId))
                {
                    ErrorSequence[rowId] = strSequenceData.Contains(Resources.Error) && grdCustomId.GetDataDisplay(rowId, "Select").Trim().Equals(true.ToString());
                }
                else
                {
                    ErrorSequence.Add(rowId, strSequenceData.Contains(Resources.Error) && grdCustomId.GetDataDisplay(rowId, "Select").Trim().Equals(true.ToString()));
                }

                grdCustomId[rowId, grdCustomId.Cols["Sequence"].Index] = giveMeRawString;
                grdCustomId[rowId, grdCustomId.Cols["SeqData"].Index] = strSequenceData;
            }
        }
        #endregion Function: "SetSequenceDataToGridRow"

        #endregion FUNCTIONS

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds grdCustomId with 7 rows, no sorting, dragging or resizing, and wires its edit,
        /// focus, selection and draw events to this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomIdentifierGrid));
            this.grdCustomId = new ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomId)).BeginInit();
            this.SuspendLayout();

            // grdCustomId
            this.grdCustomId.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdCustomId.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.grdCustomId.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdCustomId.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdCustomId.AutoResize = false;
            this.grdCustomId.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdCustomId.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdCustomId.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdCustomId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCustomId.ExtendLastCol = true;
            this.grdCustomId.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdCustomId.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.grdCustomId.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdCustomId.Location = new System.Drawing.Point(0, 0);
            this.grdCustomId.Name = "grdCustomId";
            this.grdCustomId.Rows.Count = 7;
            this.grdCustomId.Rows.DefaultSize = 18;
            this.grdCustomId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdCustomId.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdCustomId.ShowCellLabels = true;
            this.grdCustomId.Size = new System.Drawing.Size(458, 131);
            this.grdCustomId.StyleInfo = resources.GetString("grdCustomId.StyleInfo");
            this.grdCustomId.TabIndex = 1;
            this.grdCustomId.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.grdCustomId_AfterSelChange);
            this.grdCustomId.Enter += new System.EventHandler(this.grdCustomId_Enter);
            this.grdCustomId.ChangeEdit += new System.EventHandler(this.grdCustomId_ChangeEdit);
            this.grdCustomId.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.grdCustomId_KeyPressEdit);
            this.grdCustomId.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdCustomId_StartEdit);
            this.grdCustomId.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdCustomId_AfterEdit);
            this.grdCustomId.LostFocus += new System.EventHandler(this.grdCustomId_LostFocus);
            this.grdCustomId.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.grdCustomId_ValidateEdit);
            this.grdCustomId.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.grdCustomId_KeyDownEdit);
            this.grdCustomId.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdCustomId_SetupEditor);
            this.grdCustomId.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdCustomId_BeforeEdit);
            this.grdCustomId.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.grdCustomId_OwnerDrawCell);

            // CustomAutoIdentifierGrid
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grdCustomId);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "CustomAutoIdentifierGrid";
            this.Size = new System.Drawing.Size(458, 131);
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomId)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
        #endregion Component Designer generated code
    }

    #endregion Class Definition
}

#endregion Namespace
