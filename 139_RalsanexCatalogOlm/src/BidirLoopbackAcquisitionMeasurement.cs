namespace Ralsanex.Catalog.Olm
{
    public class BidirLoopbackAcquisitionMeasurement
    {
        public BidirLoopbackAcquisitionMeasurement(int step, OlmMeasurementTest measurement)
        {
            Step = step;
            Measurement = measurement;
        }

        /// <summary>
        /// It's the step in the acquisition (incremental)
        /// </summary>
        public int Step { get; set; }

        /// <summary>
        /// It's the measurement test saved for the specified step in the acquisition
        /// </summary>
        public OlmMeasurementTest Measurement { get; set; }
    }
}
