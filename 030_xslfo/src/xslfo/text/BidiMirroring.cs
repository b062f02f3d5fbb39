using xslfo.collections;

namespace xslfo.text
{
	/// <summary>
	/// A utility class for retrieving the bidi mirrored 
	/// value of a character.  
	/// The property value is typically used when text direction is RTL, 
	/// to look up the mirror-image character.
	/// </summary>
	public class BidiMirroring
	{
		/// <summary>
		/// A private set to store a copy of the UCD data.
		/// <code>
		/// 0028; 0029 # LEFT PARENTHESIS
		/// 0029; 0028 # RIGHT PARENTHESIS
		/// 003C; 003E # LESS-THAN SIGN
		/// 003E; 003C # GREATER-THAN SIGN
		/// 005B; 005D # LEFT SQUARE BRACKET
		/// 005D; 005B # RIGHT SQUARE BRACKET
		/// 007B; 007D # LEFT CURLY BRACKET
		/// 007D; 007B # RIGHT CURLY BRACKET
		/// 00AB; 00BB # LEFT-POINTING DOUBLE ANGLE QUOTATION MARK
		/// 00BB; 00AB # RIGHT-POINTING DOUBLE ANGLE QUOTATION MARK
		/// 2039; 203A # SINGLE LEFT-POINTING ANGLE QUOTATION MARK
		/// 203A; 2039 # SINGLE RIGHT-POINTING ANGLE QUOTATION MARK
		/// 2045; 2046 # LEFT SQUARE BRACKET WITH QUILL
		/// 2046; 2045 # RIGHT SQUARE BRACKET WITH QUILL
		/// 207D; 207E # SUPERSCRIPT LEFT PARENTHESIS
		/// 207E; 207D # SUPERSCRIPT RIGHT PARENTHESIS
		/// 208D; 208E # SUBSCRIPT LEFT PARENTHESIS
		/// 208E; 208D # SUBSCRIPT RIGHT PARENTHESIS
		/// 2208; 220B # ELEMENT OF
		/// 2209; 220C # NOT AN ELEMENT OF
		/// 220A; 220D # SMALL ELEMENT OF
		/// 220B; 2208 # CONTAINS AS MEMBER
		/// 220C; 2209 # DOES NOT CONTAIN AS MEMBER
		/// 220D; 220A # SMALL CONTAINS AS MEMBER
		/// 2215; 29F5 # DIVISION SLASH
		/// 223C; 223D # TILDE OPERATOR
		/// 223D; 223C # REVERSED TILDE
		/// 2243; 22CD # ASYMPTOTICALLY EQUAL TO
		/// 2252; 2253 # APPROXIMATELY EQUAL TO OR THE IMAGE OF
		/// 2253; 2252 # IMAGE OF OR APPROXIMATELY EQUAL TO
		/// 2254; 2255 # COLON EQUALS
		/// 2255; 2254 # EQUALS COLON
		/// 2264; 2265 # LESS-THAN OR EQUAL TO
		/// 2265; 2264 # GREATER-THAN OR EQUAL TO
		/// 2266; 2267 # LESS-THAN OVER EQUAL TO
		/// 2267; 2266 # GREATER-THAN OVER EQUAL TO
		/// 2268; 2269 # LESS-THAN BUT NOT EQUAL TO
		/// 2269; 2268 # GREATER-THAN BUT NOT EQUAL TO
		/// 226A; 226B # MUCH LESS-THAN
		/// 226B; 226A # MUCH GREATER-THAN
		/// 226E; 226F # NOT LESS-THAN
		/// 226F; 226E # NOT GREATER-THAN
		/// 2270; 2271 # NEITHER LESS-THAN NOR EQUAL TO
		/// 2271; 2270 # NEITHER GREATER-THAN NOR EQUAL TO
		/// 2272; 2273 # LESS-THAN OR EQUIVALENT TO
		/// 2273; 2272 # GREATER-THAN OR EQUIVALENT TO
		/// 2274; 2275 # NEITHER LESS-THAN NOR EQUIVALENT TO
		/// 2275; 2274 # NEITHER GREATER-THAN NOR EQUIVALENT TO
		/// 2276; 2277 # LESS-THAN OR GREATER-THAN
		/// 2277; 2276 # GREATER-THAN OR LESS-THAN
		/// 2278; 2279 # NEITHER LESS-THAN NOR GREATER-THAN
		/// 2279; 2278 # NEITHER GREATER-THAN NOR LESS-THAN
		/// 227A; 227B # PRECEDES
		/// 227B; 227A # SUCCEEDS
		/// 227C; 227D # PRECEDES OR EQUAL TO
		/// 227D; 227C # SUCCEEDS OR EQUAL TO
		/// 227E; 227F # PRECEDES OR EQUIVALENT TO
		/// 227F; 227E # SUCCEEDS OR EQUIVALENT TO
		/// 2280; 2281 # DOES NOT PRECEDE
		/// 2281; 2280 # DOES NOT SUCCEED
		/// 2282; 2283 # SUBSET OF
		/// 2283; 2282 # SUPERSET OF
		/// 2284; 2285 # NOT A SUBSET OF
		/// 2285; 2284 # NOT A SUPERSET OF
		/// 2286; 2287 # SUBSET OF OR EQUAL TO
		/// 2287; 2286 # SUPERSET OF OR EQUAL TO
		/// 2288; 2289 # NEITHER A SUBSET OF NOR EQUAL TO
		/// 2289; 2288 # NEITHER A SUPERSET OF NOR EQUAL TO
		/// 228A; 228B # SUBSET OF WITH NOT EQUAL TO
		/// 228B; 228A # SUPERSET OF WITH NOT EQUAL TO
		/// 228F; 2290 # SQUARE IMAGE OF
		/// 2290; 228F # SQUARE ORIGINAL OF
		/// 2291; 2292 # SQUARE IMAGE OF OR EQUAL TO
		/// 2292; 2291 # SQUARE ORIGINAL OF OR EQUAL TO
		/// 2298; 29B8 # CIRCLED DIVISION SLASH
		/// 22A2; 22A3 # RIGHT TACK
		/// 22A3; 22A2 # LEFT TACK
		/// 22A6; 2ADE # ASSERTION
		/// 22A8; 2AE4 # TRUE
		/// 22A9; 2AE3 # FORCES
		/// 22AB; 2AE5 # DOUBLE VERTICAL BAR DOUBLE RIGHT TURNSTILE
		/// 22B0; 22B1 # PRECEDES UNDER RELATION
		/// 22B1; 22B0 # SUCCEEDS UNDER RELATION
		/// 22B2; 22B3 # NORMAL SUBGROUP OF
		/// 22B3; 22B2 # CONTAINS AS NORMAL SUBGROUP
		/// 22B4; 22B5 # NORMAL SUBGROUP OF OR EQUAL TO
		/// 22B5; 22B4 # CONTAINS AS NORMAL SUBGROUP OR EQUAL TO
		/// 22B6; 22B7 # ORIGINAL OF
		/// 22B7; 22B6 # IMAGE OF
		/// 22C9; 22CA # LEFT NORMAL FACTOR SEMIDIRECT PRODUCT
		/// 22CA; 22C9 # RIGHT NORMAL FACTOR SEMIDIRECT PRODUCT
		/// 22CB; 22CC # LEFT SEMIDIRECT PRODUCT
		/// 22CC; 22CB # RIGHT SEMIDIRECT PRODUCT
		/// 22CD; 2243 # REVERSED TILDE EQUALS
		/// 22D0; 22D1 # DOUBLE SUBSET
		/// 22D1; 22D0 # DOUBLE SUPERSET
		/// 22D6; 22D7 # LESS-THAN WITH DOT
		/// 22D7; 22D6 # GREATER-THAN WITH DOT
		/// 22D8; 22D9 # VERY MUCH LESS-THAN
		/// 22D9; 22D8 # VERY MUCH GREATER-THAN
		/// 22DA; 22DB # LESS-THAN EQUAL TO OR GREATER-THAN
		/// 22DB; 22DA # GREATER-THAN EQUAL TO OR LESS-THAN
		/// 22DC; 22DD # EQUAL TO OR LESS-THAN
		/// 22DD; 22DC # EQUAL TO OR GREATER-THAN
		/// 22DE; 22DF # EQUAL TO OR PRECEDES
		/// 22DF; 22DE # EQUAL TO OR SUCCEEDS
		/// 22E0; 22E1 # DOES NOT PRECEDE OR EQUAL
		/// 22E1; 22E0 # DOES NOT SUCCEED OR EQUAL
		/// 22E2; 22E3 # NOT SQUARE IMAGE OF OR EQUAL TO
		/// 22E3; 22E2 # NOT SQUARE ORIGINAL OF OR EQUAL TO
		/// 22E4; 22E5 # SQUARE IMAGE OF OR NOT EQUAL TO
		/// 22E5; 22E4 # SQUARE ORIGINAL OF OR NOT EQUAL TO
		/// 22E6; 22E7 # LESS-THAN BUT NOT EQUIVALENT TO
		/// 22E7; 22E6 # GREATER-THAN BUT NOT EQUIVALENT TO
		/// 22E8; 22E9 # PRECEDES BUT NOT EQUIVALENT TO
		/// 22E9; 22E8 # SUCCEEDS BUT NOT EQUIVALENT TO
		/// 22EA; 22EB # NOT NORMAL SUBGROUP OF
		/// 22EB; 22EA # DOES NOT CONTAIN AS NORMAL SUBGROUP
		/// 22EC; 22ED # NOT NORMAL SUBGROUP OF OR EQUAL TO
		/// 22ED; 22EC # DOES NOT CONTAIN AS NORMAL SUBGROUP OR EQUAL
		/// 22F0; 22F1 # UP RIGHT DIAGONAL ELLIPSIS
		/// 22F1; 22F0 # DOWN RIGHT DIAGONAL ELLIPSIS
		/// 22F2; 22FA # ELEMENT OF WITH LONG HORIZONTAL STROKE
		/// 22F3; 22FB # ELEMENT OF WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
		/// 22F4; 22FC # SMALL ELEMENT OF WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
		/// 22F6; 22FD # ELEMENT OF WITH OVERBAR
		/// 22F7; 22FE # SMALL ELEMENT OF WITH OVERBAR
		/// 22FA; 22F2 # CONTAINS WITH LONG HORIZONTAL STROKE
		/// 22FB; 22F3 # CONTAINS WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
		/// 22FC; 22F4 # SMALL CONTAINS WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
		/// 22FD; 22F6 # CONTAINS WITH OVERBAR
		/// 22FE; 22F7 # SMALL CONTAINS WITH OVERBAR
		/// 2308; 2309 # LEFT CEILING
		/// 2309; 2308 # RIGHT CEILING
		/// 230A; 230B # LEFT FLOOR
		/// 230B; 230A # RIGHT FLOOR
		/// 2329; 232A # LEFT-POINTING ANGLE BRACKET
		/// 232A; 2329 # RIGHT-POINTING ANGLE BRACKET
		/// 2768; 2769 # MEDIUM LEFT PARENTHESIS ORNAMENT
		/// 2769; 2768 # MEDIUM RIGHT PARENTHESIS ORNAMENT
		/// 276A; 276B # MEDIUM FLATTENED LEFT PARENTHESIS ORNAMENT
		/// 276B; 276A # MEDIUM FLATTENED RIGHT PARENTHESIS ORNAMENT
		/// 276C; 276D # MEDIUM LEFT-POINTING ANGLE BRACKET ORNAMENT
		/// 276D; 276C # MEDIUM RIGHT-POINTING ANGLE BRACKET ORNAMENT
		/// 276E; 276F # HEAVY LEFT-POINTING ANGLE QUOTATION MARK ORNAMENT
		/// 276F; 276E # HEAVY RIGHT-POINTING ANGLE QUOTATION MARK ORNAMENT
		/// 2770; 2771 # HEAVY LEFT-POINTING ANGLE BRACKET ORNAMENT
		/// 2771; 2770 # HEAVY RIGHT-POINTING ANGLE BRACKET ORNAMENT
		/// 2772; 2773 # LIGHT LEFT TORTOISE SHELL BRACKET ORNAMENT
		/// 2773; 2772 # LIGHT RIGHT TORTOISE SHELL BRACKET ORNAMENT
		/// 2774; 2775 # MEDIUM LEFT CURLY BRACKET ORNAMENT
		/// 2775; 2774 # MEDIUM RIGHT CURLY BRACKET ORNAMENT
		/// 27D5; 27D6 # LEFT OUTER JOIN
		/// 27D6; 27D5 # RIGHT OUTER JOIN
		/// 27DD; 27DE # LONG RIGHT TACK
		/// 27DE; 27DD # LONG LEFT TACK
		/// 27E2; 27E3 # WHITE CONCAVE-SIDED DIAMOND WITH LEFTWARDS TICK
		/// 27E3; 27E2 # WHITE CONCAVE-SIDED DIAMOND WITH RIGHTWARDS TICK
		/// 27E4; 27E5 # WHITE SQUARE WITH LEFTWARDS TICK
		/// 27E5; 27E4 # WHITE SQUARE WITH RIGHTWARDS TICK
		/// 27E6; 27E7 # MATHEMATICAL LEFT WHITE SQUARE BRACKET
		/// 27E7; 27E6 # MATHEMATICAL RIGHT WHITE SQUARE BRACKET
		/// 27E8; 27E9 # MATHEMATICAL LEFT ANGLE BRACKET
		/// 27E9; 27E8 # MATHEMATICAL RIGHT ANGLE BRACKET
		/// 27EA; 27EB # MATHEMATICAL LEFT DOUBLE ANGLE BRACKET
		/// 27EB; 27EA # MATHEMATICAL RIGHT DOUBLE ANGLE BRACKET
		/// 2983; 2984 # LEFT WHITE CURLY BRACKET
		/// 2984; 2983 # RIGHT WHITE CURLY BRACKET
		/// 2985; 2986 # LEFT WHITE PARENTHESIS
		/// 2986; 2985 # RIGHT WHITE PARENTHESIS
		/// 2987; 2988 # Z NOTATION LEFT IMAGE BRACKET
		/// 2988; 2987 # Z NOTATION RIGHT IMAGE BRACKET
		/// 2989; 298A # Z NOTATION LEFT BINDING BRACKET
		/// 298A; 2989 # Z NOTATION RIGHT BINDING BRACKET
		/// 298B; 298C # LEFT SQUARE BRACKET WITH UNDERBAR
		/// 298C; 298B # RIGHT SQUARE BRACKET WITH UNDERBAR
		/// 298D; 2990 # LEFT SQUARE BRACKET WITH TICK IN TOP CORNER
		/// 298E; 298F # RIGHT SQUARE BRACKET WITH TICK IN BOTTOM CORNER
		/// 298F; 298E # LEFT SQUARE BRACKET WITH TICK IN BOTTOM CORNER
		/// 2990; 298D # RIGHT SQUARE BRACKET WITH TICK IN TOP CORNER
		/// 2991; 2992 # LEFT ANGLE BRACKET WITH DOT
		/// 2992; 2991 # RIGHT ANGLE BRACKET WITH DOT
		/// 2993; 2994 # LEFT ARC LESS-THAN BRACKET
		/// 2994; 2993 # RIGHT ARC GREATER-THAN BRACKET
		/// 2995; 2996 # DOUBLE LEFT ARC GREATER-THAN BRACKET
		/// 2996; 2995 # DOUBLE RIGHT ARC LESS-THAN BRACKET
		/// 2997; 2998 # LEFT BLACK TORTOISE SHELL BRACKET
		/// 2998; 2997 # RIGHT BLACK TORTOISE SHELL BRACKET
		/// 29F5; 2215 # REVERSE SOLIDUS OPERATOR
		/// 29F8; 29F9 # BIG SOLIDUS
		/// 29F9; 29F8 # BIG REVERSE SOLIDUS
		/// 29FC; 29FD # LEFT-POINTING CURVED ANGLE BRACKET
		/// 29FD; 29FC # RIGHT-POINTING CURVED ANGLE BRACKET
		/// 2A2B; 2A2C # MINUS SIGN WITH FALLING DOTS
		/// 2A2C; 2A2B # MINUS SIGN WITH RISING DOTS
		/// 2A2D; 2A2E # PLUS SIGN IN LEFT HALF CIRCLE
		/// 2A2E; 2A2D # PLUS SIGN IN RIGHT HALF CIRCLE
		/// 2A34; 2A35 # MULTIPLICATION SIGN IN LEFT HALF CIRCLE
		/// 2A35; 2A34 # MULTIPLICATION SIGN IN RIGHT HALF CIRCLE
		/// 2A3C; 2A3D # INTERIOR PRODUCT
		/// 2A3D; 2A3C # RIGHTHAND INTERIOR PRODUCT
		/// 2AA1; 2AA2 # DOUBLE NESTED LESS-THAN
		/// 2AA2; 2AA1 # DOUBLE NESTED GREATER-THAN
		/// 2AA6; 2AA7 # LESS-THAN CLOSED BY CURVE
		/// 2AA7; 2AA6 # GREATER-THAN CLOSED BY CURVE
		/// 2AA8; 2AA9 # LESS-THAN CLOSED BY CURVE ABOVE SLANTED EQUAL
		/// 2AA9; 2AA8 # GREATER-THAN CLOSED BY CURVE ABOVE SLANTED EQUAL
		/// 2AAA; 2AAB # SMALLER THAN
		/// 2AAB; 2AAA # LARGER THAN
		/// 2AAC; 2AAD # SMALLER THAN OR EQUAL TO
		/// 2AAD; 2AAC # LARGER THAN OR EQUAL TO
		/// 2AAF; 2AB0 # PRECEDES ABOVE SINGLE-LINE EQUALS SIGN
		/// 2AB0; 2AAF # SUCCEEDS ABOVE SINGLE-LINE EQUALS SIGN
		/// 2AB3; 2AB4 # PRECEDES ABOVE EQUALS SIGN
		/// 2AB4; 2AB3 # SUCCEEDS ABOVE EQUALS SIGN
		/// 2ABB; 2ABC # DOUBLE PRECEDES
		/// 2ABC; 2ABB # DOUBLE SUCCEEDS
		/// 2ABD; 2ABE # SUBSET WITH DOT
		/// 2ABE; 2ABD # SUPERSET WITH DOT
		/// 2ABF; 2AC0 # SUBSET WITH PLUS SIGN BELOW
		/// 2AC0; 2ABF # SUPERSET WITH PLUS SIGN BELOW
		/// 2AC1; 2AC2 # SUBSET WITH MULTIPLICATION SIGN BELOW
		/// 2AC2; 2AC1 # SUPERSET WITH MULTIPLICATION SIGN BELOW
		/// 2AC3; 2AC4 # SUBSET OF OR EQUAL TO WITH DOT ABOVE
		/// 2AC4; 2AC3 # SUPERSET OF OR EQUAL TO WITH DOT ABOVE
		/// 2AC5; 2AC6 # SUBSET OF ABOVE EQUALS SIGN
		/// 2AC6; 2AC5 # SUPERSET OF ABOVE EQUALS SIGN
		/// 2ACD; 2ACE # SQUARE LEFT OPEN BOX OPERATOR
		/// 2ACE; 2ACD # SQUARE RIGHT OPEN BOX OPERATOR
		/// 2ACF; 2AD0 # CLOSED SUBSET
		/// 2AD0; 2ACF # CLOSED SUPERSET
		/// 2AD1; 2AD2 # CLOSED SUBSET OR EQUAL TO
		/// 2AD2; 2AD1 # CLOSED SUPERSET OR EQUAL TO
		/// 2AD3; 2AD4 # SUBSET ABOVE SUPERSET
		/// 2AD4; 2AD3 # SUPERSET ABOVE SUBSET
		/// 2AD5; 2AD6 # SUBSET ABOVE SUBSET
		/// 2AD6; 2AD5 # SUPERSET ABOVE SUPERSET
		/// 2ADE; 22A6 # SHORT LEFT TACK
		/// 2AE3; 22A9 # DOUBLE VERTICAL BAR LEFT TURNSTILE
		/// 2AE4; 22A8 # VERTICAL BAR DOUBLE LEFT TURNSTILE
		/// 2AE5; 22AB # DOUBLE VERTICAL BAR DOUBLE LEFT TURNSTILE
		/// 2AEC; 2AED # DOUBLE STROKE NOT SIGN
		/// 2AED; 2AEC # REVERSED DOUBLE STROKE NOT SIGN
		/// 2AF7; 2AF8 # TRIPLE NESTED LESS-THAN
		/// 2AF8; 2AF7 # TRIPLE NESTED GREATER-THAN
		/// 2AF9; 2AFA # DOUBLE-LINE SLANTED LESS-THAN OR EQUAL TO
		/// 2AFA; 2AF9 # DOUBLE-LINE SLANTED GREATER-THAN OR EQUAL TO
		/// 2E02; 2E03 # LEFT SUBSTITUTION BRACKET
		/// 2E03; 2E02 # RIGHT SUBSTITUTION BRACKET
		/// 2E04; 2E05 # LEFT DOTTED SUBSTITUTION BRACKET
		/// 2E05; 2E04 # RIGHT DOTTED SUBSTITUTION BRACKET
		/// 2E09; 2E0A # LEFT TRANSPOSITION BRACKET
		/// 2E0A; 2E09 # RIGHT TRANSPOSITION BRACKET
		/// 2E0C; 2E0D # LEFT RAISED OMISSION BRACKET
		/// 2E0D; 2E0C # RIGHT RAISED OMISSION BRACKET
		/// 2E1C; 2E1D # LEFT LOW PARAPHRASE BRACKET
		/// 2E1D; 2E1C # RIGHT LOW PARAPHRASE BRACKET
		/// 2E20; 2E21 # LEFT VERTICAL BAR WITH QUILL
		/// 2E21; 2E20 # RIGHT VERTICAL BAR WITH QUILL
		/// 3008; 3009 # LEFT ANGLE BRACKET
		/// 3009; 3008 # RIGHT ANGLE BRACKET
		/// 300A; 300B # LEFT DOUBLE ANGLE BRACKET
		/// 300B; 300A # RIGHT DOUBLE ANGLE BRACKET
		/// 300C; 300D # LEFT CORNER BRACKET
		/// 300D; 300C # RIGHT CORNER BRACKET
		/// 300E; 300F # LEFT WHITE CORNER BRACKET
		/// 300F; 300E # RIGHT WHITE CORNER BRACKET
		/// 3010; 3011 # LEFT BLACK LENTICULAR BRACKET
		/// 3011; 3010 # RIGHT BLACK LENTICULAR BRACKET
		/// 3014; 3015 # LEFT TORTOISE SHELL BRACKET
		/// 3015; 3014 # RIGHT TORTOISE SHELL BRACKET
		/// 3016; 3017 # LEFT WHITE LENTICULAR BRACKET
		/// 3017; 3016 # RIGHT WHITE LENTICULAR BRACKET
		/// 3018; 3019 # LEFT WHITE TORTOISE SHELL BRACKET
		/// 3019; 3018 # RIGHT WHITE TORTOISE SHELL BRACKET
		/// 301A; 301B # LEFT WHITE SQUARE BRACKET
		/// 301B; 301A # RIGHT WHITE SQUARE BRACKET
		/// FF08; FF09 # FULLWIDTH LEFT PARENTHESIS
		/// FF09; FF08 # FULLWIDTH RIGHT PARENTHESIS
		/// FF1C; FF1E # FULLWIDTH LESS-THAN SIGN
		/// FF1E; FF1C # FULLWIDTH GREATER-THAN SIGN
		/// FF3B; FF3D # FULLWIDTH LEFT SQUARE BRACKET
		/// FF3D; FF3B # FULLWIDTH RIGHT SQUARE BRACKET
		/// FF5B; FF5D # FULLWIDTH LEFT CURLY BRACKET
		/// FF5D; FF5B # FULLWIDTH RIGHT CURLY BRACKET
		/// FF5F; FF60 # FULLWIDTH LEFT WHITE PARENTHESIS
		/// FF60; FF5F # FULLWIDTH RIGHT WHITE PARENTHESIS
		/// FF62; FF63 # HALFWIDTH LEFT CORNER BRACKET
		/// FF63; FF62 # HALFWIDTH RIGHT CORNER BRACKET
		/// </code>
		/// </summary>
		private static GenericMap mirrors;

