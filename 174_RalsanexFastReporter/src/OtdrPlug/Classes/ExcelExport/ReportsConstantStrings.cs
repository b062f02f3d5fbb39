/*
 * Collects the shared literals for the report export: template and sheet names, trace direction
 * labels, yes/no and placeholder text, tag patterns, separators and numeric format strings.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    public static class ReportsConstantStrings
    {
        public const string MULTI_ROW_TAG = "$$multirowfield$$";
        public const string TEMPLATE_NAME = "TemplateName";
        public const string SHEET_TABLE = "tables";
        public const string TEMPLATE_SEVENTABOTDR_REPORT = "SevenTabOtdrReport";
        public const string TEMPLATE_FTTH_REPORT = "FTTHReport";
        public const string TRACE_DIRECTION_AB = "A->B";
        public const string TRACE_DIRECTION_BA = "B->A";
        public const string TRACE_DIRECTION_AVERAGE = "Average";

        public const string TRACE_DIRECTION_EAST = "east";
        public const string TRACE_DIRECTION_WEST = "west";
        /// <summary>
        /// Being a char rather than a string, this separator can be passed straight to
        /// string.Split.
        /// </summary>
        public const char OLTS_CABLEID_SEPARATOR = '_';
        public const string OLTS_TABLE_SHEET = "sheet_OLTSTable";
        public const string OLTS_SHOW_AVERAGE_FIBERLENGTH = "showaveragefiberlength";
        public const string YES = "yes";
        public const string NO = "no";
        /// <summary>
        /// NAN is display text made of three dashes, not double.NaN.
        /// </summary>
        public const string NAN = "---";
        public const string NOTAPPLIED = "NA";
        /// <summary>
        /// TAG is a composite format string, so string.Format(TAG, "X") yields "&lt;&lt;X&gt;&gt;";
        /// the two average tags below use the same &lt;&lt;...&gt;&gt; form.
        /// </summary>
        public const string TAG = "<<{0}>>";
        public const string AVERAGE_SPLICE_LOSS_TAG = "<<AVGSPLICELOSS>>";
        public const string AVERAGE_CONNECTOR_LOSS_TAG = "<<AVGCONNECTORLOSS>>";
        public const string SPLICELOSS_TAG_NUMBER_SUFFIX = "N";
        public const string EMPTY_ONE_SPACE = " ";
        public const string REFLECTANCE_DEFAULT_VALUE = "<-70";
        public const char SEMICOLON = ';';
        public const string SEMICOLON_WITH_SPACE_AFTER = "; ";
        /// <summary>
        /// "F" is the .NET fixed-point specifier with no precision, so the culture's default number
        /// of decimals applies. "F0" gives zero decimals, so 3.6 formats as "4".
        /// </summary>
        public const string FORMATER = "F";
        public const string FORMAT_BY_ONE_DIGIT = "F0";
        public const string CD = "CD";
        public const string PMD = "PMD";
    }
}
