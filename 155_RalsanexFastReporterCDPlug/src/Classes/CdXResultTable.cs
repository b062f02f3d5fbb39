/*
 * Builds a chromatic-dispersion result table for one measurement by creating the columns first and
 * then filling rows either from the stored acquisition points or from a freshly recomputed fit,
 * depending on the TableWaveLength setting. Both paths call RecomputeFit over the analysis range,
 * because even the acquisition path needs the reference group delay it returns to express each
 * row's delay relative to it. Every numeric cell is multiplied by 1e9, 1e3, 1e6 or 1e12 and
 * rounded to its column's SignificantDigit, so the columns must exist before any row is filled.
 */
using System;
using System.Data;
using System.Linq;
using static Ralsanex.FastReporter.CDPlug.CdPmdFileProcessing;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda;
using RgdData = Ralsanex.Seda.RgdData;
using Math = System.Math;

namespace Ralsanex.FastReporter.CdPlug.Classes;

internal static class CdXResultTable
{
    /// <summary>
    /// Column building must come first because AddRoundedValueInDataRow looks up each column by
    /// name to read its SignificantDigit, and that lookup would fail on a table with no columns.
    /// </summary>
    public static ResultDataTable BuildCdTable(IMeasurement measurement, SingleEndedCD singleEndedCD)
    {
        ResultDataTable resultDataTable = new ResultDataTable("ResultDataTable") ;
        BuildCdResultTableColumns(resultDataTable);
        FillCdResultTable(resultDataTable, measurement, singleEndedCD);
        
        return resultDataTable;
    }

    private static void FillCdResultTable(ResultDataTable cdResultData, IMeasurement measurement, SingleEndedCD singleEndedCD)
    {
        // The comparison is exact and case-sensitive, so any setting value other than
        // "measureWavelength" selects the fitted path.
        if (CdPmdPlugSettings.TableWaveLength.Equals("measureWavelength"))
        {
            FillCdResultTableFromAcquisitionData(cdResultData, measurement, singleEndedCD);
        }
        else 
        {
            FillCdResultTableFromFittedData(cdResultData, measurement, singleEndedCD);
        }
    }

    private static void FillCdResultTableFromFittedData(ResultDataTable cdResultData, IMeasurement measurement, SingleEndedCD singleEndedCD)
    {
        RecomputeFit(measurement, singleEndedCD,
            out var fittedWavelengths,
            out var fittedGroupDelay,
            out var fittedChromaticDispersion,
            out var referenceGroupDelay);
        
        // The three fitted arrays are read in parallel by the same index, and points that fall
        // outside the analysis range are skipped rather than added.
        for (int i = 0; i < fittedWavelengths.Length; i++)
        {
            if (CdXUtilities.IsWavelengthInAnalysisRange(measurement, singleEndedCD, fittedWavelengths[i]))
            {
                FillFittedData(cdResultData, singleEndedCD, fittedWavelengths[i], fittedChromaticDispersion[i], fittedGroupDelay[i], referenceGroupDelay);
            }
        }
    }
    private static void RecomputeFit(IMeasurement measurement, SingleEndedCD singleEndedCD, 
        out double[] fittedWavelengths, 
        out double[] fittedGroupDelay, 
        out double[] fittedChromaticDispersion,
        out double referenceGroupDelay)
    {
        // Item1 is the lower and Item2 the upper bound passed on to the fit.
        var firstLast = CdXUtilities.GetAnalysisRange(measurement, singleEndedCD);
        double first = firstLast.Item1;
        double last = firstLast.Item2;

        CdXUtilities.RecomputeFit(singleEndedCD.Fit, first, last,
            out fittedWavelengths,
            out fittedGroupDelay,
            out fittedChromaticDispersion,
            out referenceGroupDelay);
    }


    private static void FillCdResultTableFromAcquisitionData(ResultDataTable cdResultData, IMeasurement measurement, SingleEndedCD singleEndedCD)
    {
        // Only the reference group delay is kept here; the fitted arrays are discarded because the
        // rows come from the measured points.
        RecomputeFit(measurement, singleEndedCD,
            out _,
            out _,
            out _,
            out var referenceGroupDelay);
        
        //insert computed data into result table
        foreach (var rgdData in singleEndedCD.RgdDatas.OrderBy(a => a.Wavelength).Where(rgdData => CdXUtilities.IsRgdWavelengthInRange(measurement, singleEndedCD, rgdData)))
        {
            // Points are sorted by ascending wavelength before filtering, so rows appear in
            // wavelength order whatever the order of RgdDatas.
            FillRgdData(cdResultData, singleEndedCD, rgdData, referenceGroupDelay);
        }
    }

