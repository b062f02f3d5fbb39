/*
 * Shows a dialog where the user ticks which predefined threshold standards are applied, in an
 * owner-drawn outline grid. The constructor fills the grid once from the given StandardInfo list:
 * regular standards sit under their group name, then standards of the other category are nested as
 * group, committee and standard. A checkbox edit writes to the Applied flag of the StandardInfo
 * found through a hidden key column, refreshes the label that lists selected names and enables
 * Apply. OK and Apply raise ApplyThreshold with that same list. Leaf rows raise
 * ShowThresholdsDetailsDialog from the button or a double-click, and OwnerDrawCell paints header
 * rows with a count and a summary line.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
#endregion

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    #region Class PredifinedThresholdsDialog
    public class PredifinedThresholdsDialog : Form
    {
        #region Private Fields
        /// <summary>
        /// The list from the StandardInfoDetails passed to the constructor, kept by reference;
        /// edits set Applied on its items, and the same list is handed to ApplyThreshold handlers.
        /// </summary>
        private readonly List<StandardInfo> standards;
        private List<IMeasurement> measurements = new List<IMeasurement>();
        #endregion

        #region Constants

        /// <summary>
        /// Every name list is built by appending a name plus this separator, then cutting at its
        /// last occurrence. For example "S1, S3, " becomes "S1, S3", because LastIndexOf returns 6.
        /// </summary>
        private const string COMMITTEE_SEPARATOR = ", ";
        /// <summary>
        /// Column indexes into grdStandards; InitTree creates exactly six columns, so these must
        /// stay in the range 0 to 5.
        /// </summary>
        private const int COLUMN_COMMITTEE_NAME = 0;
        private const int COLUMN_APPLIED = 1;
        private const int COLUMN_STANDARD_NAME = 2;
        private const int COLUMN_OTHER_APPLIED = 3;
        private const int COLUMN_OTHER_NAME =4;
        /// <summary>
        /// Hidden column holding StandardKey; edit and detail lookups match rows back to
        /// StandardInfo items through it.
        /// </summary>
        private const int COLUMN_STANDARD_KEY = 5;

        #endregion

        #region Private Fields
        /// <summary>
        /// Summary text shown when nothing under a header is checked; the outer key is the header's
        /// name and the inner key is the name in its first child row.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> committeeExampleSummary;
        private readonly bool isOlm;
        /// <summary>
        /// Group name of the other-category standards, set by FillData; OwnerDrawCell compares
        /// header rows against it to choose the other branch, and it stays empty when no such
        /// standards exist.
        /// </summary>
        private string othersCommonResourcetring = string.Empty;
        #endregion

        #region Designer Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTopRight;
        private System.Windows.Forms.Label lblSelectedStandardCommittees;
        private System.Windows.Forms.Label lblSeletedCommitteeList;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        internal ExtendedGrid grdStandards;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnViewThresholdDetails;
        #endregion

        #region Constructors
        public PredifinedThresholdsDialog(StandardInfoDetails standardInfoDetails, bool isOlm)
        {
            // Must run first, since every later step uses the grid and buttons it creates.
            InitializeComponent();
            this.isOlm = isOlm;
            committeeExampleSummary = standardInfoDetails.CommitteeExampleSummary;
            this.standards = standardInfoDetails.Standards;
            this.btnViewThresholdDetails.Enabled = false;
            // Wired here rather than in the designer code; it keeps the details button enabled
            // only on leaf rows.
            grdStandards.RowColChange +=new EventHandler(grdStandards_RowColChange);
            // InitTree must come before FillData, which writes into the six columns InitTree
            // creates.
            InitTree();
            FillData();
            // Apply starts disabled and becomes enabled only after an edit, in
            // grdStandards_AfterEdit.
            btnApply.Enabled = false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the grid's columns and outline settings. Several values replace those set in
        /// InitializeComponent, such as border, scroll bars, selection mode, highlight and the row
        /// count, because this runs after it.
        /// </summary>
        private void InitTree()
        {
            this.grdStandards.Cols.Count = 6;
            // Starts with no fixed header row and no rows, so row 0 is the first group node that
            // FillData inserts.
            this.grdStandards.Rows.Fixed = this.grdStandards.Rows.Count = 0;
            this.grdStandards.Cols[COLUMN_COMMITTEE_NAME].Width = 30;
            this.grdStandards.Cols[COLUMN_COMMITTEE_NAME].Name = "COLUMN_COMMITTEE_NAME";
            this.grdStandards.Cols[COLUMN_APPLIED].Width = 20;
            this.grdStandards.Cols[COLUMN_APPLIED].Name = "COLUMN_APPLIED";
            this.grdStandards.Cols[COLUMN_STANDARD_NAME].Width = 5;
            this.grdStandards.Cols[COLUMN_STANDARD_NAME].Name = "COLUMN_STANDARD_NAME";
            this.grdStandards.Cols[COLUMN_OTHER_APPLIED].Width = 20;
            this.grdStandards.Cols[COLUMN_OTHER_APPLIED].Name = "COLUMN_OTHER_APPLIED";
            this.grdStandards.Cols[COLUMN_OTHER_NAME].Width = 20;
            this.grdStandards.Cols[COLUMN_OTHER_NAME].Name = "COLUMN_OTHER_NAME";
            this.grdStandards.Cols[COLUMN_STANDARD_KEY].Name = "COLUMN_STANDARD_KEY";
            this.grdStandards.Cols[COLUMN_STANDARD_KEY].Visible = false;
            this.grdStandards.Cols[COLUMN_COMMITTEE_NAME].AllowEditing = false;
            this.grdStandards.Cols[COLUMN_APPLIED].AllowEditing = true;
            this.grdStandards.Cols[COLUMN_STANDARD_NAME].AllowEditing = false;
            this.grdStandards.Cols[COLUMN_OTHER_APPLIED].AllowEditing = true;
            this.grdStandards.Cols[COLUMN_OTHER_NAME].AllowEditing = false;
            // The outline tree lines and expand buttons are drawn in the committee column, the
            // leftmost column.
            this.grdStandards.Tree.Column = COLUMN_COMMITTEE_NAME;
            grdStandards.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            // Free merging joins adjacent cells with equal content on rows that allow merging,
            // which is why FillData writes the same text across a range of cells.
            grdStandards.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Free;
            grdStandards.ScrollBars = ScrollBars.Vertical;
            this.grdStandards.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdStandards.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
        }

        /// <summary>
        /// Builds the outline with rowIndex as a running insert position, so each node goes
        /// directly below the one before it. The node levels it assigns (0 group, 1 standard or
        /// committee, 2 other standard) are what OwnerDrawCell and the leaf checks depend on.
        /// </summary>
        private void FillData()
        {
            grdStandards.BeginInit();

            var rowIndex = 0;
            if (this.grdStandards.Rows.Count > 0)
            {
                this.grdStandards.Rows.RemoveRange(0, this.grdStandards.Rows.Count - 1);
            }
            
            // Splits the standards by the BelongsToOtherCategory flag and groups each part by
            // GroupName, keeping the order in which groups first appear.
            IEnumerable<IGrouping<string, StandardInfo>> withStandards = standards.Where(a => a.BelongsToOtherCategory == false).ToList().GroupBy(a => a.GroupName);
            IEnumerable<IGrouping<string, StandardInfo>> withOtherStandards = standards.Where(a => a.BelongsToOtherCategory == true).ToList().GroupBy(a => a.GroupName);

            // When isOlm is set the regular groups are listed in reverse order; the other category
            // section still follows them.
            if (isOlm)
                withStandards = withStandards.Reverse();

            foreach (IGrouping<string, StandardInfo> infos in withStandards)
            {
                // Level-0 group header. Writing the name into columns 0 to 4 lets free merging
                // show it as one wide cell and puts the name into COLUMN_STANDARD_NAME too, which
                // OwnerDrawCell reads to detect the other group.
                this.grdStandards.Rows.InsertNode(rowIndex , 0);
                this.grdStandards[rowIndex, 0] = infos.Key; 
                // Height 30 leaves room for the two lines OwnerDrawCell paints, at offsets 0 and
                // 15.
                this.grdStandards.Rows[rowIndex].Height = 30;
                this.grdStandards.Rows[rowIndex].AllowMerging = true;
                var range = this.grdStandards.GetCellRange(rowIndex, 0, rowIndex, 4);
                range.Data = infos.Key;
                rowIndex++;

                foreach (StandardInfo z in infos)
                {
                    // Level-1 standard row: the name fills columns 2 to 4 so it merges into one
                    // cell, the key goes to the hidden column, and the checkbox mirrors Applied.
                    this.grdStandards.Rows.InsertNode(rowIndex, 1); 
                    this.grdStandards[rowIndex, COLUMN_STANDARD_NAME] = z.StandardName;
                    this.grdStandards[rowIndex, COLUMN_STANDARD_KEY] = z.StandardKey;
                    this.grdStandards.Rows[rowIndex].AllowMerging = true;
                    var childRange = this.grdStandards.GetCellRange(rowIndex, 2, rowIndex, 4);
                    childRange.Data = z.StandardName;
                    this.grdStandards.SetCellCheck(rowIndex, COLUMN_APPLIED, z.Applied ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                    rowIndex++;
                }
            }
 

            // Only the first group of the other category becomes rows; its key is stored for the
            // drawing code and labels the level-0 header.
            if (withOtherStandards != null && withOtherStandards.ToList().Count() >0)
            {
               
                var otherInfos = withOtherStandards.ToList()[0];
                othersCommonResourcetring = otherInfos.Key;
                this.grdStandards.Rows.InsertNode(rowIndex, 0);
                this.grdStandards[rowIndex, COLUMN_COMMITTEE_NAME] = othersCommonResourcetring;
                this.grdStandards.Rows[rowIndex].Height = 30;
                this.grdStandards.Rows[rowIndex].AllowMerging = true;
                var range = this.grdStandards.GetCellRange(rowIndex, 0, rowIndex, 4);
                range.Data = othersCommonResourcetring;
                rowIndex++;
                // Inside the other group, standards are grouped again by CommitteeKey; each
                // committee becomes a level-1 row with editing turned off, its key merged across
                // columns 1 to 4.
                foreach ( IGrouping<string, StandardInfo> otherGroups in otherInfos.GroupBy(e => e.CommitteeKey))
                {
                    this.grdStandards.Rows.InsertNode(rowIndex , 1);
                    this.grdStandards[rowIndex, COLUMN_OTHER_NAME] = otherGroups.Key;
                    this.grdStandards.Rows[rowIndex].Height = 30;
                    this.grdStandards.Rows[rowIndex].AllowMerging = true;
                    this.grdStandards.Rows[rowIndex].AllowEditing = false;
                    var otehrGroupRange = this.grdStandards.GetCellRange(rowIndex, 1, rowIndex, 4);
                    otehrGroupRange.Data = otherGroups.Key;
                    rowIndex++;
                   
                    foreach (var other in otherGroups)
                    {
                        // Level-2 rows carry the name in COLUMN_OTHER_NAME and the checkbox in
                        // COLUMN_OTHER_APPLIED, the columns read by the committee-row drawing and
                        // UpdateStandardList.
                        this.grdStandards.Rows.InsertNode(rowIndex, 2);
                        this.grdStandards[rowIndex, COLUMN_OTHER_NAME] = other .StandardName;
                        this.grdStandards[rowIndex, COLUMN_STANDARD_KEY] = other.StandardKey;
                        this.grdStandards.SetCellCheck(rowIndex, COLUMN_OTHER_APPLIED, other .Applied ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        rowIndex++;
                    }
                }
            }

            // Sets the outline display level to 0 once every node exists; EndInit then closes the
            // BeginInit batch opened at the top.
            this.grdStandards.Tree.Show(0);
            this.grdStandards.EndInit();
          
            this.grdStandards.Refresh();
            // Fills the selected-names label from the initial checkbox states.
            UpdateStandardList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Paints level-0 headers and level-1 committee rows with children as two lines: bold name
        /// with a checked count, then a summary. The summary is the checked names, or else a
        /// committeeExampleSummary entry or the Example resource text. All other cells get default
        /// painting. The level test compares with COLUMN_COMMITTEE_NAME, which equals 0.
        /// </summary>
        private void grdStandards_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            int currentRowLevel = this.grdStandards.Rows[e.Row].Node.Level;
            if (this.grdStandards.Rows[e.Row].IsNode && currentRowLevel == COLUMN_COMMITTEE_NAME)
            {
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);

                int nodeRows = this.grdStandards.Rows[e.Row].Node.Children;
                int checkCounter = 0;
                string exapmlTextForWithStandardsOnly = string.Empty;
                string committeeText = e.Text;
                if (nodeRows > 0)
                {

                    StringBuilder sbWithstandards = new StringBuilder();
                    // The node's cell range spans the header and all its descendants, so rows
                    // startRow to endRow are every row below it up to the next sibling.
                    C1.Win.C1FlexGrid.CellRange range = this.grdStandards.Rows[e.Row].Node.GetCellRange();
                    int startRow = range.r1 + 1;
                    int endRow = range.r2;
                    // True for the other header, whose merged cells hold othersCommonResourcetring
                    // in the standard-name column.
                    bool isOtherCommittee = Convert.ToString(this.grdStandards.Rows[e.Row][COLUMN_STANDARD_NAME]) == othersCommonResourcetring;
                    if (isOtherCommittee)
                    {
                        // Counts checked other-standard rows across both nested levels; committee
                        // rows have no checkbox, so they are never counted.
                        for (int checkCounterRow = startRow; checkCounterRow <= endRow; checkCounterRow++)
                        {
                            if (this.grdStandards.GetCellRange(checkCounterRow, COLUMN_OTHER_APPLIED).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked)
                            {
                                checkCounter++;
                                sbWithstandards.Append(this.grdStandards[checkCounterRow, COLUMN_OTHER_NAME] + COMMITTEE_SEPARATOR);
                            }
                        }
                        if (checkCounter == 0)
                        {
                            // With nothing checked, the summary lists committee names instead,
                            // taken from level-1 rows whose merged cells hold the committee key in
                            // this column.
                            for (int checkCounterRow = startRow; checkCounterRow <= endRow; checkCounterRow++)
                            {
                                if (this.grdStandards.Rows[checkCounterRow].Node.Level == 1)
                                {
                                    sbWithstandards.Append(this.grdStandards[checkCounterRow, COLUMN_STANDARD_NAME] + COMMITTEE_SEPARATOR);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int checkCounterRow = startRow; checkCounterRow <= endRow; checkCounterRow++)
                        {
                            if (this.grdStandards.GetCellRange(checkCounterRow, COLUMN_APPLIED).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked)
                            {
                                checkCounter++;
                                sbWithstandards.Append(this.grdStandards[checkCounterRow, COLUMN_STANDARD_NAME] + COMMITTEE_SEPARATOR);
                            }
                        }
                    }
                    
                    exapmlTextForWithStandardsOnly = sbWithstandards.ToString();
                    if (!string.IsNullOrEmpty(exapmlTextForWithStandardsOnly) &&
                        exapmlTextForWithStandardsOnly.Contains(COMMITTEE_SEPARATOR))
                    {
                        exapmlTextForWithStandardsOnly = exapmlTextForWithStandardsOnly.Substring(0, exapmlTextForWithStandardsOnly.LastIndexOf(COMMITTEE_SEPARATOR));
                        if (Convert.ToString(this.grdStandards.Rows[e.Row][(COLUMN_STANDARD_NAME)]) == othersCommonResourcetring)
                        {
                            // Checks the StandardInfo list, not the grid; when no other-category
                            // standard is applied, the committee list is prefixed with the Example
                            // resource text.
                            if (standards.Where(a => a.BelongsToOtherCategory == true && a.Applied == true).ToList().Count == 0)
                            {
                                exapmlTextForWithStandardsOnly = Properties.Resources.Example + " " + exapmlTextForWithStandardsOnly;
                            }
                        }
                    }
                    else
                    {
                        // No names collected: the summary is looked up by the header name and the
                        // first child's standard name, and stays empty when either key is missing.
                        if (this.grdStandards[e.Row, COLUMN_COMMITTEE_NAME] != null && this.grdStandards[startRow, COLUMN_STANDARD_NAME] != null)
                        {
                            var standardName = this.grdStandards[e.Row, COLUMN_COMMITTEE_NAME].ToString();
                            if (committeeExampleSummary.ContainsKey(standardName))
                            {
                                if (committeeExampleSummary[standardName].ContainsKey(this.grdStandards[startRow, COLUMN_STANDARD_NAME].ToString()))
                                {
                                    exapmlTextForWithStandardsOnly = committeeExampleSummary[standardName][this.grdStandards[startRow, COLUMN_STANDARD_NAME].ToString()];

                                }
                            }
                        }
                        else
                        {
                            exapmlTextForWithStandardsOnly = Properties.Resources.Example +  this.grdStandards[startRow, COLUMN_STANDARD_NAME];
                        }
                    }
                }

                // Example: group "A" with S1 and S3 checked out of three gives the bold line "A
                // (2)" and the summary "S1, S3".
                if (checkCounter > 0)
                {
                    committeeText = committeeText + " (" + checkCounter + ")";
                }

                using (Font boldFont = new Font(this.Font.FontFamily, 9.0f, FontStyle.Bold))
                {
                    e.Graphics.DrawString(committeeText, boldFont, Brushes.Black, new Point(e.Bounds.Location.X + 20, e.Bounds.Location.Y));
                }
                // Selected rows are highlighted, so the summary is drawn in white there and in
                // blue elsewhere.
                if (this.grdStandards.Selection.ContainsRow(e.Row))
                {
                    e.Graphics.DrawString(exapmlTextForWithStandardsOnly, this.grdStandards.Font, Brushes.White, new Point(e.Bounds.Location.X + 20, e.Bounds.Location.Y + 15));
                }
                else
                {
                    e.Graphics.DrawString(exapmlTextForWithStandardsOnly, this.grdStandards.Font, Brushes.Blue, new Point(e.Bounds.Location.X + 20, e.Bounds.Location.Y + 15));
                }
                Console.WriteLine(exapmlTextForWithStandardsOnly);
            }
            else if (currentRowLevel == 1 && e.Col == COLUMN_APPLIED)
            {
                 // Level-1 rows are painted here only for the checkbox column, which merged
                 // committee rows start at; committee rows have children, while regular standard
                 // rows have none and take the default branch below.
                 e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                int nodeRows = this.grdStandards.Rows[e.Row].Node.Children;
                int checkCounter = 0;
                string standardText = string.Empty;
                string committeeText = e.Text;
                if (nodeRows > 0)
                {

                    StringBuilder sbWithstandards = new StringBuilder();
                    C1.Win.C1FlexGrid.CellRange range = this.grdStandards.Rows[e.Row].Node.GetCellRange();
                    int startRow = range.r1 + 1;
                    int endRow = range.r2;
                   
                        // Counts checked level-2 standards under this committee and collects their
                        // names the same way the header branch does.
                        for (int checkCounterRow = startRow; checkCounterRow <= endRow; checkCounterRow++)
                        {
                            if (this.grdStandards.GetCellRange(checkCounterRow, COLUMN_OTHER_APPLIED).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked)
                            {
                                checkCounter++;
                                sbWithstandards.Append(this.grdStandards[checkCounterRow, COLUMN_OTHER_NAME] + COMMITTEE_SEPARATOR);
                            }
                        }
                   
                    standardText = sbWithstandards.ToString();
                    if (!string.IsNullOrEmpty(standardText) &&
                        standardText.Contains(COMMITTEE_SEPARATOR))
                    {
                        standardText = standardText.Substring(0, standardText.LastIndexOf(COMMITTEE_SEPARATOR));
                    }
                    else
                    {
                        // Nothing checked: the summary is looked up by the committee key and the
                        // first child's name in committeeExampleSummary.
                        if (this.grdStandards[e.Row, COLUMN_STANDARD_NAME] != null && this.grdStandards[startRow, COLUMN_OTHER_NAME] != null)
                        {
                            var standardName = this.grdStandards[e.Row, COLUMN_STANDARD_NAME].ToString();
                            if (committeeExampleSummary.ContainsKey(standardName))
                            {
                                if (committeeExampleSummary[standardName].ContainsKey(this.grdStandards[startRow, COLUMN_OTHER_NAME].ToString()))
                                {
                                    standardText = committeeExampleSummary[standardName][this.grdStandards[startRow, COLUMN_OTHER_NAME].ToString()];
                                }
                            }
                        }
                        else
                        {
                            standardText = Properties.Resources.Example + this.grdStandards[startRow, COLUMN_OTHER_NAME];
                        }
                    }
                    if (checkCounter > 0)
                    {
                        committeeText = committeeText + " (" + checkCounter + ")";
                    }
                    using (Font boldFont = new Font(this.Font.FontFamily, 9.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString(committeeText, boldFont, Brushes.Black, new Point(e.Bounds.Location.X + 20, e.Bounds.Location.Y));
                    }
                    if (this.grdStandards.Selection.ContainsRow(e.Row))
                    {
                        e.Graphics.DrawString(standardText, this.grdStandards.Font, Brushes.White, new Point(e.Bounds.Location.X + 20, e.Bounds.Location.Y + 15));
                    }
                    else
                    {
                        e.Graphics.DrawString(standardText, this.grdStandards.Font, Brushes.Blue, new Point(e.Bounds.Location.X + 20, e.Bounds.Location.Y + 15));
                    }
                    Console.WriteLine(standardText);
                }
                else
                {
                    // A leaf in the checkbox column gets default painting so its checkbox still
                    // shows.
                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);

                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Content);
                }
            }
            else
            {
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Content);
            }
        }

        /// <summary>
        /// Rebuilds the label from every grid row: the regular checkbox is tested first, and only
        /// when it is not checked is the other checkbox tested, so each row adds at most one name.
        /// </summary>
        private void UpdateStandardList()
        {
            StringBuilder sb = new StringBuilder();
            foreach (C1.Win.C1FlexGrid.Row row in this.grdStandards.Rows)
            {
                if (this.grdStandards.GetCellRange(row.Index, COLUMN_APPLIED).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked)
                {
                    sb.Append(row[COLUMN_STANDARD_NAME] + COMMITTEE_SEPARATOR);
                }
                else if (this.grdStandards.GetCellRange(row.Index, COLUMN_OTHER_APPLIED).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked)
                {
                    sb.Append(row[COLUMN_OTHER_NAME] + COMMITTEE_SEPARATOR);
                }
               
            }
            string strOut = sb.ToString();
            if (!string.IsNullOrEmpty(strOut) &&
                strOut.Contains(COMMITTEE_SEPARATOR))
            {
                strOut = strOut.Substring(0, strOut.LastIndexOf(COMMITTEE_SEPARATOR));
            }
            lblSeletedCommitteeList.Text = strOut;
        }

        /// <summary>
        /// Both checkbox columns update the StandardInfo whose key is in the row's hidden column;
        /// rows with no key match nothing and only the label is refreshed. Refresh repaints the
        /// headers so their counts follow the new state.
        /// </summary>
        private void grdStandards_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == COLUMN_APPLIED)
            {
                var standardToUpdate = standards.Find(c => c.StandardKey == Convert.ToString(this.grdStandards[e.Row, COLUMN_STANDARD_KEY]));
                if (standardToUpdate != null)
                {
                    standardToUpdate.Applied = this.grdStandards.GetCellRange(e.Row, e.Col).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked;
                }
                UpdateStandardList();
                grdStandards.Refresh();
            }
            else if (e.Col == COLUMN_OTHER_APPLIED)
            {
                var standardToUpdate = standards.Find(c => c.StandardKey == Convert.ToString(this.grdStandards[e.Row, COLUMN_STANDARD_KEY]));
                if (standardToUpdate != null)
                {
                    standardToUpdate.Applied = this.grdStandards.GetCellRange(e.Row, e.Col).Checkbox == C1.Win.C1FlexGrid.CheckEnum.Checked;
                }
                UpdateStandardList();
                grdStandards.Refresh();
            }
            // Enabled after any edit, even in a column that changes nothing, so the next Apply can
            // push the changes.
            btnApply.Enabled = true;
        }

        private void grdStandards_CellChanged(object sender,C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }

        private void grdStandards_RowColChange(object sender, EventArgs e)
        {
            // Only rows without child nodes, which are the standard rows, can open threshold
            // details.
            btnViewThresholdDetails.Enabled = this.grdStandards.Rows[this.grdStandards.RowSel].Node.Children == 0;
        }
        #endregion

        #region Events

        /// <summary>
        /// isOkButtonClicked is true from OK and false from Apply; handlers receive the shared list
        /// with its Applied flags already updated.
        /// </summary>
        public delegate void ApplyThresholdEventHandler(List<StandardInfo> standards, bool isOkButtonClicked);
        public event ApplyThresholdEventHandler ApplyThreshold;

        public delegate void ThresholdsDetailsDialogEventHandler(StandardInfo info);
        public event ThresholdsDetailsDialogEventHandler ShowThresholdsDetailsDialog;

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog after this handler returns, so the event
            // is raised just before it closes.
            this.DialogResult = DialogResult.OK;
            if (this.ApplyThreshold != null)
            {
                this.ApplyThreshold(this.standards, true);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Returns early when Apply is disabled, since this handler is also wired to something
            // other than the button.
            if (!btnApply.Enabled)
            {
                return;
            }
            if (this.ApplyThreshold != null)
            {
                this.ApplyThreshold(this.standards, false);
            }
            // Disabled again until the next edit, so the same state is not sent twice.
            btnApply.Enabled = false;
        }

        private void btnViewThresholdDetails_Click(object sender, EventArgs e)
        {
            OpenThresholdsDetailsDialog();
            
        }

        /// <summary>
        /// Repeats the leaf check because a double-click reaches it without going through the
        /// details button's enabled state. Nothing is raised when the key has no match or no
        /// handler is attached.
        /// </summary>
        private void OpenThresholdsDetailsDialog()
        {
            if (this.grdStandards.Rows[this.grdStandards.RowSel].Node.Children == 0)
            {
                var standardToUpdate = standards.Find(c => c.StandardKey == Convert.ToString(this.grdStandards[this.grdStandards.RowSel, COLUMN_STANDARD_KEY]));
                if (standardToUpdate != null && this.ShowThresholdsDetailsDialog != null)
                {
                    this.ShowThresholdsDetailsDialog(standardToUpdate);
                }
            }
        }

        private void grdStandards_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OpenThresholdsDetailsDialog();
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases designer components, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; DrawMode OwnerDraw is what makes grdStandards_OwnerDrawCell run, and
        /// CancelButton lets Escape act as btnCancel. Several grid settings here are replaced by
        /// InitTree afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PredifinedThresholdsDialog));
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.lblSeletedCommitteeList = new System.Windows.Forms.Label();
            this.lblSelectedStandardCommittees = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnViewThresholdDetails = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.grdStandards = new ExtendedGrid();
            this.pnlTopRight.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStandards)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlTopRight.Controls.Add(this.lblSeletedCommitteeList);
            this.pnlTopRight.Controls.Add(this.lblSelectedStandardCommittees);
            resources.ApplyResources(this.pnlTopRight, "pnlTopRight");
            this.pnlTopRight.Name = "pnlTopRight";
            // 
            // lblSeletedCommitteeList
            // 
            resources.ApplyResources(this.lblSeletedCommitteeList, "lblSeletedCommitteeList");
            this.lblSeletedCommitteeList.Name = "lblSeletedCommitteeList";
            // 
            // lblSelectedStandardCommittees
            // 
            resources.ApplyResources(this.lblSelectedStandardCommittees, "lblSelectedStandardCommittees");
            this.lblSelectedStandardCommittees.Name = "lblSelectedStandardCommittees";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnViewThresholdDetails);
            this.pnlBottom.Controls.Add(this.btnApply);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnViewThresholdDetails
            // 
            resources.ApplyResources(this.btnViewThresholdDetails, "btnViewThresholdDetails");
            this.btnViewThresholdDetails.Name = "btnViewThresholdDetails";
            this.btnViewThresholdDetails.UseVisualStyleBackColor = true;
            this.btnViewThresholdDetails.Click += new System.EventHandler(this.btnViewThresholdDetails_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grdStandards);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // grdStandards
            // 
            this.grdStandards.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdStandards.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdStandards.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdStandards.AutoResize = false;
            this.grdStandards.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(this.grdStandards, "grdStandards");
            this.grdStandards.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdStandards.ExtendLastCol = true;
            this.grdStandards.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdStandards.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdStandards.Name = "grdStandards";
            this.grdStandards.Rows.Count = 1;
            this.grdStandards.Rows.DefaultSize = 17;
            this.grdStandards.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdStandards.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdStandards.ShowCellLabels = true;
            this.grdStandards.StyleInfo = resources.GetString("grdStandards.StyleInfo");
            this.grdStandards.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdStandards_AfterEdit);
            this.grdStandards.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdStandards_CellChanged);
            this.grdStandards.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.grdStandards_OwnerDrawCell);
            this.grdStandards.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdStandards_MouseDoubleClick);
            // 
            // PredifinedThresholdsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PredifinedThresholdsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlTopRight.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdStandards)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
