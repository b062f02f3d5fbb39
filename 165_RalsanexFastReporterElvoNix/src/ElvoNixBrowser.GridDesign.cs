/*
 * Configures the results grid after data is bound and manages the rows-per-page combo box.
 * DesignDataGrid is the entry point. It sets up the selection column and a two-row header whose
 * second row holds subtitles, then captions, sizes and locks the identifier and general columns,
 * and hands test-specific columns to the DesignDataGridFor… methods. After that it places the
 * select-all checkbox, hides bookkeeping columns and adds filter icons, with widths taken from
 * user Settings or from fixed numbers in GetColWidthFromResources. FillComboBox offers page sizes
 * derived from ecTotalRowCount, and the combo's change handler turns the chosen size into
 * ecStartRowNo/ecEndRowNo, or restores the previous choice without re-entering itself when
 * navigation is not allowed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ElvoNix.Properties;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : UserControl
    {
        #region If column present

        /// <summary>
        /// Reports whether a name is one of the eight fixed OTDR event min/max columns;
        /// string.Equals here is exact and ordinal, so a name differing only in letter case returns
        /// false.
        /// </summary>
        private bool CheckForOtdrColumn(string strColumnName)
        {
            return new[]
                {
                    "EventSpliceLossMin", "EventSpliceLossMax", 
                    "EventConnectorLossMin","EventConnectorLossMax",
                    "EventReflectanceMin","EventReflectancelMax",
                    "EventSectionAttenuationMin","EventSectionAttenuationMax"
                }.Any(strColumnName.Equals);
        }

        #endregion

        #region Set Filter image for Column

        private void SetFilterImageForColumn(int columnIndex)
        {
            // Header row 0 is the default target for the filter icon.
            var nRowCount = 0;
            var columnName = grdElvoNixTable.Cols[columnIndex].Name;

            // Identifier, OTDR and IOLM columns carry their subtitle in header row 1, so their
            // icon goes there instead; e.g. "EventReflectanceMin" at column index 7 gets its image
            // at cell (1, 7).
            if (CheckForIdentifiersColumn(columnName) || CheckForOtdrColumn(columnName) || CheckForIolmColumn(columnName))
            {
                nRowCount = 1;
            }
            // Every column receives the same Filter resource image.
            Image img = Resources.Filter;

            // Column 0 never receives an icon; any other index does.
            if (columnIndex> 0)
            {
                grdElvoNixTable.SetCellImage(nRowCount, columnIndex, img);
            }
        }
        #endregion

        #region Design DataGrid
        private void DesignDataGrid()
        {
            // The checkbox column is narrow, editable so rows can be ticked, and fixed in place;
            // its header text is a single space in both header rows, and merging lets the two
            // blank cells join.
            if(grdElvoNixTable.Cols.Contains("SelectColumn"))
            {
            grdElvoNixTable.Cols["SelectColumn"].AllowEditing = true;
            grdElvoNixTable.Cols["SelectColumn"].WidthDisplay = 40;
            grdElvoNixTable.Cols["SelectColumn"].AllowDragging = false;
            grdElvoNixTable.Cols["SelectColumn"].Caption =" ";
            grdElvoNixTable[1, grdElvoNixTable.Cols["SelectColumn"].Index] = " ";
            grdElvoNixTable.Cols["SelectColumn"].AllowMerging = true;
            }

            // Header formatting runs only when fewer than three fixed rows exist; it reads rows 0
            // and 1, so the grid must already hold at least two rows. Merging on both rows lets
            // equal adjacent header texts combine, and each font is rebuilt from the current
            // display font with only its style changed to regular.
            if (grdElvoNixTable.Rows.Fixed < 3)
            {
                grdElvoNixTable.Rows[0].AllowMerging = true;
                grdElvoNixTable.Rows[1].AllowMerging = true;
                grdElvoNixTable.Rows[0].TextAlign = grdElvoNixTable.Rows[1].TextAlign = TextAlignEnum.CenterCenter;
                grdElvoNixTable.Rows[0].StyleDisplay.Font = new Font(grdElvoNixTable.Rows[0].StyleDisplay.Font, FontStyle.Regular);
                grdElvoNixTable.Rows[1].StyleDisplay.Font = new Font(grdElvoNixTable.Rows[1].StyleDisplay.Font, FontStyle.Regular);
            }

            // Row 1 under each identifier pair gets a Name or Value subtitle; every column is
            // checked on its own because any subset of the ten identifier columns may be present.
            if (grdElvoNixTable.Cols.Contains("Identifier1Name"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier1Name"].Index] = Resources.Name;
            if (grdElvoNixTable.Cols.Contains("Identifier1Value"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier1Value"].Index] = Resources.Value;

            if (grdElvoNixTable.Cols.Contains("Identifier2Name"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier2Name"].Index] = Resources.Name;
            if (grdElvoNixTable.Cols.Contains("Identifier2Value"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier2Value"].Index] = Resources.Value;

            if (grdElvoNixTable.Cols.Contains("Identifier3Name"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier3Name"].Index] = Resources.Name;
            if (grdElvoNixTable.Cols.Contains("Identifier3Value"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier3Value"].Index] = Resources.Value;

            if (grdElvoNixTable.Cols.Contains("Identifier4Name"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier4Name"].Index] = Resources.Name;
            if (grdElvoNixTable.Cols.Contains("Identifier4Value"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier4Value"].Index] = Resources.Value;

            if (grdElvoNixTable.Cols.Contains("Identifier5Name"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier5Name"].Index] = Resources.Name;
            if (grdElvoNixTable.Cols.Contains("Identifier5Value"))
                grdElvoNixTable[1, grdElvoNixTable.Cols["Identifier5Value"].Index] = Resources.Value;

            // Identifier columns are read-only and cannot be dragged; their widths are read
            // straight from Settings here rather than through GetColWidthFromResources, though
            // that switch maps the same names to the same settings.
            if(grdElvoNixTable.Cols.Contains("Identifier1Name"))
            {
            grdElvoNixTable.Cols["Identifier1Name"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier1Name"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier1Name"].Caption = GetColStringsFromResourcs("Identifier1Name");
            grdElvoNixTable.Cols["Identifier1Name"].WidthDisplay = Settings.Default.Identifier1NameColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier1Value"))
            {
            grdElvoNixTable.Cols["Identifier1Value"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier1Value"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier1Value"].Caption = GetColStringsFromResourcs("Identifier1Value");
            grdElvoNixTable.Cols["Identifier1Value"].WidthDisplay = Settings.Default.Identifier1ValueColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier2Name"))
            {
            grdElvoNixTable.Cols["Identifier2Name"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier2Name"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier2Name"].Caption = GetColStringsFromResourcs("Identifier2Name");
            grdElvoNixTable.Cols["Identifier2Name"].WidthDisplay = Settings.Default.Identifier2NameColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier2Value"))
            {
            grdElvoNixTable.Cols["Identifier2Value"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier2Value"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier2Value"].Caption = GetColStringsFromResourcs("Identifier2Value");
            grdElvoNixTable.Cols["Identifier2Value"].WidthDisplay = Settings.Default.Identifier2ValueColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier3Name"))
            {
            grdElvoNixTable.Cols["Identifier3Name"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier3Name"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier3Name"].Caption = GetColStringsFromResourcs("Identifier3Name");
            grdElvoNixTable.Cols["Identifier3Name"].WidthDisplay = Settings.Default.Identifier3NameColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier3Value"))
            {
            grdElvoNixTable.Cols["Identifier3Value"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier3Value"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier3Value"].Caption = GetColStringsFromResourcs("Identifier3Value");
            grdElvoNixTable.Cols["Identifier3Value"].WidthDisplay = Settings.Default.Identifier3ValueColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier4Name"))
            {
            grdElvoNixTable.Cols["Identifier4Name"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier4Name"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier4Name"].Caption = GetColStringsFromResourcs("Identifier4Name");
            grdElvoNixTable.Cols["Identifier4Name"].WidthDisplay = Settings.Default.Identifier4NameColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier4Value"))
            {
            grdElvoNixTable.Cols["Identifier4Value"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier4Value"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier4Value"].Caption = GetColStringsFromResourcs("Identifier4Value");
            grdElvoNixTable.Cols["Identifier4Value"].WidthDisplay = Settings.Default.Identifier4ValueColWidth;
            }

            // Pair 5 configures its value column before its name column, unlike pairs 1 to 4; the
            // two blocks touch different columns, so the order has no effect on the result.
            if (grdElvoNixTable.Cols.Contains("Identifier5Value"))
            {
            grdElvoNixTable.Cols["Identifier5Value"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier5Value"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier5Value"].Caption = GetColStringsFromResourcs("Identifier5Value");
            grdElvoNixTable.Cols["Identifier5Value"].WidthDisplay = Settings.Default.Identifier5ValueColWidth;
            }

            if (grdElvoNixTable.Cols.Contains("Identifier5Name"))
            {
            grdElvoNixTable.Cols["Identifier5Name"].AllowEditing = false;
            grdElvoNixTable.Cols["Identifier5Name"].AllowDragging = false;
            grdElvoNixTable.Cols["Identifier5Name"].Caption = GetColStringsFromResourcs("Identifier5Name");
            grdElvoNixTable.Cols["Identifier5Name"].WidthDisplay = Settings.Default.Identifier5NameColWidth;
            }

            // Set Design for the other columns
            SetDesignForColumns("direction");
            // Each call does nothing when the column is absent, so this list may name columns that
            // a given result set lacks.
            SetDesignForColumns("Wavelength");
            SetDesignForColumns("timestamp");
            SetDesignForColumns("jobid");
            SetDesignForColumns("TestType");
            SetDesignForColumns("State");
            SetDesignForColumns("FileName");
            SetDesignForColumns("operator_name");
            SetDesignForColumns("customername");
            SetDesignForColumns("contractorname");
            SetDesignForColumns("check_out_to_link");
            SetDesignForColumns("modified_by");
            SetDesignForColumns("check_in_comments");
            SetDesignForColumns("business_unit");

            // These two get fixed widths from GetColWidthFromResources: 70 and 130 respectively.
            SetDesignForColumns("Global Pass/Fail Status");
            SetDesignForColumns("P/F");

            // Design the Iolm, Fast Test, IL, ORL, Fip, Otdr diagnostic, CD, PMD, OPM columns....
            DesignDataGridForIolmColumns();
            DesignDataGridForFastTestColumns();
            DesignDataGridForIlColumns();
            DesignDataGridForOrlColumns();
            DesignDataGridForFipColumns();
            DesignDataGridForOtdrColumns();
            DesignDataGridForCDColumns();
            DesignDataGridForPmdColumns();
            DesignDataGridForOpmColumns();

            // Set the SelectAll checkbox on th the desired location
            SetSelectAllLocation();

            // These bookkeeping columns stay in the data but are hidden from view.
            if (grdElvoNixTable.Cols.Contains("TableIndex"))
                grdElvoNixTable.Cols["TableIndex"].Visible = false;

            if (grdElvoNixTable.Cols.Contains("testinstanceids"))
                grdElvoNixTable.Cols["testinstanceids"].Visible = false;

            if (grdElvoNixTable.Cols.Contains("Permissions"))
                grdElvoNixTable.Cols["Permissions"].Visible = false;

            if (grdElvoNixTable.Cols.Contains("FileObjects"))
                grdElvoNixTable.Cols["FileObjects"].Visible = false;

            SetFilterImageForAllCols();
        }

        /// <summary>
        /// Shared setup for columns without a subtitle: the same resource string becomes the
        /// caption and is also written into header row 1, so with column merging enabled the two
        /// identical header cells can be shown as one. The column is made read-only and sized by
        /// GetColWidthFromResources.
        /// </summary>
        private void SetDesignForColumns(string strColumnName)
        {
            if (grdElvoNixTable.Cols.Contains(strColumnName))
            {
                grdElvoNixTable.Cols[strColumnName].AllowEditing = false;
                grdElvoNixTable.Cols[strColumnName].Caption = GetColStringsFromResourcs(strColumnName);
                grdElvoNixTable[1, grdElvoNixTable.Cols[strColumnName].Index] = GetColStringsFromResourcs(strColumnName);
                grdElvoNixTable.Cols[strColumnName].AllowMerging = true;
                grdElvoNixTable.Cols[strColumnName].WidthDisplay = GetColWidthFromResources(strColumnName);
            }
        }

        /// <summary>
        /// Maps a column name to a display width: user-adjustable Settings for identifier and
        /// general columns, fixed numbers for measurement columns, and 90 for any name not listed.
        /// E.g. "Length" gives 95, "PMD coefficient" gives 120, and an unlisted name gives 90.
        /// Names match exactly and case-sensitively.
        /// </summary>
        private int GetColWidthFromResources(string strColumnName)
        {
           int width = 0;
            switch (strColumnName)
            {
                    case "Identifier1Name":
                        width = Settings.Default.Identifier1NameColWidth;
                        break;
                    case "Identifier1Value":
                        width = Settings.Default.Identifier1ValueColWidth;
                        break;
                    case "Identifier2Name":
                        width = Settings.Default.Identifier2NameColWidth;
                        break;
                    case "Identifier2Value":
                        width = Settings.Default.Identifier2ValueColWidth;
                        break;
                    case "Identifier3Name":
                        width = Settings.Default.Identifier3NameColWidth;
                        break;
                    case "Identifier3Value":
                        width = Settings.Default.Identifier3ValueColWidth;
                        break;
                    case "Identifier4Name":
                        width = Settings.Default.Identifier4NameColWidth;
                        break;
                    case "Identifier4Value":
                        width = Settings.Default.Identifier4ValueColWidth;
                        break;
                    case "Identifier5Name":
                        width = Settings.Default.Identifier5NameColWidth;
                        break;
                    case "Identifier5Value":
                        width = Settings.Default.Identifier5ValueColWidth;
                        break;
                    case "direction":
                        width = Settings.Default.DirectionColWidth;
                        break;
                    case "jobid":
                        width = Settings.Default.JobIDColWidth;
                        break;
                    case "TestType":
                        width = Settings.Default.TestTypeColWidth;
                        break;
                    case "State":
                        width = Settings.Default.StatusColWidth;
                        break;
                    case "FileName":
                        width = Settings.Default.FileNameColWidth;
                        break;
                    case "operator_name":
                        width = Settings.Default.OperatorAColWidth;
                        break;
                    case "customername":
                        width = Settings.Default.CustomerColWidth;
                        break;
                    case "contractorname":
                        width = Settings.Default.ContractorColWidth;
                        break;
                    case "check_out_to_link":
                        width = Settings.Default.CheckOutToColWidth;
                        break;
                    case "timestamp":
                        width = Settings.Default.TimeStampColWidth;
                        break;
                    case "modified_by":
                        width = Settings.Default.ModifiedByColWidth;
                        break;
                    case "Wavelength":
                        width = Settings.Default.WaveLengthColWidth;
                        break;
                    case "check_in_comments":
                        width = Settings.Default.CheckInCommentColWidth;
                        break;
                    case "business_unit":
                        width = Settings.Default.BusinessUnitColWidth;
                        break;
                     // All four loss variants share width 120.
                     case "LossAToB":
                     case "LossBToA":
                     case "LossAverage":
                     case "Loss":
                        width = 120;
                        break;
                    // Count, ORL and length columns share width 95.
                    case "ElementsCount":
                    case "ORLA":
                    case "ORLB":
                    case "Length":
                    case "ORL":
                        width = 95;
                        break;
                    case "Span Loss":
                        width = 120;
                        break;
                    case "Span Length":
                        width = 120;
                        break;
                    case "Span ORL":
                        width = 120;
                        break;
                    case "Global Pass/Fail Status":
                        width = 70;
                        break;
                    case "P/F":
                        width = 130;
                        break;
                    case "Dispersion @ 1550":
                        width = 130;
                        break;
                    case "Slope @ 1550":
                        width = 130;
                        break;
                    case "Coefficient @ 1550":
                        width = 130;
                        break;
                    case "Maximum dispersion":
                        width = 130;
                        break;
                    case "Lambda Zero":
                        width = 130;
                        break;
                    case "Lambda Zero Slope":
                        width = 130;
                        break;
                    case "PMD":
                        width = 90;
                        break;
                    case "PMD coefficient":
                        width = 120;
                        break;
                    case "Power":
                        width = 100;
                        break;
                    // Unlisted names fall back to 90, the same value used for "PMD".
                    default:
                        width = 90;
                        break;
            }
            return width;
        }

        private void SetSelectAllLocation()
        {
            // Centers the select-all checkbox over the selection column: half the column width
            // (integer division) minus the offset held in diff, so the width of 40 set in
            // DesignDataGrid gives 20 - diff. The column is indexed without a Contains check, so
            // it must exist when this runs; Y is kept unchanged.
            var nLocX = grdElvoNixTable.Cols["SelectColumn"].WidthDisplay/2 - diff;
            chkSelectAll.Location = new Point(nLocX, chkSelectAll.Location.Y);
        }
        #endregion

        #region Save Column widths and other settings

        private void SaveDataGridSettings()
        {
        }
        #endregion

        #region ComboBox OPERATION

        /// <summary>
        /// Builds the page-size choices from the total row count: each size up to the first one
        /// that covers all rows is offered, and 200 caps the list. E.g. 30 rows gives 25 and 50;
        /// 150 rows gives 25, 50, 100 and 200. A count of zero or less leaves the combo untouched.
        /// </summary>
        private void FillComboBox()
        {
            var rowCount = ecTotalRowCount;
            var rowCountMax = 0;
            if (rowCount > 0)
            {
                // The list is rebuilt from scratch on each call, and the four row-count ranges
                // below do not overlap, so exactly one block adds items.
                cmbDispayRows.Items.Clear();
                if (rowCount <= 25)
                {
                    if (!cmbDispayRows.Items.Contains("25"))
                        cmbDispayRows.Items.Add("25");

                    rowCountMax = 25;
                }
                if (rowCount >= 26 && rowCount <= 50)
                {
                    if (!cmbDispayRows.Items.Contains("25"))
                        cmbDispayRows.Items.Add("25");
                    if (!cmbDispayRows.Items.Contains("50"))
                        cmbDispayRows.Items.Add("50");
                    rowCountMax = 50;
                }
                if (rowCount >= 51 && rowCount <= 100)
                {
                    if (!cmbDispayRows.Items.Contains("25"))
                        cmbDispayRows.Items.Add("25");
                    if (!cmbDispayRows.Items.Contains("50"))
                        cmbDispayRows.Items.Add("50");
                    if (!cmbDispayRows.Items.Contains("100"))
                        cmbDispayRows.Items.Add("100");
                    rowCountMax = 100;
                }

                if (rowCount >= 101)
                {
                    if (!cmbDispayRows.Items.Contains("25"))
                        cmbDispayRows.Items.Add("25");
                    if (!cmbDispayRows.Items.Contains("50"))
                        cmbDispayRows.Items.Add("50");
                    if (!cmbDispayRows.Items.Contains("100"))
                        cmbDispayRows.Items.Add("100");
                    if (!cmbDispayRows.Items.Contains("200"))
                        cmbDispayRows.Items.Add("200");
                    rowCountMax = 200;
                }
                
                // 100 is preferred whenever it is offered (51 rows or more); otherwise the largest
                // offered size is chosen, e.g. 30 rows selects 50. Setting SelectedItem raises
                // SelectedIndexChanged when the index changes, which runs the handler below.
                if (cmbDispayRows.Items.Contains("100"))
                {
                    cmbDispayRows.SelectedItem = "100";
                }
                else
                {
                    if (cmbDispayRows.Items.Count > 0)
                    {
                        cmbDispayRows.SelectedItem = rowCountMax.ToString();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Fires when focus moves out of this control and routes to the settings-saving hook.
        /// </summary>
        private void ElvoNixBrowser_Leave(object sender, EventArgs e)
        {
            SaveDataGridSettings();
        }

        private void cmbDispayRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On an accepted change the first page is requested: the start row resets to 0 and the
            // end row becomes the chosen size, while text matching none of the sizes leaves the
            // end row at 100.
            if(AllowForNavigation())
            {
                ecStartRowNo = 0;

                ecEndRowNo = 100;
                if (cmbDispayRows.Text.Equals("25"))
                {
                    ecEndRowNo = 25;
                }
                else if (cmbDispayRows.Text.Equals("50"))
                {
                    ecEndRowNo = 50;
                }
                else if (cmbDispayRows.Text.Equals("100"))
                {
                    ecEndRowNo = 100;
                }
                else if (cmbDispayRows.Text.Equals("200"))
                {
                    ecEndRowNo = 200;
                }
                else if (cmbDispayRows.Text.Equals("500"))
                {
                    ecEndRowNo = 500;
                }
                else if (cmbDispayRows.Text.Equals("1000"))
                {
                    ecEndRowNo = 1000;
                }
                  
                // Paging and the navigation labels are refreshed only when ElvoNixionError()
                // returns true.
                if (ElvoNixionError())
                {
                    SetPaging();
                    SetPageNavigationLables();
                }
            }
            else
            {
                // When navigation is refused, the combo is set back to the size matching
                // ecEndRowNo. The handler is detached first because setting SelectedIndex would
                // raise this event again and re-enter this method, and it is attached again at the
                // end.
                cmbDispayRows.SelectedIndexChanged -= cmbDispayRows_SelectedIndexChanged;
                var nIndex = 0;
                // The index assumes the items are ordered 25, 50, 100, 200, 500, 1000; e.g.
                // ecEndRowNo 100 gives 2 and 150 gives 3. Values from 501 to 999 match no branch
                // and keep 0.
                if (ecEndRowNo <= 25)
                {
                    nIndex = 0;
                }
                else if (ecEndRowNo <= 50)
                {
                    nIndex = 1;

                }
                else if (ecEndRowNo <= 100)
                {
                    nIndex = 2;
                }
                else if (ecEndRowNo <= 200)
                {
                    nIndex = 3;
                }
                else if (ecEndRowNo <= 500)
                {
                    nIndex = 4;
                }
                else if (ecEndRowNo >= 1000)
                {
                    nIndex = 5;
                }
                // FillComboBox offers at most four items, so index 4 or 5 exceeds the count and is
                // skipped, leaving the current selection in place.
                if (cmbDispayRows.Items.Count > nIndex)
                {
                    cmbDispayRows.SelectedIndex = nIndex;
                }
                cmbDispayRows.SelectedIndexChanged += cmbDispayRows_SelectedIndexChanged;
            }
        }
    }
}
