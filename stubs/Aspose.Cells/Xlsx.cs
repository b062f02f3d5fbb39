// Stand-in for Aspose.Cells (commercial, not served): reading and writing the workbook as Open XML through ClosedXML.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    internal static class Xlsx
    {
        /// <summary>A bitmap (BM) goes in as PNG: the package misreads the bitmap headers SkiaSharp writes.</summary>
        private static Stream PictureStream(byte[] data)
        {
            if (data.Length < 2 || data[0] != 'B' || data[1] != 'M')
            {
                return new MemoryStream(data);
            }

            var png = new MemoryStream();
            using (var image = Image.FromStream(new MemoryStream(data)))
            {
                image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            }

            png.Position = 0;
            return png;
        }

        internal static void Load(Workbook workbook, string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                Load(workbook, stream);
            }
        }

        internal static void Load(Workbook workbook, Stream stream)
        {
            using (var book = new XLWorkbook(stream))
            {
                foreach (var sheet in book.Worksheets)
                {
                    var target = workbook.Worksheets[workbook.Worksheets.Add(sheet.Name)];
                    target.VisibilityType = sheet.Visibility == XLWorksheetVisibility.Visible ? VisibilityType.Visible : sheet.Visibility == XLWorksheetVisibility.Hidden ? VisibilityType.Hidden : VisibilityType.VeryHidden;
                    foreach (var source in sheet.CellsUsed(XLCellsUsedOptions.All))
                    {
                        var cell = target.Cells.GetCell(source.Address.RowNumber - 1, source.Address.ColumnNumber - 1);
                        cell.Value = ReadValue(source.Value);
                        if (source.HasFormula)
                        {
                            cell.Formula = "=" + source.FormulaA1;
                        }

                        cell.StyleValue = ReadStyle(source.Style);
                    }

                    foreach (var merged in sheet.MergedRanges)
                    {
                        var a = merged.RangeAddress;
                        target.Cells.Merge(a.FirstAddress.RowNumber - 1, a.FirstAddress.ColumnNumber - 1, a.LastAddress.RowNumber - a.FirstAddress.RowNumber + 1, a.LastAddress.ColumnNumber - a.FirstAddress.ColumnNumber + 1);
                    }

                    foreach (var row in sheet.RowsUsed(XLCellsUsedOptions.All))
                    {
                        if (row.IsHidden)
                        {
                            target.Cells.HiddenRows.Add(row.RowNumber() - 1);
                        }
                    }

                    foreach (var column in sheet.ColumnsUsed(XLCellsUsedOptions.All))
                    {
                        target.Cells.ColumnWidths[column.ColumnNumber() - 1] = column.Width;
                        if (column.IsHidden)
                        {
                            target.Cells.HiddenColumns.Add(column.ColumnNumber() - 1);
                        }
                    }

                    foreach (var table in sheet.Tables)
                    {
                        var a = table.RangeAddress;
                        target.ListObjects.Add(a.FirstAddress.RowNumber - 1, a.FirstAddress.ColumnNumber - 1, a.LastAddress.RowNumber - 1, a.LastAddress.ColumnNumber - 1, true).DisplayName = table.Name;
                    }
                }

                workbook.Worksheets.ActiveSheetIndex = Math.Max(0, book.Worksheets.ToList().FindIndex(s => s.TabActive));
            }
        }

        internal static void Save(Workbook workbook, string fileName)
        {
            using (var book = new XLWorkbook())
            {
                foreach (var sheet in workbook.Worksheets)
                {
                    var target = book.Worksheets.Add(sheet.Name);
                    target.Visibility = sheet.VisibilityType == VisibilityType.Visible ? XLWorksheetVisibility.Visible : sheet.VisibilityType == VisibilityType.Hidden ? XLWorksheetVisibility.Hidden : XLWorksheetVisibility.VeryHidden;
                    foreach (var cell in sheet.Cells)
                    {
                        var xlCell = target.Cell(cell.Row + 1, cell.Column + 1);
                        if (cell.IsFormula)
                        {
                            xlCell.FormulaA1 = cell.Formula.TrimStart('=');
                        }
                        else
                        {
                            xlCell.Value = WriteValue(cell.Value);
                        }

                        if (cell.StyleValue != null)
                        {
                            WriteStyle(cell.StyleValue, xlCell.Style);
                        }
                    }

                    foreach (var area in sheet.Cells.MergedAreas)
                    {
                        target.Range(area.StartRow + 1, area.StartColumn + 1, area.EndRow + 1, area.EndColumn + 1).Merge();
                    }

                    foreach (var row in sheet.Cells.HiddenRows)
                    {
                        target.Row(row + 1).Hide();
                    }

                    foreach (var height in sheet.Cells.RowHeights)
                    {
                        target.Row(height.Key + 1).Height = height.Value;
                    }

                    foreach (var column in sheet.Cells.HiddenColumns)
                    {
                        target.Column(column + 1).Hide();
                    }

                    foreach (var width in sheet.Cells.ColumnWidths)
                    {
                        target.Column(width.Key + 1).Width = width.Value;
                    }

                    foreach (var link in sheet.Hyperlinks.Where(l => !string.IsNullOrEmpty(l.Address)))
                    {
                        Uri uri;
                        var external = Uri.TryCreate(link.Address, UriKind.Absolute, out uri) && !uri.IsFile;
                        target.Cell(link.CellName).SetHyperlink(external ? new XLHyperlink(uri) : new XLHyperlink(link.Address));
                    }

                    foreach (var table in sheet.ListObjects)
                    {
                        var created = target.Range(table.StartRow + 1, table.StartColumn + 1, table.EndRow + 1, table.EndColumn + 1).CreateTable(table.DisplayName);
                        created.ShowAutoFilter = false;
                    }

                    foreach (var picture in sheet.Pictures.Where(p => p.Data != null && p.Data.Length > 0))
                    {
                        try
                        {
                            var added = target.AddPicture(PictureStream(picture.Data)).MoveTo(target.Cell(picture.UpperLeftRow + 1, picture.UpperLeftColumn + 1));
                            if (picture.Width > 0 && picture.Height > 0)
                            {
                                added.WithSize(picture.Width, picture.Height);
                            }
                        }
                        catch (ArgumentException)
                        {
                            // Data that is not an image the package knows is left out.
                        }
                    }
                }

                if (book.Worksheets.Count > 0)
                {
                    var active = Math.Min(Math.Max(0, workbook.Worksheets.ActiveSheetIndex), book.Worksheets.Count - 1);
                    book.Worksheet(active + 1).SetTabActive();
                }

                using (var stream = File.Create(fileName))
                {
                    book.SaveAs(stream);
                }
            }
        }

        private static object ReadValue(XLCellValue value)
        {
            switch (value.Type)
            {
                case XLDataType.Text:
                    return value.GetText();
                case XLDataType.Number:
                    return value.GetNumber();
                case XLDataType.Boolean:
                    return value.GetBoolean();
                case XLDataType.DateTime:
                    return value.GetDateTime();
                case XLDataType.TimeSpan:
                    return value.GetTimeSpan().TotalDays;
                case XLDataType.Error:
                    return "#" + value.GetError();
                default:
                    return null;
            }
        }

        private static XLCellValue WriteValue(object value)
        {
            switch (value)
            {
                case null:
                    return Blank.Value;
                case string text:
                    return text;
                case bool flag:
                    return flag;
                case DateTime date:
                    return date;
                case TimeSpan time:
                    return time;
                case IConvertible number when !(value is char):
                    var d = number.ToDouble(System.Globalization.CultureInfo.InvariantCulture);
                    return double.IsNaN(d) || double.IsInfinity(d) ? (XLCellValue)string.Empty : d;
                default:
                    return Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        private static Style ReadStyle(IXLStyle source)
        {
            var style = new Style();
            style.Font.Name = source.Font.FontName;
            style.Font.Size = (int)System.Math.Round(source.Font.FontSize);
            style.Font.IsBold = source.Font.Bold;
            style.Font.IsItalic = source.Font.Italic;
            style.Font.Color = ReadColor(source.Font.FontColor, Color.Black);
            if (source.Fill.PatternType == XLFillPatternValues.Solid)
            {
                style.Pattern = BackgroundType.Solid;
                style.ForegroundColor = ReadColor(source.Fill.BackgroundColor, Color.Empty);
            }

            style.Borders[BorderType.TopBorder].Set(ReadBorder(source.Border.TopBorder), ReadColor(source.Border.TopBorderColor, Color.Black));
            style.Borders[BorderType.BottomBorder].Set(ReadBorder(source.Border.BottomBorder), ReadColor(source.Border.BottomBorderColor, Color.Black));
            style.Borders[BorderType.LeftBorder].Set(ReadBorder(source.Border.LeftBorder), ReadColor(source.Border.LeftBorderColor, Color.Black));
            style.Borders[BorderType.RightBorder].Set(ReadBorder(source.Border.RightBorder), ReadColor(source.Border.RightBorderColor, Color.Black));
            style.IsTextWrapped = source.Alignment.WrapText;
            style.RotationAngle = source.Alignment.TextRotation;
            style.HorizontalAlignment = source.Alignment.Horizontal == XLAlignmentHorizontalValues.Center ? TextAlignmentType.Center : source.Alignment.Horizontal == XLAlignmentHorizontalValues.Right ? TextAlignmentType.Right : source.Alignment.Horizontal == XLAlignmentHorizontalValues.Left ? TextAlignmentType.Left : TextAlignmentType.General;
            style.VerticalAlignment = source.Alignment.Vertical == XLAlignmentVerticalValues.Center ? TextAlignmentType.Center : source.Alignment.Vertical == XLAlignmentVerticalValues.Top ? TextAlignmentType.Top : TextAlignmentType.Bottom;
            style.Custom = source.NumberFormat.Format;
            style.Number = source.NumberFormat.NumberFormatId;
            return style;
        }

        private static void WriteStyle(Style style, IXLStyle target)
        {
            target.Font.FontName = style.Font.Name;
            target.Font.FontSize = style.Font.Size;
            target.Font.Bold = style.Font.IsBold;
            target.Font.Italic = style.Font.IsItalic;
            if (!style.Font.Color.IsEmpty)
            {
                target.Font.FontColor = XLColor.FromColor(style.Font.Color);
            }

            if (style.Pattern != BackgroundType.None && !style.ForegroundColor.IsEmpty)
            {
                target.Fill.BackgroundColor = XLColor.FromColor(style.ForegroundColor);
            }

            WriteBorder(style.Borders[BorderType.TopBorder], b => target.Border.TopBorder = b, c => target.Border.TopBorderColor = c);
            WriteBorder(style.Borders[BorderType.BottomBorder], b => target.Border.BottomBorder = b, c => target.Border.BottomBorderColor = c);
            WriteBorder(style.Borders[BorderType.LeftBorder], b => target.Border.LeftBorder = b, c => target.Border.LeftBorderColor = c);
            WriteBorder(style.Borders[BorderType.RightBorder], b => target.Border.RightBorder = b, c => target.Border.RightBorderColor = c);
            target.Alignment.WrapText = style.IsTextWrapped;
            if (style.RotationAngle >= -90 && style.RotationAngle <= 180)
            {
                target.Alignment.TextRotation = style.RotationAngle;
            }

            target.Alignment.Horizontal = style.HorizontalAlignment == TextAlignmentType.Center ? XLAlignmentHorizontalValues.Center : style.HorizontalAlignment == TextAlignmentType.Right ? XLAlignmentHorizontalValues.Right : style.HorizontalAlignment == TextAlignmentType.Left ? XLAlignmentHorizontalValues.Left : XLAlignmentHorizontalValues.General;
            target.Alignment.Vertical = style.VerticalAlignment == TextAlignmentType.Center ? XLAlignmentVerticalValues.Center : style.VerticalAlignment == TextAlignmentType.Top ? XLAlignmentVerticalValues.Top : XLAlignmentVerticalValues.Bottom;
            if (!string.IsNullOrEmpty(style.Custom))
            {
                target.NumberFormat.Format = style.Custom;
            }
            else if (style.Number > 0)
            {
                target.NumberFormat.NumberFormatId = style.Number;
            }
        }

        private static void WriteBorder(Border border, Action<XLBorderStyleValues> setStyle, Action<XLColor> setColor)
        {
            if (border.LineStyle == CellBorderType.None)
            {
                return;
            }

            setStyle(border.LineStyle == CellBorderType.Thick ? XLBorderStyleValues.Thick : border.LineStyle == CellBorderType.Medium ? XLBorderStyleValues.Medium : border.LineStyle == CellBorderType.Dashed ? XLBorderStyleValues.Dashed : border.LineStyle == CellBorderType.Dotted ? XLBorderStyleValues.Dotted : border.LineStyle == CellBorderType.Double ? XLBorderStyleValues.Double : border.LineStyle == CellBorderType.Hair ? XLBorderStyleValues.Hair : XLBorderStyleValues.Thin);
            if (!border.Color.IsEmpty)
            {
                setColor(XLColor.FromColor(border.Color));
            }
        }

        private static CellBorderType ReadBorder(XLBorderStyleValues value)
        {
            switch (value)
            {
                case XLBorderStyleValues.None:
                    return CellBorderType.None;
                case XLBorderStyleValues.Thick:
                    return CellBorderType.Thick;
                case XLBorderStyleValues.Medium:
                    return CellBorderType.Medium;
                case XLBorderStyleValues.Dashed:
                    return CellBorderType.Dashed;
                case XLBorderStyleValues.Dotted:
                    return CellBorderType.Dotted;
                case XLBorderStyleValues.Double:
                    return CellBorderType.Double;
                case XLBorderStyleValues.Hair:
                    return CellBorderType.Hair;
                default:
                    return CellBorderType.Thin;
            }
        }

        private static Color ReadColor(XLColor color, Color fallback)
        {
            return color != null && color.ColorType == XLColorType.Color ? color.Color : fallback;
        }
    }
}
