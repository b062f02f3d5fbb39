/*
 * Holds one bidirectional OPM result row: the A-to-B and B-to-A measurements, their average loss
 * and its verdict.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;

namespace Ralsanex.FastReporter.Olts
{
    public class OpmBidirResultTableDetails
    {
        public OpmMeasurement MeasurementAB { get; set; }
        public OpmMeasurement MeasurementBA { get; set; }
        public double AverageLoss { get; set; }
        public Verdict AverageLossStatus { get; set; }
    }
}
