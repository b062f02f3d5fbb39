/// <summary>
/// Writes a Coons patch mesh (type 6) shading dictionary. The constructor fills the ShadingBase
/// fields, and addEntries emits the three bit-size entries, which fall back to 1 for non-positive
/// values, then Decode only when a list was given and Function only when set.
/// </summary>
internal class CoonsPatchShading : ShadingBase
{
    public CoonsPatchShading(VisitableList background, VisitableList bbox, bool antiAlia, int bitsPerCoordinate, int bitsPerComponent, int bitsPerFla, VisitableList decode, PdfFunction function)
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
        addEntry(PdfNames.ShadingType, new PdfInteger(6));
        AddBitsEntries();
        if (decode != null)
        {
            AddFloatList(PdfNames.Decode, decode);
        }
        AddFunctionEntry();
    }
}
