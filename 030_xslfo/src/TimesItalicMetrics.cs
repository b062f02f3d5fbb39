internal class TimesItalicMetrics: BuiltInFont
{
	/// <summary>
	/// Lowest character code that getWidthOf measures. It must stay at or above 0 so that the index
	/// into widths is never negative.
	/// </summary>
	private static int first = 32;
	/// <summary>
	/// Highest character code that getWidthOf measures. It must not exceed the last index of widths
	/// (255), or lookups would run off the end of the table.
	/// </summary>
	private static int last = 255;
	/// <summary>
	/// Vertical measures are in the same thousandths-of-size units as the widths. For example, at
	/// size 12 the ascender spans 683 * 12 / 1000 = 8.196.
	/// </summary>
	public static int Ascender = 683;
	/// <summary>
	/// Negative because the descender lies below the baseline. The full line extent is Ascender -
	/// Descender = 683 + 205 = 888 thousandths of the size.
	/// </summary>
	public static int Descender = -205;
	/// <summary>
	/// These values are public and mutable statics shared by every instance, so any assignment
	/// changes the metrics for all users of this font.
	/// </summary>
	public static int XHeight = 441;
	public static int CapHeight = 653;

	/// <summary>
	/// Returns the shared static value unscaled. The caller multiplies by the size and divides by
	/// 1000.
	/// </summary>
	public override int getAscender()
	{
		return Ascender;
	}

	/// <summary>
	/// Returns a value at or below zero, so adding it to a baseline position moves downward in font
	/// units.
	/// </summary>
	public override int getDescender()
	{
		return Descender;
	}

	public override int getWidthOf( char ch , float size )
	{
		// Characters outside 32..255 measure as zero width rather than indexing past the table.
		// Control characters below 32 never reach the table, even though it has entries for them.
		if( ch < first || ch > last )
			return 0;
		// Widths are in thousandths of the font size, and the cast truncates toward zero rather
		// than rounding. For example, 'A' (611) at size 12 gives 611 * 12 = 7332, and 'i' (278) at
		// size 10.5 gives 2919.0, stored as 2919. Callers that want real units must divide by 1000
		// themselves. A negative size gives a negative width.
		return ( int ) ( widths[ ( int ) ch ] * size );
	}

	/// <summary>
	/// This name is returned for output and must match the standard base font name exactly. Any
	/// other spelling would not select the built-in italic serif face.
	/// </summary>
	public override string getBaseFont()
	{
		return "Times-Italic";
	}

	/// <summary>
	/// The table is indexed directly by character code, so it must keep exactly 256 entries in code
	/// order from 0. Inserting or removing a row shifts every later width onto the wrong character.
	/// Codes 128..159 follow the single-byte Windows Latin layout that the row labels name, not
	/// Unicode, so a char in that range is measured by its byte position.
	/// </summary>
	private static int[] widths =   {
		0,	// 0000	// NULL
		0,	// 0001	// START OF HEADING
		0,	// 0002	// START OF TEXT
		0,	// 0003	// END OF TEXT
		0,	// 0004	// END OF TRANSMISSION
		0,	// 0005	// ENQUIRY
		0,	// 0006	// ACKNOWLEDGE
		0,	// 0007	// BELL
		0,	// 0008	// BACKSPACE
		0,	// 0009	// HORIZONTAL TABULATION
		0,	// 0010	// LINE FEED
		0,	// 0011	// VERTICAL TABULATION
		0,	// 0012	// FORM FEED
		0,	// 0013	// CARRIAGE RETURN
		0,	// 0014	// SHIFT OUT
		0,	// 0015	// SHIFT IN
		0,	// 0016	// DATA LINK ESCAPE
		0,	// 0017	// DEVICE CONTROL ONE
		0,	// 0018	// DEVICE CONTROL TWO
		0,	// 0019	// DEVICE CONTROL THREE
		0,	// 0020	// DEVICE CONTROL FOUR
		0,	// 0021	// NEGATIVE ACKNOWLEDGE
		0,	// 0022	// SYNCHRONOUS IDLE
		0,	// 0023	// END OF TRANSMISSION BLOCK
		0,	// 0024	// CANCEL
		0,	// 0025	// END OF MEDIUM
		0,	// 0026	// SUBSTITUTE
		0,	// 0027	// ESCAPE
		0,	// 0028	// FILE SEPARATOR
		0,	// 0029	// GROUP SEPARATOR
		0,	// 0030	// RECORD SEPARATOR
		0,	// 0031	// UNIT SEPARATOR
		250,	// 0032	// SPACE
		333,	// 0033	// EXCLAMATION MARK
		420,	// 0034	// QUOTATION MARK
		500,	// 0035	// NUMBER SIGN
		500,	// 0036	// DOLLAR SIGN
		833,	// 0037	// PERCENT SIGN
		778,	// 0038	// AMPERSAND
		214,	// 0039	// APOSTROPHE
		333,	// 0040	// LEFT PARENTHESIS
		333,	// 0041	// RIGHT PARENTHESIS
		500,	// 0042	// ASTERISK
		675,	// 0043	// PLUS SIGN
		250,	// 0044	// COMMA
		333,	// 0045	// HYPHEN-MINUS
		250,	// 0046	// FULL STOP
		278,	// 0047	// SOLIDUS
		500,	// 0048	// DIGIT ZERO
		500,	// 0049	// DIGIT ONE
		500,	// 0050	// DIGIT TWO
		500,	// 0051	// DIGIT THREE
		500,	// 0052	// DIGIT FOUR
		500,	// 0053	// DIGIT FIVE
		500,	// 0054	// DIGIT SIX
		500,	// 0055	// DIGIT SEVEN
		500,	// 0056	// DIGIT EIGHT
		500,	// 0057	// DIGIT NINE
		333,	// 0058	// COLON
		333,	// 0059	// SEMICOLON
		675,	// 0060	// LESS-THAN SIGN
		675,	// 0061	// EQUALS SIGN
		675,	// 0062	// GREATER-THAN SIGN
		500,	// 0063	// QUESTION MARK
		920,	// 0064	// COMMERCIAL AT
		611,	// 0065	// LATIN CAPITAL LETTER A
		611,	// 0066	// LATIN CAPITAL LETTER B
		667,	// 0067	// LATIN CAPITAL LETTER C
		722,	// 0068	// LATIN CAPITAL LETTER D
		611,	// 0069	// LATIN CAPITAL LETTER E
		611,	// 0070	// LATIN CAPITAL LETTER F
		722,	// 0071	// LATIN CAPITAL LETTER G
		722,	// 0072	// LATIN CAPITAL LETTER H
		333,	// 0073	// LATIN CAPITAL LETTER I
		444,	// 0074	// LATIN CAPITAL LETTER J
		667,	// 0075	// LATIN CAPITAL LETTER K
		556,	// 0076	// LATIN CAPITAL LETTER L
		833,	// 0077	// LATIN CAPITAL LETTER M
		667,	// 0078	// LATIN CAPITAL LETTER N
		722,	// 0079	// LATIN CAPITAL LETTER O
		611,	// 0080	// LATIN CAPITAL LETTER P
		722,	// 0081	// LATIN CAPITAL LETTER Q
		611,	// 0082	// LATIN CAPITAL LETTER R
		500,	// 0083	// LATIN CAPITAL LETTER S
		556,	// 0084	// LATIN CAPITAL LETTER T
		722,	// 0085	// LATIN CAPITAL LETTER U
		611,	// 0086	// LATIN CAPITAL LETTER V
		833,	// 0087	// LATIN CAPITAL LETTER W
		611,	// 0088	// LATIN CAPITAL LETTER X
		556,	// 0089	// LATIN CAPITAL LETTER Y
		556,	// 0090	// LATIN CAPITAL LETTER Z
		389,	// 0091	// LEFT SQUARE BRACKET
		278,	// 0092	// REVERSE SOLIDUS
		389,	// 0093	// RIGHT SQUARE BRACKET
		422,	// 0094	// CIRCUMFLEX ACCENT
		500,	// 0095	// LOW LINE
		333,	// 0096	// GRAVE ACCENT
		500,	// 0097	// LATIN SMALL LETTER A
		500,	// 0098	// LATIN SMALL LETTER B
		444,	// 0099	// LATIN SMALL LETTER C
		500,	// 0100	// LATIN SMALL LETTER D
		444,	// 0101	// LATIN SMALL LETTER E
		278,	// 0102	// LATIN SMALL LETTER F
		500,	// 0103	// LATIN SMALL LETTER G
		500,	// 0104	// LATIN SMALL LETTER H
		278,	// 0105	// LATIN SMALL LETTER I
		278,	// 0106	// LATIN SMALL LETTER J
		444,	// 0107	// LATIN SMALL LETTER K
		278,	// 0108	// LATIN SMALL LETTER L
		722,	// 0109	// LATIN SMALL LETTER M
		500,	// 0110	// LATIN SMALL LETTER N
		500,	// 0111	// LATIN SMALL LETTER O
		500,	// 0112	// LATIN SMALL LETTER P
		500,	// 0113	// LATIN SMALL LETTER Q
		389,	// 0114	// LATIN SMALL LETTER R
		389,	// 0115	// LATIN SMALL LETTER S
		278,	// 0116	// LATIN SMALL LETTER T
		500,	// 0117	// LATIN SMALL LETTER U
		444,	// 0118	// LATIN SMALL LETTER V
		667,	// 0119	// LATIN SMALL LETTER W
		444,	// 0120	// LATIN SMALL LETTER X
		444,	// 0121	// LATIN SMALL LETTER Y
		389,	// 0122	// LATIN SMALL LETTER Z
		400,	// 0123	// LEFT CURLY BRACKET
		275,	// 0124	// VERTICAL LINE
		400,	// 0125	// RIGHT CURLY BRACKET
		541,	// 0126	// TILDE
		0,	// 0127	// <control>
		0,	// 0128	// EURO SIGN
		0,	// 0129	// <unused>
		333,	// 0130	// SINGLE LOW-9 QUOTATION MARK
		500,	// 0131	// LATIN SMALL LETTER F WITH HOOK
		556,	// 0132	// DOUBLE LOW-9 QUOTATION MARK
		889,	// 0133	// HORIZONTAL ELLIPSIS
		500,	// 0134	// DAGGER
		500,	// 0135	// DOUBLE DAGGER
		333,	// 0136	// MODIFIER LETTER CIRCUMFLEX ACCENT
		1000,	// 0137	// PER MILLE SIGN
		500,	// 0138	// LATIN CAPITAL LETTER S WITH CARON
		333,	// 0139	// SINGLE LEFT-POINTING ANGLE QUOTATION MARK
		944,	// 0140	// LATIN CAPITAL LIGATURE OE
		0,	// 0141	// <unused>
		556,	// 0142	// LATIN CAPITAL LETTER Z WITH CARON
		0,	// 0143	// <unused>
		0,	// 0144	// <unused>
		333,	// 0145	// LEFT SINGLE QUOTATION MARK
		333,	// 0146	// RIGHT SINGLE QUOTATION MARK
		556,	// 0147	// LEFT DOUBLE QUOTATION MARK
		556,	// 0148	// RIGHT DOUBLE QUOTATION MARK
		350,	// 0149	// BULLET
		500,	// 0150	// EN DASH
		889,	// 0151	// EM DASH
		333,	// 0152	// SMALL TILDE
		980,	// 0153	// TRADE MARK SIGN
		389,	// 0154	// LATIN SMALL LETTER S WITH CARON
		333,	// 0155	// SINGLE RIGHT-POINTING ANGLE QUOTATION MARK
		667,	// 0156	// LATIN SMALL LIGATURE OE
		0,	// 0157	// <unused>
		389,	// 0158	// LATIN SMALL LETTER Z WITH CARON
		556,	// 0159	// LATIN CAPITAL LETTER Y WITH DIAERESIS
		0,	// 0160	// NO-BREAK SPACE
		389,	// 0161	// INVERTED EXCLAMATION MARK
		500,	// 0162	// CENT SIGN
		500,	// 0163	// POUND SIGN
		500,	// 0164	// CURRENCY SIGN
		500,	// 0165	// YEN SIGN
		275,	// 0166	// BROKEN BAR
		500,	// 0167	// SECTION SIGN
		333,	// 0168	// DIAERESIS
		760,	// 0169	// COPYRIGHT SIGN
		276,	// 0170	// FEMININE ORDINAL INDICATOR
		500,	// 0171	// LEFT-POINTING DOUBLE ANGLE QUOTATION MARK
		675,	// 0172	// NOT SIGN
		0,	// 0173	// SOFT HYPHEN
		760,	// 0174	// REGISTERED SIGN
		333,	// 0175	// MACRON
		400,	// 0176	// DEGREE SIGN
		675,	// 0177	// PLUS-MINUS SIGN
		300,	// 0178	// SUPERSCRIPT TWO
		300,	// 0179	// SUPERSCRIPT THREE
		333,	// 0180	// ACUTE ACCENT
		500,	// 0181	// MICRO SIGN
		523,	// 0182	// PILCROW SIGN
		250,	// 0183	// MIDDLE DOT
		333,	// 0184	// CEDILLA
		300,	// 0185	// SUPERSCRIPT ONE
		310,	// 0186	// MASCULINE ORDINAL INDICATOR
		500,	// 0187	// RIGHT-POINTING DOUBLE ANGLE QUOTATION MARK
		750,	// 0188	// VULGAR FRACTION ONE QUARTER
		750,	// 0189	// VULGAR FRACTION ONE HALF
		750,	// 0190	// VULGAR FRACTION THREE QUARTERS
		500,	// 0191	// INVERTED QUESTION MARK
		611,	// 0192	// LATIN CAPITAL LETTER A WITH GRAVE
		611,	// 0193	// LATIN CAPITAL LETTER A WITH ACUTE
		611,	// 0194	// LATIN CAPITAL LETTER A WITH CIRCUMFLEX
		611,	// 0195	// LATIN CAPITAL LETTER A WITH TILDE
		611,	// 0196	// LATIN CAPITAL LETTER A WITH DIAERESIS
		611,	// 0197	// LATIN CAPITAL LETTER A WITH RING ABOVE
		889,	// 0198	// LATIN CAPITAL LETTER AE
		667,	// 0199	// LATIN CAPITAL LETTER C WITH CEDILLA
		611,	// 0200	// LATIN CAPITAL LETTER E WITH GRAVE
		611,	// 0201	// LATIN CAPITAL LETTER E WITH ACUTE
		611,	// 0202	// LATIN CAPITAL LETTER E WITH CIRCUMFLEX
		611,	// 0203	// LATIN CAPITAL LETTER E WITH DIAERESIS
		333,	// 0204	// LATIN CAPITAL LETTER I WITH GRAVE
		333,	// 0205	// LATIN CAPITAL LETTER I WITH ACUTE
		333,	// 0206	// LATIN CAPITAL LETTER I WITH CIRCUMFLEX
		333,	// 0207	// LATIN CAPITAL LETTER I WITH DIAERESIS
		722,	// 0208	// LATIN CAPITAL LETTER ETH (Icelandic)
		667,	// 0209	// LATIN CAPITAL LETTER N WITH TILDE
		722,	// 0210	// LATIN CAPITAL LETTER O WITH GRAVE
		722,	// 0211	// LATIN CAPITAL LETTER O WITH ACUTE
		722,	// 0212	// LATIN CAPITAL LETTER O WITH CIRCUMFLEX
		722,	// 0213	// LATIN CAPITAL LETTER O WITH TILDE
		722,	// 0214	// LATIN CAPITAL LETTER O WITH DIAERESIS
		675,	// 0215	// MULTIPLICATION SIGN
		722,	// 0216	// LATIN CAPITAL LETTER O WITH STROKE
		722,	// 0217	// LATIN CAPITAL LETTER U WITH GRAVE
		722,	// 0218	// LATIN CAPITAL LETTER U WITH ACUTE
		722,	// 0219	// LATIN CAPITAL LETTER U WITH CIRCUMFLEX
		722,	// 0220	// LATIN CAPITAL LETTER U WITH DIAERESIS
		556,	// 0221	// LATIN CAPITAL LETTER Y WITH ACUTE
		611,	// 0222	// LATIN CAPITAL LETTER THORN (Icelandic)
		500,	// 0223	// LATIN SMALL LETTER SHARP S (German)
		500,	// 0224	// LATIN SMALL LETTER A WITH GRAVE
		500,	// 0225	// LATIN SMALL LETTER A WITH ACUTE
		500,	// 0226	// LATIN SMALL LETTER A WITH CIRCUMFLEX
		500,	// 0227	// LATIN SMALL LETTER A WITH TILDE
		500,	// 0228	// LATIN SMALL LETTER A WITH DIAERESIS
		500,	// 0229	// LATIN SMALL LETTER A WITH RING ABOVE
		667,	// 0230	// LATIN SMALL LETTER AE
		444,	// 0231	// LATIN SMALL LETTER C WITH CEDILLA
		444,	// 0232	// LATIN SMALL LETTER E WITH GRAVE
		444,	// 0233	// LATIN SMALL LETTER E WITH ACUTE
		444,	// 0234	// LATIN SMALL LETTER E WITH CIRCUMFLEX
		444,	// 0235	// LATIN SMALL LETTER E WITH DIAERESIS
		278,	// 0236	// LATIN SMALL LETTER I WITH GRAVE
		278,	// 0237	// LATIN SMALL LETTER I WITH ACUTE
		278,	// 0238	// LATIN SMALL LETTER I WITH CIRCUMFLEX
		278,	// 0239	// LATIN SMALL LETTER I WITH DIAERESIS
		500,	// 0240	// LATIN SMALL LETTER ETH (Icelandic)
		500,	// 0241	// LATIN SMALL LETTER N WITH TILDE
		500,	// 0242	// LATIN SMALL LETTER O WITH GRAVE
		500,	// 0243	// LATIN SMALL LETTER O WITH ACUTE
		500,	// 0244	// LATIN SMALL LETTER O WITH CIRCUMFLEX
		500,	// 0245	// LATIN SMALL LETTER O WITH TILDE
		500,	// 0246	// LATIN SMALL LETTER O WITH DIAERESIS
		675,	// 0247	// DIVISION SIGN
		500,	// 0248	// LATIN SMALL LETTER O WITH STROKE
		500,	// 0249	// LATIN SMALL LETTER U WITH GRAVE
		500,	// 0250	// LATIN SMALL LETTER U WITH ACUTE
		500,	// 0251	// LATIN SMALL LETTER U WITH CIRCUMFLEX
		500,	// 0252	// LATIN SMALL LETTER U WITH DIAERESIS
		444,	// 0253	// LATIN SMALL LETTER Y WITH ACUTE
		500,	// 0254	// LATIN SMALL LETTER THORN (Icelandic)
		444,	// 0255	// LATIN SMALL LETTER Y WITH DIAERESIS
	};

	/// <summary>
	/// Each instance registers its own kerning table when it is built, so constructing the font
	/// repeatedly repeats all of these calls.
	/// </summary>
	public TimesItalicMetrics()
	{
		// This short identifier tells this font apart from the other built-in fonts. It must stay
		// unique among them.
		setUniqueName( "TiIt" );

		// Kerning values use the same thousandths-of-size units as the widths, and negative values
		// pull the second character closer. For example, 'A' followed by 'V' at size 12 moves by
		// -105 * 12 / 1000 = -1.26.
		SetKerningPair( 'A', 'y', -55 );
		SetKerningPair( 'A', 'w', -55 );
		SetKerningPair( 'A', 'v', -55 );
		SetKerningPair( 'A', 'u', -20 );
		// The escaped codes in 0x91..0x94 denote the curly quotation marks by their single-byte
		// Windows Latin positions, matching rows 0145..0148 of the width table. They have to stay
		// in that encoding to pair with the same codes that getWidthOf measures.
		SetKerningPair( 'A', '\u0092', -37 );
		// Pairs with a zero adjustment are still registered. Whatever the lookup returns for these
		// pairs, the spacing stays unchanged.
		SetKerningPair( 'A', '\u0094', 0 );
		SetKerningPair( 'A', 'p', 0 );
		SetKerningPair( 'A', 'Y', -55 );
		SetKerningPair( 'A', 'W', -95 );
		SetKerningPair( 'A', 'V', -105 );
		SetKerningPair( 'A', 'U', -50 );
		SetKerningPair( 'A', 'T', -37 );
		SetKerningPair( 'A', 'Q', -40 );
		SetKerningPair( 'A', 'O', -40 );
		SetKerningPair( 'A', 'G', -35 );
		SetKerningPair( 'A', 'C', -30 );
		SetKerningPair( 'B', '.', 0 );
		SetKerningPair( 'B', ',', 0 );
		SetKerningPair( 'B', 'U', -10 );
		SetKerningPair( 'B', 'A', -25 );
		SetKerningPair( 'D', '.', 0 );
		SetKerningPair( 'D', ',', 0 );
		SetKerningPair( 'D', 'Y', -40 );
		SetKerningPair( 'D', 'W', -40 );
		SetKerningPair( 'D', 'V', -40 );
		SetKerningPair( 'D', 'A', -35 );
		SetKerningPair( 'F', 'r', -55 );
		SetKerningPair( 'F', '.', -135 );
		SetKerningPair( 'F', 'o', -105 );
		SetKerningPair( 'F', 'i', -45 );
		SetKerningPair( 'F', 'e', -75 );
		SetKerningPair( 'F', ',', -135 );
		SetKerningPair( 'F', 'a', -75 );
		SetKerningPair( 'F', 'A', -115 );
		SetKerningPair( 'G', '.', 0 );
		SetKerningPair( 'G', ',', 0 );
		SetKerningPair( 'J', 'u', -35 );
		SetKerningPair( 'J', '.', -25 );
		SetKerningPair( 'J', 'o', -25 );
		SetKerningPair( 'J', 'e', -25 );
		SetKerningPair( 'J', ',', -25 );
		SetKerningPair( 'J', 'a', -35 );
		SetKerningPair( 'J', 'A', -40 );
		SetKerningPair( 'K', 'y', -40 );
		SetKerningPair( 'K', 'u', -40 );
		SetKerningPair( 'K', 'o', -40 );
		SetKerningPair( 'K', 'e', -35 );
		SetKerningPair( 'K', 'O', -50 );
		SetKerningPair( 'L', 'y', -30 );
		SetKerningPair( 'L', '\u0092', -37 );
		SetKerningPair( 'L', '\u0094', 0 );
		SetKerningPair( 'L', 'Y', -20 );
		SetKerningPair( 'L', 'W', -55 );
		SetKerningPair( 'L', 'V', -55 );
		SetKerningPair( 'L', 'T', -20 );
		SetKerningPair( 'N', '.', 0 );
		SetKerningPair( 'N', ',', 0 );
		SetKerningPair( 'N', 'A', -27 );
		SetKerningPair( 'O', '.', 0 );
		SetKerningPair( 'O', ',', 0 );
		SetKerningPair( 'O', 'Y', -50 );
		SetKerningPair( 'O', 'X', -40 );
		SetKerningPair( 'O', 'W', -50 );
		SetKerningPair( 'O', 'V', -50 );
		SetKerningPair( 'O', 'T', -40 );
		SetKerningPair( 'O', 'A', -55 );
		SetKerningPair( 'P', '.', -135 );
		SetKerningPair( 'P', 'o', -80 );
		SetKerningPair( 'P', 'e', -80 );
		SetKerningPair( 'P', ',', -135 );
		SetKerningPair( 'P', 'a', -80 );
		SetKerningPair( 'P', 'A', -90 );
		SetKerningPair( 'Q', '.', 0 );
		SetKerningPair( 'Q', ',', 0 );
		SetKerningPair( 'Q', 'U', -10 );
		SetKerningPair( 'R', 'Y', -18 );
		SetKerningPair( 'R', 'W', -18 );
		SetKerningPair( 'R', 'V', -18 );
		SetKerningPair( 'R', 'U', -40 );
		SetKerningPair( 'R', 'T', 0 );
		SetKerningPair( 'R', 'O', -40 );
		SetKerningPair( 'S', '.', 0 );
		SetKerningPair( 'S', ',', 0 );
		SetKerningPair( 'T', 'y', -74 );
		SetKerningPair( 'T', 'w', -74 );
		SetKerningPair( 'T', 'u', -55 );
		SetKerningPair( 'T', ';', -65 );
		SetKerningPair( 'T', 'r', -55 );
		SetKerningPair( 'T', '.', -74 );
		SetKerningPair( 'T', 'o', -92 );
		SetKerningPair( 'T', 'i', -55 );
		SetKerningPair( 'T', '-', -74 );
		SetKerningPair( 'T', 'h', 0 );
		SetKerningPair( 'T', 'e', -92 );
		SetKerningPair( 'T', ',', -74 );
		SetKerningPair( 'T', ':', -55 );
		SetKerningPair( 'T', 'a', -92 );
		SetKerningPair( 'T', 'O', -18 );
		SetKerningPair( 'T', 'A', -50 );
		SetKerningPair( 'U', '.', -25 );
		SetKerningPair( 'U', ',', -25 );
		SetKerningPair( 'U', 'A', -40 );
		SetKerningPair( 'V', 'u', -74 );
		SetKerningPair( 'V', ';', -74 );
		SetKerningPair( 'V', '.', -129 );
		SetKerningPair( 'V', 'o', -111 );
		SetKerningPair( 'V', 'i', -74 );
		SetKerningPair( 'V', '-', -55 );
		SetKerningPair( 'V', 'e', -111 );
		SetKerningPair( 'V', ',', -129 );
		SetKerningPair( 'V', ':', -65 );
		SetKerningPair( 'V', 'a', -111 );
		SetKerningPair( 'V', 'O', -30 );
		SetKerningPair( 'V', 'G', 0 );
		SetKerningPair( 'V', 'A', -60 );
		SetKerningPair( 'W', 'y', -70 );
		SetKerningPair( 'W', 'u', -55 );
		SetKerningPair( 'W', ';', -65 );
		SetKerningPair( 'W', '.', -92 );
		SetKerningPair( 'W', 'o', -92 );
		SetKerningPair( 'W', 'i', -55 );
		SetKerningPair( 'W', '-', -37 );
		SetKerningPair( 'W', 'h', 0 );
		SetKerningPair( 'W', 'e', -92 );
		SetKerningPair( 'W', ',', -92 );
		SetKerningPair( 'W', ':', -65 );
		SetKerningPair( 'W', 'a', -92 );
		SetKerningPair( 'W', 'O', -25 );
		SetKerningPair( 'W', 'A', -60 );
		SetKerningPair( 'Y', 'u', -92 );
		SetKerningPair( 'Y', ';', -65 );
		SetKerningPair( 'Y', '.', -92 );
		SetKerningPair( 'Y', 'o', -92 );
		SetKerningPair( 'Y', 'i', -74 );
		SetKerningPair( 'Y', '-', -74 );
		SetKerningPair( 'Y', 'e', -92 );
		SetKerningPair( 'Y', ',', -92 );
		SetKerningPair( 'Y', ':', -65 );
		SetKerningPair( 'Y', 'a', -92 );
		SetKerningPair( 'Y', 'O', -15 );
		SetKerningPair( 'Y', 'A', -50 );
		SetKerningPair( 'a', 'y', 0 );
		SetKerningPair( 'a', 'w', 0 );
		SetKerningPair( 'a', 'v', 0 );
		SetKerningPair( 'a', 't', 0 );
		SetKerningPair( 'a', 'p', 0 );
		SetKerningPair( 'a', 'g', -10 );
		SetKerningPair( 'a', 'b', 0 );
		SetKerningPair( 'b', 'y', 0 );
		SetKerningPair( 'b', 'v', 0 );
		SetKerningPair( 'b', 'u', -20 );
		SetKerningPair( 'b', '.', -40 );
		SetKerningPair( 'b', 'l', 0 );
		SetKerningPair( 'b', ',', 0 );
		SetKerningPair( 'b', 'b', 0 );
		SetKerningPair( 'c', 'y', 0 );
		SetKerningPair( 'c', '.', 0 );
		SetKerningPair( 'c', 'l', 0 );
		SetKerningPair( 'c', 'k', -20 );
		SetKerningPair( 'c', 'h', -15 );
		SetKerningPair( 'c', ',', 0 );
		SetKerningPair( ':', ' ', 0 );
		SetKerningPair( ',', ' ', 0 );
		// After a comma or full stop, a closing quote tucks in by 140 thousandths. At size 10 that
		// is 1.4, which is more than half the comma's own width of 250 thousandths (2.5).
		SetKerningPair( ',', '\u0092', -140 );
		SetKerningPair( ',', '\u0094', -140 );
		SetKerningPair( 'd', 'y', 0 );
		SetKerningPair( 'd', 'w', 0 );
		SetKerningPair( 'd', 'v', 0 );
		SetKerningPair( 'd', '.', 0 );
		SetKerningPair( 'd', 'd', 0 );
		SetKerningPair( 'd', ',', 0 );
		SetKerningPair( 'e', 'y', -30 );
		SetKerningPair( 'e', 'x', -20 );
		SetKerningPair( 'e', 'w', -15 );
		SetKerningPair( 'e', 'v', -15 );
		SetKerningPair( 'e', '.', -15 );
		SetKerningPair( 'e', 'p', 0 );
		SetKerningPair( 'e', 'g', -40 );
		SetKerningPair( 'e', ',', -10 );
		SetKerningPair( 'e', 'b', 0 );
		// This is a positive value, so it widens the gap. After an italic 'f', a closing single
		// quote is pushed right by 92 thousandths.
		SetKerningPair( 'f', '\u0092', 92 );
		SetKerningPair( 'f', '\u0094', 0 );
		SetKerningPair( 'f', '.', -15 );
		SetKerningPair( 'f', 'o', 0 );
		SetKerningPair( 'f', 'l', 0 );
		SetKerningPair( 'f', 'i', -20 );
		SetKerningPair( 'f', 'f', -18 );
		SetKerningPair( 'f', 'e', 0 );
		// The second character here is the null character '\0', which never reaches the width
		// table through getWidthOf because it lies below first.
		SetKerningPair( 'f', '\0', -60 );
		SetKerningPair( 'f', ',', -10 );
		SetKerningPair( 'f', 'a', 0 );
		SetKerningPair( 'g', 'y', 0 );
		SetKerningPair( 'g', 'r', 0 );
		SetKerningPair( 'g', '.', -15 );
		SetKerningPair( 'g', 'o', 0 );
		SetKerningPair( 'g', 'i', 0 );
		SetKerningPair( 'g', 'g', -10 );
		SetKerningPair( 'g', 'e', -10 );
		SetKerningPair( 'g', ',', -10 );
		SetKerningPair( 'g', 'a', 0 );
		SetKerningPair( 'h', 'y', 0 );
		SetKerningPair( 'i', 'v', 0 );
		SetKerningPair( 'k', 'y', -10 );
		SetKerningPair( 'k', 'o', -10 );
		SetKerningPair( 'k', 'e', -10 );
		SetKerningPair( 'l', 'y', 0 );
		SetKerningPair( 'l', 'w', 0 );
		SetKerningPair( 'm', 'y', 0 );
		SetKerningPair( 'm', 'u', 0 );
		SetKerningPair( 'n', 'y', 0 );
		SetKerningPair( 'n', 'v', -40 );
		SetKerningPair( 'n', 'u', 0 );
		SetKerningPair( 'o', 'y', 0 );
		SetKerningPair( 'o', 'x', 0 );
		SetKerningPair( 'o', 'w', 0 );
		SetKerningPair( 'o', 'v', -10 );
		SetKerningPair( 'o', 'g', -10 );
		SetKerningPair( 'p', 'y', 0 );
		SetKerningPair( '.', '\u0092', -140 );
		SetKerningPair( '.', '\u0094', -140 );
		SetKerningPair( '\u0093', '\u0091', 0 );
		SetKerningPair( '\u0093', 'A', 0 );
		SetKerningPair( '\u0094', ' ', 0 );
		SetKerningPair( '\u0091', '\u0091', -111 );
		SetKerningPair( '\u0091', 'A', 0 );
		SetKerningPair( '\u0092', 'v', -10 );
		SetKerningPair( '\u0092', 't', -30 );
		// A closing single quote followed by a space closes up by 111 thousandths, the same amount
		// as a doubled closing quote.
		SetKerningPair( '\u0092', ' ', -111 );
		SetKerningPair( '\u0092', 's', -40 );
		SetKerningPair( '\u0092', 'r', -25 );
		SetKerningPair( '\u0092', '\u0092', -111 );
		SetKerningPair( '\u0092', '\u0094', 0 );
		SetKerningPair( '\u0092', 'l', 0 );
		SetKerningPair( '\u0092', 'd', -25 );
		SetKerningPair( 'r', 'y', 0 );
		SetKerningPair( 'r', 'v', 0 );
		SetKerningPair( 'r', 'u', 0 );
		SetKerningPair( 'r', 't', 0 );
		SetKerningPair( 'r', 's', -10 );
		SetKerningPair( 'r', 'r', 0 );
		SetKerningPair( 'r', 'q', -37 );
		SetKerningPair( 'r', '.', -111 );
		SetKerningPair( 'r', 'p', 0 );
		SetKerningPair( 'r', 'o', -45 );
		SetKerningPair( 'r', 'n', 0 );
		SetKerningPair( 'r', 'm', 0 );
		SetKerningPair( 'r', 'l', 0 );
		SetKerningPair( 'r', 'k', 0 );
		SetKerningPair( 'r', 'i', 0 );
		SetKerningPair( 'r', '-', -20 );
		SetKerningPair( 'r', 'g', -37 );
		SetKerningPair( 'r', 'e', -37 );
		SetKerningPair( 'r', 'd', -37 );
		SetKerningPair( 'r', ',', -111 );
		SetKerningPair( 'r', 'c', -37 );
		SetKerningPair( 'r', 'a', -15 );
		SetKerningPair( 's', 'w', 0 );
		SetKerningPair( ' ', '\u0091', 0 );
		SetKerningPair( ' ', '\u0093', 0 );
		// Space pairs adjust the gap before a capital that starts a word. The space's own width
		// (250) still counts, so ' ' then 'Y' nets 250 - 75 = 175 thousandths.
		SetKerningPair( ' ', 'Y', -75 );
		SetKerningPair( ' ', 'W', -40 );
		SetKerningPair( ' ', 'V', -35 );
		SetKerningPair( ' ', 'T', -18 );
		SetKerningPair( ' ', 'A', -18 );
		SetKerningPair( 'v', '.', -74 );
		SetKerningPair( 'v', 'o', 0 );
		SetKerningPair( 'v', 'e', 0 );
		SetKerningPair( 'v', ',', -74 );
		SetKerningPair( 'v', 'a', 0 );
		SetKerningPair( 'w', '.', -74 );
		SetKerningPair( 'w', 'o', 0 );
		SetKerningPair( 'w', 'h', 0 );
		SetKerningPair( 'w', 'e', 0 );
		SetKerningPair( 'w', ',', -74 );
		SetKerningPair( 'w', 'a', 0 );
		SetKerningPair( 'x', 'e', 0 );
		SetKerningPair( 'y', '.', -55 );
		SetKerningPair( 'y', 'o', 0 );
		SetKerningPair( 'y', 'e', 0 );
		SetKerningPair( 'y', ',', -55 );
		SetKerningPair( 'y', 'a', 0 );
		SetKerningPair( 'z', 'o', 0 );
		SetKerningPair( 'z', 'e', 0 );
	}

	/// <summary>
	/// Returns the face name used on the Windows side, which is separate from the base font name
	/// returned by getBaseFont.
	/// </summary>
	public override string getWindowsName()
	{
		return "times";
	}
}
