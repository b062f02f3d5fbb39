/*
 * Holds three helpers: an object-number holder that writes a PDF reference, a font manager, and an
 * integer point. FontManager is the main piece: one cache with lowercase keys maps plain names and
 * "family+weight+style" keys to fonts, seeded with fourteen built-in fonts. Lookups try the cache,
 * then the font registry, then load a TrueType font for the matched face, and a failure caches
 * Helvetica under the key so later lookups stop at the cache. The built-in font objects are static
 * and shared by every manager instance.
 */
using xslfo;
/// <summary>
/// Carries a name and an object number; WriteObject emits only the number-based reference, never
/// the stored content.
/// </summary>
internal class PdfObjectHolder {
    private PdfName content;
    private int objectNumber;
    public PdfObjectHolder() {
    }
    public bool IsDirty() {
        return false;
    }
    public PdfContentObject GetParentNode() {
        return null;
    }
    public void SetContent(string value) {
        content = new PdfName(value);
    }
    public PdfName GetContent() {
        return content;
    }
    /// <summary>
    /// Writes the object number, a space, the generation 0 and then PdfTokens.SpaceR, so object 12
    /// gives "12 0" followed by that token.
    /// </summary>
    public void WriteObject(PdfWriter writer) {
        writer.WriteInt(objectNumber);
        writer.WriteSpace();
        writer.WriteInt(0);
        writer.WriteBytes(PdfTokens.SpaceR);
    }
    public void SetObjectNumber(int number) {
        objectNumber = number;
    }
    public int GetObjectNumber() {
        return objectNumber;
    }
}

