/*
 * Defines one small class per named formatting property, tying a hyphenated property name to a
 * fixed short numeric id and, for most classes, to a textual default. Each class returns its name
 * from a static method, so callers can get it without an instance, and from the instance method
 * getName, which calls that static method so the two cannot differ. Where a class overrides
 * initialise, it passes setSpecified the same literal that its defaultValue constant holds, so the
 * static DefaultValue and the value set at initialisation agree. Parsing and storage of values
 * belong to the base classes these types extend. The constructors only forward the PdfWriter, plus
 * an extra integer for a few length types.
 */
using xslfo.properties;

/// <summary>
/// Derives directly from Property and starts with "before". Its id 201 opens a run of consecutive
/// ids, 201 to 230, that continues without a gap down to ZIndexProperty.
/// </summary>
class CaptionSideProperty : Property { // caption_side
  const string name = "caption-side";
  const short id = 201;
  const string defaultValue = "before";
  /// <summary>
  /// Static, so a name can be looked up from the type alone. Because const members are implicitly
  /// static, this method can return the constant without any instance state.
  /// </summary>
  public static string PropertyName() { return name; }
  /// <summary>
  /// The PdfWriter argument is ignored and the constant is returned as is. The parameter gives this
  /// method the same signature as every other DefaultValue in the file.
  /// </summary>
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  /// <summary>
  /// Returns the short constant; values in this file run from 201 to 304, well within the range of
  /// short.
  /// </summary>
  public override short getId() { return id; }
  /// <summary>
  /// This literal repeats defaultValue. If one is edited without the other, DefaultValue reports a
  /// value different from the one initialise actually sets.
  /// </summary>
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "before"); }
  public override string getName() { return PropertyName(); }
  public CaptionSideProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Declares neither a default constant nor an initialise override, so its starting state is
/// whatever IdentifierProperty's own initialise leaves. It also declares no DefaultValue method of
/// its own.
/// </summary>
class ColumnNumberProperty : IdentifierProperty { // column_number
  const string name = "column-number";
  const short id = 202;
  public static string PropertyName() { return name; }
  public override short getId() { return id; }
  public override string getName() { return PropertyName(); }
  public ColumnNumberProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Has no default constant and no initialise override. It is the only LengthProperty subclass here
/// whose constructor passes a second argument.
/// </summary>
class ColumnWidthProperty : LengthProperty { // column_width
  const string name = "column-width";
  const short id = 203;
  public static string PropertyName() { return name; }
  public override short getId() { return id; }
  public override string getName() { return PropertyName(); }
  /// <summary>
  /// Passes 0 as a second argument to LengthProperty, whereas SpaceMinimumProperty,
  /// SpaceMaximumProperty and SpaceOptimumProperty use the single-argument base constructor.
  /// </summary>
  public ColumnWidthProperty(PdfWriter pritalia) : base(pritalia, 0) {}
}
/// <summary>
/// A plain Property that starts with the keyword "show"; id 204 sits between the column properties
/// and the row-boundary keywords.
/// </summary>
class EmptyCellsProperty : Property { // empty_cells
  const string name = "empty-cells";
  const short id = 204;
  const string defaultValue = "show";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "show"); }
  public override string getName() { return PropertyName(); }
  public EmptyCellsProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A KeywordProperty that starts at "false". It does not override getBooleanTrue, so the true-side
/// keyword comes from KeywordProperty unchanged, unlike SpaceRetainProperty further down.
/// </summary>
class EndsRowProperty : KeywordProperty { // ends_row
  const string name = "ends-row";
  const short id = 205;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public EndsRowProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// An IdentifierProperty whose default "1" is stored as text; any numeric reading of it is left to
/// the base class.
/// </summary>
class NumberColumnsRepeatedProperty : IdentifierProperty { // number_columns_repeated
  const string name = "number-columns-repeated";
  const short id = 206;
  const string defaultValue = "1";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "1"); }
  public override string getName() { return PropertyName(); }
  public NumberColumnsRepeatedProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Shares the default "1" with NumberColumnsRepeatedProperty and NumberRowsSpannedProperty. Its id
