/// <summary>
/// Writes a tensor-product patch mesh (type 7) shading dictionary. Bit-size entries default to 1
/// when the stored value is zero or negative, Decode is written only when given, and Function only
/// when set.
/// </summary>
internal class TensorPatchShading : ShadingBase
{
    public TensorPatchShading(VisitableList background, VisitableList bbox, bool antiAlia, int bitsPerCoordinate, int bitsPerComponent, int bitsPerFla, VisitableList decode, PdfFunction function)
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
        addEntry(PdfNames.ShadingType, new PdfInteger(7));
        AddBitsEntries();
        if (decode != null)
        {
            AddFloatList(PdfNames.Decode, decode);
        }
        AddFunctionEntry();
    }
}
