using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Contains bidirectional information for an OLM measurement.
    /// </summary>
    public class FavoriteChannelsBidirLoopbackAcquisitionMeasurement
    {
        #region Properties

        /// <summary>
        /// Gets or sets the step index.
        /// </summary>
        public int Step
        {
            get;

            set;
        }

        /// <summary>
        /// Gets or sets the sub step index (for SOR1 to SOR2 or SOR2 to SOR1 acquisition).
        /// </summary>
        public int SubStep
        {
            get;

            set;
        }

        /// <summary>
        /// Gets or sets the measure.
        /// </summary>
        public OlmMeasurementTest Measurement
        {
            get;

            set;
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the FavoriteChannelsBidirLoopbackAcquisitionMeasurement class.
        /// </summary>
        public FavoriteChannelsBidirLoopbackAcquisitionMeasurement(int step, int subStep, OlmMeasurementTest measurement)
        {
            Step = step;
            SubStep = subStep;
            Measurement = measurement;
        }
    }
}
