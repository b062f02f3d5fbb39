/*
 * Supplies font metrics for text layout. A shared abstract base stores ascender, descender,
 * line-decoration and sub/superscript values through setter methods. A middle layer adds a 256 by
 * 256 kerning table for characters below 0x100, and a built-in layer fixes the decoration metrics
 * and reports no source file and no Unicode support. Four Courier variants each fill a static
 * 256-entry width table once in a static constructor, return fixed ascender and descender values,
 * and scale a table width by the requested size. Construction runs from base to derived: the
 * kerning table is allocated, then the decoration metrics are set, then the unique name is
 * assigned.
 */
using torbera.logging;

/// <summary>
/// Every field starts at zero, false or null except ascender, which starts at -1 so that reading it
/// before SetAscender triggers the severe log in getAscender. Subclasses supply widths, kerning,
/// names and the Unicode answer.
/// </summary>
internal abstract class FontMetrics : IFont, IFontMetrics
{
    // Fields
    private int descender;
    /// <summary>
    /// Underline position and thickness are written together only by SetUnderlineMetrics; for
    /// built-in fonts they become -105 and 73.
    /// </summary>
    private int underlinePosition;
    private int underlineThickness;
    /// <summary>
    /// Only a thickness is stored for overlines; this class has no overline position field.
    /// </summary>
    private int overlineThickness;
    /// <summary>
    /// StrikeoutSize and StrikeoutPosition are public, so they can be read or overwritten directly
    /// as well as through getStrikeoutSize, getStrikeoutPosition and SetStrikeoutMetrics.
    /// </summary>
    public int StrikeoutSize;
    public int StrikeoutPosition;
    /// <summary>
    /// Writing these public offsets directly leaves subSuperscriptImplemented false; only
    /// SetSubSuperscriptOffsets sets that flag.
    /// </summary>
    public int SubscriptOffset;
    public int SuperscriptOffset;
    /// <summary>
    /// Starts false and changes only through setWritten; this class reads it only to return it from
    /// getWritten.
    /// </summary>
    private bool written;
    private bool subSuperscriptImplemented;
    /// <summary>
    /// Null until setUniqueName runs. Each Courier constructor assigns a four-letter name, and two
    /// of them, CoBo and CoBO, differ only in letter case.
    /// </summary>
    private string uniqueName;
    /// <summary>
    /// The value -1 marks an ascender that was never set; getAscender logs a severe message for it
    /// because its test is &lt;= 0.
    /// </summary>
    private int ascender = -1;

    // Methods
    protected FontMetrics()
    {
    }

    /// <summary>
    /// Returns a width already scaled by size; the Courier implementations multiply a per-character
    /// table entry by size and truncate to int.
    /// </summary>
    public abstract int getWidthOf(char ch, float size);

    /// <summary>
    /// Returns the horizontal kerning adjustment for the ordered pair c1 then c2; KerningFontBase
    /// answers it from its table.
    /// </summary>
    public abstract int getKerningX(char c1, char c2);

    /// <summary>
    /// Name reported as the base font; the Courier variants return strings such as Courier-Bold.
    /// </summary>
    public abstract string getBaseFont();

    /// <summary>
    /// BuiltInFont answers false for every built-in font.
    /// </summary>
    public abstract bool isUnicode();

    /// <summary>
    /// May return null, and BuiltInFont always does, so callers must handle a font without a source
    /// file.
    /// </summary>
    public abstract string getSourceFileName();

    /// <summary>
    /// BuiltInFont implements this as a no-op, so for the Courier fonts getWindowsName keeps
    /// returning its fixed string whatever was passed here.
    /// </summary>
    public abstract void setWindowsName(string name);

    public abstract string getWindowsName();

    /// <summary>
    /// Overwrites any earlier name without checks; null is accepted and later returned as is.
    /// </summary>
    public void setUniqueName(string name)
    {
        this.uniqueName = name;
    }

    public string getUniqueName()
    {
        return this.uniqueName;
    }

    /// <summary>
    /// Returns whatever the last setWritten call stored, false by default.
    /// </summary>
    public bool getWritten()
    {
        return this.written;
    }

    public void setWritten(bool written)
    {
        this.written = written;
    }

    /// <summary>
    /// Logs a severe message whenever the stored value is zero or negative, including the initial
    /// -1, yet still returns that value unchanged, so a caller can receive -1. The Courier classes
    /// override this with a fixed static value, so this check does not run for them.
    /// </summary>
    public virtual int getAscender()
    {
        if (this.ascender <= 0)
        {
            global::torbera.logging.Logger.getLogger().severe("font ascender is 0");
        }
        return this.ascender;
    }

    /// <summary>
    /// Logs only when the new value is exactly 0. A negative value is stored without a message here
    /// but is logged on every later getAscender call.
    /// </summary>
    public void SetAscender(int a)
    {
        this.ascender = a;
        if (this.ascender == 0)
        {
            global::torbera.logging.Logger.getLogger().severe("font ascender is 0");
        }
    }

    /// <summary>
    /// The first argument is the position and the second the thickness; BuiltInFont passes (-105,
    /// 73), so underlinePosition is -105 and underlineThickness is 73.
    /// </summary>
    public void SetUnderlineMetrics(int a, int b)
    {
        this.underlinePosition = a;
        this.underlineThickness = b;
    }

    /// <summary>
    /// BuiltInFont sets this to 73, the same as its underline thickness.
    /// </summary>
    public void SetOverlineThickness(int a)
    {
        this.overlineThickness = a;
    }

    public int getUnderlineThickness()
    {
        return this.underlineThickness;
    }

    public int getUnderlinePosition()
    {
        return this.underlinePosition;
    }

    public int getOverlineThickness()
    {
        return this.overlineThickness;
    }

    public int getStrikeoutSize()
    {
        return this.StrikeoutSize;
    }

    public int getStrikeoutPosition()
    {
        return this.StrikeoutPosition;
    }

    /// <summary>
    /// The first argument is the size and the second the position; BuiltInFont's call (49, 258)
    /// gives StrikeoutSize 49 and StrikeoutPosition 258.
    /// </summary>
    public void SetStrikeoutMetrics(int a, int b)
    {
        this.StrikeoutSize = a;
        this.StrikeoutPosition = b;
    }

