using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using System;

namespace Ralsanex.Catalog.Olm
{
    public class SfpRecommendationAcquisitionCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating whether this instance is aborted.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// The SFP recommendation result.
        /// </summary>
        public OlmMeasurement OlmMeasurement { get; private set; }

        /// <summary>
        /// Initializes a new instance of the SfpRecommendationAcquisitionCompletedEventArgs class.
        /// </summary>
        public SfpRecommendationAcquisitionCompletedEventArgs(
            bool aborted,
            OlmMeasurement olmMeasurement)
        {
            Aborted = aborted;
            OlmMeasurement = olmMeasurement;
        }
    }
}
