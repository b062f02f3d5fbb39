/*
 * Compound property whose value is handled by the base Property, plus a conditionality part at id
 * 284; id 285 returns itself and other ids throw.
 */
using xslfo.properties;
using torbera.exceptions;

internal abstract class DiscardableProperty : Property, CompoundProperty
{
    private LengthConditionalConditionalityProperty conditionality;

    public DiscardableProperty(PdfWriter rc)
        : base(rc)
    {
        conditionality = new LengthConditionalConditionalityProperty(rc);
        _type = 18;
    }

    public bool IsDiscard()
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
    /// Stores s through the base class, then sets conditionality to discard whatever s was, which
    /// is the boolean IsDiscard reports.
    /// </summary>
    public override void setSpecified(PdfWriter rc, string s)
    {
        base.setSpecified(rc, s);
        conditionality.setSpecified(rc, "discard");
    }
}
