/*
 * Splits a font shorthand string into size, family, style, variant, weight and a slash-prefixed
 * value, and stores them in instance fields that the getters read back. Every ParseShorthand call
 * resets the size, family, style, variant, weight and lineHeight fields. Results are cached per
 * exact input string in specCache, so a repeated value skips the regex work. The static
 * constructor maps generic family names onto FontRegistry families through AddSubstitution.
 */
using System;
using System.Collections;
using System.Text;
using xslfo.collections;

/// <summary>
/// Parses the font shorthand attribute into its individual font values.
/// </summary>
class FontShorthandParser
{
	private static GenericMap shorthands = new GenericMap();

	/// <summary>
	/// Only shortName and family are used: shortName becomes an extra registry key for the family's
	/// FontFamily, and weight and style have no effect. If family is not registered,
	/// AddSubstitution logs a warning and adds nothing.
	/// </summary>
	public static void RegisterFontAlias(String shortName, String family, String weight, String style) 
	{
		if (shortName == null || family == null) 
		{
			return;
		}

		FontRegistry.GetInstance().AddSubstitution(shortName, family);
	}
	/// <summary>
	/// This overload and the ones below all forward with "normal" weight and style, dropping their
	/// extra arguments.
	/// </summary>
	public static void RegisterFontAlias(String shortName, String family, String weight, String style, bool italic) 
	{
		RegisterFontAlias(shortName, family, "normal", "normal");
	}
	public static void RegisterFontAlias(String shortName, String family, String weight) 
	{
		RegisterFontAlias(shortName, family, "normal", "normal");
	}
	public static void RegisterFontAlias(String shortName, String family) 
	{
		RegisterFontAlias(shortName, family, "normal", "normal");
	}
	public static void RegisterFontAlias(String shortName, String family, bool italic) 
	{
		RegisterFontAlias(shortName, family, "normal", "normal");
	}

	static FontShorthandParser()
	{
		// Getting the registry instance builds its font table before any alias is looked up
		// against it.
		FontRegistry.GetInstance();

		// Only "courier" is added by the registry's own constructor. "times new roman" and "arial"
		// resolve only if a matching Windows TrueType font was found; otherwise the alias is
		// skipped with a warning.
		RegisterFontAlias("serif", "times new roman", false);
		RegisterFontAlias("sans-serif", "arial", false);
		RegisterFontAlias("cursive", "times new roman", FontDefaultValues.Normal, FontOptionValues.Italic, true);
		RegisterFontAlias("fantasy", "times new roman", FontDefaultValues.Normal, FontOptionValues.Italic, true);
		RegisterFontAlias("monospace", "courier", false);
	}

	public String GetSize()
	{
		return fontSize;
	}

	public String GetFamily()
	{
		return fontFamily;
	}
	/// <summary>
	/// GetDecoration, GetLineHeight and GetStretch return fontSelectionStrategy, fontSizeAdjust and
	/// lineHeight respectively, so the slash value parsed after the size comes back from
	/// GetStretch.
	/// </summary>
	public String GetDecoration()
	{
		return fontSelectionStrategy;
	}
	public String GetLineHeight()
	{
		return fontSizeAdjust;
	}
	public String GetLeading()
	{
		return leading;
	}
	public String GetStyle()
	{
		return fontStyle;
	}
	public String GetVariant()
	{
		return fontVariant;
	}

	public String GetStretch()
	{
		return lineHeight;
	}
	public String GetWeight()
	{
		return fontWeight;
	}

	public static GenericMap GetGenericFamilies()
	{
		return shorthands;
	}

	private String fontShorthand;
	private String fontSize;
	private String fontFamily;
	private String fontVariant;
	private String fontStyle;
	private String fontSelectionStrategy;
	private String fontSizeAdjust;
	private String leading;
	private String lineHeight;
	private String fontWeight;

	private GenericMap specCache = new GenericMap();

