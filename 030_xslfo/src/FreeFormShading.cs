/// <summary>
/// Writes a free-form triangle mesh (type 4) shading dictionary from settings copied into
/// ShadingBase. addEntries emits the bit-size entries, with 1 replacing any non-positive count,
/// then Decode only when given and Function only when set.
/// </summary>
internal class FreeFormShading : ShadingBase
{
    public FreeFormShading(VisitableList background, VisitableList bbox, bool antiAlia, int bitsPerCoordinate, int bitsPerComponent, int bitsPerFla, VisitableList decode, PdfFunction function)
    {
        this.background = background;
        this.bbox = bbox;
        this.antiAlias = antiAlia;
        this.bitsPerCoordinate = bitsPerCoordinate;
        this.bitsPerComponent = bitsPerComponent;
        this.bitsPerFlag = bitsPerFla;
        this.decode = decode;
        this.function = function;
    }

    protected override void addEntries(PdfWriter rc)
    {
        addEntry(PdfNames.ShadingType, new PdfInteger(4));
        AddBitsEntries();
        if (decode != null)
        {
            AddFloatList(PdfNames.Decode, decode);
        }
        AddFunctionEntry();
    }
}
