using System.Collections.Generic;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    /// <summary>
    /// The OLM threshold rows the thresholds control shows, by grid, with the standards offered
    /// and the ones already present in the measurements.
    /// </summary>
    public class OlmThresholdsCollection
    {
        public ThresholdItemCollection WavelengthIndependentLinkThresholds { get; set; } = new ThresholdItemCollection();
        public ThresholdItemCollection WavelengthDependentLinkThresholds { get; set; } = new ThresholdItemCollection();
        public ThresholdItemCollection ElementsThresholds { get; set; } = new ThresholdItemCollection();
        public ThresholdItemCollection PowerThresholds { get; set; } = new ThresholdItemCollection();
        public StandardInfoDetails StandardInfoDetails { get; set; } = new StandardInfoDetails();
        public List<string> StandardsPresentInMeasurements { get; set; } = new List<string>();

        /// <summary>
        /// Empties the four threshold grids' rows; the standards stay.
        /// </summary>
        public void ClearThresholds()
        {
            WavelengthIndependentLinkThresholds.Clear();
            WavelengthDependentLinkThresholds.Clear();
            ElementsThresholds.Clear();
            PowerThresholds.Clear();
        }

        /// <summary>
        /// Empties the rows and the standards.
        /// </summary>
        public void ClearAll()
        {
            ClearThresholds();
            StandardInfoDetails = new StandardInfoDetails();
            StandardsPresentInMeasurements = new List<string>();
        }
    }
}
