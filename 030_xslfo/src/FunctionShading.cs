/// <summary>
/// Writes a function-based (type 1) shading dictionary: Domain falls back to the base default,
/// Matrix appears only when a list was given, and Function appears only when set.
/// </summary>
internal class FunctionShading : ShadingBase
{
    public FunctionShading(VisitableList background, VisitableList bbox, bool antiAlia, VisitableList domain, VisitableList matrix, PdfFunction function)
    {
        this.background = background;
        this.bbox = bbox;
        this.antiAlias = antiAlia;
        this.domain = domain;
        this.matrix = matrix;
        this.function = function;
    }

    protected override void addEntries(PdfWriter rc)
    {
        addEntry(PdfNames.ShadingType, new PdfInteger(1));
        AddDomain();
        if (matrix != null)
        {
            AddFloatList(PdfNames.Matrix, matrix);
        }
        AddFunctionEntry();
    }
}
