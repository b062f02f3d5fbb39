using xslfo.properties;
using torbera.exceptions;

/// <summary>
/// A space (XSL 1.1, 4.3): a length with minimum, optimum and maximum (ids 281 to 283), a
/// precedence (193) and a conditionality (284). A single value sets all three lengths; the
/// property itself reads as the optimum.
/// </summary>
internal abstract class ConditionalLengthProperty : RelativeLengthProperty, CompoundProperty
{
    private SpaceMinimumProperty minimum;
    private SpaceOptimumProperty optimum;
    private SpaceMaximumProperty maximum;
    private SpacePrecedenceProperty precedence;
    private SpaceRetainProperty conditionality;

    public ConditionalLengthProperty(PdfWriter rc)
        : base(rc)
    {
        minimum = new SpaceMinimumProperty(rc);
        optimum = new SpaceOptimumProperty(rc);
        maximum = new SpaceMaximumProperty(rc);
        precedence = new SpacePrecedenceProperty(rc);
        conditionality = new SpaceRetainProperty(rc);
        minimum.initialise(rc);
        optimum.initialise(rc);
        maximum.initialise(rc);
        precedence.initialise(rc);
        conditionality.initialise(rc);
    }

    public override Property @get(int id)
    {
        switch (id)
        {
            case 281: return minimum;
            case 282: return maximum;
            case 283: return optimum;
            case 193: return precedence;
            case 284: return conditionality;
            case 285: return this;
            default:
                throw new TORBERAException("No attribute is called '" + getName() + "." + id);
        }
    }

    public override void setSpecified(PdfWriter rc, string s)
    {
        base.setSpecified(rc, s);
        minimum.setSpecified(rc, s);
        optimum.setSpecified(rc, s);
        maximum.setSpecified(rc, s);
    }

    /// <summary>
    /// When the optimum is set on its own, the property's own value follows it.
    /// </summary>
    public override void postSetSortingOfMinOptMax(PdfWriter rc, Property wasJustSet)
    {
        if (wasJustSet == optimum)
        {
            base.setSpecified(rc, optimum.getString(null));
        }
    }

    public override void dumpAttributes()
    {
        minimum.dumpAttributes();
        optimum.dumpAttributes();
        maximum.dumpAttributes();
        precedence.dumpAttributes();
        conditionality.dumpAttributes();
    }
}
