using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Cut, copy, paste, delete and backspace on the current cell of a grid, through the
    /// clipboard; and the events that tell the main form when editing starts and ends so that it
    /// enables its Cut, Copy and Paste menu items.
    /// A cell is copied as its text, followed by ",unit" when the field has a unit; pasting takes
    /// the text before that comma, less that unit.
    /// </summary>
    public static class EditOperations
    {
        public static event EventHandler EditOperationStarted;

        public static event EventHandler EditOperationFinished;

        public static event EventHandler EnableRibbonMenuItems;

        public static void OnEditOperationStarted(object sender, EventArgs e)
        {
            EditOperationStarted?.Invoke(sender, e ?? EventArgs.Empty);
        }

        public static void OnEditOperationFinished(object sender, EventArgs e)
        {
            EditOperationFinished?.Invoke(sender, e ?? EventArgs.Empty);
        }

        public static void EnableOnEditStarted(object sender, EventArgs e)
        {
            EnableRibbonMenuItems?.Invoke(sender, e ?? EventArgs.Empty);
        }

        public static void Copy(C1FlexGridBase grid, string unit)
        {
            string text = CellText(grid);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Clipboard.SetText(string.IsNullOrEmpty(unit) ? text : text + "," + unit);
        }

        public static void Cut(C1FlexGridBase grid, string unit)
        {
            Copy(grid, unit);
            SetCellText(grid, string.Empty);
        }

        public static void Paste(C1FlexGridBase grid)
        {
            if (!Clipboard.ContainsText())
            {
                return;
            }

            // Copy put the cell's text (the value as shown, with its unit) and the unit after a comma: the value is
            // pasted without the unit, as a value is typed.
            string text = Clipboard.GetText();
            int comma = text.LastIndexOf(',');
            string value = comma < 0 ? text : text.Substring(0, comma);
            string unit = comma < 0 ? string.Empty : text.Substring(comma + 1);
            SetCellText(grid, unit.Length > 0 && value.EndsWith(unit) ? value.Substring(0, value.Length - unit.Length).TrimEnd() : value);
        }

        /// <summary>
        /// Pastes into a threshold grid's range cell: the value before the unit, as Paste does.
        /// </summary>
        public static void PasteThresholdGrid(C1FlexGridBase grid)
        {
            Paste(grid);
        }

        public static void Delete(C1FlexGridBase grid)
        {
            SetCellText(grid, string.Empty);
        }

        /// <summary>
        /// Removes the last character of the current cell's text.
        /// </summary>
        public static void Back(C1FlexGridBase grid)
        {
            string text = CellText(grid);
            if (!string.IsNullOrEmpty(text))
            {
                SetCellText(grid, text.Substring(0, text.Length - 1));
            }
        }

        private static string CellText(C1FlexGridBase grid)
        {
            if (grid.Editor != null)
            {
                return grid.Editor.Text;
            }

            return grid.Row < 0 || grid.Col < 0 ? null : grid.GetDataDisplay(grid.Row, grid.Col);
        }

        /// <summary>
        /// Writes the text through the cell editor, so that the grid's validation and after-edit
        /// handlers see the change as an edit.
        /// </summary>
        private static void SetCellText(C1FlexGridBase grid, string text)
        {
            if (grid.Row < 0 || grid.Col < 0)
            {
                return;
            }

            if (grid.Editor == null && !grid.StartEditing(grid.Row, grid.Col))
            {
                return;
            }

            if (grid.Editor != null)
            {
                grid.Editor.Text = text;
                grid.FinishEditing();
            }
        }
    }
}
