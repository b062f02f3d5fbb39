/*
 * Keeps a static lookup from column index to the names of fixed element columns. A static
 * constructor fills it once, before first use.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    static class ColumnMapping
    {
        internal static class FixedColumns
        {
            /// <summary>
            /// The outer key selects a column set. Only set 0 is added, and it maps indexes 0–3 to
            /// the element flag names.
            /// </summary>
            internal static readonly Dictionary<int, Dictionary<int, string>> ElementFixedColumns
                = new Dictionary<int, Dictionary<int, string>>();

            static FixedColumns()
            {
                var originalColumns = new Dictionary<int, string>
                {
                    { 0, "ElementStatus"},
                    { 1, "IsLinkStartElement"},
                    { 2, "IsLinkEndElement"},
                    { 3, "IsDiagnosed"}
                };

                ElementFixedColumns.Add(0, originalColumns);
            }
        }
    }
}