    /// <summary>
    /// The argument order is superscript first and subscript second, the reverse of the method
    /// name: BuiltInFont's call (477, 138) stores SuperscriptOffset 477 and SubscriptOffset 138.
    /// Any call, even with zeros, sets the implemented flag.
    /// </summary>
    public void SetSubSuperscriptOffsets(int a, int b)
    {
        this.SubscriptOffset = b;
        this.SuperscriptOffset = a;
        this.subSuperscriptImplemented = true;
    }

    /// <summary>
    /// True only after SetSubSuperscriptOffsets has run, which the BuiltInFont constructor does for
    /// every built-in font. Otherwise it is false, and both offsets read 0 unless the public fields
    /// were written.
    /// </summary>
    public bool implementsSubscriptAndSuperscript()
    {
        return this.subSuperscriptImplemented;
    }

    public int getSuperscriptOffset()
    {
        return this.SuperscriptOffset;
    }

    public int getSubscriptOffset()
    {
        return this.SubscriptOffset;
    }

    /// <summary>
    /// Returns 0 until SetDescender runs; unlike getAscender, it logs nothing for 0. The Courier
    /// variants override it with a static value.
    /// </summary>
    public virtual int getDescender()
    {
        return this.descender;
    }

    /// <summary>
    /// Stores the value with no range check, so a positive descender is accepted as given.
    /// </summary>
    public void SetDescender(int a)
    {
        this.descender = a;
    }

    /// <summary>
    /// Defaults to false; BuiltInFont overrides it to return true.
    /// </summary>
    public virtual bool isBuiltIn()
    {
        return false;
    }
}

/// <summary>
/// Adds pair kerning through a table of 0x10000 shorts, one slot per ordered pair of characters
/// below 0x100, stored at index first * 0x100 + second. The field initializer allocates the array
/// per instance before any derived constructor body runs, and every slot starts at 0.
/// </summary>
internal abstract class KerningFontBase : FontMetrics
{
    // Fields
    protected short[] kerningTable = new short[0x10000];

    // Methods
    protected KerningFontBase()
    {
    }

    /// <summary>
    /// Pairs with either character at 0x100 or above return 0 without touching the table; unset
    /// pairs also return 0.
    /// </summary>
    public override int getKerningX(char c1, char c2)
    {
        // For example, c1 = 0x41 and c2 = 0x56 read index 0x41 * 0x100 + 0x56 = 16726, while the
        // swapped pair reads 0x56 * 0x100 + 0x41 = 22081, so kerning depends on order.
        return (((((c1 >= '\x0100') || (c1 < '\0')) || (c2 >= '\x0100')) || (c2 < '\0')) ? 0 : this.kerningTable[(c1 * 0x100) + c2]);
    }

    /// <summary>
    /// Stores one adjustment for an ordered pair, and a later call for the same pair overwrites the
    /// earlier value. None of the Courier constructors here calls it.
    /// </summary>
    public void SetKerningPair(char a, char b, int c)
    {
        // Pairs outside the table range are dropped silently rather than raising an error,
        // matching the 0 that getKerningX returns for them.
        if ((((a < '\0') || (a >= '\x0100')) || ((b < '\0') || (b >= '\x0100'))))
        {
            return;
        }
        // The int is narrowed to short, which in the default unchecked context wraps values
        // outside -32768 to 32767; for example, 70000 is stored as 4464.
        this.kerningTable[(a * 0x100) + b] = (short)c;
    }
}

/// <summary>
/// Shared base for the built-in Courier fonts. Its constructor fixes line-decoration and
/// sub/superscript metrics for all of them, and it reports no source file, no Unicode support and
/// built-in status while ignoring any Windows name set on it.
/// </summary>
internal abstract class BuiltInFont : KerningFontBase
{
    /// <summary>
    /// Re-declaring the member abstract forces each concrete built-in font to supply its own name,
    /// since neither base class implements it.
    /// </summary>
    public abstract override string getBaseFont();

    /// <summary>
    /// Runs after the KerningFontBase field initializer has allocated the kerning table and before
    /// each Courier constructor sets its unique name. Ascender and descender are not set here; the
    /// Courier classes override their getters instead.
    /// </summary>
    public BuiltInFont()
    {
        this.SetUnderlineMetrics(-105, 73);
        this.SetOverlineThickness(73);
        this.SetStrikeoutMetrics(49, 258);
        // All four Courier variants share these values, because none of them calls these setters
        // again.
        this.SetSubSuperscriptOffsets(477, 138);
    }

    public override bool isUnicode()
    {
        return false;
    }

    public override bool isBuiltIn()
    {
        return true;
    }

    /// <summary>
    /// Returns null for every built-in font, since its metrics come from static tables in code.
    /// </summary>
    public override string getSourceFileName()
    {
        return null;
    }

    /// <summary>
    /// Ignores the name, so a built-in font's Windows name stays whatever its getWindowsName
    /// override returns.
    /// </summary>
    public override void setWindowsName(string name)
    {
    }
}

/// <summary>
/// Regular Courier metrics: every character that has a width is 600 units wide, and the static
/// fields hold ascender 629, descender -157, XHeight 426 and CapHeight 562.
/// </summary>
internal class CourierFont : BuiltInFont
{
    // Fields
    private static int blank;
    /// <summary>
    /// blank (0x20) and max (0xff) are the inclusive bounds that getWidthOf checks; max also keeps
    /// the index inside the 0x100-entry widths array.
    /// </summary>
    private static int max;
    /// <summary>
    /// Public, static and mutable, so one assignment changes the value for all CourierFont
    /// instances; getAscender returns it directly.
    /// </summary>
    public static int Ascender;
    public static int Descender;
    /// <summary>
    /// Set in the static constructor: XHeight 0x1aa is 426 and CapHeight 0x232 is 562.
    /// </summary>
    public static int XHeight;
    public static int CapHeight;
    /// <summary>
    /// Shared by all instances, indexed by char code and filled once by the static constructor.
    /// </summary>
    private static int[] widths;

