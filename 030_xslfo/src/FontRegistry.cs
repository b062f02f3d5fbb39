using System;
using System.Text;
using System.Collections;
using System.Globalization;
using Microsoft.Win32;

/// <summary>
/// Registry of the available fonts, made up of the standard PDF fonts and
/// the TrueType fonts registered with Windows.
/// </summary>
class FontRegistry
{
	/// <summary>
	/// Registry key that lists the fonts on NT-family Windows. Each value name is a font title and
	/// each value is a file name.
	/// </summary>
	private static String fontstoppath = "software\\microsoft\\windows nt\\currentversion\\fonts";
	private static String fontstoppath2 = "software\\microsoft\\windows\\currentversion\\fonts";

	/// <summary>
	/// These folder names are cut off the end of the system folder path to reach the Windows
	/// folder, which holds the "fonts" folder.
	/// </summary>
	private static String[] fontSysFolders = {"system32","system"};
	/// <summary>
	/// Keys are lower-case family names. Several keys can point at one FontFamily object through
	/// AddSubstitution.
	/// </summary>
	System.Collections.SortedList fonts = new System.Collections.SortedList();
	String SEPERATOR_CHAR = new String(System.IO.Path.DirectorySeparatorChar, 1);


	/// <summary>
	/// Built once, eagerly. The constructor reads the registry, so the first use of the class pays
	/// for the whole enumeration.
	/// </summary>
	private static FontRegistry me = new FontRegistry();

	/// <summary>
	/// The standard PDF families are added before init, so a registry font whose family name
	/// matches one of these keys adds its faces to that family instead of starting a new one.
	/// </summary>
	private FontRegistry()
	{
		FontFamily fd; 
		
		fd = new FontFamily();
		fonts["times"] = fd;
		fd.Normal = new FontFace(FontManager.TimesNormal);
		fd.Bold = new FontFace(FontManager.TimesBold);
		fd.Italic = new FontFace(FontManager.TimesItalic);
		fd.BoldItalic = new FontFace(FontManager.TimesBoldItalic);

		fd = new FontFamily();
		fonts["helvetica"] = fd;
		fd.Normal = new FontFace(FontManager.HelveticaNormal);
		fd.Bold = new FontFace(FontManager.HelveticaBold);
		fd.Italic = new FontFace(FontManager.HelveticaItalic);
		fd.BoldItalic = new FontFace(FontManager.HelveticaBoldItalic);

		fd = new FontFamily();
		fonts["courier"] = fd;
		fd.Normal = new FontFace(FontManager.CourierNormal);
		fd.Bold = new FontFace(FontManager.CourierBold);
		fd.Italic = new FontFace(FontManager.CourierItalic);
		fd.BoldItalic = new FontFace(FontManager.CourierBoldItalic);
            
		fd = new FontFamily();
		fonts["zapfdingbats"] = fd;
		fd.Normal = new FontFace(FontManager.ZapfDingbats);

		fd = new FontFamily();
		fonts["symbol"] = fd;
		fd.Normal = new FontFace(FontManager.Symbol);

		// Must run after the standard families exist.
		init();

	}


	/// <summary>
	/// Chooses the registry key by platform. Every non-NT platform gets the second key whatever its
	/// version, and NT always gets the first.
	/// </summary>
	private String getFontPath()
	{
		String path = fontstoppath;			
		int maj = System.Environment.OSVersion.Version.Major;
		int min = System.Environment.OSVersion.Version.Minor;
		bool legacy = false;

		System.PlatformID pid = System.Environment.OSVersion.Platform;
		if (pid != System.PlatformID.Win32NT) 
		{
			if (maj > 4 || (maj == 4 && min >= 90))
			{
				legacy = true;
			}
			else if (maj == 4 && min >= 10 && min < 90)
			{
				legacy = true;
			}
			else 
			{
				// pre Windows 98
				legacy = true;
			}
		}

		if (legacy)
		{
			torbera.logging.Logger.getLogger().info("loading fonts from " + fontstoppath2);
			path = fontstoppath2;
		}

		return path;
	}

