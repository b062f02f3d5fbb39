/*
 * Collapses vertically repeated images in an Aspose.Cells worksheet and decides whether a block of
 * repeated values would run into a page break. DeleteImageAndMergeCells finds the picture whose
 * Name equals the name of the cell above, through GetPreviousCellContent and GetPictureFromName.
 * When that picture's bytes match the picture at the current cell, it removes the lower one, joins
 * the cells with MergeCells and re-centres the upper picture with AlignImageToMiddle.
 * ShouldAddPageBreak reads only a DataTable and a set of page break areas. The other methods act
 * on the shared selectedSheet field, which must be set before they run.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Ralsanex.FastReporter.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed partial class ExcelOperations
    {
        #region Class Level Declaration
        /// <summary>
        /// Create an object of this class, so that the contruction is called once only
        /// </summary>
        private static readonly ExcelOperations Instance = new ExcelOperations();

        /// <summary>
        /// Static, so one list is shared by every instance of this class rather than kept per
        /// report.
        /// </summary>
        private static List<HyperlinkDetails> hyperLinkDetails = new List<HyperlinkDetails>();
        #endregion Class Level Declaration
        #region
        /// <summary>
        /// Check if page breaks need to be added between blocks.
        /// </summary>
        static bool ShouldAddPageBreak(System.Data.DataTable mergedTable, int minMaxRowDiff, int currentRowIndex, Dictionary<string, string> currentMergeValue, CellArea[] pageBreaks, int rowNumber)
        {
            // With no columns to track there is no block, and Max below would throw on an empty
            // collection, so this returns early.
            if (currentMergeValue.Count == 0)
            {
                return false;
            }

            // Each tracked column starts at one row step, minMaxRowDiff, which counts the current
            // row itself.
            Dictionary<string, int> maxCountPerColumn = currentMergeValue.Keys.ToDictionary(c => c, _ => minMaxRowDiff);

            Dictionary<string, bool> finishedColumns = currentMergeValue.Keys.ToDictionary(c => c, _ => false);

            // Scans forward from the row after currentRowIndex and adds one step for each
            // following row that still repeats the column's value. A column stops counting at its
            // first differing row, even if the value comes back later.
            for (int i = currentRowIndex + 1; i < mergedTable.Rows.Count; i++)
            {
                foreach (string key in currentMergeValue.Keys)
                {
                    if (!finishedColumns[key])
                    {
                        if (Convert.ToString(mergedTable.Rows[i][key]) != currentMergeValue[key])
                        {
                            finishedColumns[key] = true;
                        }
                        else
                        {
                            maxCountPerColumn[key] += minMaxRowDiff;
                        }
                    }
                }

                // Stops once every column has met a different value; otherwise the scan runs to
                // the table's last row.
                if (finishedColumns.Values.All(x => x))
                {
                    break;
                }
            }

            // The block height is the longest run among the columns. With minMaxRowDiff 2 and a
            // column that repeats for the next two rows, the height is 2+2+2 = 6.
            int maxBlockRowCount = maxCountPerColumn.Values.Max();

            // True when some break starts after rowNumber and no later than rowNumber plus the
            // block height, so the block would reach or cross it. With rowNumber 10 and height 6,
            // a break at 14 gives true and a break at 20 gives false.
            return pageBreaks.Any(pageBreak => rowNumber < pageBreak.StartRow && !(rowNumber + maxBlockRowCount < pageBreak.StartRow));
        }

        /// <summary>
        /// The cell above is compared with this cell. Only when both hold pictures with identical
        /// bytes is the lower picture deleted, the two cells merged and the upper picture centred
        /// across the merge. Any other case leaves the sheet unchanged.
        /// </summary>
        private void DeleteImageAndMergeCells(Cell cell, ColumnDetails currentCellDetails, int rowDifference)
        {
            // The cell directly above in the same column, so the current cell must not be in the
            // first row.
            Cell previousCell = selectedSheet.Cells[currentCellDetails.RowNumber - 1, currentCellDetails.ColumnNumber];

            object? previousCellContent = GetPreviousCellContent(currentCellDetails, previousCell, out int previousCellPictureIndex);

            if (previousCellContent == null)
            {
                return;
            }

            //delete image
            byte[]? draftImageData = GetPictureFromName(selectedSheet.Cells[currentCellDetails.RowNumber, currentCellDetails.ColumnNumber].Name, out int draftIndex);

            // Raw bytes are compared, so two pictures count as the same only when their stored
            // data is identical.
            if (draftImageData == null || !draftImageData.SequenceEqual((byte[])previousCellContent))
            {
                return;
            }

            // The lower picture is removed before the merge, so only the upper picture is left to
            // position.
            selectedSheet.Pictures.RemoveAt(draftIndex);

            MergeCells(previousCell, cell);

            //add other image to center
            AlignImageToMiddle(previousCell, previousCellPictureIndex, rowDifference);
        }

        /// <summary>
        /// Aligns cell image to center of the merged cell.
        /// </summary>
        private void AlignImageToMiddle(Cell previousCell, int previousCellPictureIndex, int rowDifference)
        {
            // These start from the previous cell's own row and column; the walks below replace
            // them as they move on.
            int rowHeight = selectedSheet.Cells.GetRowHeightPixel(previousCell.Row);

            int colWidth = selectedSheet.Cells.GetColumnWidthPixel(previousCell.Column);

            // draftTotalWidth and draftTotalHeight give the box that the image is fitted and
            // centred in.
            GetHeightAndWidthOfMergeCell(previousCell, out double draftTotalWidth, out double draftTotalHeight);

            if (previousCellPictureIndex == -1)
            {
                return;
            }

            Picture merlinImage = selectedSheet.Pictures[previousCellPictureIndex];
            // Any exception while resizing or positioning is swallowed, and the picture keeps
            // whatever was set before it occurred.
            try
            {
                int newWidth = merlinImage.Width;
                int newHeight = merlinImage.Height;

                //Allow for smaller images to be enlarged.
                if (newWidth < draftTotalWidth && merlinImage.OriginalWidth >= draftTotalWidth)
                {
                    double ratio = (double)newWidth / (double)newHeight;
                    int resizedHeight = (int)Math.Round(draftTotalWidth / ratio, 0, MidpointRounding.AwayFromZero);

                    if (resizedHeight <= draftTotalHeight)
                    {
                        newWidth = (int)draftTotalWidth;
                        newHeight = resizedHeight;
                    }
                }

                // Does the same check on height, using the possibly widened size. In the example,
                // height 50 is below 80 but would need width 160, which exceeds 100, so the size
                // stays 100x50.
                if (newHeight < draftTotalHeight && merlinImage.OriginalHeight >= draftTotalHeight)
                {
                    double ratio = (double)newHeight / (double)newWidth;
                    int resizedWidth = (int)Math.Round(draftTotalHeight / ratio, 0, MidpointRounding.AwayFromZero);

                    if (resizedWidth <= draftTotalWidth)
                    {
                        newWidth = resizedWidth;
                        newHeight = (int)draftTotalHeight;
                    }
                }

                // The top offset is half the spare height plus one pixel. The loop subtracts row
                // heights and steps rowDifference rows at a time until the offset fits in one row.
                // A spare of 30 gives 16 pixels.
                int countRow = (Convert.ToInt32(draftTotalHeight) - newHeight) / 2 + 1;
                int startRow = previousCell.Row;
                while (countRow > rowHeight)
                {
                    countRow -= rowHeight;
                    startRow += rowDifference;
                    rowHeight = selectedSheet.Cells.GetRowHeightPixel(startRow);
                }

                // The same walk for the left offset, moving across one column at a time.
                int countColumn = (Convert.ToInt32(draftTotalWidth) - newWidth) / 2 + 1;
                int startColumn = previousCell.Column;
                while (countColumn > colWidth)
                {
                    countColumn -= colWidth;
                    startColumn += 1;
                    colWidth = selectedSheet.Cells.GetColumnWidthPixel(startColumn);
                }

                // Re-anchors the picture to the cell that was found, with Left and Top as pixel
                // offsets inside it.
                merlinImage.Height = newHeight;
                merlinImage.Width = newWidth;
                merlinImage.UpperLeftRow = startRow;
                merlinImage.UpperLeftColumn = startColumn;
                merlinImage.Left = countColumn;
                merlinImage.Top = countRow;
            }
            catch (Exception)
            {
                // empty catch
            }
        }

        /// <summary>
        /// Returns null for tables listed in ReportConstants.TablesWithWavelength or when no
        /// picture matches, and the caller then does nothing.
        /// </summary>
        private object? GetPreviousCellContent(ColumnDetails currentCellDetails, Cell previousCell, out int previousCellPictureIndex)
        {
            // Initialize out variable to the default value at the start of the method
            previousCellPictureIndex = -1;

            if (ReportConstants.TablesWithWavelength.Contains(currentCellDetails.TableName))
            {
                return null;
            }

            object? previousCellContent = null;

            string cellName;

            // For a merged cell, the picture is looked up by the name of the range's top-left
            // cell.
            if (previousCell.IsMerged)
            {
                cellName = selectedSheet.Cells[previousCell.GetMergedRange().FirstRow, previousCell.GetMergedRange().FirstColumn].Name;
            }
            else
            {
                cellName = previousCell.Name;
            }

            if (selectedSheet.Pictures.Count > 0)
            {
                previousCellContent = GetPictureFromName(cellName, out previousCellPictureIndex);
            }

            return previousCellContent;
        }

        /// <summary>
        /// Returns the data and collection position of the first picture whose Name equals
        /// pictureName, or null and -1 when none matches.
        /// </summary>
        private byte[]? GetPictureFromName(string pictureName, out int pictureIndex)
        {
            pictureIndex = -1;

            Picture? currentPicture = selectedSheet.Pictures?.Cast<Picture>().FirstOrDefault(item => item.Name == pictureName);

            if (currentPicture == null)
            {
                return null;
            }

            // Returns the position in the Pictures collection; later code uses it to index Pictures.
            pictureIndex = selectedSheet.Pictures.Cast<Picture>().ToList().IndexOf(currentPicture);
            return currentPicture.Data;
        }

        /// <summary>
        /// Merges the rectangle from the top-left of firstCell's range to the bottom-right of
        /// lastCell's range, clearing existing merges first so that one merge covers it all.
        /// </summary>
        private void MergeCells(Cell firstCell, Cell lastCell)
        {
            int unmergedFirstRow, unmergedFirstColumn, unmergedLastRow, unmergedLastColumn;

            Range? firstMergedRange = null;
            if (firstCell.IsMerged)
            {
                firstMergedRange = firstCell.GetMergedRange();
                unmergedFirstRow = firstMergedRange.FirstRow;
                unmergedFirstColumn = firstMergedRange.FirstColumn;
            }
            else
            {
                unmergedFirstRow = firstCell.Row;
                unmergedFirstColumn = firstCell.Column;
            }

            Range? lastMergedRange = null;
            if (lastCell.IsMerged)
            {
                lastMergedRange = lastCell.GetMergedRange();
                // End row and column are exclusive. If firstCell sits in a merge over rows 4-5 of
                // column 2 and lastCell stands alone at row 6, the start row is 4 and the end is
                // 7, so rows = 3 and columns = 1.
                unmergedLastRow = lastMergedRange.FirstRow + lastMergedRange.RowCount;
                unmergedLastColumn = lastMergedRange.FirstColumn + lastMergedRange.ColumnCount;
            }
            else
            {
                unmergedLastRow = lastCell.Row + 1;
                unmergedLastColumn = lastCell.Column + 1;
            }

            int rows = unmergedLastRow - unmergedFirstRow;
            // A count of zero is raised to one, so the range is never empty.
            if (rows == 0)
            {
                rows = 1;
            }

            int columns = unmergedLastColumn - unmergedFirstColumn;
            if (columns == 0)
            {
                columns = 1;
            }

            if (firstCell.IsMerged && firstMergedRange != null)
            {
                firstMergedRange.UnMerge();
            }

            if (lastCell.IsMerged && lastMergedRange != null)
            {
                lastMergedRange.UnMerge();
            }

            // This covers only the rows and columns between the two cells themselves; a null from
            // GetCell is skipped.
            for (int i = firstCell.Column; i <= lastCell.Column; i++)
            {
                for (int j = firstCell.Row; j <= lastCell.Row; j++)
                {
                    Cell? currentCell = selectedSheet.Cells.GetCell(j, i);
                    if (currentCell?.IsMerged == true)
                    {
                        currentCell.GetMergedRange()?.UnMerge();
                    }
                }
            }

            selectedSheet.Cells.CreateRange(unmergedFirstRow, unmergedFirstColumn, rows, columns).Merge();
        }
        #endregion
    }

    /// <summary>
    /// Event data carrying a read-only message that is set at construction.
    /// </summary>
    internal class ExcelReportsEventArgs : EventArgs
    {
        public string Message { get; }

        public ExcelReportsEventArgs(string message)
        {
            this.Message = message;
        }
    }
}
