/*
 * Shows the type, position and per-wavelength loss and reflectance of the bidirectional link
 * elements currently selected in the shared element and section model. The constructor drives
 * everything in a fixed order. GetData reads the selection into dictionaries keyed by wavelength,
 * and FillBdrDataTableDetails turns them into a DataTable with one label row and rows for A->B,
 * B->A and the bidirectional result. That table is bound to the grid before HideColumns and
 * SetGridStyle run, because both work on the columns the binding creates. Each value column is
 * followed by a hidden "_Status" column holding its verdict text, and the owner-draw handler
 * colours each value cell from that neighbour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;

    public partial class BidirElementDetailsDialog : Form
    {
        /// <summary>
        /// DataSource must be set before HideColumns and SetGridStyle, since the columns they
        /// inspect come from the bound table. HideColumns runs first because ResizeColumn, called
        /// from SetGridStyle, divides the width only among visible columns.
        /// </summary>
        public BidirElementDetailsDialog()
        {
            InitializeComponent();

            DataTable data;
            GetData(out data);
            grdBidirElementDetails.DataSource = data;
            HideColumns();

            SetGridStyle();

            // The two value labels were already filled inside GetData, so only the captions and
            // the button text are set here, replacing the designer's placeholder texts.
            lblType.Text = Resources.Type + ":";
            lblPosition.Text = Resources.Position + ":";
            btnOK.Text = Resources.Ok;
        }

        /// <summary>
        /// Turns rows 0 and 1 into a two-level header. Row 0 gets the loss and reflectance group
        /// titles. Row 1 holds the wavelength labels such as "1310 nm" and gets a bold, centred
        /// version of row 0's display style, so it reads as a second header line.
        /// </summary>
        private void SetGridStyle()
        {
            grdBidirElementDetails.Rows[0].AllowMerging = true;
            grdBidirElementDetails.AllowMerging = AllowMergingEnum.Spill;

            // First and last column index of each group, with -1 meaning not seen yet.
            // FillBdrDataTableDetails adds all loss columns before all reflectance columns, so
            // each group is one contiguous span. With two wavelengths, the loss span covers two
            // value columns and their two status columns, and the reflectance span covers the next
            // four.
            int startLossColumn = -1;
            int endLossColumn = -1;
            int startreflectanceColumn = -1;
            int endreflectanceColumn = -1;

            CellStyle headerStyle = grdBidirElementDetails.Rows[0].StyleDisplay;
            headerStyle.Font = new Font(grdBidirElementDetails.Rows[0].StyleDisplay.Font, FontStyle.Bold);
            headerStyle.TextAlign = TextAlignEnum.CenterCenter;
            grdBidirElementDetails.Rows[1].Style = headerStyle;

            grdBidirElementDetails.HighLight = HighLightEnum.Never;
            foreach (Column col in grdBidirElementDetails.Cols)
            {
                col.TextAlign = TextAlignEnum.CenterCenter;
                col.AllowMerging = true;

                // Captions match because table column names are built as the loss resource text
                // plus " (dB)_<wavelength>nm". The loss test runs first, so a caption matching
                // both prefixes is counted as loss.
                if (col.Caption.StartsWith(Common.Properties.Resources.Loss, StringComparison.Ordinal))
                {
                    if (startLossColumn == -1)
                    {
                        startLossColumn = col.Index;
                    }
                    endLossColumn = col.Index;
                }
                else if (col.Caption.StartsWith(Resources.Reflectance, StringComparison.Ordinal))
                {
                    if (startreflectanceColumn == -1)
                    {
                        startreflectanceColumn = col.Index;
                    }
                    endreflectanceColumn = col.Index;
                }
            }

            // Each span includes the hidden status columns, so the title covers the whole group.
            MergeHeaders(startLossColumn, endLossColumn, Common.Properties.Resources.Loss + " (dB)");
            MergeHeaders(startreflectanceColumn, endreflectanceColumn, Resources.Reflectance + " (dB)");

            ResizeColumn();
        }

        /// <summary>
        /// Hides each column whose name contains "Status", leaving only Direction and the value
        /// columns visible; the status columns only feed the verdict colouring.
        /// </summary>
        private void HideColumns()
        {
            foreach (Column col in grdBidirElementDetails.Cols.Cast<Column>().ToList())
            {
                grdBidirElementDetails.Cols[col.Index].Visible = !col.Name.Contains("Status");
            }
        }

        /// <summary>
        /// Gives every column the same width, found by integer division of the grid width by the
        /// visible count. A 700-pixel grid with 5 visible columns gives 140 each, and any remainder
        /// is dropped. Hidden columns get the width too but take no space.
        /// </summary>
        private void ResizeColumn()
        {
            int number_of_visible = grdBidirElementDetails.Cols.Cast<Column>().Count(c => c.Visible);
            int width = grdBidirElementDetails.Width / number_of_visible;

            foreach (Column c in grdBidirElementDetails.Cols)
            {
                c.Width = width;
            }
        }

        /// <summary>
        /// Puts one group title into row 0 across startColumn to endColumn and gives that range the
        /// shared header style from GetHeaderStyle.
        /// </summary>
        private void MergeHeaders(int startColumn, int endColumn, string header)
        {
            var cellRange = grdBidirElementDetails.GetCellRange(0, startColumn, 0, endColumn);
            cellRange.Data = header;
            cellRange.Style = GetHeaderStyle(grdBidirElementDetails);
        }

        /// <summary>
        /// Finds the grid's named "HeaderStyle" and creates it only on first use, so both
        /// MergeHeaders calls share one style object. Its bold font is derived from the grid's own
        /// font.
        /// </summary>
        private static CellStyle GetHeaderStyle(C1FlexGrid grid)
        {
            CellStyle headerStyle;
            if (grid.Styles.Contains("HeaderStyle"))
            {
                headerStyle = grid.Styles["HeaderStyle"];
            }
            else
            {
                headerStyle = grid.Styles.Add("HeaderStyle");
                headerStyle.WordWrap = true;
                headerStyle.TextAlign = TextAlignEnum.CenterCenter;
                Font font = new Font(grid.Font, FontStyle.Bold);
                headerStyle.Font = font;
            }
            return headerStyle;
        }

        /// <summary>
        /// Only selected items that are OlmBdrLinkElement contribute; other elements are skipped.
        /// Position and type go into sets, so identical values appear once in the labels.
        /// </summary>
        private void GetData(out DataTable dt)
        {
            dt = new DataTable();

            List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> elementList = ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList;

            Dictionary<string, string> reflectanceDataAtoB = new Dictionary<string, string>();
            Dictionary<string, string> reflectanceDataBtoA = new Dictionary<string, string>();
            HashSet<string> typeDataAverage = new HashSet<string>();
            HashSet<string> positionDataAverage = new HashSet<string>();
            Dictionary<string, LinkViewData.Status> reflectanceDataAtoBStatus = new Dictionary<string, LinkViewData.Status>();
            Dictionary<string, LinkViewData.Status> reflectanceDataBtoAStatus = new Dictionary<string, LinkViewData.Status>();

            Dictionary<string, string> lossDataAtoB = new Dictionary<string, string>();
            Dictionary<string, string> lossDataBtoA = new Dictionary<string, string>();
            Dictionary<string, LinkViewData.Status> lossDataAtoBStatus = new Dictionary<string, LinkViewData.Status>();
            Dictionary<string, LinkViewData.Status> lossDataBtoAStatus = new Dictionary<string, LinkViewData.Status>();

            Dictionary<string, string> lossDataAverage = new Dictionary<string, string>();
            Dictionary<string, string> reflectanceDataAverage = new Dictionary<string, string>();
            Dictionary<string, LinkViewData.Status> lossDataAverageStatus = new Dictionary<string, LinkViewData.Status>();
            Dictionary<string, LinkViewData.Status> reflectanceDataAverageStatus = new Dictionary<string, LinkViewData.Status>();

            HashSet<string> wavelengthData = new HashSet<string>();

            foreach (var element in elementList)
            {
                OlmBdrLinkElement olmElement = element as OlmBdrLinkElement;
                if (olmElement != null)
                {
                    positionDataAverage.Add(OtdrFormatter.CurrentFormatter.FormatDistance(olmElement.Position.Value, true));
                    typeDataAverage.Add(ElementOperations.GetElementType(element.OriginalLinkElement, false));

                    // The averaged data decides which wavelengths become columns. A->B values come
                    // from ElementAB and B->A values from ElementBA, each kept in its own
                    // dictionary keyed by the same wavelength string.
                    foreach (var values in olmElement.LossReflectanceData.WavelengthLossReflectanceData)
                    {
                        wavelengthData.Add(values.Key);
                        lossDataAverage.Add(values.Key, values.Value.Loss);
                        lossDataAverageStatus.Add(values.Key, values.Value.LossStatus);
                        reflectanceDataAverage.Add(values.Key, values.Value.Reflectance);
                        reflectanceDataAverageStatus.Add(values.Key, values.Value.ReflectanceStatus);
                    }
                    foreach (var values in olmElement.ElementAB.LossReflectanceData.WavelengthLossReflectanceData)
                    {
                        lossDataAtoB.Add(values.Key, values.Value.Loss);
                        reflectanceDataAtoB.Add(values.Key, values.Value.Reflectance);
                        lossDataAtoBStatus.Add(values.Key, values.Value.LossStatus);
                        reflectanceDataAtoBStatus.Add(values.Key, values.Value.ReflectanceStatus);
                    }
                    foreach (var values in olmElement.ElementBA.LossReflectanceData.WavelengthLossReflectanceData)
                    {
                        lossDataBtoA.Add(values.Key, values.Value.Loss);
                        reflectanceDataBtoA.Add(values.Key, values.Value.Reflectance);
                        lossDataBtoAStatus.Add(values.Key, values.Value.LossStatus);
                        reflectanceDataBtoAStatus.Add(values.Key, values.Value.ReflectanceStatus);
                    }
                }
            }

            // Direction is added first so it precedes every loss and reflectance column, and so
            // AddRow can set it.
            dt.Columns.Add(Common.Properties.Resources.Direction, typeof(string));

            FillBdrDataTableDetails(dt, wavelengthData, typeDataAverage, positionDataAverage, reflectanceDataAtoB, reflectanceDataAtoBStatus, lossDataAtoB, lossDataAtoBStatus, reflectanceDataBtoA, reflectanceDataBtoAStatus, lossDataBtoA, lossDataBtoAStatus, reflectanceDataAverage, reflectanceDataAverageStatus, lossDataAverage, lossDataAverageStatus);
        }

        /// <summary>
        /// Builds the columns, then four rows. For each wavelength a value column named like
        /// "&lt;loss text&gt; (dB)_1550nm" is added, with its "_Status" twin right after it. All
        /// loss pairs come before all reflectance pairs, and SetGridStyle and the owner-draw
        /// handler depend on that order.
        /// </summary>
        private void FillBdrDataTableDetails(DataTable dt, HashSet<string> wavelengthData, HashSet<string> typeDataAverage, HashSet<string> positionDataAverage, Dictionary<string, string> reflectanceDataAtoB, Dictionary<string, LinkViewData.Status> reflectanceDataAtoBStatus, Dictionary<string, string> lossDataAtoB, Dictionary<string, LinkViewData.Status> lossDataAtoBStatus, Dictionary<string, string> reflectanceDataBtoA, Dictionary<string, LinkViewData.Status> reflectanceDataBtoAStatus, Dictionary<string, string> lossDataBtoA, Dictionary<string, LinkViewData.Status> lossDataBtoAStatus, Dictionary<string, string> reflectanceDataAverage, Dictionary<string, LinkViewData.Status> reflectanceDataAverageStatus, Dictionary<string, string> lossDataAverage, Dictionary<string, LinkViewData.Status> lossDataAverageStatus)
        {
            foreach (var wavelengthValue in wavelengthData)
            {
                if (!dt.Columns.Contains(wavelengthValue))
                {
                    dt.Columns.Add(Common.Properties.Resources.Loss + " (dB)" + "_" + wavelengthValue + "nm", typeof(string));
                    dt.Columns.Add(Common.Properties.Resources.Loss + " (dB)" + "_" + wavelengthValue + "nm" + "_Status", typeof(string));
                }
            }

            foreach (var wavelengthValue in wavelengthData)
            {
                if (!dt.Columns.Contains(wavelengthValue))
                {
                    dt.Columns.Add(Resources.Reflectance + " (dB)" + "_" + wavelengthValue + "nm", typeof(string));
                    dt.Columns.Add(Resources.Reflectance + " (dB)" + "_" + wavelengthValue + "nm" + "_Status", typeof(string));
                }
            }

            // This first row is a label row, not measurement data. Value columns get "<wavelength>
            // nm", status columns get "<wavelength> nm_Status", and Direction stays empty. After
            // binding it becomes grid row 1, which SetGridStyle styles as a header and the
            // owner-draw handler skips.
            DataRow average = dt.NewRow();

            // Both sets must hold at least one entry, which GetMergedValue requires.
            lblTypeValue.Text = GetMergedValue(typeDataAverage);
            lblPositionValue.Text = GetMergedValue(positionDataAverage);

            foreach (var wavelengthValue in wavelengthData)
            {
                string columnName = Common.Properties.Resources.Loss + " (dB)" + "_" + wavelengthValue + "nm";
                if (dt.Columns.Contains(columnName))
                {
                    average[columnName] = wavelengthValue + " nm";
                }
                columnName = Common.Properties.Resources.Loss + " (dB)" + "_" + wavelengthValue + "nm" + "_Status";
                if (dt.Columns.Contains(columnName))
                {
                    average[columnName] = wavelengthValue + " nm" + "_Status";
                }
            }

            foreach (var wavelengthValue in wavelengthData)
            {
                string columnName = Resources.Reflectance + " (dB)" + "_" + wavelengthValue + "nm";
                if (dt.Columns.Contains(columnName))
                {
                    average[columnName] = wavelengthValue + " nm";
                }
                columnName = Resources.Reflectance + " (dB)" + "_" + wavelengthValue + "nm" + "_Status";
                if (dt.Columns.Contains(columnName))
                {
                    average[columnName] = wavelengthValue + " nm" + "_Status";
                }
            }

            // The row order is fixed: label row, A->B, B->A, then bidirectional. Below the header
            // row these appear as grid rows 1 to 4.
            dt.Rows.Add(average);
            dt.Rows.Add(AddRow(dt, reflectanceDataAtoB, lossDataAtoB, reflectanceDataAtoBStatus, lossDataAtoBStatus, "A->B"));
            dt.Rows.Add(AddRow(dt, reflectanceDataBtoA, lossDataBtoA, reflectanceDataBtoAStatus, lossDataBtoAStatus, "B->A"));
            dt.Rows.Add(AddRow(dt, reflectanceDataAverage, lossDataAverage, reflectanceDataAverageStatus, lossDataAverageStatus, Resources.Direction_Bidirectional));
        }

        /// <summary>
        /// The inner call fills the loss values and returns the same row, and the outer call then
        /// adds the reflectance values; statuses are added the same way. Wavelengths without a
        /// matching column are skipped, leaving those cells empty.
        /// </summary>
        private static DataRow AddRow(DataTable dt, Dictionary<string, string> reflectanceData, Dictionary<string, string> lossData, Dictionary<string, LinkViewData.Status> reflectanceDataStatus, Dictionary<string, LinkViewData.Status> lossDataStatus, string direction)
        {
            DataRow row = dt.NewRow();
            row[Common.Properties.Resources.Direction] = direction;
            row = AddDataRow(reflectanceData, dt, Resources.Reflectance, AddDataRow(lossData, dt, Common.Properties.Resources.Loss, row));
            row = AddStatusRow(reflectanceDataStatus, dt, Resources.Reflectance, AddStatusRow(lossDataStatus, dt, Common.Properties.Resources.Loss, row));
            return row;
        }

        /// <summary>
        /// Writes each wavelength's value into the matching value column, skipping keys with no
        /// such column, and returns the same row.
        /// </summary>
        private static DataRow AddDataRow(Dictionary<string, string> dataDictionary, DataTable dt, string columnName, DataRow row)
        {
            foreach (KeyValuePair<string, string> data in dataDictionary)
            {
                string columnNameAndWavelength = columnName + " (dB)" + "_" + data.Key + "nm";
                if (dt.Columns.Contains(columnNameAndWavelength))
                {
                    row[columnNameAndWavelength] = data.Value;
                }
            }
            return row;
        }

        /// <summary>
        /// The Status value is stored in a string column, so the cell holds its name as text.
        /// DrawVerdict later compares that text with "Pass", "Fail" and "Unknown".
        /// </summary>
        private static DataRow AddStatusRow(Dictionary<string, LinkViewData.Status> dataDictionary, DataTable dt, string columnName, DataRow row)
        {
            foreach (KeyValuePair<string, LinkViewData.Status> data in dataDictionary)
            {
                string columnNameAndWavelength = columnName + " (dB)" + "_" + data.Key + "nm" + "_Status";
                if (dt.Columns.Contains(columnNameAndWavelength))
                {
                    row[columnNameAndWavelength] = data.Value;
                }
            }
            return row;
        }

        /// <summary>
        /// Joins the items with "; " and then cuts at the last separator: {"A", "B"} gives "A; B; "
        /// and then "A; B". For an empty set, LastIndexOf returns -1 and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetMergedValue(HashSet<string> list)
        {
            string mergedString = list.Aggregate(string.Empty, (current, item) => current + (item + "; "));
            return mergedString.Substring(0, mergedString.LastIndexOf("; ", StringComparison.Ordinal));
        }

        /// <summary>
        /// The designer also makes this button both the OK and the Cancel button, so Esc closes the
        /// form as well.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Row 0 is left to the grid. Every other cell is first drawn normally. Value cells from
        /// row 2 onward are then overpainted by DrawVerdict, using the status column directly to
        /// their right (e.Col + 1), so each value and status pair must stay adjacent.
        /// </summary>
        private void GrdBidirElementDetailsOnOwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row <= 0) return; 
            e.DrawCell(DrawCellFlags.All);
            bool isSelected = grdBidirElementDetails.IsCellSelected(e.Row, e.Col);
            if (grdBidirElementDetails.Rows.Count <= 1) return;

            if (grdBidirElementDetails.Cols[e.Col].Name != Common.Properties.Resources.Direction && !grdBidirElementDetails.Cols[e.Col].Name.Contains("Status") && e.Row != 1 && e.Row != 0)
            {
                DrawVerdict(e, isSelected, grdBidirElementDetails.Cols[e.Col + 1].Name);
            }
        }

        /// <summary>
        /// Reads the status text for this row. An empty cell, such as a wavelength missing from the
        /// A-&gt;B data, keeps the normal drawing. "Unknown" and any unrecognised text stay Empty.
        /// Fail is drawn red with white text, Pass light grey with green text, and Empty light grey
        /// with black text. Selected cells get a lighter background.
        /// </summary>
        private void DrawVerdict(OwnerDrawCellEventArgs e, bool isSelected, string columnName)
        {
            if (grdBidirElementDetails[grdBidirElementDetails.Rows[e.Row].Index, columnName].ToString().Equals(String.Empty))
            {
                return;
            }

            LinkViewData.Status verdict = LinkViewData.Status.Empty;

            switch (grdBidirElementDetails[grdBidirElementDetails.Rows[e.Row].Index, columnName].ToString())
            {
                case "Pass":
                    verdict = LinkViewData.Status.Pass;
                    break;
                case "Fail":
                    verdict = LinkViewData.Status.Fail;
                    break;
                case "Unknown":
                    verdict = LinkViewData.Status.Empty;
                    break;
            }
            switch (verdict)
            {
                case LinkViewData.Status.Fail:
                    PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Red) : Color.Red), new SolidBrush(Color.White));
                    break;
                case LinkViewData.Status.Pass:
                    PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Gray) : Color.LightGray), new SolidBrush(isSelected ? Color.ForestGreen : Color.Green));
                    break;
                case LinkViewData.Status.Empty:
                    PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Gray) : Color.LightGray), new SolidBrush(Color.Black));
                    break;
            }
        }

        /// <summary>
        /// Fills one pixel less in width and height, so the right and bottom borders drawn by
        /// DrawCell stay visible. The text is centred horizontally, one pixel below the top: for a
        /// 100-pixel cell and 40-pixel text, x is the left edge plus 30. Both brushes are disposed
        /// here, so callers pass new brushes each time.
        /// </summary>
        private void PaintVerdict(OwnerDrawCellEventArgs e, SolidBrush backColor, SolidBrush foreColor)
        {
            Rectangle bounds = e.Bounds;
            Point position = new Point(bounds.Left, bounds.Top);
            e.Graphics.FillRectangle(backColor, position.X, position.Y, bounds.Width - 1, bounds.Height - 1);
            SizeF size = e.Graphics.MeasureString(e.Text, grdBidirElementDetails.Font);
            e.Graphics.DrawString(e.Text, grdBidirElementDetails.Font, foreColor, new Point(position.X + (bounds.Width - (int)size.Width) / 2, position.Y + 1));
            backColor.Dispose();
            foreColor.Dispose();
        }
    }
}
