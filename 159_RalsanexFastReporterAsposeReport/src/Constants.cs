namespace Ralsanex.FastReporter.AsposeReports
{
	#region Class : Constants

	/// <summary>
	/// Template names, configuration column names, tag delimiters and option keys shared by the
	/// report fillers.
	/// </summary>
	internal static class Constants
    {
		#region Instance Fields

		/// <summary>
		/// Database name for the FTTH report.
		/// </summary>
		public const string FTTH_DATABASE = "FTTHDataBase";

		/// <summary>
		/// Database name for the oblaza report.
		/// </summary>
		public const string OBLAZA_DATABASE = "SevenTabBidirectionalReportDataBase";

        /// <summary>
        /// String to verify the template name
        /// </summary>
        public const string TEMPLATE_SEVEN_TAB_OTDR_REPORT = "SevenTabOtdrReport";
        /// <summary>
        /// Template name for the FTTH report.
        /// </summary>
        public const string TEMPLATE_FTTH_REPORT = "FTTHReport";

        /// <summary>
        /// Template name constant.
        /// </summary>
        public const string TEMPLATE_NAME = "TemplateName";

		/// <summary>
		/// Sheet name trace constant.
		/// </summary>
		public const string NEW_SHEET_NAME = "NewSheetName";

		/// <summary>
		/// Const to save diagnostic image cell found in excel template.
		/// </summary>
		public const string DIAGNOSTIC_IMAGE_CELL = "DiagnosticImageCell";
		/// <summary>
		/// Template name for the fiber characterization report.
		/// </summary>
		public const string TEMPLATE_FIBER_CHARACTERIZATION_REPORT = "FiberCharacterizationExcelReport";

		/// <summary>
		/// Database name for the Fiber Characterization report.
		/// </summary>
		public const string FIBER_CHARACTERIZATION_DATABASE = "FiberCharacterizationReportDataBase";

		/// <summary>
		/// Template name that uses Google Special Version Of Fiber Characterization Excel Report to process data.
		/// </summary>
		public const string TEMPLATE_GOOGLE_FIBER_CHARACTERIZATION_REPORT = "GoogleSpecialFiberCharacterizationExcelReport";

		#region Fill Types

		/// <summary>
		/// Tag Caption start string.
		/// </summary>
		internal const string SINGLE_CELL_START_TAG = "<<";

		/// <summary>
		/// Tag Caption end string.
		/// </summary>
		internal const string SINGLE_CELL_END_TAG = ">>";

		/// <summary>
		/// Image start string.
		/// </summary>
		internal const string IMAGE_START_TAG = "((";

		/// <summary>
		/// Image end string.
		/// </summary>
		internal const string IMAGE_END_TAG = "))";

		/// <summary>
		/// Multi row cell tag to identify the Fill Multi Row tables.
		/// </summary>
		internal const string MULTI_ROW_CELL_TAG = "$$";

		/// <summary>
		/// Start tag for the Multi Row range cell
		/// </summary>
		internal const string MULTI_ROW_RANGE_START_CELL_TAG = "[[";

		/// <summary>
		/// End tag for the Multi Row range cell
		/// </summary>
		internal const string MULTI_ROW_RANGE_END_CELL_TAG = "]]";

		/// <summary>
		/// Delimiters for multi-row tags that fill horizontally.
		/// </summary>
		internal const string MULTI_ROW_HORIZONTAL_START_TAG = "{{";
		internal const string MULTI_ROW_HORIZONTAL_END_TAG = "}}";

		/// <summary>
		/// Starting string of the Block tag
		/// </summary>
		internal const string BLOCK_START_TAG = "[[";

		/// <summary>
		/// Start tag for the multi row with cell
		/// </summary>
		internal const string BLOCK_START_WITH_MULTI_ROW_CELL_TAG = "[[##";

		/// <summary>
		/// End tag for the multi row with cell
		/// </summary>
		internal const string BLOCK_END_WITH_MULTI_ROW_CELL_TAG = "##]]";

		/// <summary>
		/// Ending string of the Block tag
		/// </summary>
		internal const string BLOCK_END_TAG = "]]";

		/// <summary>
		/// Multi row cell tag inside the block tag
		/// </summary>
		internal const string BLOCK_MULTI_ROW_CELL_TAG = "##";

		/// <summary>
		/// Delimiters for a multi-block tag; they begin and end with the block and horizontal
		/// delimiters, so they must be tested before those shorter tags.
		/// </summary>
		internal const string MULTI_BLOCK_START_TAG = "[[{{";
		internal const string MULTI_BLOCK_END_TAG = "}}]]";

		/// <summary>
		/// Plus symbol
		/// </summary>
		internal const string PLUS_SIGN = "+";

		/// <summary>
		/// SingleCell identifier.
		/// </summary>
		internal const string SINGLE_CELL = "SingleCell";

		/// <summary>
		/// MultiRow identifier.
		/// </summary>
		internal const string MULTI_ROW = "MultiRow";

		/// <summary>
		/// MultiColumn identifier.
		/// </summary>
		internal const string MULTI_COLUMN = "MultiColumn";

		/// <summary>
		/// Multi row Column identifier.
		/// </summary>
		internal const string MULTI_ROW_RANGE = "MultiRowRange";

		/// <summary>
		/// Block identifier.
		/// </summary>
		internal const string BLOCK = "Block";

		/// <summary>
		/// Image identifier.
		/// </summary>
		internal const string IMAGE = "Image";

		/// <summary>
		/// BlockRow identifier.
		/// </summary>
		internal const string BLOCK_ROW = "BlockRow";

		/// <summary>
		/// Multi Block identifier.
		/// </summary>
		internal const string MULTI_BLOCK = "MultiBlock";

		/// <summary>
		/// Sheet name for configurations.
		/// </summary>
		internal const string SHEET_CONFIGURATIONS = "Configurations";

		/// <summary>
		/// Sheet name where tables should be added.
		/// </summary>
		internal const string SHEET_TABLES = "Tables";

		/// <summary>
		/// Column name.
		/// </summary>
		internal const string TABLE_TAG_INFO = "TagInfo";

		/// <summary>
		/// Column name for the sheet name in Configuration sheet.
		/// </summary>
		internal const string SHEET_NAME = "SheetName";

		/// <summary>
		/// Column name for the tag name in Configuration sheet.
		/// </summary>
		internal const string TAG_NAME = "TagName";

		/// <summary>
		/// Column name for the linked sheet name in Configuration sheet.
		/// </summary>
		internal const string LINKED_SHEET_NAME = "LinkedSheetName";

		/// <summary>
		/// Column name for the tag primary column in Configuration sheet.
		/// </summary>
		internal const string PRIMARY_COLUMN = "PrimaryColumn";

		/// <summary>
		/// Column name for the tag back link cell in Configuration sheet.
		/// </summary>
		internal const string BACK_LINK_CELL = "BackLinkCell";

		/// <summary>
		/// Column name for the add multiple sheet column in 'Tables' Sheet.
		/// </summary>
		internal const string ADD_MULTIPLE_SHEETS = "AddMultipleSheets";

		/// <summary>
		/// Column name for the primary table in 'Tables' Sheet.
		/// </summary>
		internal const string PRIMARY_TABLE = "PrimaryTable";

		/// <summary>
		/// Column name for the primary columns in 'Tables' Sheet.
		/// </summary>
		internal const string PRIMARY_COLUMNS = "PrimaryColumns";

		/// <summary>
		/// Column name for Has Groups Column in 'Tables' Sheet.
		/// </summary>
		internal const string HAS_COLUMNS = "HasGroups";

		/// <summary>
		/// Column name for the group table column in 'Tables' Sheet.
		/// </summary>
		internal const string GROUP_TABLE = "GroupTable";

		/// <summary>
		/// Column name for the group columns in 'Tables' Sheet.
		/// </summary>
		internal const string GROUP_COLUMNS = "GroupColumns";

		/// <summary>
		/// Filter and string.
		/// </summary>
		internal const string FILTER_AND = " AND ";

		/// <summary>
		/// Filter or string.
		/// </summary>
		internal const string FILTER_OR = " OR ";

		/// <summary>
		/// Filter and string.
		/// </summary>
		internal const string FILTER_AND_SMALL = " and ";

		/// <summary>
		/// Filter or string.
		/// </summary>
		internal const string FILTER_OR_SMALL = " or ";

		/// <summary>
		/// Range tag which compares two different columns
		/// </summary>
		internal const string RANGE = "Range";

		/// <summary>
		/// Column name for the filters column in 'Tables' Sheet.
		/// </summary>
		internal const string FILTER = "Filter";

		/// <summary>
		/// Columns on which the data should be ordered.
		/// </summary>
		internal const string SORT_COLUMNS = "SortColumns";

		/// <summary>
		/// Column on which the data should be merged.
		/// </summary>
		internal const string MERGE_CELLS_IN = "MergeCellsIn";

		/// <summary>
		/// Column based on which the data should be merged.
		/// </summary>
		internal const string MERGE_CELLS_BY = "MergeCellsBy";

		/// <summary>
		/// Column to recognize number of rows in the header.
		/// </summary>
		internal const string HEADER_ROWS = "HeaderRows";

		/// <summary>
		/// Semi-colon string
		/// </summary>
		internal const string SEMI_COLON_STRING = ";";

		/// <summary>
		/// Separator when merging two strings.
		/// </summary>
		internal const string SEMI_COLON_SEPARATOR = "; ";

		/// <summary>
		/// Semicolon char
		/// </summary>
		internal const char SEMI_COLON_CHAR = ';';

		/// <summary>
		/// To check if a caption contains more than one subfilter.
		/// </summary>
		internal const char PIPE_CHAR = '|';

		/// <summary>
		/// Identifier to indicate that sheet details string is being passed as a parameter.
		/// </summary>
		internal const string SHEET_DETAILS = "SheetDetails";

		/// <summary>
		/// Identifier to indicate whether Filters string is present in parameters.
		/// </summary>
		internal const string FILTER_DETAILS = "FilterDetails";

		/// <summary>
		/// Identifier to indicate whether HyperLink details string is present in the parameters.
		/// </summary>
		internal const string HYPERLINK_DETAILS = "HyperlinkDetails";

		/// <summary>
		/// And symbol
		/// </summary>
		internal const string AND = " AND ";


		/// <summary>
		/// Triple dash value.
		/// </summary>
		internal const string TRIPLE_DASH = "---";

		/// <summary>
		/// Identifier to indicate whether thresholds should be applied.
		/// </summary>
		internal const string APPLY_THRESHOLDS = "ApplyThresholds";

		/// <summary>
		/// Identifier to indicate whether only matched measurements should be displayed.
		/// </summary>
		internal const string DISPLAY_ONLY_MATCHED_MEASUREMENTS = "DisplayOnlyMatchedMeasurements";

		/// <summary>
		/// Identifier to indicate whether graph should be displayed per measurement.
		/// </summary>
		internal const string DISPLAY_GRAPH_PER_MEASUREMENT = "DisplayGraphPerMeasurement";

		/// <summary>
		/// Identifier to indicate whether single distance value should be displayed in a Range format.
		/// </summary>
		internal const string DISPLAY_SINGLE_VALUE_RANGE = "DisplaySingleValueRange";

		/// <summary>
		/// Identifier to indicate that matched measurements should be present in different sheets.
		/// </summary>
		internal const string MEASUREMENT_PER_SHEET = "MeasurementPerSheet";

		/// <summary>
		/// Identifier to indicate that measurements should be displayed as per the wavelength in different sheets.
		/// </summary>
		internal const string WAVELENGTH_PER_SHEET = "WavelengthPerSheet";

		/// <summary>
		/// Identifier to indicate that all sheets should be displayed in a single summary sheet.
		/// </summary>
		internal const string MERGE_ALL_SHEETS_IN_SINGLE_SHEET = "MergeAllSheetsInSingleSheet";

		/// <summary>
		/// Identifier to indicate that the report should be rendered according to the measurement type like OTDR or OLTS.
		/// </summary>
		internal const string MEASUREMENT_TYPES = "MeasurementTypes";

		/// <summary>
		/// Identifies that the cells need to be merged.
		/// </summary>
		internal const string CELL_MERGING = "CellMerging";

		/// <summary>
		/// Identifier to indicate that unmatched wavelengths should not be added to the report.
		/// </summary>
		internal const string FILL_ONLY_MATCHED_WAVELENGTHS = "FillOnlyMatchedWavelengths";

		/// <summary>
		/// Start of a block holding a formula; it begins with BLOCK_START_TAG.
		/// </summary>
		public const string BLOCK_FORMULA = "[[=";

		/// <summary>
		/// Single space.
		/// </summary>
		internal const string SPACE = " ";

		/// <summary>
		/// Option key: merge sheets by identifier.
		/// </summary>
		internal const string MERGE_SHEETS_BY_IDENTIFIER = "MergeSheetsByIdentifier";

		/// <summary>
		/// Option key: name sheets by file name.
		/// </summary>
		internal const string DISPLAY_SHEETS_BY_FILE_NAME = "DisplaySheetsByFileName";

		/// <summary>
		/// Option key: matched OLM measurements in one row.
		/// </summary>
		internal const string FILL_MATCHED_OLM_MEASUREMENTS_IN_SINGLE_ROW = "FillMatchedOLMMeasurementsInSingleRow";

		/// <summary>
		/// Option key: display thresholds.
		/// </summary>
		internal const string DISPLAY_THRESHOLDS = "DisplayThresholds";

		/// <summary>
		/// Option key: summary report.
		/// </summary>
		internal const string IS_SUMMARY_REPORT = "IsSummaryReport";

		/// <summary>
		/// Option key: show AB and BA for virtual BDR.
		/// </summary>
		internal const string DISPLAY_AB_AND_BA_FOR_VIRTUAL_BDR = "DisplayABandBAForVirtualBDR";

		#endregion Fill Types

		/// <summary>
		/// Option key: custom template.
		/// </summary>
		internal const string CUSTOM_TEMPLATE = "CustomTemplate";

		/// <summary>
		/// Name of the integer column SortTable adds and sorts by.
		/// </summary>
		internal const string ORDER_COLUMN = "Order";

		/// <summary>
		/// Option key: measurement order preference.
		/// </summary>
		internal const string MEASUREMENT_ORDER_PREFERENCE = "MeasurementOrderPreference";

		/// <summary>
		/// Option key: insert cells for horizontal filling.
		/// </summary>
		internal const string INSERT_CELLS_FOR_HORIZONTAL_DATA_FILLING = "InsertCellsForHorizontalDataFilling";

		/// <summary>
		/// Option key: FTTx report.
		/// </summary>
		internal const string IS_FTTX_REPORT = "IsFTTxReport";

		/// <summary>
		/// Suffix for hyperlink names.
		/// </summary>
		internal const string HYPERLINK_SUFFIX = "HyperLink";
		#endregion Instance Fields
	}

	#endregion
}