    // Methods
    static CourierFont()
    {
        // The static constructor runs once, before the first instance is created or a static
        // member is used, so the tables are ready before any getWidthOf call.
        blank = 0x20;
        max = 0xff;
        // 0x275 is 629.
        Ascender = 0x275;
        Descender = -157;
        XHeight = 0x1aa;
        CapHeight = 0x232;
        // All 256 entries start at 0. Any index not assigned below keeps width 0, so getWidthOf
        // returns 0 for it even inside the 0x20 to 0xff range, for example (char)0x7F.
        widths = new int[0x100];
        // Every assigned entry is 600, so the font is fixed-pitch: any two defined characters take
        // the same width at the same size.
        widths[0x20] = 600;
        widths[0x21] = 600;
        widths[0x22] = 600;
        widths[0x23] = 600;
        widths[0x24] = 600;
        widths[0x25] = 600;
        widths[0x26] = 600;
        widths[0x92] = 600;
        widths[40] = 600;
        widths[0x29] = 600;
        widths[0x2a] = 600;
        widths[0x2b] = 600;
        widths[0x2c] = 600;
        widths[0x2d] = 600;
        widths[0x2e] = 600;
        widths[0x2f] = 600;
        widths[0x30] = 600;
        widths[0x31] = 600;
        widths[0x32] = 600;
        widths[0x33] = 600;
        widths[0x34] = 600;
        widths[0x35] = 600;
        widths[0x36] = 600;
        widths[0x37] = 600;
        widths[0x38] = 600;
        widths[0x39] = 600;
        widths[0x3a] = 600;
        widths[0x3b] = 600;
        widths[60] = 600;
        widths[0x3d] = 600;
        widths[0x3e] = 600;
        widths[0x3f] = 600;
        widths[0x40] = 600;
        widths[0x41] = 600;
        widths[0x42] = 600;
        widths[0x43] = 600;
        widths[0x44] = 600;
        widths[0x45] = 600;
        widths[70] = 600;
        widths[0x47] = 600;
        widths[0x48] = 600;
        widths[0x49] = 600;
        widths[0x4a] = 600;
        widths[0x4b] = 600;
        widths[0x4c] = 600;
        widths[0x4d] = 600;
        widths[0x4e] = 600;
        widths[0x4f] = 600;
        widths[80] = 600;
        widths[0x51] = 600;
        widths[0x52] = 600;
        widths[0x53] = 600;
        widths[0x54] = 600;
        widths[0x55] = 600;
        widths[0x56] = 600;
        widths[0x57] = 600;
        widths[0x58] = 600;
        widths[0x59] = 600;
        widths[0x5a] = 600;
        widths[0x5b] = 600;
        widths[0x5c] = 600;
        widths[0x5d] = 600;
        widths[0x5e] = 600;
        widths[0x5f] = 600;
        widths[0x91] = 600;
        widths[0x61] = 600;
        widths[0x62] = 600;
        widths[0x63] = 600;
        widths[100] = 600;
        widths[0x65] = 600;
        widths[0x66] = 600;
        widths[0x67] = 600;
        widths[0x68] = 600;
        widths[0x69] = 600;
        widths[0x6a] = 600;
        widths[0x6b] = 600;
        widths[0x6c] = 600;
        widths[0x6d] = 600;
        widths[110] = 600;
        widths[0x6f] = 600;
        widths[0x70] = 600;
        widths[0x71] = 600;
        widths[0x72] = 600;
        widths[0x73] = 600;
        widths[0x74] = 600;
        widths[0x75] = 600;
        widths[0x76] = 600;
        widths[0x77] = 600;
        widths[120] = 600;
        widths[0x79] = 600;
        widths[0x7a] = 600;
        widths[0x7b] = 600;
        widths[0x7c] = 600;
        widths[0x7d] = 600;
        widths[0x7e] = 600;
        widths[0xa1] = 600;
        widths[0xa2] = 600;
        widths[0xa3] = 600;
        widths[0xa5] = 600;
        widths[0x83] = 600;
        widths[0xa7] = 600;
        widths[0xa4] = 600;
        widths[0x27] = 600;
        widths[0x93] = 600;
        widths[0xab] = 600;
        widths[0x8b] = 600;
        widths[0x9b] = 600;
        widths[150] = 600;
        widths[0x86] = 600;
        widths[0x87] = 600;
        widths[0xb7] = 600;
        widths[0xb6] = 600;
        widths[0x95] = 600;
        widths[130] = 600;
        widths[0x84] = 600;
        widths[0x94] = 600;
        widths[0xbb] = 600;
        widths[0x85] = 600;
        widths[0x89] = 600;
        widths[0xbf] = 600;
        widths[0x60] = 600;
        widths[180] = 600;
        widths[0x88] = 600;
        widths[0x98] = 600;
        widths[0xaf] = 600;
        widths[0xa8] = 600;
        widths[0xb0] = 600;
        widths[0xb8] = 600;
        widths[0x97] = 600;
        widths[0xc6] = 600;
        widths[0xaa] = 600;
        widths[0xd8] = 600;
        widths[140] = 600;
        widths[0xba] = 600;
        widths[230] = 600;
        widths[0xf8] = 600;
        widths[0x9c] = 600;
        widths[0xdf] = 600;
        widths[0xd6] = 600;
        widths[0xac] = 600;
        widths[0xb0] = 600;
        widths[0xc9] = 600;
        widths[0xd4] = 600;
        widths[0xfb] = 600;
        widths[0xb3] = 600;
        widths[0xd7] = 600;
        widths[0x8a] = 600;
        widths[0xdb] = 600;
        widths[0xf7] = 600;
        widths[0xc2] = 600;
        widths[0xe9] = 600;
        widths[250] = 600;
        widths[0xc1] = 600;
        widths[0xa9] = 600;
        widths[0xb2] = 600;
        widths[0xca] = 600;
        widths[0xf1] = 600;
        widths[0xb9] = 600;
        widths[0xeb] = 600;
        widths[0xf6] = 600;
        widths[210] = 600;
        widths[190] = 600;
        widths[0xb1] = 600;
        widths[240] = 600;
        widths[0xe8] = 600;
        widths[0xe7] = 600;
        widths[220] = 600;
        widths[0xd5] = 600;
        widths[0xcf] = 600;
        widths[0xe4] = 600;
        widths[0xea] = 600;
        widths[0xd0] = 600;
        widths[0xbc] = 600;
        widths[0xe0] = 600;
        widths[0x8e] = 600;
        widths[0xcd] = 600;
        widths[0xd9] = 600;
        widths[0x9a] = 600;
        widths[0xc5] = 600;
        widths[0xc7] = 600;
        widths[0xcc] = 600;
        widths[0xa6] = 600;
        widths[0xd3] = 600;
        widths[0xf5] = 600;
        widths[0xdd] = 600;
        widths[0xce] = 600;
        widths[0xc3] = 600;
        widths[0xda] = 600;
        widths[0x9f] = 600;
        widths[0xff] = 600;
        widths[0xef] = 600;
        widths[0xc4] = 600;
        widths[0xb5] = 600;
        widths[0x99] = 600;
        widths[0xf3] = 600;
        widths[0xe2] = 600;
        widths[0xc0] = 600;
        widths[0xe3] = 600;
        widths[0xae] = 600;
        widths[0xfc] = 600;
        widths[0xec] = 600;
        widths[0xcb] = 600;
        widths[0x9e] = 600;
        widths[0xe1] = 600;
        widths[0xf4] = 600;
        widths[0xf2] = 600;
        widths[0xbd] = 600;
        widths[0xf9] = 600;
        widths[0xd1] = 600;
        widths[0xed] = 600;
        widths[0xde] = 600;
        widths[200] = 600;
        widths[0xfe] = 600;
        widths[0xe5] = 600;
        widths[0xfd] = 600;
        widths[0xee] = 600;
    }

