using xe = torbera.exceptions;
using xcol = xslfo.collections;
using xl = torbera.logging;
namespace xslfo
{
	/// <summary>
	/// Process-wide layout defaults. The fields that are not const are mutable statics, so a change
	/// here affects every document rendered afterwards in the process.
	/// </summary>
	public class RenderingDefaults
	{
		/// <summary>
		/// Being const, DebugMode and IMAGE_QUALITY_DEFAULT are compiled into the code that reads
		/// them, so a new value needs those callers rebuilt too.
		/// </summary>
		public const bool DebugMode = false;
		public const int IMAGE_QUALITY_DEFAULT = 100;
		// Every widths which could be specified as a floating percentage should be at least this much
		// or the no-floating table will fail. 15% should be fine, but as it stands you'll have to do
		// it yourself if you want to go less than this limit.
		public static readonly string MinimumWidth = "1cm";
		
		// if this is false, then exact column widths are given priority
		// if this is true, then #columns spanned is given priority, so columns spanned
		// divides the table's width and ought to be exactly that. 
		public static bool PreferColumnsSpannedOverWidthOnCells = true;
		
		// This value is an estimate of how much memory (in PDF units) is used per character 
		// to be rendered in a repeatable element such as static-content which must fully render all it's
		// content before any could be sent out to a PDF file.
		public static int EstimatedDepthBeforeRenderingPts = 3200;
		
		// when true, page sequences are individually signed. This does not affect documents
		// with only one page sequence - they are signed just as they always were.
		public static bool SecurityEnableDigitalSigning = false;
		
		// XSL-FO 1.1 shortcut/longhand alignment of tables
		// If false, then the width is ignored, which invalidates the XSL Recommendation,
		// but this is how XEP does it. If true, then table widths work which is what
		// one might (reasonably) expect.
		public static bool UseXSL1_1 = true;
		
		// preferred way of linking 
		// for an ID block which covers more than one page, link to first page (true)
		// or last page (false).
		public static bool LinkToFirstPageOfIDBlockNotLast = true;
		
		/// <summary>
		/// Starts from UserAgent.DEFAULT_MAX_ROWS_TO_CONSIDER, which is 10. That is a const, so the
		/// order in which the two classes initialise does not matter.
		/// </summary>
		public static int AutoLayoutHeaderRowsToConsider = UserAgent.DEFAULT_MAX_ROWS_TO_CONSIDER;	// only do rows/columns if smaller or equal to this
		public static int AutoLayoutBodyRowsToConsider = 100; // only do rows/columns if smaller or equal to this
		public static int AutoLayoutMinWidthPts = 15;	// never narrower than this
		
		public static bool ExpandLastCellOfFixedHeightTable = true;
		public static bool LogFontRegistryDetails = false;
		public static bool DisableBorderResolution = false;
		
		public static readonly string DefaultForegroundColor = "black";
		
		public static bool DisableImageCaching = false;
		
		public static bool LogFontMatchingProcess = false;
	}
}
