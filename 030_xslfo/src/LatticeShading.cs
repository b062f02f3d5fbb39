/// <summary>
/// Writes a lattice-form mesh (type 5) shading dictionary. Its constructor sets no flag size, so
/// AddBitsEntries always writes BitsPerFlag 1 along with the coordinate and component sizes. Decode
/// and Function appear only when given, and VerticesPerRow falls back to 2 when the stored count is
/// zero or negative.
/// </summary>
internal class LatticeShading : ShadingBase
{
    public LatticeShading(VisitableList background, VisitableList bbox, bool antiAlia, int bitsPerCoordinate, int bitsPerComponent, VisitableList decode, int theVerticesPerRow, PdfFunction function)
    {
        this.background = background;
        this.bbox = bbox;
        this.antiAlias = antiAlia;
        this.bitsPerCoordinate = bitsPerCoordinate;
        this.bitsPerComponent = bitsPerComponent;
        this.decode = decode;
        this.verticesPerRow = theVerticesPerRow;
        this.function = function;
    }

    protected override void addEntries(PdfWriter rc)
    {
        addEntry(PdfNames.ShadingType, new PdfInteger(5));
        AddBitsEntries();
        if (decode != null)
        {
            AddFloatList(PdfNames.Decode, decode);
        }
        AddFunctionEntry();
        if (verticesPerRow > 0)
        {
            addEntry(PdfNames.VerticesPerRow, new PdfInteger(verticesPerRow));
            return;
        }
        addEntry(PdfNames.VerticesPerRow, new PdfInteger(2));
    }
}
