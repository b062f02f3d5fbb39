namespace Ralsanex.FastReporter.AsposeReports.Classes
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	using Aspose.Cells;

	using Color = System.Drawing.Color;

	using Ralsanex.Common;
	using Ralsanex.FastReporter.Common;
	using Constants = Ralsanex.FastReporter.AsposeReports.Constants;

	#region Class : Util

	/// <summary>
	/// Static helpers shared by the report fillers: tag lookup, value filling, style copying,
	/// threshold coloring, cleanup, filter narrowing and table sorting.
	/// </summary>
	internal static class Util
	{
		#region Class Fields

		/// <summary>
		/// Options used to find the tags in the excel sheets.
		/// </summary>
		internal static readonly FindOptions Fo;

		/// <summary>
		/// Comparer used to sort the tables by fiber id.
		/// </summary>
		private static readonly FieldComparer FiberIdComparer;

		#endregion

		#region Constructors

		static Util()
		{
			Fo = new FindOptions();
			FiberIdComparer = new FieldComparer();
			// Contains matching lets a tag sit inside longer cell text, so one cell can hold
			// several tags or text around a tag.
			Fo.LookAtType = LookAtType.Contains;
			// SearchNext with a null previous cell makes each Find start from the top of the
			// sheet, so a loop that re-finds a tag ends only once every copy of it has been
			// replaced.
			Fo.SearchNext = true;
			// Searching formulas rather than displayed values finds tags in the text the template
			// holds before any calculation.
			Fo.LookInType = LookInType.Formulas;
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Formats the significant number into the String format.
		/// </summary>
		/// <param name="significantDigit">The significant number. Should be between 0 and 10.</param>
		/// <returns>Format of the string. Returns 0 if the input is less than 1 or more than 10.</returns>
		internal static string GetNumberFormat(int significantDigit)
		{
			//call format with the value of significant number 
			return
				significantDigit switch
				{
					1 => "0.0",
					2 => "0.00",
					3 => "0.000",
					4 => "0.0000",
					5 => "0.00000",
					6 => "0.000000",
					7 => "0.0000000",
					8 => "0.00000000",
					9 => "0.000000000",
					10 => "0.0000000000",
					_ => "0"
				};
		}


		/// <summary>
		/// Gets the tag for the given caption.
		/// </summary>
		/// <param name="caption">The caption.</param>
		/// <returns>Tag at the provided caption.</returns>
		public static string GetTag(string caption)
		{
			// With the "<<{0}>>" format a caption of "FiberID" gives "<<FiberID>>".
			return string.Format(ReportsConstantStrings.TAG, caption);
		}

		/// <summary>
		/// Appends the specified value to the merged cell.
		/// </summary>
		/// <param name="mergedValue">The merged string.</param>
		/// <param name="currentValue">The current cell value.</param>
		public static string AppendContentToColumn(string mergedValue, object currentValue)
		{
			// A database null leaves the merged text as it was instead of adding an empty entry.
			if (currentValue == DBNull.Value)
			{
				return mergedValue;
			}

			// If the merged text is empty or equal to the new value, the new value replaces it, so
			// the first value and repeats of it give no separator.
			if (!string.IsNullOrEmpty(mergedValue) && mergedValue != currentValue.ToString())
			{
				// Values already in the list, or blank ones, are skipped, so "a; b" plus "b" stays
				// "a; b".
				if (
					mergedValue.Split(new[] { Constants.SEMI_COLON_SEPARATOR }
						, StringSplitOptions.RemoveEmptyEntries).Any(s => s == currentValue.ToString())
					|| string.IsNullOrEmpty(currentValue.ToString().Trim()))
				{
					return mergedValue;
				}

				// For example "a" plus "b" gives "a; b".
				return $"{mergedValue}{Constants.SEMI_COLON_SEPARATOR}{currentValue}";
			}

			return currentValue.ToString();
		}

		/// <summary>
		/// Checks for the new row.
		/// </summary>
		/// <param name="excelSheet">The excel sheet.</param>
		/// <param name="excelCell">The excel cell.</param>
		public static void CheckForNewRow(Worksheet excelSheet, Cell excelCell)
		{
			// Despite the name this is the cell one row below the tagged cell.
			var rightCell = excelSheet.Cells[excelCell.Row + 1, excelCell.Column];
			if (rightCell != null && rightCell.Value != null &&
				rightCell.Value.ToString() == ReportsConstantStrings.MULTI_ROW_TAG)
			{
				// Inserting a row keeps the multi-row marker below the filled rows, so every data
				// row pushes the marker down instead of writing over it.
				excelSheet.Cells.InsertRow(excelCell.Row + 1);
			}
		}

		/// <summary>
		/// Fills excel cells with the value in the data table.
		/// </summary>
		/// <param name="dataTable">The data table.</param>
		/// <param name="excelSheet">The excel sheet.</param>
		/// <param name="columnString">The column string.</param>
		public static void FillMultipleExcelRow(DataTable dataTable, Worksheet excelSheet, string columnString)
		{
			try
			{
				if (excelSheet == null)
				{
					return;
				}

				var tag = GetTag(columnString);
				var excelCell = excelSheet.Cells.Find(tag, null, Fo);
				// Each filled cell loses its tag, so the next Find moves to the next tagged cell;
				// a tag that survives filling would make this loop run again on the same cell.
				while (excelCell != null && dataTable.Rows.Count > 0)
				{
					var rowNumber = excelCell.Row;
					foreach (DataRow dataRow in dataTable.Rows)
					{
						// Rows are written downward from the tagged cell, one per data row, in
						// table order.
						var currentCell = excelSheet.Cells[rowNumber, excelCell.Column];
						CheckForNewRow(excelSheet, currentCell);
						var dataInfo = GetDataTypeInformation(dataRow[columnString]);
						FillValueInCell(currentCell, dataInfo, tag);
						rowNumber = rowNumber + 1;
					}

					excelCell = excelSheet.Cells.Find(tag, null, Fo);
				}
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// Fills cell with fill value.
		/// </summary>
		/// <param name="excelCell">The excel cell.</param>
		/// <param name="dataInfo">The cell value to fill.</param>
		/// <param name="tag">The tag to replace.</param>
		public static void FillValueInCell(Cell excelCell, DataInformation dataInfo, string tag)
		{
			try
			{
				if (dataInfo.IsNull)
				{
					excelCell.Value = dataInfo.NullValueDisplayAs;
				}
				else
				{
					// Only the text form of the value is checked, so a numeric string is written
					// as a number as well.
					var isNumber = double.TryParse(dataInfo.Value?.ToString(), out _);
					if (excelCell.Value != null)
					{
						// A number goes in as a real numeric value only when the tag fills the
						// whole cell; a tag inside other text is replaced as text.
						if (isNumber && excelCell.Value.Equals(tag))
						{
							SetNumberValue(excelCell, dataInfo.Value.ToString());
						}
						else
						{
							excelCell.Value = excelCell.Value.ToString()?.Replace(tag, dataInfo.Value?.ToString());
						}
					}
					else if (isNumber)
					{
						SetNumberValue(excelCell, dataInfo.Value.ToString());
					}
					else
					{
						excelCell.Value = dataInfo.Value;
					}
				}

				// The single-cell range gets style from the cell itself, so the style is
				// re-applied with formatting chosen for the data type.
				SetCellStyle(excelCell.Worksheet.Cells.CreateRange(excelCell.Name, excelCell.Name), excelCell,
					dataInfo.DataType);
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// Fills the excel single entry.
		/// </summary>
		/// <param name="value">The object value.</param>
		/// <param name="excelSheet">The excel sheet.</param>
		/// <param name="columnString">The column string.</param>
		public static void FillExcelSingleEntry(object value, Worksheet excelSheet, string columnString)
		{
			var tag = GetTag(columnString);
			try
			{
				if (excelSheet == null)
				{
					return;
				}

				var excelCell = excelSheet.Cells.Find(tag, null, Fo);
				while (excelCell != null)
				{
					var currentCell = excelSheet.Cells[excelCell.Row, excelCell.Column];

					CheckForNewRow(excelSheet, currentCell);
					var dataInfo = GetDataTypeInformation(value);
					FillValueInCell(currentCell, dataInfo, tag);
					excelCell = excelSheet.Cells.Find(tag, null, Fo);
				}
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// Sets the cell style.
		/// </summary>
		/// <param name="currentCell">The current cell.</param>
		/// <param name="keptCell">The kept cell.</param>
		/// <param name="applySettings">The Apply Settings.</param>
		public static void SetCellStyle(Range currentCell, Cell keptCell, FormatType applySettings)
		{
			try
			{
				switch (applySettings)
				{
					case FormatType.Double:
					case FormatType.Int:
						SetCellCommonStyle(currentCell, keptCell);

						// The number format is taken from the cell after SetNumberValue, so the
						// decimal places it set are kept.
						var style = currentCell.Worksheet.Cells[currentCell.FirstRow, currentCell.FirstColumn].GetStyle();
						style.Number = keptCell.GetStyle().Number;
						style.CultureCustom = keptCell.GetStyle().CultureCustom;
						style.Custom = keptCell.GetStyle().Custom;

						currentCell.SetStyle(style);
						break;
					case FormatType.String:
						SetCellCommonStyle(currentCell, keptCell);
						break;
					// Values that are not double, int or string get only the borders copied.
					case FormatType.None:
					default:
						var keptStyle = keptCell.GetStyle();
						var currentStyle = currentCell.Worksheet.Cells[currentCell.FirstRow, currentCell.FirstColumn].GetStyle();

						AssignBorders(currentStyle, keptStyle);

						currentCell.SetStyle(currentStyle);
						break;
				}
			}
			catch
			{
				// ignored
			}
		}

		private static void AssignBorders(Style style, Style referenceCellStyle)
		{
			#region Set All Borders

			// Border colors are always copied from the reference style, even where the line style
			// below differs.
			style.Borders.DiagonalColor = referenceCellStyle.Borders.DiagonalColor;
			style.Borders[BorderType.BottomBorder].Color = referenceCellStyle.Borders[BorderType.BottomBorder].Color;
			style.Borders[BorderType.TopBorder].Color = referenceCellStyle.Borders[BorderType.TopBorder].Color;
			style.Borders[BorderType.LeftBorder].Color = referenceCellStyle.Borders[BorderType.LeftBorder].Color;
			style.Borders[BorderType.RightBorder].Color = referenceCellStyle.Borders[BorderType.RightBorder].Color;
			style.Borders[BorderType.DiagonalDown].Color = referenceCellStyle.Borders[BorderType.DiagonalDown].Color;
			style.Borders[BorderType.DiagonalUp].Color = referenceCellStyle.Borders[BorderType.DiagonalUp].Color;
			style.Borders[BorderType.Horizontal].Color = referenceCellStyle.Borders[BorderType.Horizontal].Color;
			style.Borders[BorderType.Vertical].Color = referenceCellStyle.Borders[BorderType.Vertical].Color;

			#endregion Set All Borders

			#region Set All Borders LineStyle

			// A missing outer, horizontal or vertical border becomes a thin line, so filled cells
			// always show a grid; diagonal lines are copied as they are.
			style.Borders[BorderType.BottomBorder].LineStyle = referenceCellStyle.Borders[BorderType.BottomBorder].LineStyle != CellBorderType.None
															 ? referenceCellStyle.Borders[BorderType.BottomBorder].LineStyle
															 : CellBorderType.Thin;
			style.Borders[BorderType.TopBorder].LineStyle = referenceCellStyle.Borders[BorderType.TopBorder].LineStyle != CellBorderType.None
															 ? referenceCellStyle.Borders[BorderType.TopBorder].LineStyle
															 : CellBorderType.Thin;
			style.Borders[BorderType.LeftBorder].LineStyle = referenceCellStyle.Borders[BorderType.LeftBorder].LineStyle != CellBorderType.None
															 ? referenceCellStyle.Borders[BorderType.LeftBorder].LineStyle
															 : CellBorderType.Thin;
			style.Borders[BorderType.RightBorder].LineStyle = referenceCellStyle.Borders[BorderType.RightBorder].LineStyle != CellBorderType.None
															 ? referenceCellStyle.Borders[BorderType.RightBorder].LineStyle
															 : CellBorderType.Thin;
			style.Borders[BorderType.DiagonalDown].LineStyle = referenceCellStyle.Borders[BorderType.DiagonalDown].LineStyle;
			style.Borders[BorderType.DiagonalUp].LineStyle = referenceCellStyle.Borders[BorderType.DiagonalUp].LineStyle;
			style.Borders[BorderType.Horizontal].LineStyle = referenceCellStyle.Borders[BorderType.Horizontal].LineStyle != CellBorderType.None
															 ? referenceCellStyle.Borders[BorderType.Horizontal].LineStyle
															 : CellBorderType.Thin;
			style.Borders[BorderType.Vertical].LineStyle = referenceCellStyle.Borders[BorderType.Vertical].LineStyle != CellBorderType.None
															 ? referenceCellStyle.Borders[BorderType.Vertical].LineStyle
															 : CellBorderType.Thin;

			#endregion Set All Borders LineStyle
		}

		/// <summary>
		/// Sets the thresholds for the cell.
		/// </summary>
		/// <param name="rangeField">The range field.</param>
		/// <param name="status">Threshold status.</param>
		/// <param name="applyThreshold">Whether the threshold to be applied.</param>
		internal static void SetThreshold(Cell rangeField, int status, bool applyThreshold)
		{
			// When thresholds are off the cell keeps its template style.
			if (!applyThreshold)
			{
				return;
			}

			// Red fill with white text marks an exceeded threshold, yellow marks one to watch;
			// green only sets black text and leaves the fill. Any other status leaves the cell as
			// it is.
			switch (status)
			{
				case (int)ThresholdStatus.ThresholdExceeded:
					var redStyle = rangeField.GetStyle();
					redStyle.Pattern = BackgroundType.Solid;
					redStyle.ForegroundColor = Color.Red;
					redStyle.Font.Color = Color.White;
					rangeField.SetStyle(redStyle);
					break;
				case (int)ThresholdStatus.GreenCode:
					var greenStyle = rangeField.GetStyle();
					greenStyle.Font.Color = Color.Black;
					rangeField.SetStyle(greenStyle);

					break;
				case (int)ThresholdStatus.ToWatch:
					var toWatchStyle = rangeField.GetStyle();
					toWatchStyle.Pattern = BackgroundType.Solid;
					toWatchStyle.ForegroundColor = Color.Yellow;
					toWatchStyle.Font.Color = Color.Black;
					rangeField.SetStyle(toWatchStyle);
					break;
			}
		}

		/// <summary>
		/// Sets the cell common style.
		/// </summary>
		/// <param name="currentCell">The current cell.</param>
		/// <param name="keptCell">The kept cell.</param>
		private static void SetCellCommonStyle(Range currentCell, Cell keptCell)
		{
			try
			{
				var keptCellStyle = keptCell.GetStyle();
				var currentCellStyle = currentCell.Worksheet.Cells[currentCell.FirstRow, currentCell.FirstColumn].GetStyle();

				currentCellStyle.ForegroundColor = keptCellStyle.ForegroundColor;
				currentCellStyle.Pattern = keptCellStyle.Pattern;
				currentCellStyle.HorizontalAlignment = keptCellStyle.HorizontalAlignment;
				currentCellStyle.VerticalAlignment = keptCellStyle.VerticalAlignment;
				currentCellStyle.Font.Name = keptCellStyle.Font.Name;
				currentCellStyle.Font.Size = keptCellStyle.Font.Size;
				currentCellStyle.Font.Name = keptCellStyle.Font.Name;
				currentCellStyle.Font.Color = keptCellStyle.Font.Color;

				AssignBorders(currentCellStyle, keptCellStyle);

				currentCell.SetStyle(currentCellStyle);
			}
			catch
			{
				//ignored
			}
		}


		/// <summary>
		/// Cleans the multi column tag from Excel Tables.
		/// </summary>
		/// <param name="dataTable">The data table.</param>
		/// <param name="excelSheet">The excel sheet.</param>
		public static void CleanBlankTables(DataTable dataTable, Worksheet excelSheet)
		{
			try
			{
				// Removes the tags of every table column still left after filling, so tags with no
				// data show as empty text.
				foreach (DataColumn dataColumn in dataTable.Columns)
				{
					var tag = GetTag(dataColumn.ColumnName);
					var excelCell = excelSheet.Cells.Find(tag, null, Fo);
					while (excelCell != null)
					{
						excelCell.Value = excelCell.Value?.ToString().Replace(tag, string.Empty);
						excelCell = excelSheet.Cells.Find(tag, null, Fo);
					}
				}
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// Gets the type of the data.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>An instance of <see cref="DataInformation"/> with values filled for the given data.</returns>
		public static DataInformation GetDataTypeInformation(object data)
		{
			var dataInfo = new DataInformation();

			switch (data)
			{
				case double doubleData:
					dataInfo.DataType = FormatType.Double;

					// NaN and infinite doubles are flagged as null so they display as "---"
					// instead of a number.
					if (double.IsNaN(doubleData) || double.IsInfinity(doubleData))
					{
						dataInfo.IsNull = true;
						dataInfo.NullValueDisplayAs = ReportsConstantStrings.NAN;
					}

					break;

				case int _:
					dataInfo.DataType = FormatType.Int;
					break;

				case string _:
					dataInfo.DataType = FormatType.String;
					break;
			}

			// The value is stored for every type; types not matched above keep DataType None.
			dataInfo.Value = data;

			return dataInfo;
		}

		/// <summary>
		/// Cleans the report.
		/// </summary>
		/// <param name="excelWorkBook">The excel work book.</param>
		public static void CleanReport(Workbook excelWorkBook)
		{
			try
			{
				for (var index = 0; index < excelWorkBook.Worksheets.Count; index++)
				{
					var worksheet = excelWorkBook.Worksheets[index];
					var excelCell = worksheet.Cells.Find(ReportsConstantStrings.MULTI_ROW_TAG, null, Fo);
					while (excelCell != null)
					{
						// Despite its name this is the row above the marker; that row and the
						// marker row are both deleted.
						var cellBelow = worksheet.Cells[excelCell.Row - 1, excelCell.Column];

						// The upper row is deleted first, so the marker has moved up one row when
						// its own row is read for the second delete.
						worksheet.Cells.DeleteRow(cellBelow.Row);
						worksheet.Cells.DeleteRow(excelCell.Row);
						excelCell = worksheet.Cells.Find(ReportsConstantStrings.MULTI_ROW_TAG, null, Fo);
					}
				}

				// The configuration table sheet is hidden so it does not show in the finished
				// report.
				excelWorkBook.Worksheets[ReportsConstantStrings.SHEET_TABLE].VisibilityType = VisibilityType.Hidden;
			}
			catch
			{
				// ignored
			}
			finally
			{
				// The workbook is saved in finally, so it is written to its file even when
				// cleaning throws part way.
				excelWorkBook.Save(excelWorkBook.FileName);
			}
		}

		/// <summary>
		/// Gets column name list from filter detail.
		///  Removes logical operator and get individual sub-filters
		/// </summary>
		/// <param name="filterDetails">Filters with which the table is rendered</param>
		internal static List<string> GetFilterColumnList(string filterDetails)
		{
			var filters = new List<string>();
			// Splits on upper and lower case AND/OR with spaces around them; other casings stay in
			// one part.
			foreach (var flt in filterDetails.Split(new[] { Constants.FILTER_OR, Constants.FILTER_OR_SMALL, Constants.FILTER_AND, Constants.FILTER_AND_SMALL }, StringSplitOptions.RemoveEmptyEntries))
			{
				var fltDetail = flt;
				// "=" is checked before "<>", and the column name is the text before the operator,
				// with brackets removed. For example "(FiberID = 3" gives "FiberID".
				if (fltDetail.Contains("="))
				{
					fltDetail = fltDetail.Substring(0, fltDetail.IndexOf("=", StringComparison.Ordinal)).Trim();
				}
				else if (fltDetail.Contains("<>"))
				{
					fltDetail = fltDetail.Substring(0, fltDetail.IndexOf("<>", StringComparison.Ordinal)).Trim();
				}

				if (fltDetail.Contains("("))
				{
					fltDetail = fltDetail.Replace("(", "");
				}

				if (fltDetail.Contains(")"))
				{
					fltDetail = fltDetail.Replace(")", "");
				}

				filters.Add(fltDetail);
			}

			return filters;
		}

		/// <summary>
		/// Removes the unused filters and reconstructs the filter string.
		/// Use the filters where all the filter columns are present in the summary table 
		/// and remove filter where at least one column is missing.
		/// </summary>
		/// <param name="filterDetails">Filters with which the table is rendered.</param>
		/// <param name="filters">Filters that are needed to display in the summary table.</param>
		/// <param name="usedFilters">Filters that are currently being used to render the table.</param>
		internal static string ModifyFilters(string filterDetails, List<string> filters, List<string> usedFilters)
		{
			var filterStringToDisplay = string.Empty;

			// When every filter column is in use, the filter text is returned as it came.
			if (filters.Count == usedFilters.Count)
			{
				return filterDetails;
			}

			// With one filter the whole text is kept only if that single filter is used, otherwise
			// an empty string is returned.
			if (filters.Count == 1)
			{
				if (usedFilters.Count == 1)
				{
					filterStringToDisplay = filterDetails;
				}

				return filterStringToDisplay;
			}

			// AND parts are taken one at a time; inside an OR part only the sub-filters whose text
			// contains a used column are kept.
			var fltDetails = filterDetails.Split(new[] { Constants.FILTER_AND, Constants.FILTER_AND_SMALL }, StringSplitOptions.RemoveEmptyEntries);
			if (fltDetails.Length > 0)
			{
				foreach (var flt in fltDetails)
				{
					if (flt.Contains(Constants.FILTER_OR) || flt.Contains(Constants.FILTER_OR_SMALL))
					{
						var orFilters = flt.Split(new[] { Constants.FILTER_OR, Constants.FILTER_OR_SMALL }, StringSplitOptions.RemoveEmptyEntries);
						var partStart = filterStringToDisplay.Length;
						for (var fltIndex = 0; fltIndex < usedFilters.Count; fltIndex++)
						{
							var usedFlt = usedFilters[fltIndex];
							for (var index = 0; index < orFilters.Length; index++)
							{
								var orFlt = orFilters[index];
								// Matching is a substring test, so a used column name inside a
								// longer column name also matches.
								if (!orFlt.Contains(usedFlt))
								{
									continue;
								}

								if (index == 0)
								{
									if (filterStringToDisplay.Length == partStart && !string.IsNullOrEmpty(filterStringToDisplay))
									{
										filterStringToDisplay += Constants.AND;
									}

									filterStringToDisplay += orFlt;
								}
								else
								{
									filterStringToDisplay += $"{Constants.FILTER_OR}{orFlt}";
								}
							}
						}
					}
					else
					{
						if (usedFilters.Any(usedFlt => flt.Contains(usedFlt)))
						{
							if (string.IsNullOrEmpty(filterStringToDisplay))
							{
								filterStringToDisplay = flt;
							}
							else
							{
								filterStringToDisplay += $"{Constants.AND}{flt}";
							}
						}
					}
				}
			}
			else
			{
				foreach
					(
						var flt in
							filterDetails.Split(new[] { Constants.FILTER_OR, Constants.FILTER_OR_SMALL }, StringSplitOptions.RemoveEmptyEntries)
									.SelectMany
									(
										flt => usedFilters.Where(flt.Contains), (flt, _) => flt
									)
					)
				{
					if (!string.IsNullOrEmpty(filterStringToDisplay))
					{
						filterStringToDisplay = flt;
					}
					else
					{
						filterStringToDisplay += $"{Constants.FILTER_OR}{flt}";
					}
				}
			}
			return filterStringToDisplay;
		}


		/// <summary>
		/// The number of digits after the current culture's decimal separator sets the display
		/// format; for example "1.250" gives three places, "0.000", so trailing zeros still show.
		/// </summary>
		internal static void SetNumberValue(Cell excelCell, string value)
		{
			if (value.Contains(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator))
			{
				var decimalDigit = value.Substring(
					value.IndexOf(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator,
						StringComparison.Ordinal) + 1).Length;
				var cellStyle = excelCell.GetStyle();
				cellStyle.Custom = GetNumberFormat(Math.Min(decimalDigit, 10));
				excelCell.SetStyle(cellStyle);
			}
			// Conversion uses the current culture, the same one whose separator was checked above.
			excelCell.Value = Convert.ToDouble(value);
		}

		/// <summary>
		/// Sorts the merged content table.
		/// </summary>
		/// <param name="mergedTable">The ordered table.</param>
		/// <param name="sortByColumns">The sort By column list.</param>
		internal static void SortTable(DataTable mergedTable, List<string> sortByColumns)
		{
			// An integer order column is added once; the sort view orders by it even when no sort
			// columns are given.
			var col = new DataColumn(Constants.ORDER_COLUMN, typeof(int));

			if (!mergedTable.Columns.Contains(Constants.ORDER_COLUMN))
			{
				mergedTable.Columns.Add(col);
			}

			if (sortByColumns.Count <= 0)
			{
				return;
			}

			// The first sort column that exists in the table is the primary one; the others that
			// exist become the preference list, and names missing from the table are skipped.
			string[] preferenceList = { string.Empty };
			var primarySortByColumn = string.Empty;
			if (sortByColumns.Count > 0)
			{
				var preferencesColumns = new List<string>();
				foreach (var column in sortByColumns.Where(column => mergedTable.Columns.Contains(column)))
				{
					if (string.IsNullOrEmpty(primarySortByColumn))
					{
						primarySortByColumn = column;
					}
					else
					{
						preferencesColumns.Add(column);
					}
				}

				if (preferencesColumns.Count > 0)
				{
					preferenceList = preferencesColumns.ToArray();
				}
			}

			if (!string.IsNullOrEmpty(primarySortByColumn))
			{
				FiberIdComparer.SortColumnWithComparer(mergedTable, primarySortByColumn, Constants.ORDER_COLUMN, preferenceList, false);
			}

			// The sort applies only to DefaultView; the rows of the table stay in their order.
			mergedTable.DefaultView.Sort = Constants.ORDER_COLUMN;
		}

		#endregion
	}

	#endregion

}
