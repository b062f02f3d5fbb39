/*
 * Shading pattern, type 2, that writes a reference to its shading object plus optional Xuid and
 * Matrix arrays.
 */
using System.Text;

internal class ShadingPattern : PdfPattern
{
    public ShadingPattern(ShadingBase shading, VisitableList xuid, StringBuilder extgstate, VisitableList matrix)
    {
        PatternType = 2;
        Shading = shading;
        Xuid = xuid;
        Matrix = matrix;
    }

    /// <summary>
    /// PatternType is written as 2 directly; a null Shading, Xuid or Matrix is left out.
    /// </summary>
    protected override void addChildEntries(PdfWriter rc)
    {
        addEntry(PdfNames.PatternType, new PdfInteger(2));
        if (Shading != null)
        {
            addEntry(PdfNames.Shading, new PdfIndirectRef(Shading));
        }

        if (Xuid != null)
        {
            AddFloatList(PdfNames.Xuid, Xuid);
        }

        if (Matrix != null)
        {
            AddFloatList(PdfNames.Matrix, Matrix);
        }
    }
}
