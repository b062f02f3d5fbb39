/*
 * Holds a static lookup of fixed column names for the element grid: an outer index selects a
 * column set, and each inner map gives a column position and the property name shown there.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    public class ColumnMapping
    {

        internal class FixedColumns
        {
            internal static Dictionary<int, Dictionary<int, string>> ElementFixedColumns = new Dictionary<int, Dictionary<int, string>>();
            static FixedColumns()
            {
                Dictionary<int, string> positionSectionFixedColumns = new Dictionary<int, string>
                {
                    {0, "ElementStatus" },
                    {1, "IsLinkStartElement"},
                    {2, "IsLinkEndElement"},
                    {3, "IsDiagnosed"}

                };

                // Using the current Count as the key numbers sets from 0, so this single set lands
                // under key 0; the static constructor runs once, so the key is not repeated.
                ElementFixedColumns.Add(ElementFixedColumns.Count, positionSectionFixedColumns);
            }
        }
   
    }
}