    /// <summary>
    /// The base constructors have already built the kerning table and set the decoration metrics by
    /// the time this sets the unique name Cour.
    /// </summary>
    public CourierFont()
    {
        this.setUniqueName("Cour");
    }

    /// <summary>
    /// Returns the static 629 and bypasses the base field and its severe log, so SetAscender has no
    /// effect on what this returns.
    /// </summary>
    public override int getAscender()
    {
        return Ascender;
    }

    /// <summary>
    /// Returns -157; calling SetDescender on an instance does not change it.
    /// </summary>
    public override int getDescender()
    {
        return Descender;
    }

    /// <summary>
    /// Scales the table width by size and truncates. (char)0x41 at size 12 gives 600 * 12 = 7200,
    /// at size 10.5 it gives 6300, and at size 1.001 it gives 600.6, truncated to 600.
    /// </summary>
    public override int getWidthOf(char ch, float size)
    {
        // Characters below 0x20 or above 0xff return 0 before any array access, so (char)0x1F and
        // (char)0x100 both give 0 whatever the size.
        return ((((ch < blank) || (ch > max)) ? 0 : ((int)(widths[ch] * size))));
    }

    /// <summary>
    /// Plain Courier; the other variants append -Bold, -Oblique or -BoldOblique.
    /// </summary>
    public override string getBaseFont()
    {
        return "Courier";
    }

    /// <summary>
    /// All four variants return the same lower-case name, so it does not distinguish them.
    /// </summary>
    public override string getWindowsName()
    {
        return "courier";
    }
}

/// <summary>
/// Bold Courier: every assigned width is 600 as in CourierFont, but the vertical metrics differ
/// (ascender 626, descender -142, XHeight 439), while CapHeight stays 562.
/// </summary>
internal class CourierBoldFont : BuiltInFont
{
    // Fields
    private static int blank;
    /// <summary>
    /// These statics belong to this class alone, so changing CourierFont.Ascender does not affect
    /// this class.
    /// </summary>
    private static int max;
    /// <summary>
    /// 0x272 is 626, three units below regular Courier's 629.
    /// </summary>
    public static int Ascender;
    public static int Descender;
    /// <summary>
    /// 0x1b7 is 439, compared with 426 for regular Courier.
    /// </summary>
    public static int XHeight;
    public static int CapHeight;
    private static int[] widths;

