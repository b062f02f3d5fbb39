// Stand-in for the Crystal Reports engine (not served). A template is a plain-text file, one entry a line:
//   table <name>             a table of the report's data set that the report shows
//   formula <{@Name}> <text> a formula field and its text
//   subreport <file>         a subreport template (path relative to this one)
// Lines starting with '#' and blank lines are skipped. SetDataSource takes the data set, ExportToDisk writes the
// rows of the report's tables (of the main report and its subreports) as plain text, or as PDF pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private DataSet dataSource;
        private ReportDocument parent;

        public ReportDocument()
        {
            Database = new Database();
            DataDefinition = new DataDefinition();
            Subreports = new Subreports();
            PrintOptions = new PrintOptions();
        }

        public Database Database { get; private set; }

        public DataDefinition DataDefinition { get; private set; }

        public Subreports Subreports { get; private set; }

        public PrintOptions PrintOptions { get; private set; }

        public string FileName { get; private set; }

        public bool IsLoaded { get; private set; }

        public void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new LoadSaveReportException("Load report failed: " + filename);
            }
            FileName = filename;
            foreach (string rawLine in File.ReadAllLines(filename))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                switch (parts[0].ToLowerInvariant())
                {
                    case "table":
                        Database.Tables.Add(new Table(parts[1]));
                        break;
                    case "formula":
                        DataDefinition.FormulaFields.Add(new FormulaFieldDefinition(parts[1], parts.Length > 2 ? parts[2] : string.Empty));
                        break;
                    case "subreport":
                        var sub = new ReportDocument { parent = this };
                        sub.Load(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(filename)), parts[1]));
                        Subreports.Add(sub);
                        break;
                    default:
                        throw new LoadSaveReportException("Invalid report file: " + filename);
                }
            }
            IsLoaded = true;
        }

        public void SetDataSource(DataSet dataSet)
        {
            dataSource = dataSet;
        }

        private DataSet Source => dataSource ?? parent?.Source;

        /// <summary>The report as lines: each table of the report and of its subreports, its columns and rows.</summary>
        public List<string> GetLines()
        {
            var lines = new List<string>();
            DataSet ds = Source;
            if (ds == null)
            {
                throw new DataSourceException("The report has no data source.");
            }
            foreach (FormulaFieldDefinition formula in DataDefinition.FormulaFields)
            {
                lines.Add(formula.FormulaName + " = " + formula.Text);
            }
            foreach (Table table in Database.Tables)
            {
                DataTable dataTable = ds.Tables[table.Name];
                lines.Add(string.Empty);
                lines.Add("[" + table.Name + "]");
                if (dataTable == null)
                {
                    continue;
                }
                var header = new List<string>();
                foreach (DataColumn column in dataTable.Columns)
                {
                    header.Add(column.ColumnName);
                }
                lines.Add(string.Join("\t", header));
                foreach (DataRow row in dataTable.Rows)
                {
                    var cells = new List<string>();
                    foreach (object item in row.ItemArray)
                    {
                        cells.Add(item is byte[] || item is Image ? "(image)" : Convert.ToString(item));
                    }
                    lines.Add(string.Join("\t", cells));
                }
            }
            foreach (ReportDocument sub in Subreports)
            {
                lines.AddRange(sub.GetLines());
            }
            return lines;
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            if (!IsLoaded)
            {
                throw new LoadSaveReportException("The report is not loaded.");
            }
            List<string> lines = GetLines();
            if (formatType == ExportFormatType.PortableDocFormat)
            {
                PdfWriter.Write(fileName, lines, PrintOptions.PaperOrientation == PaperOrientation.Landscape);
            }
            else
            {
                File.WriteAllLines(fileName, lines, Encoding.UTF8);
            }
        }

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReport)
        {
            List<string> lines = GetLines();
            int next = 0;
            using (var document = new PrintDocument { PrinterSettings = printerSettings, DefaultPageSettings = pageSettings })
            using (var font = new Font(FontFamily.GenericMonospace, 8))
            {
                document.DefaultPageSettings.Landscape = PrintOptions.PaperOrientation == PaperOrientation.Landscape;
                document.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count && y + font.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.Height;
                    }
                    e.HasMorePages = next < lines.Count;
                };
                document.Print();
            }
        }

        public void Close()
        {
            dataSource = null;
            IsLoaded = false;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class Subreports : IEnumerable
    {
        private readonly List<ReportDocument> items = new List<ReportDocument>();

        public int Count => items.Count;

        public ReportDocument this[int index] => items[index];

        internal void Add(ReportDocument report) => items.Add(report);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Database : IDisposable
    {
        public Tables Tables { get; } = new Tables();

        public void Dispose()
        {
        }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> items = new List<Table>();

        public int Count => items.Count;

        public Table this[int index] => items[index];

        internal void Add(Table table) => items.Add(table);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Table
    {
        internal Table(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
    }

    public class FormulaFieldDefinitions : IEnumerable
    {
        private readonly List<FormulaFieldDefinition> items = new List<FormulaFieldDefinition>();

        public int Count => items.Count;

        public FormulaFieldDefinition this[int index] => items[index];

        internal void Add(FormulaFieldDefinition field) => items.Add(field);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class FormulaFieldDefinition
    {
        internal FormulaFieldDefinition(string formulaName, string text)
        {
            FormulaName = formulaName;
            Text = text;
        }

        public string FormulaName { get; }

        public string Text { get; set; }
    }

    public class PrintOptions
    {
        public PaperOrientation PaperOrientation { get; set; } = PaperOrientation.Portrait;
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message)
        {
        }
    }

    public class DataSourceException : Exception
    {
        public DataSourceException(string message) : base(message)
        {
        }
    }
}
