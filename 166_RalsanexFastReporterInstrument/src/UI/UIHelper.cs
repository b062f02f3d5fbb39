using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.Instrument.UI
{
    /// <summary>Shared set-up of the instrument dialogs' grids.</summary>
    internal static class UIHelper
    {
        /// <summary>
        /// Gives header cell (0,0) a Boolean style, so it draws and edits as the "select all" check box.
        /// </summary>
        public static void AddCheckboxInHeader(C1FlexGrid grid)
        {
            CellStyle cs = grid.Styles.Add("Boolean");
            cs.DataType = typeof(bool);
            cs.ImageAlign = ImageAlignEnum.CenterCenter;
            grid.SetCellStyle(0, 0, cs);
        }
    }
}
