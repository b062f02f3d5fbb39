/*
 * Report layout options that mirror many IExcelServices properties: threshold use and display
 * mode, filters for matched measurements and wavelengths, graph and sheet splitting, and summary,
 * virtual-file and FTTX flags.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IReportConfigurations
    {
        Boolean ApplyThresholds { get; set; }
        List<String> DisplayOnlyMatchedMeasurements { get; set; }
        List<String> DisplayGraphPerMeasurement { get; set; }
        Int32 MeasurementPerSheet { get; set; }
        Int32 WavelengthPerSheet { get; set; }
        List<String> MeasurementTypes { get; set; }
        List<String> FillOnlyMatchedWavelengths { get; set; }
        Boolean FillMatchedOlmMeasurementsInSingleRow { get; set; }
        DisplayThresholdType DisplayThresholds { get; set; }
        Boolean IsSummaryReport { get; set; }
        Boolean DisplayABandBAForVirtualBdr { get; set; }
        Boolean IsVirtualFilesReport { get; set; }
        /// <summary>
        /// A plain Enum rather than CustomTemplate, so any enum value fits; a reader must check or
        /// cast its type.
        /// </summary>
        Enum CustomTemplate { get; set; }
        Boolean AddMultipleSheets { get; set; }
        Boolean IsFttxReport { get; set; }
    }
}
