/*
 * Gives each document its own copy of the UserAgent settings: every field is an instance field
 * initialised from the UserAgent static of the same name, so the copy is taken at construction.
 * One document's settings can then change without touching the statics, and later changes to
 * UserAgent do not reach instances that already exist.
 */
using xc = xslfo.collections;
namespace xslfo
{
    public class DocumentUserAgent
    {
        /// <summary>
        /// Initialisers run on every new instance in declaration order, so each instance starts
        /// from UserAgent's values at that moment, defaults included.
        /// </summary>
        public bool DisableBIDI = UserAgent.DisableBIDI;
        public bool OverflowIsVisible = UserAgent.OverflowIsVisible;
        public int MaxPercentageOfPageUsedByFloats = UserAgent.MaxPercentageOfPageUsedByFloats;
        public string BaselineShiftSub = UserAgent.BaselineShiftSub;
        public string BaselineShiftSuper = UserAgent.BaselineShiftSuper;
        /// <summary>
        /// Sizes and lengths are copied as unparsed strings such as 297mm or 1.2em; no parsing
        /// happens here.
        /// </summary>
        public string PageHeight = UserAgent.PageHeight;
        public string PageWidth = UserAgent.PageWidth;
        public string LineHeightNormal = UserAgent.LineHeightNormal;
        public string XX_Large = UserAgent.XX_Large;
        public string X_Large = UserAgent.X_Large;
        public string Large = UserAgent.Large;
        public string Medium = UserAgent.Medium;
        public string Small = UserAgent.Small;
        public string X_Small = UserAgent.X_Small;
        public string XX_Small = UserAgent.XX_Small;
        public string Larger = UserAgent.Larger;
        public string Smaller = UserAgent.Smaller;

        public float DoubleBorderProportion = UserAgent.DoubleBorderProportion;
        public string BorderWidthThin = UserAgent.BorderWidthThin;
        public string BorderWidthMedium = UserAgent.BorderWidthMedium;
        public string BorderWidthThick = UserAgent.BorderWidthThick;
        public bool LinkShowBorders = UserAgent.LinkShowBorders;
        public int FootnoteMaxPercentageOfPageWhichCanBeEmpty = UserAgent.FootnoteMaxPercentageOfPageWhichCanBeEmpty;
        
        public bool PreferCSS = UserAgent.PreferCSS;
        public int DecimalsOnRGBColor = UserAgent.DecimalsOnRGBColor;

        public char LeaderDot = UserAgent.LeaderDot;
        public float LeaderDotSpacing = UserAgent.LeaderDotSpacing;
        /// <summary>
        /// Copies the modifiable static, initially 200, not the MAX_ROWS_IN_TABLE_BEFORE_RENDERING
        /// constant itself.
        /// </summary>
        public int MaxRowsInTableBeforeRendering = UserAgent.MaxRowsInTableBeforeRendering;

        public bool LogOverflow = UserAgent.LogOverflow;
        /// <summary>
        /// Starts at DEFAULT_MAX_ROWS_TO_CONSIDER, 10, as does MaxSpanRearrangeIterations at the
        /// end.
        /// </summary>
        public int MaxRowsToConsiderForLayout = UserAgent.MaxRowsToConsiderForLayout;

        public string DefaultFontFamily = UserAgent.DefaultFontFamily;
        public bool SVGUseVectorRendering = UserAgent.SVGUseVectorRendering;
        public bool ConvertPNGToJPEG = UserAgent.ConvertPNGToJPEG;
        public int WebRequestTimeout = UserAgent.WebRequestTimeout;
        public float JustificationPercentAllocatedToSpaces = UserAgent.JustificationPercentAllocatedToSpaces;
        public bool AllowNegativeLeading = UserAgent.AllowNegativeLeading;

        public bool SuppressUnknownAttributeError = UserAgent.SuppressUnknownAttributeError;
        public bool DisableKerning = UserAgent.DisableKerning;
        public bool TIFFAsJPEGNotPNG = UserAgent.TIFFAsJPEGNotPNG;
        public bool AllowPaddingOnRegions = UserAgent.AllowPaddingOnRegions;
        public bool PNGStripAlphaBits = UserAgent.PNGStripAlphaBits;
        public int SVGDefaultWidthPixels = UserAgent.SVGDefaultWidthPixels;
        public int SVGDefaultHeightPixels = UserAgent.SVGDefaultHeightPixels;
        public bool ForceSVGNamespace = UserAgent.ForceSVGNamespace;
        /// <summary>
        /// UserAgent.validate checks only the static BaseURI_XML, never this copy.
        /// </summary>
        public string BaseURI_XML = UserAgent.BaseURI_XML;
        public string BaseURI_XSL = UserAgent.BaseURI_XSL;
        public int ImageQuality = UserAgent.ImageQuality;
        /// <summary>
        /// Taken from UserAgent, not from the separate RenderingDefaults field of the same name.
        /// </summary>
        public bool LogFontMatchingProcess = UserAgent.LogFontMatchingProcess;
        /// <summary>
        /// Settings not listed here, such as PrependArabicCharacters or InheritIndentOnCells, are
        /// not copied per document.
        /// </summary>
        public int MaxSpanRearrangeIterations = UserAgent.MaxSpanRearrangeIterations;
    }
}
