namespace Ralsanex.FastReporter.AsposeReports
{
	#region Class : ReportsConstantStrings

	/// <summary>
	/// Shared tag strings, sheet names and template names.
	/// </summary>
	internal static class ReportsConstantStrings
	{
		#region Instance Fields

		/// <summary>
		/// Marker cell under a multi-row table; rows are inserted above it and it is deleted with
		/// the row above it when the report is cleaned.
		/// </summary>
		public const string MULTI_ROW_TAG = "$$multirowfield$$";

		/// <summary>
		/// Template name constant.
		/// </summary>
		public const string TEMPLATE_NAME = "TemplateName";

		/// <summary>
		/// Sheet tables name.
		/// </summary>
		public const string SHEET_TABLE = "tables";

        /// <summary>
        /// Const for Seven-Tab Excel Report's Template Name that is saved in database.
        /// </summary>
        public const string TEMPLATE_SEVEN_TAB_OTDR_REPORT = "SevenTabOtdrReport";
        /// <summary>
        /// Template name for the FTTH report.
        /// </summary>
        public const string TEMPLATE_FTTH_REPORT = "FTTHReport";
		/// <summary>
		/// Template name for the fiber characterization report.
		/// </summary>
		public const string TEMPLATE_FIBER_CHARACTERIZATION_REPORT = "FiberCharacterizationExcelReport";

		/// <summary>
		/// Const for Google Special Version Of Fiber Characterization Excel Report's Template Name that is saved in database.
		/// </summary>
		public const string TEMPLATE_GOOGLE_FIBER_CHARACTERIZATION_REPORT = "GoogleSpecialFiberCharacterizationExcelReport";

		/// <summary>
		/// Verdict tag string.
		/// </summary>
		public const string VERDICT = "Verdict";

		/// <summary>
		/// Significant tag string.
		/// </summary>
		public const string SIGNIFICANT = "Significant";

		/// <summary>
		/// Represents the east direction.
		/// </summary>
		public const string TRACE_DIRECTION_EAST = "east";

		/// <summary>
		/// Represents the west direction.
		/// </summary>
		public const string TRACE_DIRECTION_WEST = "west";

		/// <summary>
		/// Specifies a separator char used in OLTS's cable ID.
		/// </summary>
		public const char OLTS_CABLE_ID_SEPARATOR = '_';

		/// <summary>
		/// Const to compare the sheet name string for the OLTS sheet.
		/// </summary>
		public const string OLTS_TABLE_SHEET = "sheet_OLTSTable";

		/// <summary>
		/// Option key to show average fiber length.
		/// </summary>
		public const string OLTS_SHOW_AVERAGE_FIBER_LENGTH = "showaveragefiberlength";

		/// <summary>
		/// Yes
		/// </summary>
		public const string YES = "yes";

		/// <summary>
		/// No
		/// </summary>
		public const string NO = "no";
		/// <summary>
		/// Triple dash constant.
		/// </summary>
		public const string NAN = "---";

		/// <summary>
		/// Tag caption.
		/// </summary>
		public const string TAG = "<<{0}>>";

		/// <summary>
		/// Splice Loss Tag number convention suffix.
		/// </summary>
		public const string SPLICE_LOSS_TAG_NUMBER_SUFFIX = "N";

		/// <summary>
		/// Suffix for the thresholds.
		/// </summary>
		public const string STATUS_SUFFIX = "Status";

		/// <summary>
		/// Applicable threshold string.
		/// </summary>
		public const string APPLY_THRESHOLD = "applythreshold";

		/// <summary>
		/// Location A string.
		/// </summary>
		public const string LOCATION_A = "LocA";

		/// <summary>
		/// Location B string.
		/// </summary>
		public const string LOCATION_B = "LocB";

		#endregion Instance Fields
	}

	#endregion
}
