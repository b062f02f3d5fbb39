using System;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Instrument.FF.Models
{
    /// <summary>
    /// The result of the instrument's connector loss self-test: loss and reflectance at the
    /// wavelength tested, the star rating, the pass/fail status and diagnostic, what stopped the
    /// test (live fiber, invalid operation, error), the date and the saved report file.
    /// </summary>
    [Serializable]
    public class SelfTestConnectorLossReport
    {
        public Loss Loss { get; set; }

        public Reflectance Reflectance { get; set; }

        public double Wavelength { get; set; }

        public int StarRatingPercentage { get; set; }

        public bool FailStatus { get; set; }

        public string TestStatus { get; set; }

        public string DiagnosticMessage { get; set; }

        public bool LiveFiberDetected { get; set; }

        public bool InvalidOperationDetected { get; set; }

        public string ErrorMessage { get; set; }

        public DateTime ReportDate { get; set; }

        public byte[] SavedReport { get; set; }
    }
}
