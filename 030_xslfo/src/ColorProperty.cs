using System;
using torbera.logging;
using xslfo.properties;

/// <summary>
/// Empty text means transparent regardless of allowTransparent; a disallowed "transparent" only
/// warns and leaves the previous colour.
/// </summary>
internal abstract class ColorProperty : Property {
    public ColorProperty(PdfWriter rc) : base(rc) {
        _type = PropertyKind.Color;
    }
    protected virtual Boolean allowTransparent() {
        return false;
    }
    public override void setSpecified(PdfWriter rc, String s) {
        setSpecifiedInBaseOnly(s);
        if (s == null || s.Length == 0) {
            _color = new ColorValue("transparent"); //must be take transparency here otherwise it might be handled as override when a new color is set
            return;
        }
        if (s.Equals("transparent")) {
            if (allowTransparent()) {
                _color = new ColorValue("transparent"); //must be take transparency here otherwise it might be handled as override when a new color is set
                return;
            }
            Logger.getLogger().warning("The attribute " + getName()+ " cannot be 'transparent', is specified as <color> | inherit ");
            return;
        }
        _color = ColorFactory.FromName(s);
    }
    /// <summary>
    /// The default comes from a fresh colour property, so this goes through the same parsing as
    /// user input.
    /// </summary>
    public override void initialise(PdfWriter rc) {
        Property defaultColor = null;
        defaultColor = new ColorProperty2(rc);
        defaultColor.initialise(rc);
        setSpecified(rc, defaultColor.getString(null));
    }
}
internal abstract class TransparentColorProperty : ColorProperty {
    public TransparentColorProperty(PdfWriter rc) : base(rc) {}
    protected override Boolean allowTransparent() {
        return true;
    }
}
