/*
 * Base for pattern resources. Its fields hold pattern dictionary values with defaults, and
 * writeAsPDF adds Type Pattern, lets the subclass add its entries, then writes the stream.
 */
using System.Text;
internal abstract class PdfPattern : NamedPdfResource
{
    protected NamedDictionary Resources = null;

    protected int PatternType = 2;

    protected int PaintType = 2;

    protected int TilingType = 1;

    protected VisitableList BoundingBox;

    protected double XStep = -1.0;

    protected double YStep = -1.0;

    protected ShadingBase Shading;

    protected VisitableList Xuid;

    protected VisitableList Matrix;

    protected StringBuilder PatternDataStream;

    /// <summary>
    /// Returns PDF operators selecting this pattern by name, with cs/scn for filling and CS/SCN for
    /// stroking.
    /// </summary>
    public string SetColorOperator(bool filling)
    {
        if (filling)
        {
            return "/Pattern cs /" + getName() + " scn \n";
        }

        return "/Pattern CS /" + getName() + " SCN \n";
    }

    public override void writeAsPDF(PdfWriter rc)
    {
        addEntry(PdfNames.Type, PdfNames.Pattern);
        addChildEntries(rc);
        base.writeAsPDF(rc);
    }

    protected abstract void addChildEntries(PdfWriter rc);
}