	public void ParseShorthand(PdfWriter rc, string value)
	{
		// Keys are the exact shorthand strings, so "bold 12pt arial" and "bold  12pt arial" are
		// cached separately. The cached spec holds no selection strategy or size adjust, so on
		// every hit those two are recomputed from rc.
		FontSpecification cached = (FontSpecification) specCache[value];
		if (cached != null) 
		{
			// its cached
			fontSelectionStrategy = FontSelectionStrategyProperty.FontSelectionStrategyDefault(rc);
			fontSizeAdjust = FontSizeAdjustProperty.FontSizeAdjustDefault(rc);
			leading = null;
			fontSize = cached.Size;
			fontFamily = cached.Family;
			fontStyle = cached.Style;
			fontVariant = cached.Variant;
			fontWeight = cached.Weight;
			lineHeight = cached.Stretch;
			return;
		}
		fontShorthand = value;

		// Property defaults stand in for any part the shorthand leaves out; lineHeight starts as
		// null and stays null when there is no slash token.
		fontSize = FontSizeProperty.FontSizeDefault(rc);
		fontFamily = FontFamilyProperty.FontFamilyDefault(rc);
		fontStyle = FontStyleProperty.FontStyleDefault(rc);
		fontVariant = FontVariantProperty.FontVariantDefault(rc);
		fontWeight = FontWeightProperty.FontWeightDefault(rc);
		lineHeight = null;
		
		// A token is either a run of letters, digits, "_", "." or "-" with an optional leading "/"
		// and trailing "%", or the inside of double or single quotes. Example: bold 12pt/14pt
		// "Times New Roman", serif yields bold, 12pt, /14pt, Times New Roman, serif.
		RegexMatcher font_re = new RegexMatcher("(/?[a-z_\\.\\-A-Z0-9]+%?)|(?:\"([^\"]*)\")|(?:'([^']*)')");

		RegexMatcher font_size_re = RegexFactory.CreateMatcher("^xx\\-small$|^x\\-small$|^small$|^medium$|^large$|^x\\-large$|^xx\\-large$" 
			+ "|^larger$|^smaller$|^\\d+pt$|^\\d+pc$|^\\d+%|^\\d+$|^[\\d|\\.]+pt$");
		RegexMatcher line_re = RegexFactory.CreateMatcher("^/");
		RegexMatcher font_style_re = RegexFactory.CreateMatcher("^oblique$|^italic$|^backslant$|^roman$");
		RegexMatcher font_variant_re = RegexFactory.CreateMatcher("^small-caps$");
		RegexMatcher font_weight_re = RegexFactory.CreateMatcher("^bold$|^bolder$|^lighter$|^100$|^200$|^300$|^400$|^500$|^600$|^700$|^800$|900$|^inherit$");

		RegexMatchResult strtokens = font_re.Match(fontShorthand);
		ArrayList temp = new ArrayList();
		int i, j;
		for (i = 0; i < strtokens.GetMatchCount(); i++) 
		{
			// Group 0 is the whole match, so j starts at 1, and each match fills one of the three
			// groups. A repeated token is kept once, at its first position.
			for (j = 1; j < strtokens.GetGroupCount(i); j++) 
			{
				String token = strtokens.GetGroup(i, j);
				if (token != null && token.Length > 0) 
				{
					if (!temp.Contains(token)) 
					{
						temp.Add(token);
					}
				}
			}
		}

		VisitableList elements = new VisitableList();
		String[] tokens = (String[]) temp.ToArray(typeof(string));

		int sizeIndex = -1;
		// The first token that matches a size ends the search; later size-like tokens fall through
		// to the family list.
		for (i = 0; i < tokens.Length; i++) 
		{
			if (font_size_re.IsMatch(tokens[i])) 
			{
				sizeIndex = i;
				this.fontSize = tokens[i];
				break;
			}
		}
		if (sizeIndex == -1) 
		{
			torbera.logging.Logger.getLogger().warning("could not find a font size in value '" + fontShorthand + "', using 12pt");
			// sizeIndex stays -1, so the next loop is skipped and every token is read as a line height
			// or family.
			fontSize = "12pt";
		}


		// collect the font style, font variant and font weight
		for (i = 0; i < sizeIndex; i++) 
		{
			// Only tokens before the size are read here, and "normal" is skipped so the defaults
			// stand. A token may match several patterns; only a token that matches none is
			// reported. Example: "italic bold 12pt arial" sets the style to italic and the weight
			// to bold.
			int fcount = 0;
			String fenum = tokens[i];

			if (!"normal".Equals(fenum)) 
			{
				if (i != sizeIndex) 
				{
					if (font_variant_re.IsMatch(fenum)) 
					{
						fontVariant = fenum;
						fcount++;
					} 
				}

				if (font_style_re.IsMatch(fenum)) 
				{
					fontStyle = fenum;
					fcount++;
				} 

				if (font_weight_re.IsMatch(fenum)) 
				{
					fontWeight = fenum;
					fcount++;
				} 

				if (fcount == 0) 
				{
					elements.Add(fenum);
				} 
			}
		}
		foreach (String s in elements) 
		{
			torbera.logging.Logger.getLogger().warning("problem parsing font attribute '" + fontShorthand + "' did not understand the value '" + s + "'");
		}


		// tokens following the font-size are the line-height and font family(s)
		elements.Clear();
		for (i = sizeIndex + 1; i < tokens.Length; i++) 
		{
			String fenum = tokens[i];
			// A "/" token sets lineHeight without its slash, and the last such token wins; every
			// other token becomes a family name.
			if (line_re.IsMatch(fenum)) 
			{
				lineHeight = fenum.Substring(1);
			}
			else 
			{
				elements.Add(fenum);
			}
		}
		// Families are joined with commas and no spaces, with the quotes already stripped: "Times
		// New Roman", serif gives Times New Roman,serif.
		StringBuilder families = new StringBuilder();
		foreach (String s in elements) 
		{
			if (families.Length > 0) 
			{
				families.Append(",");
			}
			families.Append(s);
		}
		this.fontFamily = families.ToString();
		if (this.fontFamily == null || this.fontFamily.Length == 0) 
		{
			torbera.logging.Logger.getLogger().warning("Cannot find font family in '" + fontShorthand + "' using Helvetica");
			this.fontFamily = "helvetica";
		}

		// This is reached only after a cache miss, so each distinct value string is stored once;
		// lineHeight is kept as Stretch.
		FontSpecification spec = new FontSpecification();
		spec.Weight = fontWeight;
		spec.Family = fontFamily;
		spec.Size = fontSize;
		spec.Style = fontStyle;
		spec.Variant = fontVariant;
		spec.Stretch = lineHeight;
		this.specCache.Add(value, spec);

	}

}
