using System;
using System.Globalization;

namespace xslfo.properties {
/// <summary>
/// Reading a property's value: the kind of the specified text decides how it becomes a length in
/// millipoints, a number, a colour or a flag. Lengths in em and percentages are resolved against
/// the formatting object they are read for.
/// </summary>
internal abstract partial class Property {
    internal PropertyKind _type;
    internal ReferenceTarget _percentRefersTo;

    /// <summary>
    /// Stores the number text and its unit without parsing it; reading it converts.
    /// </summary>
    public void @set(PropertyKind kind, String value) {
        this._type = kind;
        this.specified = value;
    }

    public String getString(FormattingObject container) {
        return specified;
    }

    public Boolean getBool() {
        return _boolean || (specified != null && specified.Equals(getBooleanTrue()));
    }

    /// <summary>
    /// Keywords such as "auto" read as 0; a fraction is cut off.
    /// </summary>
    public Int32 getInteger() {
        if (specified == null) {
            return 0;
        }
        if (_type == PropertyKind.Expression) {
            ExpressionToken result = new ExpressionParser().Evaluate(this, null, specified);
            return result == null ? 0 : (Int32)result.Value;
        }
        double value;
        if (double.TryParse(specified.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
            return (Int32)value;
        }
        return 0;
    }

    public ColorValue getColor(FormattingObject container) {
        if (_color == null && specified != null && specified.Length > 0) {
            _color = ColorFactory.FromName(specified);
        }
        return _color;
    }

    public float getPts(FormattingObject container) {
        return getMps(container) / 1000f;
    }

    /// <summary>
    /// The length in millipoints (1/1000 pt). Absolute units convert at 72 pt to the inch and 96
    /// px to the inch; em is the font size of the object the length is read for (of its parent for
    /// font-size itself); a percentage takes the base the property names.
    /// </summary>
    public Int32 getMps(FormattingObject container) {
        return toMps(_type, specified, container);
    }

    /// <summary>
    /// Converts a number of the given kind as if this property held it, so that percentages and em
    /// in an expression take this property's bases.
    /// </summary>
    internal Int32 toMps(PropertyKind kind, String specified, FormattingObject container) {
        if (specified == null || specified.Length == 0) {
            return 0;
        }
        switch ((int)kind) {
            case PropertyKind.Mps:
                return (Int32)parseNumber(specified);
            case PropertyKind.Point:
            case PropertyKind.Number:
            case PropertyKind.Real:
                return (Int32)Math.Round(parseNumber(specified) * 1000.0);
            case PropertyKind.Pixel:
                return (Int32)Math.Round(parseNumber(specified) * 750.0);
            case PropertyKind.Pica:
                return (Int32)Math.Round(parseNumber(specified) * 12000.0);
            case PropertyKind.Inch:
                return (Int32)Math.Round(parseNumber(specified) * 72000.0);
            case PropertyKind.Centimeter:
                return (Int32)Math.Round(parseNumber(specified) * 72000.0 / 2.54);
            case PropertyKind.Millimeter:
                return (Int32)Math.Round(parseNumber(specified) * 7200.0 / 2.54);
            case PropertyKind.Em:
                return (Int32)Math.Round(parseNumber(specified) * getFontSizeMps(getFontSizeBaseContainer(container)));
            case PropertyKind.Percentage:
                return (Int32)Math.Round(parseNumber(specified) * getPercentageBase(container) / 100.0);
            case PropertyKind.Expression:
                return (Int32)Math.Round(evaluate(container, specified));
        }
        double number;
        if (double.TryParse(specified.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
            return (Int32)Math.Round(number * 1000.0);
        }
        return 0;
    }

    /// <summary>
    /// The object whose font size an em length of this property is measured against.
    /// </summary>
    protected virtual FormattingObject getBaseContainer(FormattingObject container) {
        return container;
    }

    public virtual void dumpAttributes() {
        torbera.logging.Logger.getLogger().debug(getName() + "=" + specified);
    }

    private static double parseNumber(String s) {
        double value;
        if (double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
            return value;
        }
        torbera.logging.Logger.getLogger().warning("cannot read '" + s + "' as a number, using 0");
        return 0;
    }

    /// <summary>
    /// 12pt when there is no object to take the font size from.
    /// </summary>
    private static double getFontSizeMps(FormattingObject container) {
        if (container == null) {
            return 12000.0;
        }
        return container.getProperty(66).getMps(container);
    }

    /// <summary>
    /// A content size handed to getMps(container, contentSize) wins; then a baseline reference
    /// takes the line height and a font-size reference the font size; a property with its own
    /// percentage rule (getPercentageOf) uses it; otherwise reference 1 means the height and any
    /// other the width of the containing block.
    /// </summary>
    private double getPercentageBase(FormattingObject container) {
        if (contentSize != 0) {
            return contentSize;
        }
        if (_percentRefersTo == ReferenceTarget.Baseline && container != null) {
            return container.getProperty(111).getMps(container);
        }
        if (_percentRefersTo == ReferenceTarget.FontSize && container != null) {
            return container.getProperty(66).getMps(container);
        }
        PercentageValue percentage;
        if (GetType().GetMethod("getPercentageOf").DeclaringType != typeof(Property) || container == null) {
            percentage = getPercentageOf(container);
        } else if (_percentRefersTo == ReferenceTarget.Block) {
            percentage = getPercentageOfHeightOfParent(container);
        } else {
            // Length properties with no percentage rule of their own (width, indents, column
            // gap) take it of the containing block's width.
            percentage = getPercentageOfWidthOfParent(container);
        }
        if (percentage.measure == PercentageValue.FontSize) {
            return percentage.value * 1000.0;
        }
        return percentage.value;
    }

    /// <summary>
    /// An expression's result in millipoints; a plain number result counts as points.
    /// </summary>
    private double evaluate(FormattingObject container, String text) {
        ExpressionToken result = new ExpressionParser().Evaluate(this, container, text);
        if (result == null) {
            return 0;
        }
        if (result.ResultType == DataType.Number) {
            return result.Value * 1000.0;
        }
        return result.Value;
    }
}
}