	public static FontRegistry GetInstance()
	{
		return me;
	}

	/// <summary>
	/// Returns the position of "bold" in the lower-case name, or -1. found changes only when a
	/// culture word matched, so otherwise the caller's default stays. A failed culture-table lookup
	/// is swallowed and counts as no match.
	/// </summary>
	private int findBoldInName(String name, String culture, ref String found)
	{
		// if we find bold at any point in the name, we use that result
		int index = name.IndexOf("bold");
		if (index > -1)
		{
			return index;
		}

		/*
		 * if we did not find bold at any point in the name, but the culture of the 
		 * current thread is not English, then it's possible that the font name, 
		 * as supplied from the font registry, is identified as being bold by a 
		 * foreign word for bold. 
		 */
		if (culture.Equals("en")) {
			return index;
		}

		try {
			String fbold = (String) xslfo.CultureFontStrings.bold[culture];
			if (fbold != null) {
				index = name.IndexOf(fbold);
				if (index > -1) {
					found = fbold;
					return index;
				}
			}
		} catch {
		}

		return -1;
	}

	/// <summary>
	/// Returns the position of "italic" or the culture word, or -1. found changes only when a
	/// culture word matched.
	/// </summary>
	private int findItalicInName(String name, String culture, ref String found)
	{
		// if we find italic at any point in the name, we use that result
		int index = name.IndexOf("italic");
		if (index > -1)
		{
			return index;
		}

		/*
		 * if we did not find italic in the name and the culture is not English,
		 * the name may use a foreign word for italic.
		 */
		if (culture.Equals("en")) {
			return index;
		}

		try {
			String fitalic = (String) xslfo.CultureFontStrings.italic[culture];
			if (fitalic != null) {
				index = name.IndexOf(fitalic);
				if (index > -1) {
					found = fitalic;
					return index;
				}
			}
		} catch {
		}

		return -1;
	}
	/// <summary>
	/// Returns the position of "oblique" or the culture word, or -1. found changes only when a
	/// culture word matched.
	/// </summary>
	private int findObliqueInName(String name, String culture, ref String found)
	{
		// if we find oblique at any point in the name, we use that result
		int index = name.IndexOf("oblique");
		if (index > -1)
		{
			return index;
		}

		/*
		 * if we did not find oblique in the name and the culture is not English,
		 * the name may use a foreign word for oblique.
		 */
		if (culture.Equals("en")) {
			return index;
		}

		try {
			String foblique = (String) xslfo.CultureFontStrings.oblique[culture];
			if (foblique != null) {
				index = name.IndexOf(foblique);
				if (index > -1) {
					found = foblique;
					return index;
				}
			}
		} catch {
		}

		return -1;
	}
	/// <summary>
	/// Returns the position of "roman" or a culture word, or -1. found changes only when a culture
	/// word matched.
	/// </summary>
	private int findRomanInName(String name, String culture, ref String found)
	{
		// if we find roman at any point in the name, we use that result
		int index = name.IndexOf("roman");
		if (index > -1)
		{
			return index;
		}

		if (culture.Equals("en")) {
			return index;
		}

		try {
			String foblique = (String) xslfo.CultureFontStrings.oblique[culture];
			if (foblique != null) {
				index = name.IndexOf(foblique);
				if (index > -1) {
					found = foblique;
					return index;
				}
			}
		} catch {
		}

		return -1;
	}
	/// <summary>
	/// Files each registry TrueType entry under a family name made by removing the style words from
	/// its title. If the key is missing, it logs and returns, leaving only the standard fonts.
	/// </summary>
	private void init()
	{

		CultureInfo ci = CultureInfo.CurrentCulture;
		String language = ci.TwoLetterISOLanguageName;	// eg, "en"
		// we can use the language to enhance recognition of bold/italic in font names 
		if (!"en".Equals(language)) {
			torbera.logging.Logger.getLogger().info("culture language name is \"" + language + "\"");
		}

		RegistryKey local = Registry.LocalMachine;
		RegistryKey ssKey = local.OpenSubKey(getFontPath(), false);
		if (ssKey == null) {
			torbera.logging.Logger.getLogger().severe("Failed to open registry key '" + getFontPath() + "' to enumerate fonts, no such key");
			return;
		}
		String[] fontEntries = ssKey.GetValueNames();

		RegexMatcher condenser = new RegexMatcher("\\(TrueType\\)");
		// For example, "Arial Bold (TrueType)" gives the base "Arial Bold".
		RegexMatcher regfont = new RegexMatcher("(?<base>.+) \\(TrueType\\)");
		foreach (String font in fontEntries)
		{
			if (condenser.IsMatch(font))
			{
				RegexMatchResult gc = regfont.Match(font);
				if (gc.GetMatchCount() > 0 &&  gc.GetGroupCount(0) > 1) 
				{
					String fn = gc.GetGroup(0, 1);
					FontFace one_font = new FontFace();
					// Lower-cased so that FindFont, which lower-cases the requested name, finds
					// it.
					one_font.FileName = fn.ToLower();
					one_font.Name = one_font.FileName;

					// Work out the bold/italic properties of the font
					// as we identify each, we remove the substring from the family name
					String found = "bold";
					int fi = findBoldInName(one_font.Name, language, ref found);
					if (fi > -1)
					{
						// A "bold" preceded by any character other than a space or hyphen sits
						// inside a word and is ignored. A match at position 0 or 1 is always
						// taken.
						bool checkbefore = true;
						if (fi > 1 && one_font.Name[fi - 1] != ' ' && one_font.Name[fi - 1] != '-') {
							checkbefore = false;	// if its masked inside a word, ignore it
						}
						if (checkbefore) {
							one_font.Name = one_font.Name.Replace(found, "");
							// IsAvailable stands for bold and IsSubstituted for italic. The style
							// selection below and RegisterFont read them the same way.
							one_font.IsAvailable = true;
						}
					}
					found = "italic";
					fi = findItalicInName(one_font.Name, language, ref found);
					if (fi > -1)
					{
						one_font.Name = one_font.Name.Replace(found, "");
						one_font.IsSubstituted = true;
					}
					found = "oblique";
					fi = findObliqueInName(one_font.Name, language, ref found);
					if (fi > -1)
					{
						one_font.Name = one_font.Name.Replace(found, "");
						one_font.IsSubstituted = true;
					}

					// Trimmed first so that a space left by a removed word does not hide the
					// "times new roman" prefix.
					one_font.Name = one_font.Name.Trim();
					// some fonts have the modifier "roman" in places which
					// will mess us up, eg "Times New Roman"
					if (!one_font.Name.StartsWith("times new roman")) {
						found = "roman";
						fi = findRomanInName(one_font.Name, language, ref found);
						if (fi > -1)
						{
							one_font.Name = one_font.Name.Replace(found, "");
						}
					}

					// Removing words leaves double spaces. For example, "arial bold narrow"
					// becomes "arial  narrow" and then "arial narrow".
					if (one_font.Name != null) one_font.Name = one_font.Name.Replace("  ", " ").Trim();

					String fileName = (String) ssKey.GetValue(font);
					String fulldir = Environment.GetFolderPath(Environment.SpecialFolder.System);
					if (fulldir == null) {
						torbera.logging.Logger.getLogger().severe("GetFolderPath return null for System folder");
						continue;
					}
					// For example, "c:\windows\system32" becomes "c:\windows\" once the separator
					// is added.
					fulldir = fulldir.ToLower();
					if (fulldir.EndsWith(fontSysFolders[0])) {
						fulldir = fulldir.Substring(0, fulldir.Length - fontSysFolders[0].Length);
					} else if (fulldir.EndsWith(fontSysFolders[1])) {
						fulldir = fulldir.Substring(0, fulldir.Length - fontSysFolders[1].Length);
					}
					if (!fulldir.EndsWith(SEPERATOR_CHAR)) fulldir += SEPERATOR_CHAR;

					// check whether this is an absolute path
					String tmp = fileName;
					// A value with a drive letter, such as "d:\x.ttf", is used as it stands.
					// Anything else is taken as relative to the fonts folder.
					if (tmp.Length > 2 && tmp[1] == ':') {
						fulldir = tmp;
					} else {
						fulldir = fulldir + "fonts" + SEPERATOR_CHAR + fileName;
					}
					// TrueType collections are not handled, those stay with the standard fonts
					if (!fulldir.ToLower().EndsWith(".ttc"))
					{
						if (System.IO.File.Exists(fulldir))
						{
							if (fulldir.ToLower().IndexOf("mapsym.ttf") <= -1) 
							{
								one_font.DisplayName = fulldir;
								if (one_font.Name != null) one_font.Name = one_font.Name.Trim();

								FontFamily fd = (FontFamily) fonts[one_font.Name];
								// The first face seen for a new family also becomes its Normal, so
								// a family always has one. A later regular face replaces it.
								if (fd == null) 
								{
									fd = new FontFamily();
									fonts[one_font.Name] = fd;
									fd.Normal = one_font;
								}

								// which style?
								if (one_font.IsAvailable && one_font.IsSubstituted)
								{
									fd.BoldItalic = one_font;
								}
								else if (one_font.IsAvailable)
								{
									fd.Bold = one_font;
								}
								else if (one_font.IsSubstituted)
								{
									fd.Italic = one_font;
								}
								else
								{
									fd.Normal = one_font;
								}

								if (xslfo.RenderingDefaults.LogFontRegistryDetails) {
									torbera.logging.Logger.getLogger().info(
										"found registered font '" + one_font.FileName + "' " 
										+ "ibex name='" + one_font.Name + "' " 
										+ "file name='" + one_font.DisplayName + "' " 
										+ "bold=" + one_font.IsAvailable + " " 
										+ "italic=" + one_font.IsSubstituted 
										);
								}
							}
						}
						else
						{
							torbera.logging.Logger.getLogger().warning(
								"failed to find font file named in registry '" + fulldir + "'");
						}
					}

				}
			}
		}
		ssKey.Close();

	}