    // Methods
    static CourierBoldFont()
    {
        // Filled once per class; each Courier variant keeps its own copy of the table.
        blank = 0x20;
        max = 0xff;
        Ascender = 0x272;
        Descender = -142;
        XHeight = 0x1b7;
        CapHeight = 0x232;
        // Unassigned entries stay 0 here too, so a character that is in range but not listed
        // measures 0.
        widths = new int[0x100];
        widths[0x20] = 600;
        widths[0x21] = 600;
        widths[0x22] = 600;
        widths[0x23] = 600;
        widths[0x24] = 600;
        widths[0x25] = 600;
        widths[0x26] = 600;
        widths[0x92] = 600;
        widths[40] = 600;
        widths[0x29] = 600;
        widths[0x2a] = 600;
        widths[0x2b] = 600;
        widths[0x2c] = 600;
        widths[0x2d] = 600;
        widths[0x2e] = 600;
        widths[0x2f] = 600;
        widths[0x30] = 600;
        widths[0x31] = 600;
        widths[0x32] = 600;
        widths[0x33] = 600;
        widths[0x34] = 600;
        widths[0x35] = 600;
        widths[0x36] = 600;
        widths[0x37] = 600;
        widths[0x38] = 600;
        widths[0x39] = 600;
        widths[0x3a] = 600;
        widths[0x3b] = 600;
        widths[60] = 600;
        widths[0x3d] = 600;
        widths[0x3e] = 600;
        widths[0x3f] = 600;
        widths[0x40] = 600;
        widths[0x41] = 600;
        widths[0x42] = 600;
        widths[0x43] = 600;
        widths[0x44] = 600;
        widths[0x45] = 600;
        widths[70] = 600;
        widths[0x47] = 600;
        widths[0x48] = 600;
        widths[0x49] = 600;
        widths[0x4a] = 600;
        widths[0x4b] = 600;
        widths[0x4c] = 600;
        widths[0x4d] = 600;
        widths[0x4e] = 600;
        widths[0x4f] = 600;
        widths[80] = 600;
        widths[0x51] = 600;
        widths[0x52] = 600;
        widths[0x53] = 600;
        widths[0x54] = 600;
        widths[0x55] = 600;
        widths[0x56] = 600;
        widths[0x57] = 600;
        widths[0x58] = 600;
        widths[0x59] = 600;
        widths[0x5a] = 600;
        widths[0x5b] = 600;
        widths[0x5c] = 600;
        widths[0x5d] = 600;
        widths[0x5e] = 600;
        widths[0x5f] = 600;
        widths[0x91] = 600;
        widths[0x61] = 600;
        widths[0x62] = 600;
        widths[0x63] = 600;
        widths[100] = 600;
        widths[0x65] = 600;
        widths[0x66] = 600;
        widths[0x67] = 600;
        widths[0x68] = 600;
        widths[0x69] = 600;
        widths[0x6a] = 600;
        widths[0x6b] = 600;
        widths[0x6c] = 600;
        widths[0x6d] = 600;
        widths[110] = 600;
        widths[0x6f] = 600;
        widths[0x70] = 600;
        widths[0x71] = 600;
        widths[0x72] = 600;
        widths[0x73] = 600;
        widths[0x74] = 600;
        widths[0x75] = 600;
        widths[0x76] = 600;
        widths[0x77] = 600;
        widths[120] = 600;
        widths[0x79] = 600;
        widths[0x7a] = 600;
        widths[0x7b] = 600;
        widths[0x7c] = 600;
        widths[0x7d] = 600;
        widths[0x7e] = 600;
        widths[0xa1] = 600;
        widths[0xa2] = 600;
        widths[0xa3] = 600;
        widths[0xa5] = 600;
        widths[0x83] = 600;
        widths[0xa7] = 600;
        widths[0xa4] = 600;
        widths[0x27] = 600;
        widths[0x93] = 600;
        widths[0xab] = 600;
        widths[0x8b] = 600;
        widths[0x9b] = 600;
        widths[150] = 600;
        widths[0x86] = 600;
        widths[0x87] = 600;
        widths[0xb7] = 600;
        widths[0xb6] = 600;
        widths[0x95] = 600;
        widths[130] = 600;
        widths[0x84] = 600;
        widths[0x94] = 600;
        widths[0xbb] = 600;
        widths[0x85] = 600;
        widths[0x89] = 600;
        widths[0xbf] = 600;
        widths[0x60] = 600;
        widths[180] = 600;
        widths[0x88] = 600;
        widths[0x98] = 600;
        widths[0xaf] = 600;
        widths[0xa8] = 600;
        widths[0xb0] = 600;
        widths[0xb8] = 600;
        widths[0x97] = 600;
        widths[0xc6] = 600;
        widths[0xaa] = 600;
        widths[0xd8] = 600;
        widths[140] = 600;
        widths[0xba] = 600;
        widths[230] = 600;
        widths[0xf8] = 600;
        widths[0x9c] = 600;
        widths[0xdf] = 600;
        widths[0xd6] = 600;
        widths[0xac] = 600;
        widths[0xb0] = 600;
        widths[0xc9] = 600;
        widths[0xd4] = 600;
        widths[0xfb] = 600;
        widths[0xb3] = 600;
        widths[0xd7] = 600;
        widths[0x8a] = 600;
        widths[0xdb] = 600;
        widths[0xf7] = 600;
        widths[0xc2] = 600;
        widths[0xe9] = 600;
        widths[250] = 600;
        widths[0xc1] = 600;
        widths[0xa9] = 600;
        widths[0xb2] = 600;
        widths[0xca] = 600;
        widths[0xf1] = 600;
        widths[0xb9] = 600;
        widths[0xeb] = 600;
        widths[0xf6] = 600;
        widths[210] = 600;
        widths[190] = 600;
        widths[0xb1] = 600;
        widths[240] = 600;
        widths[0xe8] = 600;
        widths[0xe7] = 600;
        widths[220] = 600;
        widths[0xd5] = 600;
        widths[0xcf] = 600;
        widths[0xe4] = 600;
        widths[0xea] = 600;
        widths[0xd0] = 600;
        widths[0xbc] = 600;
        widths[0xe0] = 600;
        widths[0x8e] = 600;
        widths[0xcd] = 600;
        widths[0xd9] = 600;
        widths[0x9a] = 600;
        widths[0xc5] = 600;
        widths[0xc7] = 600;
        widths[0xcc] = 600;
        widths[0xa6] = 600;
        widths[0xd3] = 600;
        widths[0xf5] = 600;
        widths[0xdd] = 600;
        widths[0xce] = 600;
        widths[0xc3] = 600;
        widths[0xda] = 600;
        widths[0x9f] = 600;
        widths[0xff] = 600;
        widths[0xef] = 600;
        widths[0xc4] = 600;
        widths[0xb5] = 600;
        widths[0x99] = 600;
        widths[0xf3] = 600;
        widths[0xe2] = 600;
        widths[0xc0] = 600;
        widths[0xe3] = 600;
        widths[0xae] = 600;
        widths[0xfc] = 600;
        widths[0xec] = 600;
        widths[0xcb] = 600;
        widths[0x9e] = 600;
        widths[0xe1] = 600;
        widths[0xf4] = 600;
        widths[0xf2] = 600;
        widths[0xbd] = 600;
        widths[0xf9] = 600;
        widths[0xd1] = 600;
        widths[0xed] = 600;
        widths[0xde] = 600;
        widths[200] = 600;
        widths[0xfe] = 600;
        widths[0xe5] = 600;
        widths[0xfd] = 600;
        widths[0xee] = 600;
    }

    /// <summary>
    /// Unique name CoBo; CourierBoldObliqueFont uses CoBO, so the two differ only in the case of
    /// the last letter.
    /// </summary>
    public CourierBoldFont()
    {
        this.setUniqueName("CoBo");
    }

    /// <summary>
    /// Returns 626 regardless of any SetAscender call on the instance.
    /// </summary>
    public override int getAscender()
    {
        return Ascender;
    }

    /// <summary>
    /// Returns -142, so the span from ascender to descender is 626 - (-142) = 768 units, against
    /// 629 - (-157) = 786 for regular Courier.
    /// </summary>
    public override int getDescender()
    {
        return Descender;
    }

    /// <summary>
    /// At size 9 a listed character gives 600 * 9 = 5400, and at size 0 every character gives 0.
    /// </summary>
    public override int getWidthOf(char ch, float size)
    {
        // A negative size yields a negative width, for example -3000 at size -5, because size is
        // used as given.
        return ((((ch < blank) || (ch > max)) ? 0 : ((int)(widths[ch] * size))));
    }

    public override string getBaseFont()
    {
        return "Courier-Bold";
    }

