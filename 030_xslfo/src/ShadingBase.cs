/// <summary>
/// Base for the PDF shading dictionaries: each subclass copies its settings into these protected
/// fields and overrides addEntries, calling the helpers here to write Domain, Extend, Function and
/// the bit-size entries. The helpers write a default when a value was left unset, except Function,
/// which is omitted.
/// </summary>
internal abstract class ShadingBase : NamedPdfResource
{
    /// <summary>
    /// Initial until SetOwner assigns another stage.
    /// </summary>
    protected RenderStage stage;
    protected VisitableList background;
    protected VisitableList bbox;
    protected bool antiAlias;
    protected VisitableList domain;
    protected VisitableList matrix;
    protected PdfFunction function;
    protected VisitableList coords;
    protected VisitableList extend;
    /// <summary>
    /// Zero or negative bit counts count as unset; AddBitsEntries writes 1 for them.
    /// </summary>
    protected int bitsPerCoordinate;
    protected int bitsPerFlag;
    protected VisitableList decode;
    protected int bitsPerComponent;
    protected int verticesPerRow;

    protected abstract void addEntries(PdfWriter rc);

    public void SetOwner(RenderStage value)
    {
        stage = value;
    }

    /// <summary>
    /// This writes the Domain entry. It uses a default domain when none was
    /// given.
    /// </summary>
    protected void AddDomain()
    {
        if (domain != null)
        {
            AddFloatList(PdfNames.Domain, domain);
            return;
        }
        AddFloatArray(PdfNames.Domain, NamedPdfResource.DefaultDomain);
    }

    /// <summary>
    /// Uses NamedPdfResource.DefaultExtendOn when no extend list was given.
    /// </summary>
    protected void AddExtendEntry()
    {
        if (extend != null)
        {
            AddBoolList(PdfNames.Extend, extend);
            return;
        }
        AddBoolArray(PdfNames.Extend, NamedPdfResource.DefaultExtendOn);
    }

    /// <summary>
    /// Writes Function as an indirect reference to the function object.
    /// </summary>
    protected void AddFunctionEntry()
    {
        if (function != null)
        {
            addEntry(PdfNames.Function, new PdfIndirectRef(function));
        }
    }

    /// <summary>
    /// Always writes all three entries; for example, bitsPerCoordinate 0, bitsPerComponent 8 and
    /// bitsPerFlag -1 give 1, 8 and 1.
    /// </summary>
    protected void AddBitsEntries()
    {
        if (bitsPerCoordinate > 0)
        {
            addEntry(PdfNames.BitsPerCoordinate, new PdfInteger(bitsPerCoordinate));
        }
        else
        {
            addEntry(PdfNames.BitsPerCoordinate, new PdfInteger(1));
        }
        if (bitsPerComponent > 0)
        {
            addEntry(PdfNames.BitsPerComponentAlt, new PdfInteger(bitsPerComponent));
        }
        else
        {
            addEntry(PdfNames.BitsPerComponentAlt, new PdfInteger(1));
        }
        if (bitsPerFlag > 0)
        {
            addEntry(PdfNames.BitsPerFlag, new PdfInteger(bitsPerFlag));
            return;
        }
        addEntry(PdfNames.BitsPerFlag, new PdfInteger(1));
    }

    /// <summary>
    /// Subclass constructors assign only the fields their shading type uses; the rest keep these
    /// defaults.
    /// </summary>
    protected ShadingBase()
    {
        stage = RenderStage.Initial;
        background = null;
        bbox = null;
        antiAlias = false;
        domain = null;
        matrix = null;
        function = null;
        coords = null;
        extend = null;
        bitsPerCoordinate = 0;
        bitsPerFlag = 0;
        decode = null;
        bitsPerComponent = 0;
        verticesPerRow = 0;
    }
}
