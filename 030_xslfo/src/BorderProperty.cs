/*
 * Compound border property whose value is a length, with a conditionality part reached by id 284;
 * id 285 returns the property itself, and any other id throws TORBERAException.
 */
using xslfo.properties;
using torbera.exceptions;

internal abstract class BorderProperty : Property, CompoundProperty
{
    private LengthConditionalConditionalityProperty conditionality;

    public BorderProperty(PdfWriter rc)
        : base(rc)
    {
        conditionality = new LengthConditionalConditionalityProperty(rc);
        _type = 20;
    }

    /// <summary>
    /// Reports the conditionality part's boolean.
    /// </summary>
    public bool IsDiscardable()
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
    /// The keywords thin, medium and thick are swapped for the user agent's configured widths when
    /// rc is given. If the result then parses as an absolute length it is stored; otherwise
    /// conditionality is set to discard.
    /// </summary>
    public override void setSpecified(PdfWriter rc, string s)
    {
        if ("thin".Equals(s))
        {
            if (rc != null)
            {
                s = rc.GetUserAgent().BorderWidthThin;
            }
        }
        else if ("medium".Equals(s))
        {
            if (rc != null)
            {
                s = rc.GetUserAgent().BorderWidthMedium;
            }
        }
        else if ("thick".Equals(s) && rc != null)
        {
            s = rc.GetUserAgent().BorderWidthThick;
        }

        if (LengthProperty.TrySetAbsoluteLength(this, s))
        {
            return;
        }

        conditionality.setSpecified(rc, "discard");
    }

    public override void dumpAttributes()
    {
        conditionality.dumpAttributes();
    }
}
