/*
 * Handles an fo:color-profile start tag by registering a ColorProfile under its name with the
 * renderer, accepting only the names rgb and cmyk.
 */
using xslfo.collections;
using torbera.logging;
internal class ColorProfileElement : FoElementHandler
{
    public override void start(XmlContext context, GenericMap attrs)
    {
        string colName = attrs.getString("color-profile-name");
        // A missing or empty name, or any name other than rgb or cmyk, is logged and the element
        // is ignored.
        if (colName == null || colName.Length == 0)
        {
            Logger.getLogger().warning("found an fo:color-profile with no color-profile-name attribute"
            );
            return;
        }

        if (!"rgb".Equals(colName) && !"cmyk".Equals(colName))
        {
            Logger.getLogger().warning("the only color-profile-name values supported are 'rgb' and 'cmyk'"
            );
            return;
        }

        ColorProfile cp = new ColorProfile(context.Renderer);
        cp.applyAttributes(context, attrs);
        context.Renderer.AddNamedDestination(colName, cp);
        // Only cmyk also calls EnableCmyk on the context's ancestors.
        if ("cmyk".Equals(colName))
        {
            context.Ancestors.EnableCmyk();
        }
    }

    public override void end(XmlContext context)
    {
    }
}
