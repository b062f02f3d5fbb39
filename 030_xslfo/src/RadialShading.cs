/// <summary>
/// Writes a radial (type 3) shading dictionary in the same way as the axial one. Arguments go into
/// the ShadingBase fields, Coords is written only when given, Domain and Extend fall back to base
/// defaults, and Function appears only when set.
/// </summary>
internal class RadialShading : ShadingBase
{
    public RadialShading(VisitableList background, VisitableList bbox, bool antiAlia, VisitableList theCoords, VisitableList domain, PdfFunction function, VisitableList extend)
    {
        this.background = background;
        this.bbox = bbox;
        this.antiAlias = antiAlia;
        this.coords = theCoords;
        this.domain = domain;
        this.function = function;
        this.extend = extend;
    }

    protected override void addEntries(PdfWriter rc)
    {
        addEntry(PdfNames.ShadingType, new PdfInteger(3));
        if (coords != null)
        {
            AddFloatList(PdfNames.Coords, coords);
        }
        AddDomain();
        AddExtendEntry();
        AddFunctionEntry();
    }
}
