/*
 * Holds settings for building sheets: their names, whether several are added, the primary and
 * group tables with key columns, tables used, and a new name.
 */
using System.Collections.Generic;


namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed class SheetDetails
    {
        public List<string> Name { get; set; } = new List<string>();
        public bool AddMultipleSheets { get; set; }
        public string PrimaryTable { get; set; }
        /// <summary>
        /// Starts as a one-element array holding null, as GroupColumns does.
        /// </summary>
        public string[] PrimaryColumns { get; set; } = new string[1];
        public List<string> UsedTables { get; set; } = new List<string>();
        public bool HasGroups { get; set; }
        public string GroupTable { get; set; }
        public string[] GroupColumns { get; set; } = new string[1];
        public string NewSheetName { get; set; }
        public string DiagnosticImageCell { get; set; }
    }
}