    /// <summary>
    /// Same as the regular variant, so getBaseFont, not this name, identifies bold.
    /// </summary>
    public override string getWindowsName()
    {
        return "courier";
    }
}

/// <summary>
/// Bold oblique Courier: the vertical metrics equal CourierBoldFont's (626, -142, 439, 562), and
/// every assigned width is 600.
/// </summary>
internal class CourierBoldObliqueFont : BuiltInFont
{
    // Fields
    private static int blank;
    private static int max;
    /// <summary>
    /// This is an independent static copy; its value 0x272 matches CourierBoldFont's only because
    /// both static constructors assign it.
    /// </summary>
    public static int Ascender;
    public static int Descender;
    public static int XHeight;
    public static int CapHeight;
    private static int[] widths;

    // Methods
    static CourierBoldObliqueFont()
    {
        // The static constructor assigns bounds and metrics before widths, and all of it finishes
        // before any getWidthOf call on this class.
        blank = 0x20;
        max = 0xff;
        Ascender = 0x272;
        Descender = -142;
        XHeight = 0x1b7;
        CapHeight = 0x232;
        // A fresh 256-entry array per class; indexes missing from the list below read 0.
        widths = new int[0x100];
        widths[0x20] = 600;
        widths[0x21] = 600;
        widths[0x22] = 600;
        widths[0x23] = 600;
        widths[0x24] = 600;
        widths[0x25] = 600;
        widths[0x26] = 600;
        widths[0x92] = 600;
        widths[40] = 600;
        widths[0x29] = 600;
        widths[0x2a] = 600;
        widths[0x2b] = 600;
        widths[0x2c] = 600;
        widths[0x2d] = 600;
        widths[0x2e] = 600;
        widths[0x2f] = 600;
        widths[0x30] = 600;
        widths[0x31] = 600;
        widths[0x32] = 600;
        widths[0x33] = 600;
        widths[0x34] = 600;
        widths[0x35] = 600;
        widths[0x36] = 600;
        widths[0x37] = 600;
        widths[0x38] = 600;
        widths[0x39] = 600;
        widths[0x3a] = 600;
        widths[0x3b] = 600;
        widths[60] = 600;
        widths[0x3d] = 600;
        widths[0x3e] = 600;
        widths[0x3f] = 600;
        widths[0x40] = 600;
        widths[0x41] = 600;
        widths[0x42] = 600;
        widths[0x43] = 600;
        widths[0x44] = 600;
        widths[0x45] = 600;
        widths[70] = 600;
        widths[0x47] = 600;
        widths[0x48] = 600;
        widths[0x49] = 600;
        widths[0x4a] = 600;
        widths[0x4b] = 600;
        widths[0x4c] = 600;
        widths[0x4d] = 600;
        widths[0x4e] = 600;
        widths[0x4f] = 600;
        widths[80] = 600;
        widths[0x51] = 600;
        widths[0x52] = 600;
        widths[0x53] = 600;
        widths[0x54] = 600;
        widths[0x55] = 600;
        widths[0x56] = 600;
        widths[0x57] = 600;
        widths[0x58] = 600;
        widths[0x59] = 600;
        widths[0x5a] = 600;
        widths[0x5b] = 600;
        widths[0x5c] = 600;
        widths[0x5d] = 600;
        widths[0x5e] = 600;
        widths[0x5f] = 600;
        widths[0x91] = 600;
        widths[0x61] = 600;
        widths[0x62] = 600;
        widths[0x63] = 600;
        widths[100] = 600;
        widths[0x65] = 600;
        widths[0x66] = 600;
        widths[0x67] = 600;
        widths[0x68] = 600;
        widths[0x69] = 600;
        widths[0x6a] = 600;
        widths[0x6b] = 600;
        widths[0x6c] = 600;
        widths[0x6d] = 600;
        widths[110] = 600;
        widths[0x6f] = 600;
        widths[0x70] = 600;
        widths[0x71] = 600;
        widths[0x72] = 600;
        widths[0x73] = 600;
        widths[0x74] = 600;
        widths[0x75] = 600;
        widths[0x76] = 600;
        widths[0x77] = 600;
        widths[120] = 600;
        widths[0x79] = 600;
        widths[0x7a] = 600;
        widths[0x7b] = 600;
        widths[0x7c] = 600;
        widths[0x7d] = 600;
        widths[0x7e] = 600;
        widths[0xa1] = 600;
        widths[0xa2] = 600;
        widths[0xa3] = 600;
        widths[0xa5] = 600;
        widths[0x83] = 600;
        widths[0xa7] = 600;
        widths[0xa4] = 600;
        widths[0x27] = 600;
        widths[0x93] = 600;
        widths[0xab] = 600;
        widths[0x8b] = 600;
        widths[0x9b] = 600;
        widths[150] = 600;
        widths[0x86] = 600;
        widths[0x87] = 600;
        widths[0xb7] = 600;
        widths[0xb6] = 600;
        widths[0x95] = 600;
        widths[130] = 600;
        widths[0x84] = 600;
        widths[0x94] = 600;
        widths[0xbb] = 600;
        widths[0x85] = 600;
        widths[0x89] = 600;
        widths[0xbf] = 600;
        widths[0x60] = 600;
        widths[180] = 600;
        widths[0x88] = 600;
        widths[0x98] = 600;
        widths[0xaf] = 600;
        widths[0xa8] = 600;
        widths[0xb0] = 600;
        widths[0xb8] = 600;
        widths[0x97] = 600;
        widths[0xc6] = 600;
        widths[0xaa] = 600;
        widths[0xd8] = 600;
        widths[140] = 600;
        widths[0xba] = 600;
        widths[230] = 600;
        widths[0xf8] = 600;
        widths[0x9c] = 600;
        widths[0xdf] = 600;
        widths[0xd6] = 600;
        widths[0xac] = 600;
        widths[0xb0] = 600;
        widths[0xc9] = 600;
        widths[0xd4] = 600;
        widths[0xfb] = 600;
        widths[0xb3] = 600;
        widths[0xd7] = 600;
        widths[0x8a] = 600;
        widths[0xdb] = 600;
        widths[0xf7] = 600;
        widths[0xc2] = 600;
        widths[0xe9] = 600;
        widths[250] = 600;
        widths[0xc1] = 600;
        widths[0xa9] = 600;
        widths[0xb2] = 600;
        widths[0xca] = 600;
        widths[0xf1] = 600;
        widths[0xb9] = 600;
        widths[0xeb] = 600;
        widths[0xf6] = 600;
        widths[210] = 600;
        widths[190] = 600;
        widths[0xb1] = 600;
        widths[240] = 600;
        widths[0xe8] = 600;
        widths[0xe7] = 600;
        widths[220] = 600;
        widths[0xd5] = 600;
        widths[0xcf] = 600;
        widths[0xe4] = 600;
        widths[0xea] = 600;
        widths[0xd0] = 600;
        widths[0xbc] = 600;
        widths[0xe0] = 600;
        widths[0x8e] = 600;
        widths[0xcd] = 600;
        widths[0xd9] = 600;
        widths[0x9a] = 600;
        widths[0xc5] = 600;
        widths[0xc7] = 600;
        widths[0xcc] = 600;
        widths[0xa6] = 600;
        widths[0xd3] = 600;
        widths[0xf5] = 600;
        widths[0xdd] = 600;
        widths[0xce] = 600;
        widths[0xc3] = 600;
        widths[0xda] = 600;
        widths[0x9f] = 600;
        widths[0xff] = 600;
        widths[0xef] = 600;
        widths[0xc4] = 600;
        widths[0xb5] = 600;
        widths[0x99] = 600;
        widths[0xf3] = 600;
        widths[0xe2] = 600;
        widths[0xc0] = 600;
        widths[0xe3] = 600;
        widths[0xae] = 600;
        widths[0xfc] = 600;
        widths[0xec] = 600;
        widths[0xcb] = 600;
        widths[0x9e] = 600;
        widths[0xe1] = 600;
        widths[0xf4] = 600;
        widths[0xf2] = 600;
        widths[0xbd] = 600;
        widths[0xf9] = 600;
        widths[0xd1] = 600;
        widths[0xed] = 600;
        widths[0xde] = 600;
        widths[200] = 600;
        widths[0xfe] = 600;
        widths[0xe5] = 600;
        widths[0xfd] = 600;
        widths[0xee] = 600;
    }

