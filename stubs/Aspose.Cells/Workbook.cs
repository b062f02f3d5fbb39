// Stand-in for Aspose.Cells (commercial, not served): the workbook, its sheets and the licence call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Aspose.Cells
{
    public enum SaveFormat { Auto, Xlsx, Xlsm, Excel97To2003, Pdf, Csv }

    public enum VisibilityType { Visible, Hidden, VeryHidden }

    /// <summary>A workbook held in memory; opened from and saved to .xlsx (.xlsm) through ClosedXML.</summary>
    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
            Worksheets.Add("Sheet1");
        }

        public Workbook(string fileName)
        {
            Worksheets = new WorksheetCollection(this);
            FileName = fileName;
            Xlsx.Load(this, fileName);
        }

        public Workbook(Stream stream)
        {
            Worksheets = new WorksheetCollection(this);
            Xlsx.Load(this, stream);
        }

        public WorksheetCollection Worksheets { get; }

        public WorkbookSettings Settings { get; } = new WorkbookSettings();

        /// <summary>Formulas keep the result last put in their cell; this stand-in computes none.</summary>
        public void CalculateFormula()
        {
        }

        public string FileName { get; set; }

        public void Save(string fileName)
        {
            Save(fileName, SaveFormat.Auto);
        }

        /// <summary>
        /// Writes the workbook; a .pdf (or SaveFormat.Pdf) is written as the sheets' text, page by page, by the
        /// plain renderer of this stand-in, anything else as an Open XML workbook.
        /// </summary>
        public void Save(string fileName, SaveFormat format)
        {
            if (format == SaveFormat.Pdf || string.Equals(Path.GetExtension(fileName), ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                Rendering.PlainPdf.Write(this, fileName);
                return;
            }

            Xlsx.Save(this, fileName);
            FileName = fileName;
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal WorksheetCollection(Workbook workbook)
        {
            Workbook = workbook;
        }

        internal Workbook Workbook { get; }

        public int Count => sheets.Count;

        public int ActiveSheetIndex { get; set; }

        public Worksheet this[int index] => sheets[index];

        public Worksheet this[string name] => sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public int Add(string name)
        {
            sheets.Add(new Worksheet(this, name));
            return sheets.Count - 1;
        }

        public int Add()
        {
            return Add("Sheet" + (sheets.Count + 1));
        }

        /// <summary>Adds a copy of the sheet (by index or name) at the end and gives its index.</summary>
        public int AddCopy(int sheetIndex)
        {
            var source = sheets[sheetIndex];
            var name = source.Name;
            var n = 2;
            while (this[name + " (" + n + ")"] != null)
            {
                n++;
            }

            var copy = new Worksheet(this, name + " (" + n + ")");
            copy.Copy(source);
            sheets.Add(copy);
            return sheets.Count - 1;
        }

        public int AddCopy(string sheetName)
        {
            return AddCopy(sheets.IndexOf(this[sheetName]));
        }

        public void RemoveAt(int index)
        {
            sheets.RemoveAt(index);
        }

        public void RemoveAt(string name)
        {
            sheets.Remove(this[name]);
        }

        internal int IndexOf(Worksheet sheet) => sheets.IndexOf(sheet);

        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        internal Worksheet(WorksheetCollection owner, string name)
        {
            Owner = owner;
            Name = name;
            Cells = new Cells(this);
            ListObjects = new Tables.ListObjectCollection(this);
            Pictures = new Drawing.PictureCollection(this);
            Hyperlinks = new HyperlinkCollection();
        }

        internal WorksheetCollection Owner { get; }

        public Workbook Workbook => Owner.Workbook;

        public string Name { get; set; }

        public int Index => Owner.IndexOf(this);

        public Cells Cells { get; }

        public Tables.ListObjectCollection ListObjects { get; }

        public Drawing.PictureCollection Pictures { get; }

        public HyperlinkCollection Hyperlinks { get; }

        public HorizontalPageBreakCollection HorizontalPageBreaks { get; } = new HorizontalPageBreakCollection();

        public VisibilityType VisibilityType { get; set; }

        public bool IsVisible
        {
            get { return VisibilityType == VisibilityType.Visible; }
            set { VisibilityType = value ? VisibilityType.Visible : VisibilityType.Hidden; }
        }

        public string ActiveCell { get; set; } = "A1";

        /// <summary>
        /// The pages of the used range as printed: one page per 50 rows (the stand-in's fixed page height), each
        /// given as its area.
        /// </summary>
        public CellArea[] GetPrintingPageBreaks(Rendering.ImageOrPrintOptions options)
        {
            var pages = new List<CellArea>();
            var lastRow = Cells.MaxDataRow;
            for (var start = 0; start <= lastRow; start += Rendering.PlainPdf.RowsPerPage)
            {
                pages.Add(new CellArea { StartRow = start, EndRow = Math.Min(lastRow, start + Rendering.PlainPdf.RowsPerPage - 1), StartColumn = 0, EndColumn = Cells.MaxDataColumn });
            }

            return pages.ToArray();
        }

        internal void Copy(Worksheet source)
        {
            Cells.CopyFrom(source.Cells);
            foreach (var table in source.ListObjects)
            {
                ListObjects.Add(table.StartRow, table.StartColumn, table.EndRow, table.EndColumn, true).DisplayName = table.DisplayName + "_" + Index;
            }

            VisibilityType = source.VisibilityType;
        }
    }

    public class WorkbookSettings
    {
        public int FirstVisibleTab { get; set; }
    }

    /// <summary>An error of the workbook model (a bad cell name or range, for example).</summary>
    public class CellsException : Exception
    {
        public CellsException(string message)
            : base(message)
        {
        }
    }

    public class HorizontalPageBreak
    {
        public int Row { get; set; }
    }

    /// <summary>Manual page breaks, each above its row.</summary>
    public class HorizontalPageBreakCollection : List<HorizontalPageBreak>
    {
        public int Add(int row)
        {
            Add(new HorizontalPageBreak { Row = row });
            return Count - 1;
        }

        public int Add(string cellName)
        {
            int row, column;
            CellsHelper.CellNameToIndex(cellName, out row, out column);
            return Add(row);
        }
    }

    public class Hyperlink
    {
        public string CellName { get; set; }
        public int TotalRows { get; set; }
        public int TotalColumns { get; set; }
        public string Address { get; set; }
        public string SubAddress { get; set; }
    }

    public class HyperlinkCollection : List<Hyperlink>
    {
        public int Add(string cellName, int totalRows, int totalColumns, string address)
        {
            Add(new Hyperlink { CellName = cellName, TotalRows = totalRows, TotalColumns = totalColumns, Address = address });
            return Count - 1;
        }
    }

    /// <summary>The licence call: this stand-in needs no licence, and the file handed in is only read.</summary>
    public class License
    {
        public void SetLicense(Stream stream)
        {
        }

        public void SetLicense(string fileName)
        {
        }
    }
}
