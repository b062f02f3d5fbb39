/// <summary>
/// Base for column width strategies: ComputeColumnWidths reads the table's column count and hands
/// it, with widthLessIndents, to the subclass's calcColumnWidthsImpl.
/// </summary>
internal abstract class ColumnWidthCalculator
{
    public abstract int[] calcColumnWidthsImpl(PdfWriter rc, TableBlock table, int widthLessIndents, int colCount);
    public int[] ComputeColumnWidths(PdfWriter rc, TableBlock table, int widthLessIndents)
    {
        int colCount = table.GetColumnCount();
        return calcColumnWidthsImpl(rc, table, widthLessIndents, colCount);
    }
}
