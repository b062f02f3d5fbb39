/*
 * Length range property built from minimum, optimum and maximum parts, each initialised at
 * construction; ids 281, 283 and 282 select them, and any other id throws.
 */
using xslfo.properties;
using torbera.exceptions;
internal abstract class LengthRangeProperty : AutoLengthProperty, CompoundProperty
{
    private RangeMaximumProperty maximum;
    private RangeOptimumProperty optimum;
    private RangeMinimumProperty minimum;

    public LengthRangeProperty(PdfWriter rc)
        : base(rc)
    {
        this.maximum = new RangeMaximumProperty(rc);
        optimum = new RangeOptimumProperty(rc);
        minimum = new RangeMinimumProperty(rc);
        this.maximum.initialise(rc);
        minimum.initialise(rc);
        optimum.initialise(rc);
    }

    /// <summary>
    /// AutoColumnWidthCalculator reads part 283 of a cell width and, in its range branch, parts 281
    /// and 282.
    /// </summary>
    public override Property get(int id)
    {
        int col = id;
        switch (col)
        {
            case 283:
                return optimum;
            case 282:
                return this.maximum;
            case 281:
                return minimum;
            default:
                throw new TORBERAException("No attribute is called '" + getName() + "."
                + id);
        }
    }

    /// <summary>
    /// One value is applied to all three parts, so a single length sets minimum, optimum and
    /// maximum alike.
    /// </summary>
    public override void setSpecified(PdfWriter rc, string s)
    {
        this.maximum.setSpecified(rc, s);
        minimum.setSpecified(rc, s);
        optimum.setSpecified(rc, s);
    }

    public override void dumpAttributes()
    {
        minimum.dumpAttributes();
        optimum.dumpAttributes();
        this.maximum.dumpAttributes();
    }
}
