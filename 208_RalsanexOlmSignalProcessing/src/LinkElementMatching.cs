using System;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Link elements matching assistance
    /// </summary>
    public class LinkElementMatching
    {
        /// <summary>
        ///  Matching mode
        /// </summary>
        internal enum MatchMode
        {
            /// <summary>
            /// Simple matching. Verify tolerance
            /// </summary>
            simple,
            /// <summary>
            /// Reference best matching
            /// </summary>
            referenceBest,
            /// <summary>
            /// Mutually evaluates the best matching
            /// </summary>
            mutualBest
        }

        /// <summary>
        /// Zero means an exact position match. The per-element position tolerances are added on top
        /// of this value in CheckElementPositionMatch.
        /// </summary>
        private double tolerance;
        /// <summary>
        /// Tolerance in meters while looking for a match
        /// </summary>
        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        private MatchMode mode;
        /// <summary>
        /// Matching mode
        /// </summary>
        internal MatchMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Compute the distance between a reference link element from its corresponding link element on another measurement
        /// </summary>
        /// <param name="refMeasurement">Reference link measurement</param>
        /// <param name="refLinkElement">Link element for the reference link measurement</param>
        /// <param name="measurement">Link measurement for which to find correspondance with the reference link elements</param>
        /// <param name="linkElement">Link element corresponding the reference link element</param>
        /// <returns>Distance in meters. NaN if the matching can't be assessed</returns>
        /// <exception cref="ArgumentNullException">Thrown with a null argument</exception>
        /// <exception cref="ArgumentException">Thrown if invalid arguments are provided</exception>
        public double ComputeDistance(Measure refMeasurement, BaseLinkElement refLinkElement, Measure measurement, BaseLinkElement linkElement)
        {
            // Only the two measurements are null-checked here. Null elements fail the
            // IsInsideCollection checks below, as far as that helper rejects them.
            if (refMeasurement == null)
                throw new ArgumentNullException("refMeasurement");
            if (measurement == null)
                throw new ArgumentNullException("measurement");

            double refLinkLength;
            var refLinkElements = GetLinkElements(refMeasurement, out refLinkLength);
            // The reference length is required because the other element is mirrored over it when
            // the directions differ. The other measurement's length is never checked and is not
            // used here.
            if (Double.IsNaN(refLinkLength))
                throw new ArgumentException("Invalid link length for the reference data.");

            double linkLength;
            var linkElements = GetLinkElements(measurement, out linkLength);

            // As in Match, a missing FiberInformation counts as AToB (one way).
            var refLocationsDirection = refMeasurement.TestMetadata.FiberInformation != null ? refMeasurement.TestMetadata.FiberInformation.LocationsDirection : LocationsDirection.AToB;
            var locationsDirection = measurement.TestMetadata.FiberInformation != null ? measurement.TestMetadata.FiberInformation.LocationsDirection : LocationsDirection.AToB;

            if (refLocationsDirection == LocationsDirection.Unknown || locationsDirection == LocationsDirection.Unknown)
                throw new ArgumentException("Measurement direction are not set.");

            if (!LinkAnalysis.IsInsideCollection(refLinkElement, refLinkElements))
                throw new ArgumentException("Reference link element object not found in the reference measurement");
            if (!LinkAnalysis.IsInsideCollection(linkElement, linkElements))
                throw new ArgumentException("Link element object not found in the measurement");

            // When the directions differ, only the compared element is mirrored, and it is
            // mirrored over the reference link length. Both positions then share the reference
            // origin.
            if (refLocationsDirection != locationsDirection)
                linkElement = BidirectionalAnalysis.RevertLinkElementPosition(linkElement, refLinkLength, linkElements);

            // The result is an absolute distance and carries no sign. For example, positions 1200
            // and 1195.5 give 4.5.
            return Math.Abs(refLinkElement.Position - linkElement.Position);
        }

        /// <summary>
        /// Match a reference link element with one in a measurement
        /// </summary>
        /// <param name="refMeasurement">Reference link measurement</param>
        /// <param name="refLinkElement">Link element for the reference link measurement</param>
        /// <param name="measurement">Link measurement for which to find correspondance with the reference link elements</param>
        /// <param name="linkElement">Link element corresponding the reference link element</param>
        /// <returns>True if there is a match</returns>
        /// <exception cref="ArgumentNullException">Thrown with a null argument</exception>
        /// <exception cref="ArgumentException">Thrown if invalid arguments are provided</exception>
        public bool Match(Measure refMeasurement, BaseLinkElement refLinkElement, Measure measurement, BaseLinkElement linkElement)
        {
            // The default inverts bidirectional positions, which matches the behaviour of the
            // five-argument overload with invertBA set to true.
            return Match(refMeasurement, refLinkElement, measurement, linkElement, true);
        }

        /// <summary>
        /// Match a reference link element with one in a measurement
        /// </summary>
        /// <param name="refMeasurement">Reference link measurement</param>
        /// <param name="refLinkElement">Link element for the reference link measurement</param>
        /// <param name="measurement">Link measurement for which to find correspondance with the reference link elements</param>
        /// <param name="linkElement">Link element corresponding the reference link element</param>
        /// <param name="invertBA">Automatically invert the location of link elements if the measurements are bidirectional and in oposite directions</param>
        /// <returns>True if there is a match</returns>
        /// <exception cref="ArgumentNullException">Thrown with a null argument</exception>
        /// <exception cref="ArgumentException">Thrown if invalid arguments are provided</exception>
        public bool Match(Measure refMeasurement, BaseLinkElement refLinkElement, Measure measurement, BaseLinkElement linkElement, bool invertBA)
        {
            if (refMeasurement == null)
                throw new ArgumentNullException("refMeasurement");
            if (measurement == null)
                throw new ArgumentNullException("measurement");

            double refLinkLength;
            var refLinkElements = GetLinkElements(refMeasurement, out refLinkLength);
            if (Double.IsNaN(refLinkLength))
                throw new ArgumentException("Invalid link length for the reference data.");

            double linkLength;
            var linkElements = GetLinkElements(measurement, out linkLength);

            // A missing FiberInformation counts as OneWay, so a measurement without fiber metadata
            // is matched without any inversion.
            LocationsDirection refLocationsDirection = LocationsDirection.AToB;
            LocationsDirection locationsDirection = LocationsDirection.AToB;
            if (refMeasurement.TestMetadata.FiberInformation != null)
                refLocationsDirection = refMeasurement.TestMetadata.FiberInformation.LocationsDirection;
            if (measurement.TestMetadata.FiberInformation != null)
                locationsDirection = measurement.TestMetadata.FiberInformation.LocationsDirection;

            if (refLocationsDirection == LocationsDirection.Unknown || locationsDirection == LocationsDirection.Unknown)
                throw new ArgumentException("Measurement direction are not set.");

            if (!LinkAnalysis.IsInsideCollection(refLinkElement, refLinkElements))
                throw new ArgumentException("Reference link element object not found in the reference measurement");
            if (!LinkAnalysis.IsInsideCollection(linkElement, linkElements))
                throw new ArgumentException("Link element object not found in the measurement");

            // The neighbours are taken from the original collection before any inversion. This
            // lets the same reversion be applied to all three elements so their order stays
            // consistent.
            var previousElement = GetPreviousBaseLinkElement(linkElement, linkElements);
            var nextElement = GetNextBaseLinkElement(linkElement, linkElements);

            // Each bidirectional measurement is reverted over its own link length. This differs
            // from ComputeDistance, which compares the two directions and uses only the reference
            // length.
            if (invertBA && refLocationsDirection == LocationsDirection.BiDirectional)
                refLinkElement = BidirectionalAnalysis.RevertLinkElementPosition(refLinkElement, refLinkLength, refLinkElements);
            if (invertBA && locationsDirection == LocationsDirection.BiDirectional)
            {
                linkElement = BidirectionalAnalysis.RevertLinkElementPosition(linkElement, linkLength, linkElements);
                // The neighbours are reverted together with the element. Without this, the
                // best-match comparison would mix inverted and non-inverted positions.
                previousElement = BidirectionalAnalysis.RevertLinkElementPosition(previousElement, linkLength, linkElements);
                nextElement = BidirectionalAnalysis.RevertLinkElementPosition(nextElement, linkLength, linkElements);
            }

            // Only the reverted candidate is tested for null. The reverted reference element and
            // the neighbours are passed on as they are.
            if (linkElement == null)
                return false;

            // The match uses the mode held in the Mode property and does not take it as an
            // argument.
            return CheckElementPositionBestMatch(refLinkElement, refLinkElements, linkElement, previousElement, nextElement, mode);
        }

        /// <summary>
        /// Extract the link elements from the measurement
        /// </summary>
        /// <param name="measurement">Measurement from which to obtain the link elements</param>
        /// <param name="linkLength">Length of the link in meters</param>
        /// <returns>Link elements</returns>
        /// <exception cref="ArgumentException">Thrown if the measurement type is unknown</exception>
        private LinkElementCollection GetLinkElements(Measure measurement, out double linkLength)
        {
            // NaN is the value the callers test for. It stays NaN only when the measurement type
            // is unknown, and in that case an exception is thrown anyway.
            linkLength = Double.NaN;

            var olmMeasurement = measurement as OlmMeasurement;
            var olmbdMeasurement = measurement as OlmBidirectionalMeasurement;

            // The type checks are done through separate casts because the two measurement types
            // expose LinkLength and LinkElements on their own.
            if (olmMeasurement != null)
            {
                linkLength = olmMeasurement.LinkLength;
                return olmMeasurement.LinkElements;
            }

            if (olmbdMeasurement != null)
            {
                linkLength = olmbdMeasurement.LinkLength;
                return olmbdMeasurement.LinkElements;
            }

            throw new ArgumentException("Unexpected argument type");
        }

        /// <summary>
        /// Get the link element or sub link element preceeding a link element
        /// </summary>
        /// <param name="baseLinkElement">Link element</param>
        /// <param name="linkElements">Collection of link elements to search</param>
        /// <returns>Previous link element or null</returns>
        private BaseLinkElement GetPreviousBaseLinkElement(BaseLinkElement baseLinkElement, LinkElementCollection linkElements)
        {
            var pair = LinkElementPair.IdentifyElementInCollection(baseLinkElement, linkElements);

            // For a sub element, the previous sibling inside the same group comes first. The first
            // sub element falls through to the previous group.
            if (BaseLinkElement.IsSub(baseLinkElement))
            {
                int subIndex = pair.GroupElement.SubLinkElements.IndexOf(baseLinkElement as SubLinkElement);
                if (subIndex > 0)
                    return pair.GroupElement.SubLinkElements[subIndex - 1];
            }

            // The returned neighbour is the whole previous group, not its last sub element. This
            // differs from LinkElementPair.GetPreviousElement.
            int linkIndex = linkElements.IndexOf(pair.GroupElement);
            if (linkIndex > 0)
                return linkElements[linkIndex - 1];

            return null;
        }

        /// <summary>
        /// Get the link element or sub link element next to a link element
        /// </summary>
        /// <param name="baseLinkElement">Link element</param>
        /// <param name="linkElements">Collection of link elements to search</param>
        /// <returns>Next link element or null</returns>
        private BaseLinkElement GetNextBaseLinkElement(BaseLinkElement baseLinkElement, LinkElementCollection linkElements)
        {
            var pair = LinkElementPair.IdentifyElementInCollection(baseLinkElement, linkElements);


            // A sub element returns the next sibling. The last sub element falls through to the
            // next top-level group, not to that group's first sub element.
            if (BaseLinkElement.IsSub(baseLinkElement))
            {
                int subIndex = pair.GroupElement.SubLinkElements.IndexOf(baseLinkElement as SubLinkElement);
                if (subIndex < pair.GroupElement.SubLinkElements.Count - 1)
                    return pair.GroupElement.SubLinkElements[subIndex + 1];
            }

            int linkIndex = linkElements.IndexOf(pair.GroupElement);
            // Return null for the last group, so the caller skips the neighbour comparison.
            if (linkIndex < linkElements.Count - 1)
                return linkElements[linkIndex + 1];

            return null;
        }

        /// <summary>
        /// Verify if this link element is the best match
        /// </summary>
        /// <param name="refLinkElement">Reference link element</param>
        /// <param name="refLinkElements">Reference link element collection</param>
        /// <param name="linkElement">Link element</param>
        /// <param name="previousElement">Link element preceeding the link element</param>
        /// <param name="nextElement">Link element next to the link element</param>
        /// <param name="matchMode">Matching mode</param>
        /// <returns>True if the link element is the best match</returns>
        private bool CheckElementPositionBestMatch(BaseLinkElement refLinkElement, LinkElementCollection refLinkElements, BaseLinkElement linkElement, BaseLinkElement previousElement, BaseLinkElement nextElement, MatchMode matchMode)
        {
            // The candidate must be within tolerance before neighbours are considered. This holds
            // in every mode.
            if (!CheckElementPositionMatch(refLinkElement, linkElement))
                return false;

            // Simple mode checks tolerance only. Nearer neighbours do not reject the candidate.
            if (matchMode == MatchMode.simple)
                return true;

            if (previousElement != null)
            {
                if (CheckElementPositionMatch(refLinkElement, previousElement))
                {
                    // The comparison is not symmetric. A previous neighbour wins ties (<=), while
                    // a next neighbour must be strictly closer (<). With equal distances, the
                    // later element is therefore kept as the best match.
                    if (Math.Abs(refLinkElement.Position - previousElement.Position) <= Math.Abs(refLinkElement.Position - linkElement.Position))
                    {
                        return false;
                    }
                }
            }

            if (nextElement != null)
            {
                if (CheckElementPositionMatch(refLinkElement, nextElement))
                {
                    if (Math.Abs(refLinkElement.Position - nextElement.Position) < Math.Abs(refLinkElement.Position - linkElement.Position))
                    {
                        return false;
                    }
                }
            }

            // Reference-best stops here. Mutual-best also requires the reference element to be the
            // best match seen from the candidate side.
            if (matchMode == MatchMode.referenceBest)
                return true;

            // These are the neighbours of the reference element. They come from positions as
            // given, so any inversion applied in Match is not repeated on them.
            var regLinkPreviousElement = GetPreviousBaseLinkElement(refLinkElement, refLinkElements);
            var regLinkNextElement = GetNextBaseLinkElement(refLinkElement, refLinkElements);

            // The roles are swapped and referenceBest is forced. This keeps the recursion to one
            // level, and the null collection is therefore never searched.
            if (!CheckElementPositionBestMatch(linkElement, null, refLinkElement, regLinkPreviousElement, regLinkNextElement, MatchMode.referenceBest))
                return false;

            return true;
        }

       /// <summary>
        /// Verify if distance between the reference and measurement element is within tolerance
        /// </summary>
        /// <param name="refLinkElement">Reference link element</param>
        /// <param name="linkElement">Link element</param>
        /// <returns>True the distance is within tolerance</returns>
        private bool CheckElementPositionMatch(BaseLinkElement refLinkElement, BaseLinkElement linkElement)
        {
            // The effective tolerance is the base tolerance plus each element's own position
            // tolerance, when one is defined. For example, a base of 2 with element tolerances of
            // 0.5 and 1 gives 3.5.
            double tol = tolerance;

            var eventRefTolerance = MultiPulseEventMatching.GetPositionTolerance(refLinkElement);
            if (!Double.IsNaN(eventRefTolerance))
                tol += eventRefTolerance;

            eventRefTolerance = MultiPulseEventMatching.GetPositionTolerance(linkElement);
            if (!Double.IsNaN(eventRefTolerance))
                tol += eventRefTolerance;

            // A distance exactly equal to the tolerance still counts as a match.
            return Math.Abs(refLinkElement.Position - linkElement.Position) <= tol;
        }
    }
}
