/*
 * Base of every property type: it holds the raw specified string with a PropertyKind in _type,
 * plus color and boolean slots. Subclasses override setSpecified to translate keywords and units,
 * then store text through this class or through set. The protected getPercentageOf helpers build a
 * PercentageValue from the font size (property 66) or from geometry of the container or its
 * parent. Shorthand precision levels are recorded so that callers can compare which assignment
 * came from a more precise source.
 */
using System;
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;
namespace xslfo.properties {
internal abstract partial class Property {
    /// <summary>
    /// Keyword tests such as isAuto compare against this exactly and case-sensitively.
    /// </summary>
    private String specified;
    private String secondarySpecified;
    private Int32 contentSize; //content size used when calculating MPS for our variable property
    protected ColorValue _color;
    protected Boolean _boolean;
    public Boolean _readonly;
    /// <summary>
    /// ValueWidth1 is the level that createdByShorthand treats as not coming from a shorthand.
    /// </summary>
    protected System.Int16 _createdByShorthandLevel = PropertyValueWidths.ValueWidth1;
    private static readonly RegexMatcher expressionMatcher = RegexFactory.CreateMatcher("[\\+\\-\\/\\*\\(\\)]|em|min|max|abs|round|floor|ceiling|%|label-end|body-start|from-table-column");
    public abstract String getName();
    /// <summary>
    /// Stores both values directly without running any setSpecified parsing.
    /// </summary>
    public Property(PropertyKind type, String specified) {
        this._type = type;
        this.specified = specified;
    }
    public void setReadOnly(Boolean b) {
        _readonly = b;
    }
    //following call whenever we set one of our percentages so that we can make sure min < opt < max
    public virtual void postSetSortingOfMinOptMax(PdfWriter rc, Property wasJustSet) {}
    /// <summary>
    /// rc is not stored; kind starts Unspecified and specified starts null, so every keyword test
    /// returns false until a value is set.
    /// </summary>
    public Property(PdfWriter rc) {
        this._type = PropertyKind.Unspecified;
    }
    public virtual System.Int16 getId() {
        return 0;
    }
    protected virtual String getBooleanTrue() {
        return "true";
    }
    public virtual void initialise(PdfWriter rc) {}
    /// <summary>
    /// Returns the previous target so that a caller can restore it.
    /// </summary>
    public ReferenceTarget setRefersTo(ReferenceTarget refe) {
        ReferenceTarget previous = this._percentRefersTo;
        this._percentRefersTo = refe;
        return previous;
    }
    /// <summary>
    /// Subclasses that accept percentages must override this, as HeightOrFontSizeProperty does.
    /// </summary>
    public virtual PercentageValue getPercentageOf(FormattingObject container) {
        throw new TORBERAException("property  '" + getName() + "' is set to '" + getSpecified() + "' but this property cannot be a percentage ");
    }
    public virtual Property @get(Int32 Id) {
        throw new BadPropertyAccessException(this.GetType());
    }
    /// <summary>
    /// Changes the kind to Color but leaves the specified string as it is.
    /// </summary>
    public void setColor(ColorValue color) {
        this._type = PropertyKind.Color;
        this._color = color;
    }
    public Boolean isAuto() {
        return "auto".Equals(specified);
    }
    public Boolean isInherit() {
        return "inherit".Equals(specified);
    }
    public Boolean isNormal() {
        return "normal".Equals(specified);
    }
    public Boolean isNone() {
        return "none".Equals(specified);
    }
    protected String getSpecified() {
        return specified;
    }
    protected virtual Boolean propertyCanBeDependent() {
        return false;
    }
    /// <summary>
    /// Stores the text only, leaving the kind unchanged; subclasses parse first and then call this
    /// or set.
    /// </summary>
    public virtual void setSpecified(PdfWriter rc, String s) {
        specified = s;
    }
    public Boolean isReadOnly() {
        return _readonly;
    }
    /// <summary>
    /// Non-virtual, so it skips every subclass parsing override.
    /// </summary>
    public void setSpecifiedInBaseOnly(String s) {//really only for color, because we want to initialise and freeze at the start of the job in toFormattingObject()
        specified = s;
    }
    /// <summary>
    /// The kind becomes Mps and the number is stored as decimal text, e.g. 12000 becomes "12000".
    /// </summary>
    public void setMps(Int32 mps) {
        this._type = PropertyKind.Mps;
        specified = System.Convert.ToString(mps);
    }
    private void warnWrongType(String methodName) {
        Logger.getLogger().warning("Called " + methodName + "() on wrong type of attribute '" + (this.GetType()).Name + "'");
    }
    /// <summary>
    /// The narrowing cast keeps only the low 16 bits in an unchecked context, e.g. 70000 becomes
    /// 4464.
    /// </summary>
    public System.Int16 getShort() {
        Int32 value = getInteger();
        return (System.Int16) value;
    }
    /// <summary>
    /// contentSize stays on the instance after this call, so later calls to getMps(container) see
    /// it too.
    /// </summary>
    public Int32 getMps(FormattingObject container, Int32 contentSize) {
        this.contentSize = contentSize;
        return getMps(container);
    }
    /// <summary>
    /// For a font-size property this climbs past every ancestor whose property 66 is this same
    /// instance, compared by reference, and returns the first ancestor holding a different one, or
    /// null. Every other property uses getBaseContainer.
    /// </summary>
    private FormattingObject getFontSizeBaseContainer(FormattingObject container) {
        if (this is FontSizeProperty) {
            FormattingObject ancestor = null;
            if (container != null) {
                ancestor = container.getParent();
                if (ancestor != null) {
                    Property fontSize = ancestor.getProperty(66);
                    while (this == fontSize && ancestor != null) {
                        ancestor = ancestor.getParent();
                        if (ancestor != null) {
                            fontSize = ancestor.getProperty(66);
                        }
                    }
                }
            }
            return ancestor;
        } else {
           return this.getBaseContainer(container);
        }
    }
    /// <summary>
    /// Needs more than two characters ending in "pt": "12pt" becomes Point with "12"; "pt", null or
    /// "12mm" only log a warning and change nothing.
    /// </summary>
    public void setPts(String s) {
        if (s != null && s.Length > 2 && s.EndsWith("pt")) {
            this._type = PropertyKind.Point;
            specified = s.Substring(0, (s.Length) - ("pt".Length));
        } else {
            Logger.getLogger().warning("Cannot set attribute '" + getName() + "' to a value which is not in points '" + s + "'");
        }
    }
    /// <summary>
    /// container must not be null; getPts receives the child container, not the parent, and with no
    /// parent the value stays at its default.
    /// </summary>
    protected PercentageValue getPercentageOfFontSizeOfParent(FormattingObject container) {
        PercentageValue percentage = new PercentageValue();
        percentage.measure = PercentageValue.FontSize;//Other/FONT_SIZE
        FormattingObject parent = container.getParent();
        if (parent != null) {
           percentage.value = parent.getProperty(66).getPts(container);
        }
        return percentage;
    }
    /// <summary>
    /// A null container is allowed and leaves the value at its default.
    /// </summary>
    protected PercentageValue getPercentageOfFontSizeOfThis(FormattingObject container) {
        PercentageValue percentage = new PercentageValue();
        percentage.measure = PercentageValue.FontSize;//Other/FONT_SIZE
        if (container != null) {
            percentage.value = container.getProperty(66).getPts(container);
        }
        return percentage;
    }
    protected PercentageValue getPercentageOfHeightOfThis(FormattingObject container) {
        PercentageValue percentage = new PercentageValue();
        percentage.measure = PercentageValue.Geometry;//Geometry/HEIGHT
        if (container != null) {
            percentage.value = container.blockSize;
        }
        return percentage;
    }
    /// <summary>
    /// container must not be null; with no parent the value stays at its default.
    /// </summary>
    protected PercentageValue getPercentageOfHeightOfParent(FormattingObject container) {
        FormattingObject parent = container.getParent();
        PercentageValue percentage = new PercentageValue();
        percentage.measure = PercentageValue.Geometry; //Geometry/HEIGHT
        if (parent != null) {
            percentage.value = parent.blockSize;
        }
        return percentage;
    }
    protected PercentageValue getPercentageOfWidthOfParent(FormattingObject container) {
        FormattingObject parent = container.getParent();
        // Skips one ContainerWrapper level, so the value comes from the grandparent's startOffset.
        if (parent is ContainerWrapper) {
            parent = parent.getParent(); //skip backing for box rendering
        }
        PercentageValue percentage = new PercentageValue();
        percentage.measure = PercentageValue.Geometry;//Geometry/WIDTH
        if (parent != null) {
            percentage.value = parent.startOffset;
        }
        return percentage;
    }
    /// <summary>
    /// Only logs a message; the caller must still store the replacement itself, as LengthProperty
    /// does.
    /// </summary>
    protected void warnBadAttribute(String value, String replacement) {
        Logger.getLogger().warning("cannot set attribute '" + getName() + "' to value " + "'" + value + "', possibly attribute needs units, using value '" + replacement + "'");
    }
    /// <summary>
    /// Copies only the kind and the specified text; color, boolean, read-only flag and shorthand
    /// level are not copied.
    /// </summary>
    public void setFrom(Property rhs) {
        this._type = rhs._type;
        this.specified = rhs.specified;
    }
    public void setCreatedByShorthandLevel(System.Int16 creatorPrecisionLevel) {
        _createdByShorthandLevel = creatorPrecisionLevel;
    }
    public System.Int16 createdByShorthandLevel() {
        return _createdByShorthandLevel;
    }
    /// <summary>
    /// Strictly lower: levels 1 and 2 give true, while equal levels give false.
    /// </summary>
    public Boolean createdByLowerPrecisionLevel(System.Int16 otherLevel) {
        if (_createdByShorthandLevel < otherLevel) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Any level other than ValueWidth1 counts as coming from a shorthand.
    /// </summary>
    public Boolean createdByShorthand() {
        return !(_createdByShorthandLevel == PropertyValueWidths.ValueWidth1);
    }
}
}
