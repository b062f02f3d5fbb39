/*
 * Instrument model, serial number and an optional calibration date, which the converter gives in
 * UTC.
 */
using System;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Unit
    {
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public DateTime? LastCalibrationDate { get; set; }
    }
}
