/*
 * Builds a chromatic dispersion result table from a CD measurement. The constructor reads the
 * significant-digit settings once. BuildCDTable uses them to create the columns and, when asked to
 * fill, fetches relative group delay points for the chosen display step and sorts them by
 * wavelength. It then adds one row per point that lies inside the measurement's analysis range.
 * Columns must exist before filling, because each value is rounded with the digit count stored on
 * its own column.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using CdCommonResultTable = Ralsanex.FastReporter.CdPlug.Classes.CdCommonResultTable;

namespace Ralsanex.FastReporter.CDPlug
{
	internal sealed class BuildCDResultTable
	{
		/// <summary>
		/// Holds the digit counts per column, read from the measurement in the constructor. It is
		/// shared by column creation and by the range test in FillCDTable.
		/// </summary>
		private readonly CDSignificantNumber cdSignificantDigit;

		public BuildCDResultTable(CDMeasure measure)
		{
			this.cdSignificantDigit = GetSignificantNumber(measure);
		}

		/// <summary>
		/// When fillTable is false, the table comes back with its columns but no rows, so callers
		/// can get the layout without any signal processing.
		/// </summary>
		public ResultDataTable BuildCDTable(CDMeasure measure, string step, ThresholdItemCollection dispersion, bool fillTable)
		{
			ResultDataTable resultDataTable = new ResultDataTable("ResultDataTable");
			this.BuildCdResultTableColumns(resultDataTable, dispersion);
			if (!fillTable)
			{
				return resultDataTable;
			}
			// Sorting makes the rows ascend by wavelength whatever order the collection returns.
			List<RgdData> rgdDataCollection = (from a in GetRgdDataCollection(measure, step)
			orderby a.Wavelength
			select a).ToList();
			return FillCDTable(measure, resultDataTable, rgdDataCollection);
		}

		/// <summary>
		/// The columns are added in this order, and the display order follows it. The dispersion
		/// column is named inside the helper, but FillCDTable writes to it under
		/// Resource.DispersionName.
		/// </summary>
		private void BuildCdResultTableColumns(ResultDataTable cdResultData, ThresholdItemCollection dispersion)
		{
			CdCommonResultTable.BuildWavelengthColumn(cdResultData, Resource.CDResultDataColumnWavelengthName, (ushort)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataWavelength);
			CdCommonResultTable.BuildDispersionColumn(cdResultData, (ushort)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataDispersion, dispersion);
			CdCommonResultTable.BuildDispersionCoefficientColumn(cdResultData, Resource.CDResultDataColumnDispersionCoeff, (ushort)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataDispersionCoefficient);
			CdCommonResultTable.BuildCdTableColumn(cdResultData, Resource.CDResultDataColumnGroupDelayName, typeof(double), (ushort)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataRelativeGroupDelay, "ps", null);
			CdCommonResultTable.BuildFittedRgdColumn(cdResultData, Resource.CDResultDataColumnFittedName, (ushort)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataFittedRelativeGroupDelay);
			CdCommonResultTable.BuildCdTableColumn(cdResultData, Resource.CDResultDataColumnDeviationName, typeof(double), (ushort)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataRelativeGroupDelayDeviation, "ps", null);
			CdCommonResultTable.BuildIsUsedColumn(cdResultData);
		}

		private ResultDataTable FillCDTable(CDMeasure measure, ResultDataTable cdResultData, List<RgdData> rgdDataList)
		{
			foreach (RgdData rgdData in rgdDataList)
			{
				// Each point is scaled by 10^9 and rounded to the wavelength digit count, while
				// the range bounds are rounded to whole units. For example, a first wavelength of
				// 1529.6 becomes 1530, so a point at 1529.8 with one digit is left out, even
				// though it lies inside the unrounded range.
				if (System.Math.Round(rgdData.Wavelength * System.Math.Pow(10.0, 9.0), (int)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataWavelength) >= System.Math.Round(measure.AnalysisRangeFirstWavelength * System.Math.Pow(10.0, 9.0), 0) && System.Math.Round(rgdData.Wavelength * System.Math.Pow(10.0, 9.0), (int)this.cdSignificantDigit.RgdDataSignificantNumber.RgdDataWavelength) <= System.Math.Round(measure.AnalysisRangeLastWavelength * System.Math.Pow(10.0, 9.0), 0))
				{
					DataRow dataRow = cdResultData.NewRow();
					dataRow[Resource.CDResultDataColumnWavelengthName] = System.Math.Round(rgdData.Wavelength * System.Math.Pow(10.0, 9.0), (int)((ResultDataColumn)cdResultData.Columns[Resource.CDResultDataColumnWavelengthName]).SignificantDigit);
					// Each value is rounded with the SignificantDigit of its own column, so
					// changing a column's digits changes what is stored, not just what is shown.
					dataRow[Resource.DispersionName] = System.Math.Round(rgdData.Dispersion.Value * 1000.0, (int)((ResultDataColumn)cdResultData.Columns[Resource.DispersionName]).SignificantDigit);
					dataRow[Resource.CDResultDataColumnDispersionCoeff] = System.Math.Round(rgdData.Dispersion.Value / measure.FiberLength.Value * System.Math.Pow(10.0, 6.0), (int)((ResultDataColumn)cdResultData.Columns[Resource.CDResultDataColumnDispersionCoeff]).SignificantDigit);
					dataRow[Resource.CDResultDataColumnGroupDelayName] = System.Math.Round(rgdData.RelativeGroupDelay.Value * System.Math.Pow(10.0, 12.0), (int)((ResultDataColumn)cdResultData.Columns[Resource.CDResultDataColumnGroupDelayName]).SignificantDigit);
					dataRow[Resource.CDResultDataColumnFittedName] = System.Math.Round(rgdData.FittedRelativeGroupDelay.Value * System.Math.Pow(10.0, 12.0), (int)((ResultDataColumn)cdResultData.Columns[Resource.CDResultDataColumnFittedName]).SignificantDigit);
					// The deviation is taken from the already rounded fitted and measured values
					// read back from the row, so it matches the displayed figures. Taking the
					// absolute value keeps it non-negative. Both columns must hold doubles for
					// these unboxing casts to succeed.
					dataRow[Resource.CDResultDataColumnDeviationName] = System.Math.Round(System.Math.Abs((double)dataRow[Resource.CDResultDataColumnFittedName] - (double)dataRow[Resource.CDResultDataColumnGroupDelayName]), (int)((ResultDataColumn)cdResultData.Columns[Resource.CDResultDataColumnDeviationName]).SignificantDigit);
					// Any state other than Good is shown as No.
					if (rgdData.State == RgdState.Good)
					{
						dataRow[Resource.CDResultDataColumnIsUsedName] = Resource.Yes;
					}
					else
					{
						dataRow[Resource.CDResultDataColumnIsUsedName] = Resource.No;
					}
					cdResultData.Rows.Add(dataRow);
				}
			}
			// Returns the same table instance that was passed in, now holding the added rows.
			return cdResultData;
		}

		private CDSignificantNumber GetSignificantNumber(CDMeasure measure)
		{
			return CDSignificantNumber.GetSignificantNumber(measure);
		}

		private RgdDataCollection GetRgdDataCollection(CDMeasure measure, string cdDisplayWavelength)
		{
			CDDisplayWavelength step = GetStep(cdDisplayWavelength);
			return GetRgdData(measure, step);
		}

		private static RgdDataCollection GetRgdData(CDMeasure measure, CDDisplayWavelength step)
		{
			// Passes the analysis range so that the points requested cover the same bounds as the
			// row filter in FillCDTable.
			return CDSignalProcessing.GetRgdDatas(measure, measure.AnalysisRangeFirstWavelength, measure.AnalysisRangeLastWavelength, step);
		}

		/// <summary>
		/// Matches the text exactly and case-sensitively. Null or unrecognised text falls back to
		/// measureWavelength, the same result as "measureWavelength" itself.
		/// </summary>
		private static CDDisplayWavelength GetStep(string cdDisplayWavelength)
		{
			CDDisplayWavelength result;
			if (!(cdDisplayWavelength == "measureWavelength"))
			{
				if (!(cdDisplayWavelength == "nm"))
				{
					if (!(cdDisplayWavelength == "ITU50"))
					{
						if (!(cdDisplayWavelength == "ITU100"))
						{
							if (!(cdDisplayWavelength == "ITU200"))
							{
								result = CDDisplayWavelength.measureWavelength;
							}
							else
							{
								result = CDDisplayWavelength.ITU200;
							}
						}
						else
						{
							result = CDDisplayWavelength.ITU100;
						}
					}
					else
					{
						result = CDDisplayWavelength.ITU50;
					}
				}
				else
				{
					result = CDDisplayWavelength.nm;
				}
			}
			else
			{
				result = CDDisplayWavelength.measureWavelength;
			}
			return result;
		}
	}
}