/// 207 and the rows-spanned id 209 are not adjacent because StartsRowProperty takes 208.
/// </summary>
class NumberColumnsSpannedProperty : IdentifierProperty { // number_columns_spanned
  const string name = "number-columns-spanned";
  const short id = 207;
  const string defaultValue = "1";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "1"); }
  public override string getName() { return PropertyName(); }
  public NumberColumnsSpannedProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Pairs with EndsRowProperty at id 205; both are KeywordProperty types starting at "false" and
/// neither overrides getBooleanTrue.
/// </summary>
class StartsRowProperty : KeywordProperty { // starts_row
  const string name = "starts-row";
  const short id = 208;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public StartsRowProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as the column-spanning class above: IdentifierProperty, text default "1", id 209
/// placed after StartsRowProperty.
/// </summary>
class NumberRowsSpannedProperty : IdentifierProperty { // number_rows_spanned
  const string name = "number-rows-spanned";
  const short id = 209;
  const string defaultValue = "1";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "1"); }
  public override string getName() { return PropertyName(); }
  public NumberRowsSpannedProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A plain Property starting at "auto"; GlyphOrientationVerticalProperty, ContentTypeProperty and
/// ZIndexProperty also use "auto" as their text default.
/// </summary>
class TableLayoutProperty : Property { // table_layout
  const string name = "table-layout";
  const short id = 210;
  const string defaultValue = "auto";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "auto"); }
  public override string getName() { return PropertyName(); }
  public TableLayoutProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A KeywordProperty starting at "false"; its header counterpart follows with the next id, 212.
/// </summary>
class TableOmitFooterAtBreakProperty : KeywordProperty { // table_omit_footer_at_break
  const string name = "table-omit-footer-at-break";
  const short id = 211;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public TableOmitFooterAtBreakProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Mirrors the footer class exactly except for name and id, so changes to one usually need
/// repeating in the other.
/// </summary>
class TableOmitHeaderAtBreakProperty : KeywordProperty { // table_omit_header_at_break
  const string name = "table-omit-header-at-break";
  const short id = 212;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public TableOmitHeaderAtBreakProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A plain Property starting at "ltr"; any validation of the keyword is left to Property.
/// </summary>
class DirectionProperty : Property { // direction
  const string name = "direction";
  const short id = 213;
  const string defaultValue = "ltr";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "ltr"); }
  public override string getName() { return PropertyName(); }
  public DirectionProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// The default "0deg" is a number with a unit suffix, but it is handed to setSpecified as a string
/// like every other default. Any angle parsing is left to the Property base class.
/// </summary>
class GlyphOrientationHorizontalProperty : Property { // glyph_orientation_horizontal
  const string name = "glyph-orientation-horizontal";
  const short id = 214;
  const string defaultValue = "0deg";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0deg"); }
  public override string getName() { return PropertyName(); }
  public GlyphOrientationHorizontalProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Unlike its horizontal counterpart, which starts at "0deg", this one starts at the keyword
/// "auto", although both derive from plain Property.
/// </summary>
class GlyphOrientationVerticalProperty : Property { // glyph_orientation_vertical
  const string name = "glyph-orientation-vertical";
  const short id = 215;
  const string defaultValue = "auto";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "auto"); }
  public override string getName() { return PropertyName(); }
  public GlyphOrientationVerticalProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A RelativeLengthProperty whose default is the keyword "use-font-metrics" rather than a length,
/// so the base class must accept a non-numeric initial value for this type.
/// </summary>
class TextAltitudeProperty : RelativeLengthProperty { // text_altitude
  const string name = "text-altitude";
  const short id = 216;
  const string defaultValue = "use-font-metrics";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "use-font-metrics"); }
  public override string getName() { return PropertyName(); }
  /// <summary>
  /// Passes 2 as the second constructor argument, the same as TextDepthProperty.
  /// ProvisionalLabelSeparationProperty passes 0, ProvisionalDistanceBetweenStartsProperty passes
  /// 1, and the bsep and ibex length classes use the one-argument form.
  /// </summary>
  public TextAltitudeProperty(PdfWriter pritalia) : base(pritalia, 2) {}
}
/// <summary>
/// Identical to TextAltitudeProperty apart from name and id: same base, same keyword default, same
/// constructor integer.
/// </summary>
class TextDepthProperty : RelativeLengthProperty { // text_depth
  const string name = "text-depth";
  const short id = 217;
  const string defaultValue = "use-font-metrics";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "use-font-metrics"); }
  public override string getName() { return PropertyName(); }
  public TextDepthProperty(PdfWriter pritalia) : base(pritalia, 2) {}
}
/// <summary>
/// A plain Property starting at "normal"; id 218 follows the text-metric properties.
/// </summary>
class UnicodeBidiProperty : Property { // unicode_bidi
  const string name = "unicode-bidi";
  const short id = 218;
  const string defaultValue = "normal";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "normal"); }
  public override string getName() { return PropertyName(); }
  public UnicodeBidiProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A plain Property starting at "lr-tb". The default is set as one hyphenated token and is not
