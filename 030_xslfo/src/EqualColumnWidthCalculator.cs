/// <summary>
/// Gives every column widthLessIndents divided by the count using integer division: 1000 over 3
/// gives 333 each, and zero columns gives an empty array.
/// </summary>
internal class EqualColumnWidthCalculator: ColumnWidthCalculator
{
    public override int[] calcColumnWidthsImpl(PdfWriter rc, TableBlock table, int widthLessIndents, int colCount)
    {
        int[] result = new int[colCount];
        if (colCount > 0)
        {
            int col = widthLessIndents / colCount;
            for (int ix = 0; ix < colCount; ix++)
            {
                result[ix] = col;
            }
        }

        return result;
    }
}