    /// <summary>
    /// Unique name CoBO, whose upper-case final letter tells it apart from CourierBoldFont's CoBo;
    /// any lookup keyed by these names must compare case-sensitively to keep them apart.
    /// </summary>
    public CourierBoldObliqueFont()
    {
        this.setUniqueName("CoBO");
    }

    /// <summary>
    /// Returns the static 626.
    /// </summary>
    public override int getAscender()
    {
        return Ascender;
    }

    /// <summary>
    /// Returns the static -142.
    /// </summary>
    public override int getDescender()
    {
        return Descender;
    }

    /// <summary>
    /// The slant does not change widths here: a listed character at size 11 gives 600 * 11 = 6600,
    /// as in the upright variants.
    /// </summary>
    public override int getWidthOf(char ch, float size)
    {
        // The bounds test uses this class's own blank and max, 0x20 and 0xff.
        return ((((ch < blank) || (ch > max)) ? 0 : ((int)(widths[ch] * size))));
    }

    public override string getBaseFont()
    {
        return "Courier-BoldOblique";
    }

    public override string getWindowsName()
    {
        return "courier";
    }
}

/// <summary>
/// Oblique regular Courier: the vertical metrics match CourierFont's (629, -157, 426, 562), and
/// every assigned width is 600.
/// </summary>
internal class CourierObliqueFont : BuiltInFont
{
    // Fields
    private static int blank;
    private static int max;
    /// <summary>
    /// 0x275 is 629, as in CourierFont.
    /// </summary>
    public static int Ascender;
    public static int Descender;
    /// <summary>
    /// 0x1aa is 426.
    /// </summary>
    public static int XHeight;
    public static int CapHeight;
    private static int[] widths;