	/// <summary>
	/// Returns the live list, so changes made by a caller affect later lookups.
	/// </summary>
	public SortedList GetFontTable()
	{
		return fonts;
	}

	private void logIgnoringMatch(String font, bool bold, bool italic, bool alternateBold, bool useAlternateItalic) {
		StringBuilder log = new StringBuilder();
		log.Append("cannot find exact match for font \"").Append(font);
		if (bold) {
			log.Append("+bold");
		} else {
			log.Append("+normal");
		}
		if (italic) {
			log.Append("+italic");
		} else {
			log.Append("+normal");
		}
		log.Append("\"");
		log.Append(" using \"").Append(font);
		if (alternateBold) {
			log.Append("+bold");
		} else {
			log.Append("+normal");
		}
		if (useAlternateItalic) {
			log.Append("+italic");
		} else {
			log.Append("+normal");
		}
		log.Append("\"");
		torbera.logging.Logger.getLogger().info(log.ToString());

	}
	/// <summary>
	/// Only "bold", "700", "800" and "900" count as bold, so "bolder" and "600" get a non-bold
	/// face. Returns null for a null or unknown name. Missing faces fall back in the order below,
	/// and each fallback is logged.
	/// </summary>
	public FontFace FindFont(String font, String weight, String style) 
	{
		if (font == null) 
		{
			return null;
		}

		String fm = font.ToLower();
		FontFamily fd = (FontFamily) fonts[fm];
		if (fd == null) 
		{
			torbera.logging.Logger.getLogger().warning("no match for font name '" + font + "'");
			return null;
		}

		bool bold = "bold".Equals(weight) || "900".Equals(weight) || "800".Equals(weight) || "700".Equals(weight);
		bool italic = "italic".Equals(style) || "oblique".Equals(style);

		// Order for bold italic: bold italic, then italic, then bold, then normal.
		if (bold)
		{
			if (italic)
			{
				// must find bold italic
				if (fd.BoldItalic != null) 
				{
					return fd.BoldItalic;
				}
				// fall back to italic
				if (fd.Italic != null) 
				{
					logIgnoringMatch(font, bold,italic, false, true);
					return fd.Italic;
				}
				// fall back to bold
				if (fd.Bold != null) 
				{
					logIgnoringMatch(font, bold,italic, true, false);
					return fd.Bold;
				}
				logIgnoringMatch(font, bold,italic, false, false);
				return fd.Normal;
			}
		}
		// Reached only when the request is not italic, because the bold italic branch always
		// returns.
		if (bold)
		{
			// must find bold
			if (fd.Bold != null) 
			{
				return fd.Bold;
			}

			// fall back to bold italic
			if (fd.BoldItalic != null) 
			{
				logIgnoringMatch(font, bold,italic, true, true);
				return fd.BoldItalic;
			}
			// fall back to italic
			if (fd.Italic != null) 
			{
				logIgnoringMatch(font, bold,italic, false, true);
				return fd.Italic;
			}
			// fall back to normal
			if (fd.Normal != null) 
			{
				logIgnoringMatch(font, bold,italic, false, false);
				return fd.Normal;
			}
			return null;
		}
		if (italic)
		{
			// must find italic
			if (fd.Italic != null) 
			{
				return fd.Italic;
			}

			// fall back to bold italic
			if (fd.BoldItalic != null) 
			{
				logIgnoringMatch(font, bold,italic, true, true);
				return fd.BoldItalic;
			}
			// fall back to normal 
			if (fd.Normal != null) 
			{
				logIgnoringMatch(font, bold,italic, false, false);
				return fd.Normal;
			}
			// fall back to bold 
			if (fd.Bold != null) 
			{
				logIgnoringMatch(font, bold,italic, true, false);
				return fd.Bold;
			}
			return null;
		}
		return fd.Normal;

	}
	