/// split into parts here.
/// </summary>
class WritingModeProperty : Property { // writing_mode
  const string name = "writing-mode";
  const short id = 219;
  const string defaultValue = "lr-tb";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "lr-tb"); }
  public override string getName() { return PropertyName(); }
  public WritingModeProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A plain Property starting at "auto", id 220.
/// </summary>
class ContentTypeProperty : Property { // content_type
  const string name = "content-type";
  const short id = 220;
  const string defaultValue = "auto";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "auto"); }
  public override string getName() { return PropertyName(); }
  public ContentTypeProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Inside this class the constant named id is the numeric id 221, and the property name string is
/// also "id". The default "#id" is a literal beginning with a hash sign and is passed to
/// setSpecified unchanged.
/// </summary>
class IdProperty : Property { // id
  const string name = "id";
  const short id = 221;
  const string defaultValue = "#id";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "#id"); }
  public override string getName() { return PropertyName(); }
  public IdProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Follows the same pattern as IdProperty, with the hash-prefixed literal "#indexkey" as its
/// default and id 222.
/// </summary>
class IndexKeyProperty : Property { // index_key
  const string name = "index-key";
  const short id = 222;
  const string defaultValue = "#indexkey";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "#indexkey"); }
  public override string getName() { return PropertyName(); }
  public IndexKeyProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same pattern again, with "#refindexkey" and id 223, directly after IndexKeyProperty.
/// </summary>
class RefIndexKeyProperty : Property { // ref_index_key
  const string name = "ref-index-key";
  const short id = 223;
  const string defaultValue = "#refindexkey";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "#refindexkey"); }
  public override string getName() { return PropertyName(); }
  public RefIndexKeyProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A RelativeLengthProperty starting at "6.0pt", with the unit written out in the literal.
/// </summary>
class ProvisionalLabelSeparationProperty : RelativeLengthProperty { // provisional_label_separation
  const string name = "provisional-label-separation";
  const short id = 224;
  const string defaultValue = "6.0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "6.0pt"); }
  public override string getName() { return PropertyName(); }
  /// <summary>
  /// Passes 0 as the extra constructor argument, while the class just below passes 1.
  /// </summary>
  public ProvisionalLabelSeparationProperty(PdfWriter pritalia) : base(pritalia, 0) {}
}
/// <summary>
/// A RelativeLengthProperty starting at "24.0pt", id 225.
/// </summary>
class ProvisionalDistanceBetweenStartsProperty : RelativeLengthProperty { // provisional_distance_between_starts
  const string name = "provisional-distance-between-starts";
  const short id = 225;
  const string defaultValue = "24.0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "24.0pt"); }
  public override string getName() { return PropertyName(); }
  /// <summary>
  /// Passes 1 as the extra constructor argument; it is the only class in the file that passes that
  /// value.
  /// </summary>
  public ProvisionalDistanceBetweenStartsProperty(PdfWriter pritalia) : base(pritalia, 1) {}
}
/// <summary>
/// Declares no default and no initialise override, like ColumnNumberProperty and SrcProperty, so
/// its initial state comes entirely from Property.
/// </summary>
class RefIdProperty : Property { // ref_id
  const string name = "ref-id";
  const short id = 226;
  public static string PropertyName() { return name; }
  public override short getId() { return id; }
  public override string getName() { return PropertyName(); }
  public RefIdProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// The only KeywordProperty in the file whose default is "true". Every other keyword class starts
/// at "false" or "discard".
/// </summary>
class ScoreSpacesProperty : KeywordProperty { // score_spaces
  const string name = "score-spaces";
  const short id = 227;
  const string defaultValue = "true";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "true"); }
  public override string getName() { return PropertyName(); }
  public ScoreSpacesProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Like RefIdProperty, this class declares no default and no initialise override; id 228.
