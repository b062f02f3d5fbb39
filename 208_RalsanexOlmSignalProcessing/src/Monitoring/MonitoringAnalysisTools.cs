/*
 * Derives two positions along a monitored fiber from an OlmMeasurement's link elements: how far
 * reflectance can be monitored and how far loss can be monitored, each with an optional position
 * tolerance. The reflectance end is the farthest element whose highest finite reflectance belongs
 * to an event with enough peak SNR. The loss end is found by scanning elements from the far end
 * and testing each one's first event against the noise of the backscatter trace before it. It is
 * then pulled back to the first element with an event flagged BelowLossThreshold when that element
 * lies closer.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    class MonitoringAnalysisTools
    {
        /// <summary>
        /// Margins added to RmsNoise or compared with peak SNR: loss monitoring needs a level at
        /// least 5 above the noise, while reflectance monitoring accepts any peak SNR of 0 or more.
        /// </summary>
        private const double minimumSnrForLossMonitoring = 5;
        private const double minimumSnrForReflMonitoring = 0;

        /// <summary>
        /// Returns the end position of the reflectance monitoring (i.e the end of the fiber where the reflectance monitoring can be done).
        /// </summary>
        public static double FindEndOfReflectanceMonitoringPosition(OlmMeasurement olmMeasure)
        {
            double endOfLossMonitoringPositionTolerance;
            return FindEndOfReflectanceMonitoringPosition(olmMeasure, out endOfLossMonitoringPositionTolerance);
        }

        /// <summary>
        /// Returns the end position of the reflectance monitoring (i.e the end of the fiber where the reflectance monitoring can be done).
        /// Optionaly the tolerance is returned as well.
        /// </summary>
        public static double FindEndOfReflectanceMonitoringPosition(OlmMeasurement olmMeasure, out double lastLargeReflPositionTolerance)
        {
            double lastLargeReflPosition = 0;
            lastLargeReflPositionTolerance = 0;

            foreach (BaseLinkElement currentLinkElement in olmMeasure.LinkElements.GetLinkElementsEnumerator())
            {
                if (currentLinkElement.Position > lastLargeReflPosition)
                {
                    double largestReflectance = currentLinkElement.HighestReflectance;
                    foreach (OlmPhysicalEvent currentOlmPhysicalEvent in currentLinkElement.PhysicalEvents)
                    {
                        if (currentOlmPhysicalEvent.PhysicalEvent != null && !double.IsNaN(currentOlmPhysicalEvent.PhysicalEvent.Reflectance) &&
                            !double.IsInfinity(currentOlmPhysicalEvent.PhysicalEvent.Reflectance) && largestReflectance == currentOlmPhysicalEvent.PhysicalEvent.Reflectance)
                        {
                            MultiPulseEventAttribute attibute = (MultiPulseEventAttribute)currentOlmPhysicalEvent.PhysicalEvent.Tag;
                            if (attibute.PeakSnr >= minimumSnrForReflMonitoring)
                            {
                                lastLargeReflPosition = currentLinkElement.Position;
                                lastLargeReflPositionTolerance = currentOlmPhysicalEvent.PositionTolerance;
                            }
                        }
                    }
                }
            }

            return lastLargeReflPosition;
        }

        /// <summary>
        /// Returns the end position of the Loss monitoring (i.e the end of the fiber where loss monitoring can be done).
        /// </summary>
        public static double FindEndOfLossMonitoringPosition(OlmMeasurement olmMeasure)
        {
            double endOfLossMonitoringPositionTolerance;
            return FindEndOfLossMonitoringPosition(olmMeasure, out endOfLossMonitoringPositionTolerance);
        }

        /// <summary>
        /// Returns the end position of the Loss monitoring (i.e the end of the fiber where loss monitoring can be done).
        /// Optionaly the tolerance is returned as well.
        /// </summary>
        public static double FindEndOfLossMonitoringPosition(OlmMeasurement olmMeasure, out double endOfLossMonitoringPositionTolerance)
        {
            endOfLossMonitoringPositionTolerance = 0;

            double endOfLossMonitoringPosition = double.NaN;

            for (int currentLinkElementPosition = olmMeasure.LinkElements.Count - 1; currentLinkElementPosition >= 0; currentLinkElementPosition--)
            {
                LinkElement previous = olmMeasure.LinkElements[Math.Max(0, currentLinkElementPosition - 1)];
                LinkElement currentLinkElement = olmMeasure.LinkElements[currentLinkElementPosition];
                endOfLossMonitoringPosition = doEndOfLossMonitoringPositionDetection(currentLinkElement, previous.Position, out endOfLossMonitoringPositionTolerance);
                if (!double.IsNaN(endOfLossMonitoringPosition))
                {
                    break;
                }
            }

            if (olmMeasure.LinkElements.Count == 0)
            {
                endOfLossMonitoringPosition = 0.0;
                endOfLossMonitoringPositionTolerance = 0;
            }

            // The first element from the near end that has an event flagged BelowLossThreshold
            // caps the result. It replaces a farther loss end but never a NaN one, since
            // comparisons with NaN are false.
            double missedReflectionsPosition = double.MaxValue;
            double missedReflectionsPositionTolerance = 0.0;
            bool missedReflectionsPositionTemporal = false;
            for (int currentLinkElementPosition = 0; currentLinkElementPosition < olmMeasure.LinkElements.Count; currentLinkElementPosition++)
            {
                LinkElement currentLinkElement = olmMeasure.LinkElements[currentLinkElementPosition];
                foreach (OlmPhysicalEvent currentOlmPhysicalEvent in currentLinkElement.PhysicalEvents)
                {
                    if (currentOlmPhysicalEvent.PhysicalEvent != null && (currentOlmPhysicalEvent.PhysicalEvent.Status & OlmPhysicalEventStatus.BelowLossThreshold) == OlmPhysicalEventStatus.BelowLossThreshold)
                    {
                        missedReflectionsPosition = currentLinkElement.Position;
                        missedReflectionsPositionTolerance = currentOlmPhysicalEvent.PositionTolerance;
                        missedReflectionsPositionTemporal = true;
                        break;
                    }
                }
                if (missedReflectionsPositionTemporal)
                {
                    break;
                }
            }

            if (missedReflectionsPosition < endOfLossMonitoringPosition)
            {
                endOfLossMonitoringPosition = missedReflectionsPosition;
                endOfLossMonitoringPositionTolerance = missedReflectionsPositionTolerance;
            }

            return endOfLossMonitoringPosition;
        }
        /// <summary>
        /// Only the element's first event is tested. If its CurveLevel is at least 5 above the
        /// noise of the preceding backscatter trace, the element's own position is returned with
        /// that event's tolerance. Otherwise, on a falling slope, the trace is searched for where
        /// it reaches the noise, and a result before stopPosition becomes NaN; the tolerance stays
        /// 0 on that path.
        /// </summary>
        private static double doEndOfLossMonitoringPositionDetection(LinkElement currentLinkElement, double stopPosition, out double positionToReturnTolerance)
        {
            double endOfLossMonitoringPosition = double.NaN;
            positionToReturnTolerance = 0;

            if (currentLinkElement.PhysicalEvents.Count > 0)
            {
                OlmPhysicalEvent currentOlmPhysicalEvent = currentLinkElement.PhysicalEvents[0];
                OlmPhysicalEvent.MultiPulse data = currentOlmPhysicalEvent.MultiPulseData;
                if (data != null)
                {
                    if (data.PreviousRbs.Trace != null && currentOlmPhysicalEvent.PhysicalEvent.CurveLevel >= data.PreviousRbs.Trace.RmsNoise + minimumSnrForLossMonitoring)
                    {
                        endOfLossMonitoringPosition = currentLinkElement.Position;
                        positionToReturnTolerance = currentOlmPhysicalEvent.PositionTolerance;
                    }
                    else if (data.PreviousRbs.Slope < 0)
                    {
                        endOfLossMonitoringPosition = findEndOfMonitoringOnRbs(data.PreviousRbs.Trace);
                        if (endOfLossMonitoringPosition < stopPosition)
                        {
                            endOfLossMonitoringPosition = double.NaN;
                        }
                    }
                }
            }
            return endOfLossMonitoringPosition;
        }

        /// <summary>
        /// Returns NaN for a null trace, missing samples, a first sample not above noise + 5, or a
        /// trace that never drops below that limit. Otherwise it returns the distance of the last
        /// sample above the limit: with RmsNoise 2 and samples 20, 12, 3, the limit is 7, index 2
        /// falls below it, and a time of 1 × SamplingPeriod is converted.
        /// </summary>
        private static double findEndOfMonitoringOnRbs(SinglePulseTrace trace)
        {
            double position = double.NaN;
            if (trace == null)
                return position;

            if (trace.Samples != null && trace.Samples[0] > trace.RmsNoise + minimumSnrForLossMonitoring)
            {
                for (int i = 0; i < trace.Samples.Length; i++)
                {
                    if (trace.Samples[i] < trace.RmsNoise + minimumSnrForLossMonitoring)
                    {
                        position = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance((i - 1) * trace.SamplingPeriod);
                        break;
                    }
                }
            }
            return position;
        }
    }
}
