// Stand-in for Aspose.Cells (commercial, not served): the sheet's tables (list objects) and their columns.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Cells.Tables
{
    public class ListColumn
    {
        public string Name { get; set; }
    }

    public class ListColumnCollection : List<ListColumn>
    {
        public ListColumn this[string name] => this.FirstOrDefault(c => c.Name == name);
    }

    /// <summary>A table of a sheet: a header row (its column names) over data rows.</summary>
    public class ListObject
    {
        private readonly Worksheet worksheet;

        internal ListObject(Worksheet worksheet, int startRow, int startColumn, int endRow, int endColumn)
        {
            this.worksheet = worksheet;
            StartRow = startRow;
            StartColumn = startColumn;
            EndRow = endRow;
            EndColumn = endColumn;
            UpdateColumnName();
        }

        public int StartRow { get; internal set; }
        public int StartColumn { get; internal set; }
        public int EndRow { get; internal set; }
        public int EndColumn { get; internal set; }
        public string DisplayName { get; set; }
        public bool ShowHeaderRow { get; set; } = true;
        public ListColumnCollection ListColumns { get; } = new ListColumnCollection();

        /// <summary>The rows under the header.</summary>
        public Range DataRange => EndRow > StartRow ? worksheet.Cells.CreateRange(StartRow + 1, StartColumn, EndRow - StartRow, EndColumn - StartColumn + 1) : null;

        /// <summary>Reads the column names again from the header row.</summary>
        public void UpdateColumnName()
        {
            ListColumns.Clear();
            for (var column = StartColumn; column <= EndColumn; column++)
            {
                ListColumns.Add(new ListColumn { Name = worksheet.Cells.GetCell(StartRow, column).StringValue });
            }
        }
    }

    public class ListObjectCollection : IEnumerable<ListObject>
    {
        private readonly List<ListObject> tables = new List<ListObject>();
        private readonly Worksheet worksheet;

        internal ListObjectCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public int Count => tables.Count;

        public ListObject this[int index] => tables[index];

        public ListObject this[string name] => tables.FirstOrDefault(t => string.Equals(t.DisplayName, name, System.StringComparison.OrdinalIgnoreCase));

        public ListObject Add(int startRow, int startColumn, int endRow, int endColumn, bool hasHeaders)
        {
            var table = new ListObject(worksheet, startRow, startColumn, endRow, endColumn) { DisplayName = "Table" + (tables.Count + 1) };
            tables.Add(table);
            return table;
        }

        public void RemoveAt(int index)
        {
            tables.RemoveAt(index);
        }

        internal void ShiftRows(int rowIndex, int totalRows)
        {
            foreach (var table in tables)
            {
                if (table.StartRow >= rowIndex)
                {
                    table.StartRow += totalRows;
                }

                if (table.EndRow >= rowIndex)
                {
                    table.EndRow += totalRows;
                }
            }
        }

        public IEnumerator<ListObject> GetEnumerator() => tables.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