    // Methods
    static CourierObliqueFont()
    {
        // As in the other variants, these statics are set once per class when the type is first
        // used.
        blank = 0x20;
        max = 0xff;
        Ascender = 0x275;
        Descender = -157;
        XHeight = 0x1aa;
        CapHeight = 0x232;
        // Entries not listed below stay 0.
        widths = new int[0x100];
        widths[0x20] = 600;
        widths[0x21] = 600;
        widths[0x22] = 600;
        widths[0x23] = 600;
        widths[0x24] = 600;
        widths[0x25] = 600;
        widths[0x26] = 600;
        widths[0x92] = 600;
        widths[40] = 600;
        widths[0x29] = 600;
        widths[0x2a] = 600;
        widths[0x2b] = 600;
        widths[0x2c] = 600;
        widths[0x2d] = 600;
        widths[0x2e] = 600;
        widths[0x2f] = 600;
        widths[0x30] = 600;
        widths[0x31] = 600;
        widths[0x32] = 600;
        widths[0x33] = 600;
        widths[0x34] = 600;
        widths[0x35] = 600;
        widths[0x36] = 600;
        widths[0x37] = 600;
        widths[0x38] = 600;
        widths[0x39] = 600;
        widths[0x3a] = 600;
        widths[0x3b] = 600;
        widths[60] = 600;
        widths[0x3d] = 600;
        widths[0x3e] = 600;
        widths[0x3f] = 600;
        widths[0x40] = 600;
        widths[0x41] = 600;
        widths[0x42] = 600;
        widths[0x43] = 600;
        widths[0x44] = 600;
        widths[0x45] = 600;
        widths[70] = 600;
        widths[0x47] = 600;
        widths[0x48] = 600;
        widths[0x49] = 600;
        widths[0x4a] = 600;
        widths[0x4b] = 600;
        widths[0x4c] = 600;
        widths[0x4d] = 600;
        widths[0x4e] = 600;
        widths[0x4f] = 600;
        widths[80] = 600;
        widths[0x51] = 600;
        widths[0x52] = 600;
        widths[0x53] = 600;
        widths[0x54] = 600;
        widths[0x55] = 600;
        widths[0x56] = 600;
        widths[0x57] = 600;
        widths[0x58] = 600;
        widths[0x59] = 600;
        widths[0x5a] = 600;
        widths[0x5b] = 600;
        widths[0x5c] = 600;
        widths[0x5d] = 600;
        widths[0x5e] = 600;
        widths[0x5f] = 600;
        widths[0x91] = 600;
        widths[0x61] = 600;
        widths[0x62] = 600;
        widths[0x63] = 600;
        widths[100] = 600;
        widths[0x65] = 600;
        widths[0x66] = 600;
        widths[0x67] = 600;
        widths[0x68] = 600;
        widths[0x69] = 600;
        widths[0x6a] = 600;
        widths[0x6b] = 600;
        widths[0x6c] = 600;
        widths[0x6d] = 600;
        widths[110] = 600;
        widths[0x6f] = 600;
        widths[0x70] = 600;
        widths[0x71] = 600;
        widths[0x72] = 600;
        widths[0x73] = 600;
        widths[0x74] = 600;
        widths[0x75] = 600;
        widths[0x76] = 600;
        widths[0x77] = 600;
        widths[120] = 600;
        widths[0x79] = 600;
        widths[0x7a] = 600;
        widths[0x7b] = 600;
        widths[0x7c] = 600;
        widths[0x7d] = 600;
        widths[0x7e] = 600;
        widths[0xa1] = 600;
        widths[0xa2] = 600;
        widths[0xa3] = 600;
        widths[0xa5] = 600;
        widths[0x83] = 600;
        widths[0xa7] = 600;
        widths[0xa4] = 600;
        widths[0x27] = 600;
        widths[0x93] = 600;
        widths[0xab] = 600;
        widths[0x8b] = 600;
        widths[0x9b] = 600;
        widths[150] = 600;
        widths[0x86] = 600;
        widths[0x87] = 600;
        widths[0xb7] = 600;
        widths[0xb6] = 600;
        widths[0x95] = 600;
        widths[130] = 600;
        widths[0x84] = 600;
        widths[0x94] = 600;
        widths[0xbb] = 600;
        widths[0x85] = 600;
        widths[0x89] = 600;
        widths[0xbf] = 600;
        widths[0x60] = 600;
        widths[180] = 600;
        widths[0x88] = 600;
        widths[0x98] = 600;
        widths[0xaf] = 600;
        widths[0xa8] = 600;
        widths[0xb0] = 600;
        widths[0xb8] = 600;
        widths[0x97] = 600;
        widths[0xc6] = 600;
        widths[0xaa] = 600;
        widths[0xd8] = 600;
        widths[140] = 600;
        widths[0xba] = 600;
        widths[230] = 600;
        widths[0xf8] = 600;
        widths[0x9c] = 600;
        widths[0xdf] = 600;
        widths[0xd6] = 600;
        widths[0xac] = 600;
        widths[0xb0] = 600;
        widths[0xc9] = 600;
        widths[0xd4] = 600;
        widths[0xfb] = 600;
        widths[0xb3] = 600;
        widths[0xd7] = 600;
        widths[0x8a] = 600;
        widths[0xdb] = 600;
        widths[0xf7] = 600;
        widths[0xc2] = 600;
        widths[0xe9] = 600;
        widths[250] = 600;
        widths[0xc1] = 600;
        widths[0xa9] = 600;
        widths[0xb2] = 600;
        widths[0xca] = 600;
        widths[0xf1] = 600;
        widths[0xb9] = 600;
        widths[0xeb] = 600;
        widths[0xf6] = 600;
        widths[210] = 600;
        widths[190] = 600;
        widths[0xb1] = 600;
        widths[240] = 600;
        widths[0xe8] = 600;
        widths[0xe7] = 600;
        widths[220] = 600;
        widths[0xd5] = 600;
        widths[0xcf] = 600;
        widths[0xe4] = 600;
        widths[0xea] = 600;
        widths[0xd0] = 600;
        widths[0xbc] = 600;
        widths[0xe0] = 600;
        widths[0x8e] = 600;
        widths[0xcd] = 600;
        widths[0xd9] = 600;
        widths[0x9a] = 600;
        widths[0xc5] = 600;
        widths[0xc7] = 600;
        widths[0xcc] = 600;
        widths[0xa6] = 600;
        widths[0xd3] = 600;
        widths[0xf5] = 600;
        widths[0xdd] = 600;
        widths[0xce] = 600;
        widths[0xc3] = 600;
        widths[0xda] = 600;
        widths[0x9f] = 600;
        widths[0xff] = 600;
        widths[0xef] = 600;
        widths[0xc4] = 600;
        widths[0xb5] = 600;
        widths[0x99] = 600;
        widths[0xf3] = 600;
        widths[0xe2] = 600;
        widths[0xc0] = 600;
        widths[0xe3] = 600;
        widths[0xae] = 600;
        widths[0xfc] = 600;
        widths[0xec] = 600;
        widths[0xcb] = 600;
        widths[0x9e] = 600;
        widths[0xe1] = 600;
        widths[0xf4] = 600;
        widths[0xf2] = 600;
        widths[0xbd] = 600;
        widths[0xf9] = 600;
        widths[0xd1] = 600;
        widths[0xed] = 600;
        widths[0xde] = 600;
        widths[200] = 600;
        widths[0xfe] = 600;
        widths[0xe5] = 600;
        widths[0xfd] = 600;
        widths[0xee] = 600;
    }

    /// <summary>
    /// Unique name CoOb; the base constructors have already allocated the kerning table and set the
    /// decoration metrics.
    /// </summary>
    public CourierObliqueFont()
    {
        this.setUniqueName("CoOb");
    }

    /// <summary>
    /// Returns the static 629.
    /// </summary>
    public override int getAscender()
    {
        return Ascender;
    }

    /// <summary>
    /// Returns the static -157.
    /// </summary>
    public override int getDescender()
    {
        return Descender;
    }

    /// <summary>
    /// At size 14 a listed character gives 600 * 14 = 8400, so n listed characters add up to 8400 *
    /// n before kerning. Kerning is 0 for every pair unless SetKerningPair was called.
    /// </summary>
    public override int getWidthOf(char ch, float size)
    {
        // Returns 0 for out-of-range characters rather than throwing, so callers see no error for
        // text outside 0x20 to 0xff.
        return ((((ch < blank) || (ch > max)) ? 0 : ((int)(widths[ch] * size))));
    }

    public override string getBaseFont()
    {
        return "Courier-Oblique";
    }

    public override string getWindowsName()
    {
        return "courier";
    }
}