/// </summary>
class SrcProperty : Property { // src
  const string name = "src";
  const short id = 228;
  public static string PropertyName() { return name; }
  public override short getId() { return id; }
  public override string getName() { return PropertyName(); }
  public SrcProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A plain Property starting at "visible", id 229.
/// </summary>
class VisibilityProperty : Property { // visibility
  const string name = "visibility";
  const short id = 229;
  const string defaultValue = "visible";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "visible"); }
  public override string getName() { return PropertyName(); }
  public VisibilityProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A FlagProperty starting at "auto". Its id 230 ends the consecutive run, and the next id in the
/// file is 253.
/// </summary>
class ZIndexProperty : FlagProperty { // z_index
  const string name = "z-index";
  const short id = 230;
  const string defaultValue = "auto";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "auto"); }
  public override string getName() { return PropertyName(); }
  public ZIndexProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A LengthProperty starting at "0pt" and built with the one-argument base constructor. Ids 253 to
/// 255 cover the minimum, maximum and optimum classes in that order.
/// </summary>
class SpaceMinimumProperty : LengthProperty { // space_minimum
  const string name = "space-minimum";
  const short id = 253;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public SpaceMinimumProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same default and constructor as SpaceMinimumProperty; only the name and the id, 254, differ.
/// </summary>
class SpaceMaximumProperty : LengthProperty { // space_maximum
  const string name = "space-maximum";
  const short id = 254;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public SpaceMaximumProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Completes the min/max/opt trio with id 255, all three starting at "0pt".
/// </summary>
class SpaceOptimumProperty : LengthProperty { // space_optimum
  const string name = "space-optimum";
  const short id = 255;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public SpaceOptimumProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A KeywordProperty starting at "discard", id 256.
/// </summary>
class SpaceRetainProperty : KeywordProperty { // space_retain
  const string name = "space-retain";
  const short id = 256;
  const string defaultValue = "discard";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  /// <summary>
  /// Replaces the keyword KeywordProperty obtains through getBooleanTrue with "retain". The initial
  /// value "discard" is therefore the other of the two keywords, not this one.
  /// </summary>
  protected override string getBooleanTrue() { return "retain"; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "discard"); }
  public override string getName() { return PropertyName(); }
  public SpaceRetainProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Derives from ForceProperty and starts at the text "0", id 257.
/// </summary>
class SpacePrecedenceProperty : ForceProperty { // space_precedence
  const string name = "space-precedence";
  const short id = 257;
  const string defaultValue = "0";
  /// <summary>
  /// Returns the property name under the name IsForced. The new modifier hides an inherited static
  /// member with the same name. This class declares no PropertyName, so getName reaches
  /// "space-precedence" only through this method.
  /// </summary>
  public static new string IsForced() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0"); }
  /// <summary>
  /// Routes through IsForced instead of PropertyName, so the name returned still matches the name
  /// constant.
  /// </summary>
  public override string getName() { return IsForced(); }
  public SpacePrecedenceProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Matches SpaceRetainProperty in base, default "discard" and its "retain" override of
/// getBooleanTrue; only the name and the id, 258, differ.
/// </summary>
class LengthConditionalConditionalityProperty : KeywordProperty { // length_conditional_conditionality
  const string name = "length-conditional-conditionality";
  const short id = 258;
  const string defaultValue = "discard";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  /// <summary>
  /// The same override as in SpaceRetainProperty; keep the two in step if the true keyword changes.
  /// </summary>
  protected override string getBooleanTrue() { return "retain"; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "discard"); }
  public override string getName() { return PropertyName(); }
  public LengthConditionalConditionalityProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A LengthOrAutoProperty starting at "0pt", id 259.
/// </summary>
class InlineProgressionDirectionProperty : LengthOrAutoProperty { // inline_progression_direction
  const string name = "inline-progression-direction";
  const short id = 259;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public InlineProgressionDirectionProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the inline class above but with id 260. No class in this file uses 261; the next id is
/// 262.
/// </summary>
class BlockProgressionDirectionProperty : LengthOrAutoProperty { // block_progression_direction
  const string name = "block-progression-direction";
  const short id = 260;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public BlockProgressionDirectionProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Begins six consecutive Property classes, ids 262 to 267. In each, the default constant and the
/// initialise literal are the same literal.
/// </summary>
class SubjectProperty : Property { // subject
  const string name = "subject";
  const short id = 262;
  const string defaultValue = "";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, ""); }
  public override string getName() { return PropertyName(); }
  public SubjectProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as SubjectProperty, id 263.
/// </summary>
class AuthorProperty : Property { // author
  const string name = "author";
  const short id = 263;
  const string defaultValue = "";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, ""); }
  public override string getName() { return PropertyName(); }
  public AuthorProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as SubjectProperty, id 264.
/// </summary>
class KeywordsProperty : Property { // keywords
  const string name = "keywords";
  const short id = 264;
  const string defaultValue = "";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, ""); }
  public override string getName() { return PropertyName(); }
  public KeywordsProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as SubjectProperty, id 265.
/// </summary>
class TitleProperty : Property { // title
  const string name = "title";
  const short id = 265;
  const string defaultValue = "";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, ""); }
  public override string getName() { return PropertyName(); }
  public TitleProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as SubjectProperty, id 266.
/// </summary>
class CreatorProperty : Property { // creator
  const string name = "creator";
  const short id = 266;
  const string defaultValue = "";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, ""); }
  public override string getName() { return PropertyName(); }
  public CreatorProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Last of the six, id 267. It derives from plain Property like the others.
/// </summary>
class PageModeProperty : Property { // page_mode
  const string name = "page-mode";
  const short id = 267;
  const string defaultValue = "";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, ""); }
  public override string getName() { return PropertyName(); }
  public PageModeProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A FlagProperty whose default "300" is a number held as text and passed to setSpecified as a
