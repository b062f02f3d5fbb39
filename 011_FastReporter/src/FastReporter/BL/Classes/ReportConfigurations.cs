/*
 * Holds report settings behind IReportConfigurations with no logic or validation of its own. The
 * list properties start as null until a caller assigns them.
 */
namespace FastReporter.BL.Classes
{
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using System;
    using System.Collections.Generic;

    public class ReportConfigurations : IReportConfigurations
    {
        public bool AddMultipleSheets { get; set; }

        public bool ApplyThresholds { get; set; }

        public List<string> DisplayGraphPerMeasurement { get; set; }

        public List<string> DisplayOnlyMatchedMeasurements { get; set; }

        /// <summary>
        /// Defaults to 0, and no range is enforced here.
        /// </summary>
        public int MeasurementPerSheet { get; set; }

        public int WavelengthPerSheet { get; set; }

        public List<string> MeasurementTypes { get; set; }

        public List<string> FillOnlyMatchedWavelengths { get; set; }

        public bool FillMatchedOlmMeasurementsInSingleRow { get; set; }

        public DisplayThresholdType DisplayThresholds { get; set; }

        public bool IsSummaryReport { get; set; }

        public bool DisplayABandBAForVirtualBdr { get; set; }

        /// <summary>
        /// Typed as System.Enum, so a value of any enum type can be stored.
        /// </summary>
        public Enum CustomTemplate { get; set; }

        public ExcelReportMeasurementOrderPreference MeasurementOrderPreference { get; set; }

        public bool IsVirtualFilesReport { get; set; }

        public bool IsFttxReport { get; set; }
    }
}
