using System;
using xe = torbera.exceptions;
using xcol = xslfo.collections;
using xl = torbera.logging;
namespace xslfo
{
	/// <summary>
	/// Global rendering defaults. DocumentUserAgent copies most of these when it is constructed, so
	/// changing a field here only reaches documents whose DocumentUserAgent is created afterwards.
	/// </summary>
	public class UserAgent
	{
		/// <summary>
		/// The const is the fixed ceiling. MaxRowsInTableBeforeRendering below starts at the same
		/// 200 and is the adjustable copy.
		/// </summary>
		public const int MAX_ROWS_IN_TABLE_BEFORE_RENDERING = 200; // unmodifyable MAX limit
		public const int DEFAULT_MAX_ROWS_TO_CONSIDER = 10; // auto-row-heights
		public const float LineSizeInPtsBeforeShapesUsed = 1.0f;
		public static bool LogFontMatchingProcess = false;
		/// <summary>
		/// Uses the rows-to-consider constant, so it also starts at 10.
		/// </summary>
		public static int MaxSpanRearrangeIterations = DEFAULT_MAX_ROWS_TO_CONSIDER;
		
		// when true, certain characters are prepended to make it easier to identify
		// when a paragraph or block is rendered right-to-left.
		//
		public static bool PrependArabicCharacters = false;
		
		public static int MaxRowsInTableBeforeRendering  = MAX_ROWS_IN_TABLE_BEFORE_RENDERING;
		
		// When this is larger, there is less compression and the output
		// is slightly higher quality but it is also much bigger.
		public static int ImageQuality = RenderingDefaults.IMAGE_QUALITY_DEFAULT;
		
		public static int MaxRowsToConsiderForLayout  = DEFAULT_MAX_ROWS_TO_CONSIDER;
		// in a flow, when being written to a region, this is the furthest
		// the top of any floats are from the top of the page. If this is breached,
		// rather than having a half-height region, it is better to simply overflow    
		// and create a new page.
		//
		public static int MaxPercentageOfPageUsedByFloats = 50;
		
		/// <summary>
		/// Reading this field runs DocumentIdGenerator's static constructor the first time
		/// UserAgent is touched.
		/// </summary>
		public static string Version = DocumentIdGenerator.GetVersionNumber();
		
		public static string BaseURI_XML = "";
		public static string BaseURI_XSL = "";
		
		public static int DecimalsOnRGBColor = 3;
		
		public static bool PreferCSS = true;
		public static string DefaultFontFamily = "times";
		
		public static bool ParentOfFootnoteIsPageSequence = true;
		
		public static string BorderWidthThin = "1pt";
		public static string BorderWidthMedium = "2pt";
		public static string BorderWidthThick = "3pt";
		
		public static string BaselineShiftSub = "-0.5em";
		public static string BaselineShiftSuper = "0.5em";
		
		public static int WebRequestTimeout = 1300;
		
		public static bool ConvertPNGToJPEG = true;
		public static bool OverflowIsVisible = true;
		public static bool KeepWithNextImpliesKeepTogether = true;
		public static bool LinkShowBorders = false;
		public static float DoubleBorderProportion = 0.01f;
		public static bool SVGUseVectorRendering = true;
		
		public static int SVGDefaultWidthPixels = 600;
		public static int SVGDefaultHeightPixels = 600;
		public static bool AdjustBorders = false;
		/// <summary>
		/// Each size keyword is roughly 1.2 times the next smaller one. For example, 12.0pt × 1.2 =
		/// 14.4pt, which matches Larger at 1.2em.
		/// </summary>
		public static string XX_Large = "20.7pt";
		public static string X_Large = "17.4pt";
		public static string Large = "14.4pt";
		public static string Medium = "12.0pt";
		public static string Small = "10.0pt";
		public static string X_Small = "8.3pt";
		public static string XX_Small = "7.0pt";
		public static string Larger = "1.2em";
		public static string Smaller = "0.8em";
		public static char LeaderDot = '.';
		
		// Every widths which could be specified as a floating percentage should be at least this much
		// or the no-floating table will fail. 15% should be fine, but as it stands you'll have to do
		// it yourself if you want to go less than this limit.
		public static readonly string MinimumWidth = "1cm";
		public static string LineHeightNormal = "1.2em";
		public static string PageHeight = "297mm";
		public static string PageWidth = "210mm";
		
		public static bool AllowPaddingOnRegions = true;
		public static bool AllowNegativeLeading = true;
		public static bool DisableBIDI = false;
		public static bool InheritIndentOnCells = false;
		/// <summary>
		/// Has no initialiser, so it starts false.
		/// </summary>
		public static bool SuppressFontSubstitutionRegistryErrors;
		public static bool SuppressFontSubstitutionLogMessages = true;
		public static bool LogOverflow = false;
		public static bool TIFFAsJPEGNotPNG = false;
		public static bool PNGStripAlphaBits = false;

		public static float JustificationPercentAllocatedToSpaces = 60.0f;
		public static bool RepeatCellBordersWhenCellIsSplit = false;
		public static bool ForceSVGNamespace = false;
		public static int FootnoteMaxPercentageOfPageWhichCanBeEmpty = 30;
		public static bool DisableKerning = false;
		
		public static bool SuppressStackDump = true;
		public static bool SuppressUnknownAttributeError = true;
		

		public static float LeaderDotSpacing = 1.6f;

		/// <summary>
		/// Every setFontSubstitution overload forwards its arguments unchanged to
		/// FontShorthandParser.RegisterFontAlias, so the defaults for omitted weight, style and
		/// override are decided there.
		/// </summary>
		public static void setFontSubstitution( string xmlName, string fontName, string weight, string style)  { 
	       FontShorthandParser.RegisterFontAlias(  xmlName,   fontName,   weight,   style);
		}
		

		public static void setFontSubstitution( string xmlName, string fontName, string weight, string style, bool overRide)  { 
	       FontShorthandParser.RegisterFontAlias(  xmlName,   fontName,   weight,   style,  overRide);
		}

		
		public static void setFontSubstitution( string xmlName, string fontName, string weight)  { 
	       FontShorthandParser.RegisterFontAlias(  xmlName,   fontName,   weight);
		}
		
		
		public static void setFontSubstitution( string xmlName, string fontName)  { 
	       FontShorthandParser.RegisterFontAlias(  xmlName,   fontName);
		}

		public static void setFontSubstitution( string xmlName, string fontName, bool overRide)  {
	       FontShorthandParser.RegisterFontAlias( xmlName, fontName,   overRide );
		}

		
		/// <summary>
		/// Only BaseURI_XML is checked. A mismatch is logged as severe rather than thrown, so
		/// rendering goes ahead. A null or empty value is accepted.
		/// </summary>
		public static void validate()
		{
			if ( BaseURI_XML != null && BaseURI_XML.Length > 0) {
				RegexMatcher matcher =
					new RegexMatcher(UrlPatterns.AnyWebOrFilePattern);
				if (! matcher.IsMatch(BaseURI_XML)) 
				{
					xl.Logger.getLogger().severe("UserAgent.BaseURI_XML should start with file:/// or http:// or https://");
				}
			}
		}
	}
}
