/*
 * Compound length property with a conditionality part at id 284 and itself at id 285; any other id
 * throws.
 */
using xslfo.properties;
using torbera.exceptions;

internal abstract class ConditionalProperty : Property, CompoundProperty
{
    private LengthConditionalConditionalityProperty conditionality;

    public ConditionalProperty(PdfWriter rc)
        : base(rc)
    {
        conditionality = new LengthConditionalConditionalityProperty(rc);
        _type = 19;
    }

    /// <summary>
    /// Reports the conditionality part's boolean.
    /// </summary>
    public bool IsConditional()
    {
        return conditionality.getBool();
    }

    public override Property @get(int id)
    {
        int attr = id;
        switch (attr)
        {
            default:
                throw new TORBERAException("No attribute is called '" + getName() + "." + id);
            case 284:
                return conditionality;
            case 285:
                return this;
        }
    }

    /// <summary>
    /// Conditionality is set to discard before parsing, whatever s holds. s is then tried as an
    /// absolute length and, failing that, as a percentage; if neither matches it is left unapplied.
    /// </summary>
    public override void setSpecified(PdfWriter rc, string s)
    {
        conditionality.setSpecified(rc, "discard");
        if (LengthProperty.TrySetAbsoluteLength(this, s))
        {
            return;
        }

        if (LengthProperty.TrySetPercentage(this, s))
        {
            return;
        }
    }
}
