using System;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.WinForms
{
  public static class DataGridViewExtensions
  {
    public static void FitFirstColumnWidth(this DataGridView dgv)
    {
      if (dgv == null || dgv.Columns == null || dgv.Columns.Count <= 0)
        return;

      int otherColWidths = 0;
      // Sums every visible column except index 0.
      for (int i = dgv.Columns.Count - 1; i > 0; i--)
      {
        if (dgv.Columns[i].Visible)
          otherColWidths += dgv.Columns[i].Width;
      }

      // There seems to be a boarder that doesn't get accounted for afaik
      int leftOverWidth = dgv.Width - otherColWidths - 3;

      // Clamped to 0 so a grid narrower than the other columns does not produce a negative width.
      dgv.Columns[0].Width = Math.Max(0, leftOverWidth);
    }

    public static void FitLastColumnWidth(this DataGridView dgv)
    {
      if (dgv.Columns == null || dgv.Columns.Count <= 0)
        return;

      int otherColWidths = 0;
      int lastIndex = dgv.Columns.Count - 1;
      for (int i = 0; i < lastIndex; i++)
      {
        if (dgv.Columns[i].Visible)
          otherColWidths += dgv.Columns[i].Width;
      }

      // There seems to be a boarder that doesn't get accounted for afaik
      int leftOverWidth = dgv.DisplayRectangle.Width - otherColWidths - 3;

      dgv.Columns[lastIndex].Width = Math.Max(0, leftOverWidth);
    }
  }
}