internal class FontManager : IFontProvider {
    /// <summary>
    /// Read only in GetFontByName, where it hides the font-not-found warning.
    /// </summary>
    private bool suppressWarnings;
    private long fontCounter;
    /// <summary>
    /// Fallback for failed lookups; it is the same object as the static HelveticaNormal, which
    /// getFont compares against by reference.
    /// </summary>
    private IFont defaultFont = HelveticaNormal;
    /// <summary>
    /// Keys are lowercased before every read and write, both plain names and "family+weight+style"
    /// keys.
    /// </summary>
    private xslfo.collections.GenericMap fontCache = new xslfo.collections.GenericMap();
    public FontManager() {
        // A failure here is only printed to the console, so the manager stays usable with whatever
        // fonts got registered before the exception.
        try {
            FontRegistry.GetInstance();
            this.RegisterStandardFonts();
        } catch (System.Exception ex) {
            System.Console.WriteLine(ex.StackTrace);
        }
    }
    /// <summary>
    /// Trims the name; null or blank gives the default with a warning. An unknown name is cached as
    /// the default, so its warning appears only on the first lookup.
    /// </summary>
    public IFont GetFontByName(string name) {
        IFont font = null;
        if (name != null) {
            name = name.Trim();
        }
        if (name == null || name.Length == 0) {
            torbera.logging.Logger.getLogger().warning("Empty or null font-name using " + this.defaultFont.getBaseFont());
            font = this.defaultFont;
        } else {
            font = (IFont)fontCache[name.ToLower()];
            if (font == null) {
                if (!suppressWarnings) {
                    torbera.logging.Logger.getLogger().warning("Font " + name + " cannot be found, using " + this.defaultFont.getBaseFont());
                }
                font = this.defaultFont;
                fontCache[name.ToLower()] = font;
            }
        }
        return font;
    }
    /// <summary>
    /// Each built-in font goes in twice: under its standard name and under a composite key in the
    /// form FindFont builds, so "times"+"bold"+"italic" hits TimesBoldItalic without a registry
    /// search.
    /// </summary>
    private void RegisterStandardFonts() {
        fontCache[StandardFontNames.Courier.ToLower()] = CourierNormal;
        fontCache[StandardFontNames.CourierBold.ToLower()] = CourierBold;
        fontCache[StandardFontNames.CourierItalic.ToLower()] = CourierItalic;
        fontCache[StandardFontNames.CourierBoldItalic.ToLower()] = CourierBoldItalic;
        fontCache[StandardFontNames.Helvetica.ToLower()] = HelveticaNormal;
        fontCache[StandardFontNames.HelveticaBold.ToLower()] = HelveticaBold;
        fontCache[StandardFontNames.HelveticaItalic.ToLower()] = HelveticaItalic;
        fontCache[StandardFontNames.HelveticaBoldItalic.ToLower()] = HelveticaBoldItalic;
        fontCache[StandardFontNames.Times.ToLower()] = TimesNormal;
        fontCache[StandardFontNames.TimesBold.ToLower()] = TimesBold;
        fontCache[StandardFontNames.TimesItalic.ToLower()] = TimesItalic;
        fontCache[StandardFontNames.TimesBoldItalic.ToLower()] = TimesBoldItalic;
        fontCache[StandardFontNames.ZapfDingbats.ToLower()] = ZapfDingbats;
        fontCache[StandardFontNames.Symbol.ToLower()] = Symbol;
        fontCache["courier+normal+normal"] = CourierNormal;
        fontCache["courier+bold+normal"] = CourierBold;
        fontCache["courier+normal+italic"] = CourierItalic;
        fontCache["courier+bold+italic"] = CourierBoldItalic;
        fontCache["helvetica+normal+normal"] = HelveticaNormal;
        fontCache["helvetica+bold+normal"] = HelveticaBold;
        fontCache["helvetica+normal+italic"] = HelveticaItalic;
        fontCache["helvetica+bold+italic"] = HelveticaBoldItalic;
        fontCache["times+normal+normal"] = TimesNormal;
        fontCache["times+bold+normal"] = TimesBold;
        fontCache["times+normal+italic"] = TimesItalic;
        fontCache["times+bold+italic"] = TimesBoldItalic;
        fontCache["zapfdingbats+normal+normal"] = ZapfDingbats;
        fontCache["symbol+normal+normal"] = Symbol;
    }
    /// <summary>
    /// Reads property 64 as the family list. A list with a comma after its first character is split
    /// by the regex into bare tokens or quoted names; each non-empty group from 1 upward is tried
    /// in turn and the first font other than the default wins. A list with no comma, or starting
    /// with one, goes whole to FindFontForFamily.
    /// </summary>
    public IFont getFont(FormattingObject source) {
        string families = source.getProperty(64).getString(source);
        if (families.IndexOf(",") > 0) {
            RegexMatcher matcher = RegexFactory.CreateMatcher("(/?[a-z_\\-A-Z0-9]+%?)\\s*|(?:\"([\\w+|\\s]*)\")|(?:'([\\w+|\\s]*)')");
            RegexMatchResult matches = matcher.Match(families);
            for (int i = 0; i < matches.GetMatchCount(); i++) {
                for (int groupCount = matches.GetGroupCount(i), g = 1; g < groupCount; g++) {
                    string family = matches.GetGroup(i, g);
                    if (family != null && family.Length > 0) {
                        try {
                            // The flag is set for each attempt and reset in the finally block,
                            // even when the lookup throws.
                            suppressWarnings = true;
                            IFont font = this.FindFontForFamily(source, family);
                            // Reference comparison: a family that resolves to plain Helvetica
                            // counts as a miss, so "Helvetica, Times" with normal weight and style
                            // returns Times.
                            if (font != this.defaultFont) {
                                return font;
                            }
                        } finally {
                            suppressWarnings = false;
                        }
                    }
                }
            }
        } else {
            return this.FindFontForFamily(source, families);
        }
        // Reached when no candidate gave anything but the default.
        return HelveticaNormal;
    }
    /// <summary>
    /// Strips at most one quote from each end, so "'Arial'" becomes Arial; a lone quote becomes
    /// empty and the length check stops indexing past the end. Weight and style come from
    /// properties 71 and 69.
    /// </summary>
    private IFont FindFontForFamily(FormattingObject source, string family) {
        char quote;
        if (family != null && family.Length > 0) {
            quote = family[0];
            if (quote == '"' || quote == '\'') {
                family = family.Substring(1, family.Length - 1);
            }
            if (family.Length > 0) {
                quote = family[family.Length - 1];
                if (quote == '"' || quote == '\'') {
                    family = family.Substring(0, family.Length - 1);
                }
            }
        }
        string weight = source.getProperty(71).getString(source);
        string style = source.getProperty(69).getString(source);
        return this.FindFont(family, weight, style);
    }
    /// <summary>
    /// Only windowsName keeps the caller's case; key and family are lowercased. A registry miss or
    /// any load failure caches Helvetica under the key, so that key never reaches the registry
    /// again.
    /// </summary>
    public IFont FindFont(string family, string weight, string style) {
        string key = family + "+" + weight + "+" + style;
        string windowsName = family;
        key = key.ToLower();
        family = family.ToLower();
        IFont font = (IFont)fontCache[key];
        if (font != null) {
            return font;
        }
        if (xslfo.UserAgent.LogFontMatchingProcess) {
            torbera.logging.Logger.getLogger().info("Looking for font '" + family + "'");
        }
        FontRegistry registry = FontRegistry.GetInstance();
        FontFace face = registry.FindFont(family, weight, style);
        if (face == null) {
            torbera.logging.Logger.getLogger().warning("no font found for name='" + family + "' weight='" + weight + "' style='" + style + "'");
            font = HelveticaNormal;
            fontCache[key] = font;
            return font;
        }
        // Logical faces already carry a font object and need no file load.
        if (face.IsLogical) {
            fontCache[key] = face.LogicalFont;
            font = face.LogicalFont;
            return font;
        }
        try {
            // makeTTFont stores its result under the key, so the font is read back from the cache
            // rather than returned.
            makeTTFont(key, face.DisplayName, false, true, windowsName);
            font = (IFont)fontCache[key];
        } catch (System.Exception) {
            font = HelveticaNormal;
            fontCache[key] = font;
        }
        // makeTTFont returns without caching when the loader creates no font or an argument is
        // null, leaving the key empty.
        if (font == null) {
            font = HelveticaNormal;
            fontCache[key] = font;
        }
        return font;
    }
    /// <summary>
    /// Loads the file with the given embed flag, names the font "Font-0", "Font-1" and so on from a
    /// per-manager counter, and caches it under the lowercased name. Null arguments return with
    /// nothing cached; a load failure caches the default font instead.
    /// </summary>
    public void makeTTFont(string name, string filename, bool embed, bool unicode, string windowsName) {
        if (filename == null || name == null) {
            return;
        }
        System.Text.StringBuilder uniqueName = new System.Text.StringBuilder();
        FontLoader loader = new FontLoader();
        IFont font;
        try {
            loader.Load(filename, embed);
            font = loader.CreateFont();
            if (font != null) {
                uniqueName.Append("Font-").Append(fontCounter++);
                font.setUniqueName(uniqueName.ToString());
                font.setWindowsName(windowsName);
                fontCache[name.ToLower()] = font;
            }
        } catch (torbera.exceptions.TORBERAException ex) {
            torbera.logging.Logger.getLogger().warning("Failed to load truetype font " + name + " from file " + filename + " using " + this.defaultFont.getBaseFont(), ex);
            fontCache[name.ToLower()] = this.defaultFont;
        } catch (System.Exception ex) {
            torbera.logging.Logger.getLogger().warning("Failed to load truetype font " + name + " from file " + filename + " using " + this.defaultFont.getBaseFont(), ex);
            fontCache[name.ToLower()] = this.defaultFont;
        }
    }
    public static IFont GetDefaultFont() {
        return HelveticaNormal;
    }
    /// <summary>
    /// Created once per process and shared by every FontManager; static fields are set before any
    /// constructor runs, so the instance field defaultFont always sees HelveticaNormal.
    /// </summary>
    public static readonly IFont CourierNormal = new CourierFont();
    public static readonly IFont CourierBold = new CourierBoldFont();
    public static readonly IFont CourierItalic = new CourierObliqueFont();
    public static readonly IFont CourierBoldItalic = new CourierBoldObliqueFont();
    public static readonly IFont HelveticaNormal = new HelveticaMetrics();
    public static readonly IFont HelveticaBold = new HelveticaBoldMetrics();
    public static readonly IFont HelveticaItalic = new HelveticaObliqueMetrics();
    public static readonly IFont HelveticaBoldItalic = new HelveticaBoldObliqueMetrics();
    public static readonly IFont TimesNormal = new TimesRomanMetrics();
    public static readonly IFont TimesBold = new TimesBoldMetrics();
    public static readonly IFont TimesItalic = new TimesItalicMetrics();
    public static readonly IFont TimesBoldItalic = new TimesBoldItalicMetrics();
    public static readonly IFont ZapfDingbats = new ZapfDingbatsFont();
    public static readonly IFont Symbol = new SymbolFontMetrics();
}

/// <summary>
/// Mutable integer point; the copy constructor copies the two values, so a later Translate on
/// either point leaves the other unchanged.
/// </summary>
internal class IntPoint {
    public int X;
    public int Y;
    public IntPoint() {
    }
    public IntPoint(IntPoint rhs) {
        X = rhs.X;
        this.Y = rhs.Y;
    }
    public IntPoint(int argx, int argy) {
        X = argx;
        this.Y = argy;
    }
    public void Translate(int dx, int dy) {
        X += dx;
        this.Y += dy;
    }
}
