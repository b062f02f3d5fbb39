/*
 * Flag-style keep property whose value is tested against the keyword always.
 */
using torbera.logging;

internal abstract class KeepTogetherProperty : FlagProperty
{
    public KeepTogetherProperty(PdfWriter rc)
        : base(rc)
    {
    }

    public bool IsAlways()
    {
        return "always".Equals(getSpecified());
    }

    public bool HasExplicitValue()
    {
        return !isAuto();
    }

    /// <summary>
    /// The value true is logged as a warning but still stored, so IsAlways reports false for it.
    /// </summary>
    public override void setSpecified(PdfWriter rc, string s)
    {
        if ("true".Equals(s))
        {
            Logger.getLogger().warning("a keep-together attribute has a value of 'true'. This should be 'always'"
            );
        }

        base.setSpecified(rc, s);
    }
}
