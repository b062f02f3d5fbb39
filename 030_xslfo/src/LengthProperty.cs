/*
 * Parses length strings into a PropertyKind plus the unconverted number text. setSpecified tries,
 * in order, "auto" and "none" where a subclass allows them, then calculations, absolute units,
 * percentages, and finally falls back to 0cm with a warning. The static Try helpers are shared
 * with other property classes, and each one returns true only after it has called set. The small
 * subclasses differ only in which keyword they accept or in recording a percentage reference
 * target.
 */
using System;
using System.Linq;

using torbera.logging;
using xslfo.properties;

internal abstract class LengthProperty : Property {
    /// <summary>
    /// Any one of these anywhere in a value marks it as an expression, so a negative length such as
    /// "-2pt" is also stored as Expression by setSpecified.
    /// </summary>
    private static readonly char[] operatorChars = { '*', '+', '/', '-', '(', ')' };

    public LengthProperty(PdfWriter rc) : base(rc) { }
    public LengthProperty(PdfWriter rc, ReferenceTarget refers) : base(rc) {
        setRefersTo(refers);
    }
    protected virtual Boolean allowAuto() {
        return false;
    }
    protected virtual Boolean allowNone() {
        return false;
    }

    /// <summary>
    /// Only the suffix is checked; the text before it is stored without parsing, e.g. "12.5mm"
    /// becomes Millimeter with "12.5", and "mm" on its own stores an empty number. Null or empty
    /// input becomes Number "0". Unitless text such as "12" returns false.
    /// </summary>
    public static Boolean TrySetAbsoluteLength(Property property, String value) {
        if (value == null || value.Length == 0) {
            // the specified as empty string is read as "0"; that is the
            // default value for length properties.
            property.@set(PropertyKind.Number, "0");
            return true;
        } else if (value.EndsWith("cm")) { // centimeter
            String number = value.Substring(0, (value.Length) - ("cm".Length));
            property.@set(PropertyKind.Centimeter, number); //CM;
            return true;
        } else if (value.EndsWith("px")) { // pixel
            String number = value.Substring(0, (value.Length) - ("px".Length));
            property.@set(PropertyKind.Pixel, number); // PX;
            return true;
        } else if (value.EndsWith("em")) { // em
            String number = value.Substring(0, (value.Length) - ("em".Length));
            property.@set(PropertyKind.Em, number); // EM;
            return true;
        } else if (value.EndsWith("in")) { // inch
            String number = value.Substring(0, (value.Length) - ("in".Length));
            property.@set(PropertyKind.Inch, number); // IN;
            return true;
        } else if (value.EndsWith("mm")) { // millimeter
            String number = value.Substring(0, (value.Length) - ("mm".Length));
            property.@set(PropertyKind.Millimeter, number); //MM;
            return true;
        } else if (value.EndsWith("pc")) { // pica
            String number = value.Substring(0, (value.Length) - ("pc".Length));
            property.@set(PropertyKind.Pica, number); //PC;
            return true;
        } else if (value.EndsWith("pt")) { // point
            String number = value.Substring(0, (value.Length) - ("pt".Length));
            property.@set(PropertyKind.Point, number); //PT;
            return true;
        }
        return false;
    }

    /// <summary>
    /// "50%" becomes Percentage with "50"; value must not be null, because EndsWith is called on
    /// it.
    /// </summary>
    public static Boolean TrySetPercentage(Property property, String value) {//%
        if (value.EndsWith("%")) { // percentage
            String number = value.Substring(0, (value.Length) - ("%".Length));
            property.@set(PropertyKind.Percentage, number);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Accepts only pt, em and pc; any other unit returns false and leaves the property untouched.
    /// </summary>
    public static Boolean TrySetFontRelativeLength(Property property, String value) {
        if (value.EndsWith("pt")) { // pt
            String number = value.Substring(0, (value.Length) - ("pt".Length));
            property.@set(PropertyKind.Point, number); //PT;
            return true;
        }
        if (value.EndsWith("em")) { // em
            String number = value.Substring(0, (value.Length) - ("em".Length));
            property.@set(PropertyKind.Em, number); // EM;
            return true;
        }
        if (value.EndsWith("pc")) { // pica
            String number = value.Substring(0, (value.Length) - ("pc".Length));
            property.@set(PropertyKind.Pica, number); //PC;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The whole string is stored unevaluated, e.g. "2pt + 1em", as is any value containing the
    /// substring "div".
    /// </summary>
    public static Boolean TrySetCalculation(Property property, String value) {
        if (value.IndexOfAny(operatorChars) > -1) {
            property.@set(PropertyKind.Expression, value);
            return true;
        }
        if (value.IndexOf("div") > -1) {
            property.@set(PropertyKind.Expression, value);
            return true;
        }
        return false;
    }
    /// <summary>
    /// s must not be null, because Equals or IndexOfAny is called on it; an empty string reaches
    /// TrySetAbsoluteLength and becomes "0".
    /// </summary>
    public override void setSpecified(PdfWriter rc, String s) {
        if (allowAuto() && s.Equals("auto")) {
            base.setSpecified(rc, s);
            return;
        }
        if (allowNone() && s.Equals("none")) {
            base.setSpecified(rc, s);
            return;
        }
        // Calculation must run before the unit tests: "1em+2pt" ends in "pt" and would otherwise
        // be stored as Point with "1em+2".
        if (TrySetCalculation(this, s)) {
            return;
        }
        if (TrySetAbsoluteLength(this, s)) { // length
            return;
        }
        if (TrySetPercentage(this, s)) { // percentage
            return;
        }
        //special case where length is assumed not to be an exception, mostly emanating from xml, usually a mistake, log and then do the greatest good for the greatest number
        warnBadAttribute(s, "0cm");
        // E.g. a unitless "12" reaches this point and becomes 0cm.
        @set(PropertyKind.Centimeter, "0");
    }
}
/// <summary>
/// Same parsing as LengthProperty; the two-argument constructor also records which target
/// percentages refer to.
/// </summary>
internal abstract class RelativeLengthProperty : LengthProperty {
    public RelativeLengthProperty(PdfWriter rc) : base(rc) { }
    public RelativeLengthProperty(PdfWriter rc, ReferenceTarget refers) : base(rc) {
        setRefersTo(refers);
    }
}
/// <summary>
/// Accepts "auto", stored as raw text before any other parsing.
/// </summary>
internal abstract class AutoLengthProperty : LengthProperty {
    public AutoLengthProperty(PdfWriter rc) : base(rc) { }
    public AutoLengthProperty(PdfWriter rc, ReferenceTarget refers) : base(rc) {
        setRefersTo(refers);
    }
    protected override Boolean allowAuto() {
        return true;
    }
}
/// <summary>
/// Accepts "none", stored as raw text before any other parsing.
/// </summary>
internal abstract class NoneLengthProperty : LengthProperty {
    public NoneLengthProperty(PdfWriter rc) : base(rc) { }
    public NoneLengthProperty(PdfWriter rc, ReferenceTarget refers) : base(rc) {
        setRefersTo(refers);
    }
    protected override Boolean allowNone() {
        return true;
    }
}
