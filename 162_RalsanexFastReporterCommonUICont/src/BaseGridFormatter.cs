/*
 * Formats a C1FlexGrid so it shows one group of field captions and values. Every column but
 * FieldCaption and FieldValue is hidden, row 0 becomes a title holding the group name, and each
 * lower row gets styles read from its own hidden CellStyle and NameCellStyle columns. FormatCells
 * runs the steps in a fixed order, so a row's caption style, applied later, replaces the grey
 * default.
 */
using C1.Win.C1FlexGrid;
using System;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    class BaseGridFormatter
    {
        public string GroupName { get; }

        public C1FlexGrid GrdBase { get; set; }

        #region Constructor

        public BaseGridFormatter(C1FlexGrid grdBase, string groupName)
        {
            GrdBase = grdBase;
            GroupName = groupName;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Column sizing runs last, after every cell's text and style is in place.
        /// </summary>
        public void FormatCells()
        {
            HideData();
            MergeTitle();
            ApplyFieldNameStyle();
            ApplyCellStyles();

            UpdateColumns();
        }

        #endregion
        #region Private Methods

        private void UpdateColumns()
        {
            GrdBase.AutoSizeCol(GrdBase.Cols.IndexOf("FieldCaption"));
            foreach (Column column in GrdBase.Cols)
            {
                column.TextAlign = TextAlignEnum.LeftCenter;
            }
        }

        private void ApplyCellStyles()
        {
            // Starts at row 1 so the title row keeps its title style.
            for (var i = 1; i <= GrdBase.Rows.Count - 1; i++)
            {
                var value = GrdBase.GetCellRange(i,
                    GrdBase.Cols["FieldValue"].Index);
                var style = (CellStyle)GrdBase.GetData(i, "CellStyle");
                value.Style = style;

                var name = GrdBase.GetCellRange(i,
                    GrdBase.Cols["FieldCaption"].Index);
                // When the row holds DBNull here, the grey caption style from ApplyFieldNameStyle
                // stays in place.
                if (GrdBase.GetData(i, "NameCellStyle") != DBNull.Value)
                {
                    var nameStyle = (CellStyle)GrdBase.GetData(i, "NameCellStyle");
                    if (nameStyle != null)
                    {
                        name.Style = nameStyle;
                    }
                }
            }
            
        }

        private void MergeTitle()
        {
            GrdBase.Rows[0].AllowMerging = true;
            // Both cells get the same text so the merged row shows the group name once across
            // them.
            GrdBase.Rows[0]["FieldCaption"] = GroupName;
            GrdBase.Rows[0]["FieldValue"] = GroupName;

            ApplyTitleStyle();
        }

        private void ApplyTitleStyle()
        {
            var range = GrdBase.GetCellRange(0, 0, 0, GrdBase.Cols.Count - 1);
            range.Style = GridStyles.TitleStyle;
        }

        private void ApplyFieldNameStyle()
        {
            var range = GrdBase.GetCellRange(1, GrdBase.Cols["FieldCaption"].Index, GrdBase.Rows.Count - 1, GrdBase.Cols["FieldCaption"].Index);
            range.Style = GridStyles.DefaultGreyStyle;
        }

        private void HideData()
        {
            // Hidden columns keep their data, which ApplyCellStyles reads later.
            foreach (Column col in GrdBase.Cols)
            {
                if (col.Name != "FieldCaption" && col.Name != "FieldValue")
                {
                    col.Visible = false;
                }
            }
        }
        #endregion
    }
}