/// string.
/// </summary>
class DpiProperty : FlagProperty { // dpi
  const string name = "dpi";
  const short id = 268;
  const string defaultValue = "300";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "300"); }
  public override string getName() { return PropertyName(); }
  public DpiProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A KeywordProperty starting at "false", id 269; it keeps the inherited getBooleanTrue.
/// </summary>
class OpenProperty : KeywordProperty { // open
  const string name = "open";
  const short id = 269;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public OpenProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as OpenProperty, with id 270.
/// </summary>
class KernProperty : KeywordProperty { // kern
  const string name = "kern";
  const short id = 270;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public KernProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Begins four counter classes with ids 271 to 274. Three derive from plain Property and the last
/// from FlagProperty, and all four start at the text "false".
/// </summary>
class CounterNameProperty : Property { // counter_name
  const string name = "counter-name";
  const short id = 271;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public CounterNameProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as CounterNameProperty apart from name and id, 272.
/// </summary>
class CounterPostIncrementProperty : Property { // counter_post_increment
  const string name = "counter-post-increment";
  const short id = 272;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public CounterPostIncrementProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as CounterNameProperty apart from name and id, 273.
/// </summary>
class CounterPreIncrementProperty : Property { // counter_pre_increment
  const string name = "counter-pre-increment";
  const short id = 273;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public CounterPreIncrementProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Differs from the other counter classes only in its base, FlagProperty; the default is still
/// "false".
/// </summary>
class CounterInitialValueProperty : FlagProperty { // counter_initial_value
  const string name = "counter-initial-value";
  const short id = 274;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public CounterInitialValueProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// An AutoLengthProperty starting at "0pt". Its id 286 follows a gap after 274, so ids 275 to 285
/// do not appear in this file.
/// </summary>
class RangeMinimumProperty : AutoLengthProperty { // range_minimum
  const string name = "range-minimum";
  const short id = 286;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public RangeMinimumProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same shape as RangeMinimumProperty, id 287.
/// </summary>
class RangeMaximumProperty : AutoLengthProperty { // range_maximum
  const string name = "range-maximum";
  const short id = 287;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public RangeMaximumProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Completes the range trio with id 288.
/// </summary>
class RangeOptimumProperty : AutoLengthProperty { // range_optimum
  const string name = "range-optimum";
  const short id = 288;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public RangeOptimumProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A RelativeLengthProperty built with the one-argument constructor, unlike the text-metric and
/// provisional classes, which pass an integer.
/// </summary>
class BsepBlockProgressionDirectionProperty : RelativeLengthProperty { // bsep_block_progression_direction
  const string name = "bsep-block-progression-direction";
  const short id = 289;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public BsepBlockProgressionDirectionProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the block-direction class above, with id 290.
/// </summary>
class BsepInlineProgressionDirectionProperty : RelativeLengthProperty { // bsep_inline_progression_direction
  const string name = "bsep-inline-progression-direction";
  const short id = 290;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public BsepInlineProgressionDirectionProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Its name uses a hyphen after "ibex", while the bleed, trim and overprint names below use a
/// colon. Any lookup by name has to match each form exactly.
/// </summary>
class IbexWarningOnOverflowProperty : Property { // ibex_warning_on_overflow
  const string name = "ibex-warning-on-overflow";
  const short id = 291;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public IbexWarningOnOverflowProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Begins four RelativeLengthProperty classes, ids 292 to 295, named with the "ibex:" prefix and
/// starting at "0pt". The order is top, left, bottom, right.
/// </summary>
class IbexBleedTopWidthProperty : RelativeLengthProperty { // ibex_bleed_top_width
  const string name = "ibex:bleed-top-width";
  const short id = 292;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexBleedTopWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the top class, id 293.
/// </summary>
class IbexBleedLeftWidthProperty : RelativeLengthProperty { // ibex_bleed_left_width
  const string name = "ibex:bleed-left-width";
  const short id = 293;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexBleedLeftWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the top class, id 294.
/// </summary>
class IbexBleedBottomWidthProperty : RelativeLengthProperty { // ibex_bleed_bottom_width
  const string name = "ibex:bleed-bottom-width";
  const short id = 294;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexBleedBottomWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Last of the bleed classes, id 295.
/// </summary>
class IbexBleedRightWidthProperty : RelativeLengthProperty { // ibex_bleed_right_width
  const string name = "ibex:bleed-right-width";
  const short id = 295;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexBleedRightWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Begins the trim classes, ids 297 to 300, in the same top, left, bottom, right order as the bleed
/// classes. No class in this file uses 296.
/// </summary>
class IbexTrimTopWidthProperty : RelativeLengthProperty { // ibex_trim_top_width
  const string name = "ibex:trim-top-width";
  const short id = 297;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexTrimTopWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the top trim class, id 298.
/// </summary>
class IbexTrimLeftWidthProperty : RelativeLengthProperty { // ibex_trim_left_width
  const string name = "ibex:trim-left-width";
  const short id = 298;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexTrimLeftWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the top trim class, id 299.
/// </summary>
class IbexTrimBottomWidthProperty : RelativeLengthProperty { // ibex_trim_bottom_width
  const string name = "ibex:trim-bottom-width";
  const short id = 299;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexTrimBottomWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Last of the trim classes, id 300.
/// </summary>
class IbexTrimRightWidthProperty : RelativeLengthProperty { // ibex_trim_right_width
  const string name = "ibex:trim-right-width";
  const short id = 300;
  const string defaultValue = "0pt";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "0pt"); }
  public override string getName() { return PropertyName(); }
  public IbexTrimRightWidthProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// A plain Property starting at "false", id 302; no class here takes 301.
/// </summary>
class IbexOverprintStrokingProperty : Property { // ibex_overprint_stroking
  const string name = "ibex:overprint-stroking";
  const short id = 302;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public IbexOverprintStrokingProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Same as the stroking class, with id 303.
/// </summary>
class IbexOverprintNonstrokingProperty : Property { // ibex_overprint_nonstroking
  const string name = "ibex:overprint-nonstroking";
  const short id = 303;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public IbexOverprintNonstrokingProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Ends the overprint group with id 304. It uses FlagProperty as its base rather than plain
/// Property, with the same "false" default.
/// </summary>
class IbexOverprintModeProperty : FlagProperty { // ibex_overprint_mode
  const string name = "ibex:overprint-mode";
  const short id = 304;
  const string defaultValue = "false";
  public static string PropertyName() { return name; }
  public static string DefaultValue(PdfWriter pritalia) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter pritalia) { setSpecified(pritalia, "false"); }
  public override string getName() { return PropertyName(); }
  public IbexOverprintModeProperty(PdfWriter pritalia) : base(pritalia) {}
}
/// <summary>
/// Has no base class other than object, no fields and no methods; its only member is the
/// parameterless constructor.
/// </summary>
class EmptyPropertyHolder {
  public EmptyPropertyHolder() {}
}
