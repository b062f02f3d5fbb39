/*
 * Reduces a measurement's link elements to the part on the instrument side of a loopback, chosen
 * by measure type and by the direction in which fibre locations are listed. The OlmData overload
 * takes the first unidirectional measure, or else the first bidirectional one, and hands it on or
 * returns its elements.
 */
namespace Ralsanex.Olm
{
    using Ralsanex.Olm;
    using Ralsanex.Kernos.Optical;

    /// <summary>
    /// Helper class for handling of loop back elements.
    /// </summary>
    public static class LoopbackHelper
    {
        #region Methods

        /// <summary>
        /// Calculate the <see cref="LinkElementCollection"/> without LoopbackData, LoopStart or LoopEnd.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <returns>The resulting <see cref="LinkElementCollection"/> instance without the loop back.</returns>
        public static LinkElementCollection GetFilteredLinkElements(Measure measure)
        {
            if (measure is OlmMeasurement olmMeasurement)
            {
                // A measurement with no link elements, whether null or empty, yields a fresh empty
                // collection.
                if (olmMeasurement == null || olmMeasurement.LinkElements == null || olmMeasurement.LinkElements.Count == 0)
                {
                    return new LinkElementCollection();
                }

                if (!olmMeasurement.LoopbackExtract)
                {
                    // Without loopback extraction the measurement's own collection is returned,
                    // not a copy, so changes to the result change the measurement.
                    return olmMeasurement.LinkElements;
                }

                LinkElementCollection filteredElements = new LinkElementCollection();

                // Keeps elements from the start up to and including the first LoopEnd; statuses
                // [A, B+LoopEnd, C] give [A, B], and with no LoopEnd every element is kept.
                if (olmMeasurement.FiberInformation.LocationsDirection == LocationsDirection.InstrumentToFibre)
                {
                    foreach (LinkElement link in olmMeasurement.LinkElements)
                    {
                        filteredElements.Add(link);
                        if ((link.Status & LinkElementStatus.LoopEnd) == LinkElementStatus.LoopEnd)
                        {
                            break;
                        }
                    }
                }
                else if (olmMeasurement.FiberInformation.LocationsDirection == LocationsDirection.FibreToInstrument)
                {
                    // Keeps the first LoopStart element and all elements after it; [A,
                    // B+LoopStart, C] give [B, C], and with no LoopStart the result is empty.
                    bool found = false;

                    foreach (LinkElement link in olmMeasurement.LinkElements)
                    {
                        if (found || (link.Status & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart)
                        {
                            found = true;
                            filteredElements.Add(link);
                        }
                    }
                }

                // Any other direction leaves the result empty.
                return filteredElements;
            }
            else if (measure is OlmBidirectionalMeasurement olmBidirMeasurement)
            {
                // Bidirectional measurements are returned as they are, without loopback filtering.
                return olmBidirMeasurement.LinkElements;
            }

            return new LinkElementCollection();
        }

        /// <summary>
        /// Calculate the <see cref="LinkElementCollection"/> without LoopbackData, LoopStart or LoopEnd.
        /// </summary>
        /// <param name="olmData">The <see cref="OlmData"/> instance.</param>
        /// <returns>The resulting <see cref="LinkElementCollection"/> instance without the loop back.</returns>
        public static LinkElementCollection GetFilteredLinkElements(OlmData olmData)
        {
            // Unidirectional results are checked first, so they take precedence when both kinds
            // are present.
            if (olmData.HasOlmResult)
            {
                return GetFilteredLinkElements(olmData.OlmMeasures[0]);
            }
            else if (olmData.HasBidirResult)
            {
                return olmData.OlmBidirectionalMeasures[0].LinkElements;
            }
            else
            {
                return new LinkElementCollection();
            }
        }

        #endregion Methods
    }
}
