using System;
using C1.Win.C1FlexGrid;
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// CellButtonDelegateClickEventHandler
    /// </summary>
    /// <param name="sender">CellButtonDelegateClickEventHandler Object</param>
    /// <param name="e">CellButtonDelegateClickEventHandler Events</param>
    public delegate void CellButtonClickEventHandler(object sender, RowColEventArgs e);
}