	/// <summary>
	/// The alias shares the target's FontFamily object, so faces added to the family later also
	/// appear through the alias. The target must already be present, and neither name is
	/// lower-cased here.
	/// </summary>
	public void AddSubstitution(String redirectName, String fontName)
	{
		FontFamily fd = (FontFamily) fonts[fontName];
		if (fd == null) 
		{
			torbera.logging.Logger.getLogger().warning(
				"cannot assign font substitution for font name '" + fontName + "', cannot find this font");
			return;
		}			
		fonts[redirectName] = fd;
		
	}


	/// <summary>
	/// The name is not lower-cased, so it must be passed in lower case for FindFont to find it. The
	/// bold and italic flags choose the slot the same way init does.
	/// </summary>
	public void RegisterFont(String name, String file, bool bold, bool italic) 
	{
		FontFace one_font = new FontFace();
		one_font.Name = name;
		one_font.IsLogical = false;
		one_font.DisplayName = file;
		one_font.IsSubstituted = italic;
		one_font.IsAvailable = bold;

		FontFamily fd = (FontFamily) fonts[one_font.Name];
		if (fd == null) 
		{
			fd = new FontFamily();
			fonts[one_font.Name] = fd;
			fd.Normal = one_font;
		}

		// which style?
		if (one_font.IsAvailable && one_font.IsSubstituted)
		{
			fd.BoldItalic = one_font;
		}
		else if (one_font.IsAvailable)
		{
			fd.Bold = one_font;
		}
		else if (one_font.IsSubstituted)
		{
			fd.Italic = one_font;
		}
		else
		{
			fd.Normal = one_font;
		}
		if (xslfo.RenderingDefaults.LogFontRegistryDetails) {
			torbera.logging.Logger.getLogger().info(
				"found font '" + one_font.Name + "' " 
				+ "file name='" + one_font.DisplayName + "' " 
				+ "bold=" + one_font.IsAvailable + " " 
				+ "italic=" + one_font.IsSubstituted 
				);
		}

	}

}