    private static void FillFittedData(ResultDataTable cdResultData, SingleEndedCD singleEndedCD, double wavelength,
        double dispersion, double fittedRelativeGroupDelay, double referenceGroupDelay)
    {
        var dataRow = cdResultData.NewRow();

        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.CDResultDataColumnLambdaName,
            wavelength * 1e9);
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.DispersionName, dispersion * 1e3);
        // Division binds tighter than ??, so a missing FiberLength yields null and the cell
        // becomes NaN instead of throwing; a zero length gives infinity.
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.Coefficient, (dispersion / singleEndedCD.FiberLength ?? double.NaN) * 1e6);
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.CDResultDataColumnDelayName,
            fittedRelativeGroupDelay * 1e12);

        // The RGD column holds the delay minus the reference, e.g. 5e-12 and 2e-12 give 3e-12,
        // stored as 3 after scaling by 1e12.
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.CDResultDataRGDDataColumn,
            (fittedRelativeGroupDelay - referenceGroupDelay) * 1e12);
        dataRow[Resource.CDResultDataColumnIsUsedName] = Resource.Yes;
        cdResultData.Rows.Add(dataRow);
    }

    private static void FillRgdData(ResultDataTable cdResultData, SingleEndedCD singleEndedCD, RgdData rgdData, double referenceGroupDelay)
    {
        var dataRow = cdResultData.NewRow();

        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.CDResultDataColumnLambdaName,
            rgdData.Wavelength * 1e9);
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.DispersionName,
            rgdData.Dispersion.Value * 1e3);
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.Coefficient,
            (rgdData.Dispersion.Value / singleEndedCD.FiberLength ?? double.NaN) * 1e6);
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.CDResultDataColumnDelayName,
            rgdData.FittedRelativeGroupDelay.Value * 1e12);

        // The delay column holds the fitted value, while this column is built from the measured
        // RelativeGroupDelay.
        AddRoundedValueInDataRow(cdResultData, dataRow, Resource.CDResultDataRGDDataColumn,
            (rgdData.RelativeGroupDelay.Value - referenceGroupDelay) * 1e12);
        // Only points in the Good state count as used; every other state is reported as No, while
        // fitted rows are always Yes.
        dataRow[Resource.CDResultDataColumnIsUsedName] = rgdData.State == RgdState.Good
            ? Resource.Yes
            : Resource.No;
        cdResultData.Rows.Add(dataRow);
    }

    private static void AddRoundedValueInDataRow(ResultDataTable resultDataTable, DataRow dataRow, string columnName, double value)
    {
        var digitsNumber = ((ResultDataColumn)resultDataTable.Columns[columnName]).SignificantDigit;
        // Math.Round(double, int) rounds midpoints to even by default and throws
        // ArgumentOutOfRangeException when the digit count is outside 0 to 15.
        dataRow[columnName] = Math.Round(value, digitsNumber);
    }

    private static void BuildCdResultTableColumns(ResultDataTable cdResultData)
    {
        // Each column is built with 2, which AddRoundedValueInDataRow then applies as the number
        // of decimal places.
        CdCommonResultTable.BuildWavelengthColumn(cdResultData, Resource.CDResultDataColumnLambdaName, 2);
        CdCommonResultTable.BuildDispersionColumn(cdResultData, 2, null);
        CdCommonResultTable.BuildDispersionCoefficientColumn(cdResultData, Resource.Coefficient, 2);
        CdCommonResultTable.BuildFittedRgdColumn(cdResultData, Resource.CDResultDataColumnDelayName, 2);
        // The RGD column is built through the generic builder with the unit "ps", matching the
        // 1e12 scaling applied to its values.
        CdCommonResultTable.BuildCdTableColumn(cdResultData, Resource.CDResultDataRGDDataColumn, typeof(double), 2, "ps", null);
        CdCommonResultTable.BuildIsUsedColumn(cdResultData);
    }
}