		private BidiMirroring()
		{
		}
		
		static BidiMirroring()
		{
			// Characters without an entry here have no mirror; GetMirror then returns '\0'. Most
			// entries are added in both directions, so a lookup on either half of a pair finds the
			// other.
			mirrors = new GenericMap();
			mirrors.Add('(', ')');
			mirrors.Add(')', '(');
			mirrors.Add('<', '>');
			mirrors.Add('>', '<');
			mirrors.Add('[', ']');
			mirrors.Add(']', '[');
			mirrors.Add('{', '}');
			mirrors.Add('}', '{');
			mirrors.Add('«', '»');
			mirrors.Add('»', '«');
			mirrors.Add('‹', '›');
			mirrors.Add('›', '‹');
			mirrors.Add('⁅', '⁆');
			mirrors.Add('⁆', '⁅');
			mirrors.Add('⁽', '⁾');
			mirrors.Add('⁾', '⁽');
			mirrors.Add('₍', '₎');
			mirrors.Add('₎', '₍');
			// The element-of and contains-as-member symbols are listed by code point, not as
			// adjacent pairs: U+2208 maps to U+220B, U+2209 to U+220C and U+220A to U+220D, each
			// with a matching reverse entry.
			mirrors.Add('∈', '∋');
			mirrors.Add('∉', '∌');
			mirrors.Add('∊', '∍');
			mirrors.Add('∋', '∈');
			mirrors.Add('∌', '∉');
			mirrors.Add('∍', '∊');
			// Some mirrors lie in a far block, such as division slash and reverse solidus
			// operator. Its reverse entry appears later in the table rather than on the next line.
			mirrors.Add('∕', '⧵');
			mirrors.Add('∼', '∽');
			mirrors.Add('∽', '∼');
			// One pair is split across the table: U+2243 maps to U+22CD here, and the reverse
			// entry appears further down.
			mirrors.Add('≃', '⋍');
			mirrors.Add('≒', '≓');
			mirrors.Add('≓', '≒');
			mirrors.Add('≔', '≕');
			mirrors.Add('≕', '≔');
			mirrors.Add('≤', '≥');
			mirrors.Add('≥', '≤');
			mirrors.Add('≦', '≧');
			mirrors.Add('≧', '≦');
			mirrors.Add('≨', '≩');
			mirrors.Add('≩', '≨');
			mirrors.Add('≪', '≫');
			mirrors.Add('≫', '≪');
			mirrors.Add('≮', '≯');
			mirrors.Add('≯', '≮');
			mirrors.Add('≰', '≱');
			mirrors.Add('≱', '≰');
			mirrors.Add('≲', '≳');
			mirrors.Add('≳', '≲');
			mirrors.Add('≴', '≵');
			mirrors.Add('≵', '≴');
			mirrors.Add('≶', '≷');
			mirrors.Add('≷', '≶');
			mirrors.Add('≸', '≹');
			mirrors.Add('≹', '≸');
			mirrors.Add('≺', '≻');
			mirrors.Add('≻', '≺');
			mirrors.Add('≼', '≽');
			mirrors.Add('≽', '≼');
			mirrors.Add('≾', '≿');
			mirrors.Add('≿', '≾');
			mirrors.Add('⊀', '⊁');
			mirrors.Add('⊁', '⊀');
			mirrors.Add('⊂', '⊃');
			mirrors.Add('⊃', '⊂');
			mirrors.Add('⊄', '⊅');
			mirrors.Add('⊅', '⊄');
			mirrors.Add('⊆', '⊇');
			mirrors.Add('⊇', '⊆');
			mirrors.Add('⊈', '⊉');
			mirrors.Add('⊉', '⊈');
			mirrors.Add('⊊', '⊋');
			mirrors.Add('⊋', '⊊');
			mirrors.Add('⊏', '⊐');
			mirrors.Add('⊐', '⊏');
			mirrors.Add('⊑', '⊒');
			mirrors.Add('⊒', '⊑');
			// The circled division slash maps into the U+29xx block, and its reverse entry appears
			// near the end of that block's entries.
			mirrors.Add('⊘', '⦸');
			mirrors.Add('⊢', '⊣');
			mirrors.Add('⊣', '⊢');
			// Each of these four turnstile and tack symbols maps into the U+2ADE to U+2AE5 range.
			// Their reverse entries appear in the U+2Axx section.
			mirrors.Add('⊦', '⫞');
			mirrors.Add('⊨', '⫤');
			mirrors.Add('⊩', '⫣');
			mirrors.Add('⊫', '⫥');
			mirrors.Add('⊰', '⊱');
			mirrors.Add('⊱', '⊰');
			mirrors.Add('⊲', '⊳');
			mirrors.Add('⊳', '⊲');
			mirrors.Add('⊴', '⊵');
			mirrors.Add('⊵', '⊴');
			mirrors.Add('⊶', '⊷');
			mirrors.Add('⊷', '⊶');
			mirrors.Add('⋉', '⋊');
			mirrors.Add('⋊', '⋉');
			mirrors.Add('⋋', '⋌');
			mirrors.Add('⋌', '⋋');
			mirrors.Add('⋍', '≃');
			mirrors.Add('⋐', '⋑');
			mirrors.Add('⋑', '⋐');
			mirrors.Add('⋖', '⋗');
			mirrors.Add('⋗', '⋖');
			mirrors.Add('⋘', '⋙');
			mirrors.Add('⋙', '⋘');
			mirrors.Add('⋚', '⋛');
			mirrors.Add('⋛', '⋚');
			mirrors.Add('⋜', '⋝');
			mirrors.Add('⋝', '⋜');
			mirrors.Add('⋞', '⋟');
			mirrors.Add('⋟', '⋞');
			mirrors.Add('⋠', '⋡');
			mirrors.Add('⋡', '⋠');
			mirrors.Add('⋢', '⋣');
			mirrors.Add('⋣', '⋢');
			mirrors.Add('⋤', '⋥');
			mirrors.Add('⋥', '⋤');
			mirrors.Add('⋦', '⋧');
			mirrors.Add('⋧', '⋦');
			mirrors.Add('⋨', '⋩');
			mirrors.Add('⋩', '⋨');
			mirrors.Add('⋪', '⋫');
			mirrors.Add('⋫', '⋪');
			mirrors.Add('⋬', '⋭');
			mirrors.Add('⋭', '⋬');
			mirrors.Add('⋰', '⋱');
			mirrors.Add('⋱', '⋰');
			// The ELEMENT OF and CONTAINS variants with strokes and overbars pair across a gap:
			// U+22F2 maps to U+22FA, U+22F3 to U+22FB, U+22F4 to U+22FC, U+22F6 to U+22FD and
			// U+22F7 to U+22FE. U+22F5 has no entry.
			mirrors.Add('⋲', '⋺');
			mirrors.Add('⋳', '⋻');
			mirrors.Add('⋴', '⋼');
			mirrors.Add('⋶', '⋽');
			mirrors.Add('⋷', '⋾');
			mirrors.Add('⋺', '⋲');
			mirrors.Add('⋻', '⋳');
			mirrors.Add('⋼', '⋴');
			mirrors.Add('⋽', '⋶');
			mirrors.Add('⋾', '⋷');
			mirrors.Add('⌈', '⌉');
			mirrors.Add('⌉', '⌈');
			mirrors.Add('⌊', '⌋');
			mirrors.Add('⌋', '⌊');
			// This is the U+2329 and U+232A angle bracket pair. The CJK pair at U+3008 and U+3009,
			// entered further down, looks the same in many fonts but uses different keys.
			mirrors.Add('〈', '〉');
			mirrors.Add('〉', '〈');
			mirrors.Add('❨', '❩');
			mirrors.Add('❩', '❨');
			mirrors.Add('❪', '❫');
			mirrors.Add('❫', '❪');
			mirrors.Add('❬', '❭');
			mirrors.Add('❭', '❬');
			mirrors.Add('❮', '❯');
			mirrors.Add('❯', '❮');
			mirrors.Add('❰', '❱');
			mirrors.Add('❱', '❰');
			mirrors.Add('❲', '❳');
			mirrors.Add('❳', '❲');
			mirrors.Add('❴', '❵');
			mirrors.Add('❵', '❴');
			mirrors.Add('⟕', '⟖');
			mirrors.Add('⟖', '⟕');
			mirrors.Add('⟝', '⟞');
			mirrors.Add('⟞', '⟝');
			mirrors.Add('⟢', '⟣');
			mirrors.Add('⟣', '⟢');
			mirrors.Add('⟤', '⟥');
			mirrors.Add('⟥', '⟤');
			mirrors.Add('⟦', '⟧');
			mirrors.Add('⟧', '⟦');
			mirrors.Add('⟨', '⟩');
			mirrors.Add('⟩', '⟨');
			mirrors.Add('⟪', '⟫');
			mirrors.Add('⟫', '⟪');
			mirrors.Add('⦃', '⦄');
			mirrors.Add('⦄', '⦃');
			mirrors.Add('⦅', '⦆');
			mirrors.Add('⦆', '⦅');
			mirrors.Add('⦇', '⦈');
			mirrors.Add('⦈', '⦇');
			mirrors.Add('⦉', '⦊');
			mirrors.Add('⦊', '⦉');
			mirrors.Add('⦋', '⦌');
			mirrors.Add('⦌', '⦋');
			// The tick-in-corner brackets cross-pair: U+298D maps to U+2990 and U+298E maps to
			// U+298F, not to their direct neighbours.
			mirrors.Add('⦍', '⦐');
			mirrors.Add('⦎', '⦏');
			mirrors.Add('⦏', '⦎');
			mirrors.Add('⦐', '⦍');
			mirrors.Add('⦑', '⦒');
			mirrors.Add('⦒', '⦑');
			mirrors.Add('⦓', '⦔');
			mirrors.Add('⦔', '⦓');
			mirrors.Add('⦕', '⦖');
			mirrors.Add('⦖', '⦕');
			mirrors.Add('⦗', '⦘');
			mirrors.Add('⦘', '⦗');
			mirrors.Add('⦸', '⊘');
			mirrors.Add('⧀', '⧁');
			mirrors.Add('⧁', '⧀');
			mirrors.Add('⧄', '⧅');
			mirrors.Add('⧅', '⧄');
			mirrors.Add('⧏', '⧐');
			mirrors.Add('⧐', '⧏');
			mirrors.Add('⧑', '⧒');
			mirrors.Add('⧒', '⧑');
			mirrors.Add('⧔', '⧕');
			mirrors.Add('⧕', '⧔');
			mirrors.Add('⧘', '⧙');
			mirrors.Add('⧙', '⧘');
			mirrors.Add('⧚', '⧛');
			mirrors.Add('⧛', '⧚');
			mirrors.Add('⧵', '∕');
			mirrors.Add('⧸', '⧹');
			mirrors.Add('⧹', '⧸');
			mirrors.Add('⧼', '⧽');
			mirrors.Add('⧽', '⧼');
			mirrors.Add('⨫', '⨬');
			mirrors.Add('⨬', '⨫');
			mirrors.Add('⨭', '⨮');
			mirrors.Add('⨮', '⨭');
			mirrors.Add('⨴', '⨵');
			mirrors.Add('⨵', '⨴');
			mirrors.Add('⨼', '⨽');
			mirrors.Add('⨽', '⨼');
			mirrors.Add('⩤', '⩥');
			mirrors.Add('⩥', '⩤');
			mirrors.Add('⩹', '⩺');
			mirrors.Add('⩺', '⩹');
			mirrors.Add('⩽', '⩾');
			mirrors.Add('⩾', '⩽');
			mirrors.Add('⩿', '⪀');
			mirrors.Add('⪀', '⩿');
			mirrors.Add('⪁', '⪂');
			mirrors.Add('⪂', '⪁');
			mirrors.Add('⪃', '⪄');
			mirrors.Add('⪄', '⪃');
			mirrors.Add('⪋', '⪌');
			mirrors.Add('⪌', '⪋');
			mirrors.Add('⪑', '⪒');
			mirrors.Add('⪒', '⪑');
			mirrors.Add('⪓', '⪔');
			mirrors.Add('⪔', '⪓');
			mirrors.Add('⪕', '⪖');
			mirrors.Add('⪖', '⪕');
			mirrors.Add('⪗', '⪘');
			mirrors.Add('⪘', '⪗');
			mirrors.Add('⪙', '⪚');
			mirrors.Add('⪚', '⪙');
			mirrors.Add('⪛', '⪜');
			mirrors.Add('⪜', '⪛');
			mirrors.Add('⪡', '⪢');
			mirrors.Add('⪢', '⪡');
			mirrors.Add('⪦', '⪧');
			mirrors.Add('⪧', '⪦');
			mirrors.Add('⪨', '⪩');
			mirrors.Add('⪩', '⪨');
			mirrors.Add('⪪', '⪫');
			mirrors.Add('⪫', '⪪');
			mirrors.Add('⪬', '⪭');
			mirrors.Add('⪭', '⪬');
			mirrors.Add('⪯', '⪰');
			mirrors.Add('⪰', '⪯');
			mirrors.Add('⪳', '⪴');
			mirrors.Add('⪴', '⪳');
			mirrors.Add('⪻', '⪼');
			mirrors.Add('⪼', '⪻');
			mirrors.Add('⪽', '⪾');
			mirrors.Add('⪾', '⪽');
			mirrors.Add('⪿', '⫀');
			mirrors.Add('⫀', '⪿');
			mirrors.Add('⫁', '⫂');
			mirrors.Add('⫂', '⫁');
			mirrors.Add('⫃', '⫄');
			mirrors.Add('⫄', '⫃');
			mirrors.Add('⫅', '⫆');
			mirrors.Add('⫆', '⫅');
			mirrors.Add('⫍', '⫎');
			mirrors.Add('⫎', '⫍');
			mirrors.Add('⫏', '⫐');
			mirrors.Add('⫐', '⫏');
			mirrors.Add('⫑', '⫒');
			mirrors.Add('⫒', '⫑');
			mirrors.Add('⫓', '⫔');
			mirrors.Add('⫔', '⫓');
			mirrors.Add('⫕', '⫖');
			mirrors.Add('⫖', '⫕');
			mirrors.Add('⫞', '⊦');
			mirrors.Add('⫣', '⊩');
			mirrors.Add('⫤', '⊨');
			mirrors.Add('⫥', '⊫');
			mirrors.Add('⫬', '⫭');
			mirrors.Add('⫭', '⫬');
			mirrors.Add('⫷', '⫸');
			mirrors.Add('⫸', '⫷');
			mirrors.Add('⫹', '⫺');
			mirrors.Add('⫺', '⫹');
			mirrors.Add('\u2E02', '\u2E03');
			mirrors.Add('\u2E03', '\u2E02');
			mirrors.Add('\u2E04', '\u2E05');
			mirrors.Add('\u2E05', '\u2E04');
			mirrors.Add('\u2E09', '\u2E0A');
			mirrors.Add('\u2E0A', '\u2E09');
			mirrors.Add('\u2E0C', '\u2E0D');
			mirrors.Add('\u2E0D', '\u2E0C');
			mirrors.Add('\u2E1C', '\u2E1D');
			mirrors.Add('\u2E1D', '\u2E1C');
			mirrors.Add('\u2E20', '\u2E21');
			mirrors.Add('\u2E21', '\u2E20');
			// This is the CJK pair U+3008 and U+3009, a different pair of keys from U+2329 and
			// U+232A above.
			mirrors.Add('〈', '〉');
			mirrors.Add('〉', '〈');
			mirrors.Add('《', '》');
			mirrors.Add('》', '《');
			mirrors.Add('「', '」');
			mirrors.Add('」', '「');
			mirrors.Add('『', '』');
			mirrors.Add('』', '『');
			mirrors.Add('【', '】');
			mirrors.Add('】', '【');
			mirrors.Add('〔', '〕');
			mirrors.Add('〕', '〔');
			mirrors.Add('〖', '〗');
			mirrors.Add('〗', '〖');
			mirrors.Add('〘', '〙');
			mirrors.Add('〙', '〘');
			mirrors.Add('〚', '〛');
			mirrors.Add('〛', '〚');
			mirrors.Add('（', '）');
			mirrors.Add('）', '（');
			mirrors.Add('＜', '＞');
			mirrors.Add('＞', '＜');
			mirrors.Add('［', '］');
			mirrors.Add('］', '［');
			mirrors.Add('｛', '｝');
			mirrors.Add('｝', '｛');
			mirrors.Add('｟', '｠');
			mirrors.Add('｠', '｟');
			mirrors.Add('｢', '｣');
			mirrors.Add('｣', '｢');
		}	// static //

		/// <summary>
		/// Return the Bidi_Mirroring_Glyph value of this codepoint.
		/// </summary>
		/// <param name="from">The character whose value to look up</param>
		/// <returns>The data value of the character</returns>
		public static char GetMirror(char from)
		{
			// A '\0' result means the character has no mirror. Callers must check for it rather
			// than put '\0' into the text.
			return mirrors.getChar(from, '\0');
		}
	}	// class //
}	// namespace //
