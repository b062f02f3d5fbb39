/*
 * Computes how an OLM measurement deviates from its baseline at one wavelength. ComputeDeviations
 * first compares the link-level loss, then walks each measured link element. For each one it finds
 * the baseline elements that share its associated ids and fills an OlmPhysicalDeviation with four
 * kinds of values: event loss, cumulative loss from the first element, loss of the preceding fiber
 * section, and reflectance. Each value has an error and an accuracy. ExtractDeviationAccuracy
 * merges two accuracy flags and reports whether a deviation can be computed at all.
 * ComputeSectionLossError and CalculateReflectanceRelativeToInjection supply section errors and
 * injection-relative reflectance. The measure's LinkResults must already hold a result for the
 * wavelength, and outputs are written onto the measure's LinkResult and event objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Factory;
using Ralsanex.Otdr.FileFormats;
using Ralsanex.Otdr.FileFormats.Telcordia;
using Ralsanex.Otdr.FileFormats.Tests;
using Ralsanex.Otdr.LevelComputation;
using Ralsanex.Otdr.Sampling;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;


namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// This class handles the computations at the Node level of a Olm process.
    /// It helps computing FOTS and OTS specs.
    /// </summary>
    public partial class OlmNodeAnalysis
    {
        #region OLM support

        /// <summary>
        /// Calculates deviations
        /// </summary>
        /// <param name="baseline">Contains the network and node references.</param>
        /// <param name="measure">Contains the deviation.</param>
        /// <param name="wavelength">Current wavelength on which the deviations need to be calculated</param>
        public static void ComputeDeviations(OlmMeasurement measure, OlmMeasurement baseline, double wavelength)
        {
            // Link-level deviation; it is filled below and attached to the measure's LinkResult
            // for this wavelength.
            LinkResultDeviation linkDeviation = new LinkResultDeviation();

            // Only the measure's result is checked here. The baseline's LinkResult for the same
            // wavelength is read below without a check, so both must exist before this method is
            // called.
            if (measure.LinkResults.FindByWavelength(wavelength) == null)
            {
                throw new UnableToMeasureException("LinkResult cannot be null for the measure, LinkResults should have already been computed");
            }

            double linkLoss = measure.LinkResults.FindByWavelength(wavelength).Loss;
            double linkLossError = measure.LinkResults.FindByWavelength(wavelength).LossError;
            ValueAccuracy linkLossAccuracy = measure.LinkResults.FindByWavelength(wavelength).LossAccuracy;
            double baselineLinkLoss = baseline.LinkResults.FindByWavelength(wavelength).Loss;
            double baselineLinkLossError = baseline.LinkResults.FindByWavelength(wavelength).LossError;
            ValueAccuracy baselineLinkLossAccuracy = baseline.LinkResults.FindByWavelength(wavelength).LossAccuracy;

            // Injection loss deviation is not computed at link level: it is left NaN with Unknown
            // accuracy.
            linkDeviation.InjectionLoss = double.NaN;
            ValueAccuracy linkLossDeviationAccuracy;
            bool undeterminedLinkLossDeviation;
            // Both link results' accuracy flags are merged. When both carry the same Bad or Normal
            // flag, the loss deviation is undetermined and both loss and error become NaN.
            linkLossDeviationAccuracy = ExtractDeviationAccuracy(baselineLinkLossAccuracy, linkLossAccuracy, out undeterminedLinkLossDeviation);
            if (undeterminedLinkLossDeviation)
            {
                linkDeviation.Loss = double.NaN;
                linkDeviation.LossError = double.NaN;
            }
            else
            {
                // Example: measured loss 5.2 dB against baseline 5.0 dB gives a deviation of 0.2
                // dB.
                linkDeviation.Loss = linkLoss - baselineLinkLoss;
                // The two errors are combined in quadrature and scaled by three. With 0.03 and
                // 0.04 this gives sqrt(0.0009 + 0.0016) = 0.05, and 3 × 0.05 = 0.15.
                linkDeviation.LossError = 3 * Math.Sqrt(Math.Pow(linkLossError, 2) + Math.Pow(baselineLinkLossError, 2));
            }
            linkDeviation.InjectionAccuracy = ValueAccuracy.Unknown;
            linkDeviation.LossAccuracy = linkLossDeviationAccuracy;
            measure.LinkResults.FindByWavelength(wavelength).Deviation = linkDeviation;

            // Per-element deviations. Elements with no event at this wavelength are skipped and
            // get no RawDeviation.
            foreach (LinkElement element in measure.LinkElements)
            {
                OlmPhysicalEvent evt = element.PhysicalEvents.FindByWavelength(wavelength);
                if (evt != null)
                {
                    OlmPhysicalDeviation raw = new OlmPhysicalDeviation();
                    // The deviation object is attached before it is filled, so every path below
                    // writes into the event's RawDeviation directly.
                    evt.RawDeviation = raw;
                    List<string> idList = new List<string>();
                    idList = element.GetAllAssociatedIds();
                    LinkElementCollection baselineElements = new LinkElementCollection();
                    // Baseline elements matching any of this element's associated ids. There may
                    // be several when the element spans an hrd, or none, and the later sections
                    // check the count before indexing.
                    baselineElements = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(idList, baseline.LinkElements);
                    // baselineElementLoss sums raw baseline losses. mesElemLossSum sums the same
                    // values but substitutes the multi-pulse estimated loss where the raw loss is
                    // NaN. The two quality flags choose which loss formula is used after the loop.
                    double baselineElementLoss = 0d;
                    double mesElemLossSum = 0d;
                    double baselineElemLossError = 0d;
                    // Starts Unknown. It becomes Bad once any baseline sub-element is a bcu, and
                    // becomes Normal only while it is still Unknown and a sub-element has an hrd
                    // of Normal loss accuracy.
                    ValueAccuracy currentElementLossAccuracy = ValueAccuracy.Unknown;
                    bool qualityIssueDetectedForSectionLoss = false;
                    bool qualityIssueDetectedForDlcvLoss = false;

                    // If the element spans over a hrd, loss is cumulative
                    foreach (LinkElement subElement in baselineElements)
                    {
                        OlmPhysicalEvent baseSubElementEvent = subElement.PhysicalEvents.FindByWavelength(wavelength);
                        // The multi-pulse attribute supplies the per-event loss error that is
                        // summed into baselineElemLossError.
                        MultiPulseEventAttribute att = baseSubElementEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                        double levelBefore = baseSubElementEvent != null ? baseSubElementEvent.PhysicalEvent.Loss : 0;
                        double cursorErrorForThisElem = att.LossError;

                        baselineElemLossError += cursorErrorForThisElem;
                        // A NaN raw loss makes baselineElementLoss NaN for the rest of the loop.
                        // mesElemLossSum avoids this only when multi-pulse data is present.
                        baselineElementLoss += levelBefore;

                        if (double.IsNaN(levelBefore) && baseSubElementEvent.MultiPulseData != null)
                        {
                            mesElemLossSum += baseSubElementEvent.MultiPulseData.EstimatedLoss;
                        }
                        else
                        {
                            mesElemLossSum += levelBefore;
                        }

                        bool currElemIsBcu = (((baseSubElementEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.IsAutoGenerated) == Ralsanex.Otdr.EventStatus.IsAutoGenerated) || (subElement.Type == LinkElementType.Connector));
                        bool currElemIsHrd = ((subElement.Hrd != null) && (subElement.Hrd.LossAccuracy == ValueAccuracy.Normal));

                        // Bad is sticky: once set, the Unknown-only test below can no longer
                        // change it.
                        if (currElemIsBcu)
                        {
                            currentElementLossAccuracy = ValueAccuracy.Bad;
                        }

                        if (((currentElementLossAccuracy == ValueAccuracy.Unknown) && currElemIsHrd))
                        {
                            currentElementLossAccuracy = ValueAccuracy.Normal;
                        }

                        // The OR accumulates across sub-elements. Any sub-element over a fiber
                        // section, while the measured element has no hrd, raises the flag.
                        qualityIssueDetectedForSectionLoss |= ((subElement.Status & LinkElementStatus.OverFiberSection) == LinkElementStatus.OverFiberSection) && (element.Hrd == null);

                        // When the next backscatter section is present and not an echo, the flag
                        // is kept only if that section's mean lies at or below noise plus error.
                        // Being in noise is what confirms the section-loss case.
                        if ((baseSubElementEvent.MultiPulseData != null) && (baseSubElementEvent.MultiPulseData.NextRbs != null) &&
                            (baseSubElementEvent.MultiPulseData.NextRbs.IsEcho == false))
                        {
                            qualityIssueDetectedForSectionLoss &= baseSubElementEvent.MultiPulseData.NextRbs.Mean <=
                                                                  baseSubElementEvent.MultiPulseData.NextRbs.RmsNoiseLevel +
                                                                  baseSubElementEvent.MultiPulseData.NextRbs.RmsError;
                        }
                    }

                    // Stays NaN unless the loss block below runs, so raw.Loss then becomes NaN as
                    // well.
                    double currentElementLoss = double.NaN;
                    double currentElemLossError = 0d;
                    double currentHrdLossError = 0d;
                    ValueAccuracy currentHrdAccuracy = ValueAccuracy.Unknown;

                    // The measured element's own accuracy starts Normal when its hrd loss is
                    // Normal.
                    if ((element.Hrd != null) && (element.Hrd.LossAccuracy == ValueAccuracy.Normal))
                    {
                        currentHrdAccuracy = ValueAccuracy.Normal;
                    }

                    if (((evt.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.IsAutoGenerated) == Ralsanex.Otdr.EventStatus.IsAutoGenerated) ||
                        // This is not splice loss present where over a hrd/bcu there's an equipment or receive end and the loss accuracy shows that the loss is qualified, the deviation can be performed over the bcu/hrd
                        (((evt.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) && (element.Hrd == null)
                        // For all cases, if loss accuracy is considered poor for the bcu, the loss is unqualified.
                        || (element.Type == LinkElementType.Connector)))
                    {
                        currentHrdAccuracy = ValueAccuracy.Bad;
                    }

                    // This call also overwrites undeterminedLinkLossDeviation, which now refers to
                    // this element rather than to the link.
                    ValueAccuracy currentElementDeviationAccuracy = ExtractDeviationAccuracy(currentElementLossAccuracy, currentHrdAccuracy, out undeterminedLinkLossDeviation);
                    // When both sides are Normal and there is no hrd, the reported accuracy falls
                    // back to Unknown. The undetermined flag from the call above is still true,
                    // however, so the loss block below is skipped.
                    if (currentElementLossAccuracy == ValueAccuracy.Normal && currentHrdAccuracy == ValueAccuracy.Normal && element.Hrd == null)
                    {
                        currentElementDeviationAccuracy = ValueAccuracy.Unknown;
                    }

                    // Don't compute the event loss over hrds and bcu when loss is poor on either fiber baseline or current measure
                    if ((currentElementLossAccuracy != ValueAccuracy.Bad) && (undeterminedLinkLossDeviation == false))
                    {
                        currentElementLoss = evt.PhysicalEvent.Loss;
                        MultiPulseEventAttribute att = evt.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        double levelBefore = att.LossError;

                        currentElemLossError += levelBefore;

                        // Operator precedence makes this (over fiber section and no hrd) or
                        // connector.
                        qualityIssueDetectedForDlcvLoss = ((element.Status & LinkElementStatus.OverFiberSection) == LinkElementStatus.OverFiberSection) && (element.Hrd == null) || (element.Type == LinkElementType.Connector);

                        // Check for quality issue over a cable delimiter, very handy to figure out of poor events are well positioned
                        if ((evt.MultiPulseData != null) && (evt.MultiPulseData.NextRbs != null) && (evt.MultiPulseData.NextRbs.IsEcho == false))
                        {
                            // As for the baseline, the flag survives only when the next
                            // backscatter section sits within noise plus its error.
                            qualityIssueDetectedForDlcvLoss &= evt.MultiPulseData.NextRbs.Mean <=
                                                               evt.MultiPulseData.NextRbs.RmsNoiseLevel + evt.MultiPulseData.NextRbs.RmsError;
                        }

                        // When the flag holds, the measured loss is replaced by the multi-pulse
                        // estimate.
                        if (qualityIssueDetectedForDlcvLoss && evt.MultiPulseData != null)
                        {
                            // Use estimated loss when loss quality is poor
                            currentElementLoss = evt.MultiPulseData.EstimatedLoss;
                        }

                        if (element.Hrd != null)
                        {
                            // Formula from doc 40-1101761 Rev 01 AN098, section 2.7.1
                            currentHrdLossError = Math.Pow(10, att.PeakSnr / 5);
                            currentHrdLossError = -5 * Math.Log10(1 - (1 / currentHrdLossError));
                        }
                        else
                        {
                            // Without an hrd, the summed baseline and measured cursor errors are
                            // combined in quadrature.
                            currentHrdLossError = Math.Sqrt(Math.Pow(baselineElemLossError, 2) + Math.Pow(currentElemLossError, 2));
                        }
                        // LossError is assigned only when the attribute has a next backscatter
                        // section. If that section is in noise, the unscaled error is used and
                        // accuracy is forced to Bad. Otherwise the error is scaled by three.
                        if (att.NextRbs != null)
                        {
                            if (!att.NextRbs.IsInNoise)
                            {
                                raw.LossError = 3 * currentHrdLossError;
                            }
                            else
                            {
                                currentElementDeviationAccuracy = ValueAccuracy.Bad;
                                raw.LossError = currentHrdLossError;
                            }
                        }
                    }

                    // Default event loss deviation: measured event loss minus the summed baseline
                    // loss. It is NaN when the loss block above was skipped.
                    raw.Loss = currentElementLoss - baselineElementLoss;

                    // Sometimes, loss doesn't appear over the hrd. However, since it all showed up as over fiber, we can do deviation calc of section loss
                    if (qualityIssueDetectedForSectionLoss && !qualityIssueDetectedForDlcvLoss)
                    {
                        // Section-loss case: the baseline sum with estimated-loss substitution is
                        // subtracted instead.
                        raw.Loss = currentElementLoss - mesElemLossSum;
                    }

                    if (!qualityIssueDetectedForSectionLoss && qualityIssueDetectedForDlcvLoss)
                    {
                        // Replacement MPT Scenario
                        // When the new fiber extends to the position of another event (ie. a loss of 0.2 at a bcu), the deviation is getting
                        // calculated computed over that bcu. In that case, the curve level is not at the noise level, so the deviation comes
                        // out wrong (usually negative values).
                        // That's a special case where we calc event level based on the minimum of the rms noise level of the traces

                        // First step, we need to determine the lowest noise events so far
                        double minimumRmsNoiseLevel = (measure.SinglePulseTraces[0] as Ralsanex.Otdr.Trace).RmsNoise;

                        for (int j = 1; j < measure.SinglePulseTraces.Count; ++j)
                        {
                            if ((measure.SinglePulseTraces[j] as Ralsanex.Otdr.Trace).RmsNoise < minimumRmsNoiseLevel)
                            {
                                minimumRmsNoiseLevel = (measure.SinglePulseTraces[j] as Ralsanex.Otdr.Trace).RmsNoise;
                            }
                        }
                        // Example: trace noises of -30, -32 and -31 give a minimum of -32. A curve
                        // level of -25 then yields a loss of 7.
                        currentElementLoss = evt.PhysicalEvent.CurveLevel - minimumRmsNoiseLevel;
                        raw.Loss = currentElementLoss - baselineElementLoss;
                    }

                    // Any element with an hrd ends with a fixed error of 0.6, replacing whatever
                    // was computed above.
                    if (element.Hrd != null)
                    {
                        raw.LossError = 0.6;
                    }

                    raw.LossAccuracy = currentElementDeviationAccuracy;

                    // Curve level at the first measured link element. Cumulative loss is measured
                    // from this point.
                    double firstElementEvtCurveLevel = measure.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel;

                    OlmPhysicalEvent currElemEvt = element.PhysicalEvents.FindByWavelength(wavelength);
                    if ((currElemEvt != null) && (baselineElements.Count != 0))
                    {
                        OlmPhysicalEvent baseFirstElemEvent = baselineElements[0].PhysicalEvents.FindByWavelength(wavelength);
                        // Example: the measure drops from -5 to -12 (7 dB) while the baseline
                        // drops from -5 to -11.8 (6.8 dB), giving a cumulative loss of 0.2 dB.
                        double overallEvtLossBetweenTwoPoints = (firstElementEvtCurveLevel - currElemEvt.PhysicalEvent.CurveLevel);
                        double overallEventLossBetweenTwoPointsOnBaseline = baseline.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel - baseFirstElemEvent.PhysicalEvent.CurveLevel;

                        // Cumulative loss
                        raw.CumulativeLoss = overallEvtLossBetweenTwoPoints - overallEventLossBetweenTwoPointsOnBaseline;
                        // Cumulative Loss Error
                        double lsaErrorCurrentEvent = 0;
                        // Projected level error at CursorA of the first matched baseline event,
                        // taken from its previous section's line fit when one exists. Otherwise it
                        // stays 0.
                        MultiPulseEventAttribute att = baseFirstElemEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if ((att != null) && (att.PreviousRbs.Lsa != null))
                        {
                            RbsLsa lsaPrevious = att.PreviousRbs.Lsa;
                            lsaErrorCurrentEvent = lsaPrevious.GetProjectedLevelError(baseFirstElemEvent.PhysicalEvent.CursorA);
                        }
                        double lsaErrorPreviousEvent = 0;
                        // The same projected error is taken for the measured event.
                        att = currElemEvt.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if ((att != null) && (att.PreviousRbs.Lsa != null))
                        {
                            RbsLsa lsaPrevious = att.PreviousRbs.Lsa;
                            lsaErrorPreviousEvent = lsaPrevious.GetProjectedLevelError(currElemEvt.PhysicalEvent.CursorA);
                        }
                        double injectionLossError = baseline.LinkResults.FindByWavelength(wavelength).TestInjectionLossError;
                        // A NaN injection error is treated as 0 so the square root below stays
                        // finite.
                        if (double.IsNaN(injectionLossError))
                        {
                            injectionLossError = 0;
                        }
                        // Example: LSA errors of 0.02 and 0.03 with an injection error of 0.01
                        // give 3 × sqrt(0.0004 + 0.0009 + 0.0002) ≈ 0.116.
                        raw.CumulativeLossError = 3 * Math.Sqrt(
                            Math.Pow(lsaErrorCurrentEvent, 2) +
                            Math.Pow(lsaErrorPreviousEvent, 2) +
                            2 * Math.Pow(injectionLossError, 2));

                        ValueAccuracy tmpValAcc = ValueAccuracy.Unknown;
                        // A launch-level problem on the baseline event marks this as an in-noise
                        // case. The result is Bad, except that it is Normal when the baseline loss
                        // accuracy is still Unknown. Without the problem the result stays Unknown.
                        bool isInNoiseMeasure = (baseFirstElemEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem;

                        // Determine cumulative loss accuracy on the basis of the event history
                        if (isInNoiseMeasure)
                        {
                            tmpValAcc = ValueAccuracy.Bad;
                        }

                        if ((currentElementLossAccuracy == ValueAccuracy.Unknown) && isInNoiseMeasure)
                        {
                            tmpValAcc = ValueAccuracy.Normal;
                        }

                        // Merged with the measured element's accuracy. This again overwrites the
                        // undetermined flag, which is not read afterward for cumulative loss.
                        raw.CumulativeLossAccuracy = ExtractDeviationAccuracy(tmpValAcc, currentHrdAccuracy, out undeterminedLinkLossDeviation);

                        MultiPulseEventAttribute currElemAtt = currElemEvt.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        // A previous backscatter section in noise on the measured event forces Bad
                        // regardless of the merge.
                        if (currElemAtt.PreviousRbs != null)
                        {
                            if (currElemAtt.PreviousRbs.IsInNoise)
                            {
                                raw.CumulativeLossAccuracy = ValueAccuracy.Bad;
                            }
                        }
                    }

                    double previousFiberSectionError = 0;

                    // Previous fiber section loss is computed only when a baseline match exists
                    // and positions agree within 1000 m. Otherwise it is NaN.
                    if (baselineElements.Count > 0)
                    {
                        LinkElement prevLinkElement = GetPreviousElementForFiberSectionLoss(element, measure.LinkElements);
                        const double ALLOWABLE_DISTANCE_BETWEEN_BASE_AND_MEASURE_UNIT_FOR_REQ_4 = 1000; // In meters

                        // Example: measured element at 5200 m and matched baseline element at 4500
                        // m are 700 m apart, so the check continues.
                        double distanceFromPreviousUnit = Math.Abs(element.Position - baselineElements[0].Position);
                        if ((distanceFromPreviousUnit > ALLOWABLE_DISTANCE_BETWEEN_BASE_AND_MEASURE_UNIT_FOR_REQ_4) || (prevLinkElement == null))
                        {
                            raw.PreviousFiberSectionLoss = double.NaN;
                        }
                        else
                        {
                            List<string> prevLinkElemIdList = prevLinkElement.GetAllAssociatedIds();
                            LinkElementCollection baselinePreviousElements = new LinkElementCollection();
                            baselinePreviousElements =
                                LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(prevLinkElemIdList,
                                                                                                  baseline.LinkElements);

                            double currentElementDistance = element.Position - prevLinkElement.Position;
                            // Spacing to the previous element is compared between measure and
                            // baseline. The last matched baseline element is taken as the
                            // baseline's previous one.
                            double baselineElementDistance = baselineElements[0].Position -
                                                             baselinePreviousElements.Last().Position;
                            distanceFromPreviousUnit = Math.Abs(currentElementDistance - baselineElementDistance);

                            if (distanceFromPreviousUnit < ALLOWABLE_DISTANCE_BETWEEN_BASE_AND_MEASURE_UNIT_FOR_REQ_4)
                            {
                                double previousMeasureEvtLevel = double.NaN;
                                PhysicalEvent prevMeasureEvt = prevLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;
                                // Only take previous event into consideration when it's not a simulated event
                                if ((prevMeasureEvt.Status & Ralsanex.Otdr.EventStatus.IsAutoGenerated) != Ralsanex.Otdr.EventStatus.IsAutoGenerated)
                                {
                                    previousMeasureEvtLevel = prevMeasureEvt.CurveLevel - prevMeasureEvt.Loss - element.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel;
                                }

                                double previousBaselineEvtLevel = double.NaN;
                                PhysicalEvent baselinePrevMeasureEvt = baselinePreviousElements.Last().PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;
                                // Only take previous event into consideration when it's not a simulated event
                                if ((baselinePrevMeasureEvt.Status & Ralsanex.Otdr.EventStatus.IsAutoGenerated) != Ralsanex.Otdr.EventStatus.IsAutoGenerated)
                                {
                                    previousBaselineEvtLevel = baselinePrevMeasureEvt.CurveLevel - baselinePrevMeasureEvt.Loss - baselineElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel;
                                }

                                // A NaN on either side makes this deviation NaN.
                                raw.PreviousFiberSectionLoss = previousMeasureEvtLevel - previousBaselineEvtLevel;

                                // The measured section error and the baseline section error are
                                // each combined in quadrature, then scaled by three below.
                                double mesSectionError =
                                    ComputeSectionLossError(element, prevLinkElement, wavelength);
                                double baselineSectionError = ComputeSectionLossError(baselineElements[0], // Element that appears on baseline
                                                                                      baselinePreviousElements[0], wavelength); // Previous element that appears on baseline

                                previousFiberSectionError = Math.Sqrt(Math.Pow(baselineSectionError, 2) + Math.Pow(mesSectionError, 2));

                                raw.PreviousFiberSectionLossError = 3 * previousFiberSectionError;
                            }
                            else
                            {
                                raw.PreviousFiberSectionLoss = double.NaN;
                            }
                        }
                    }
                    else
                    {
                        raw.PreviousFiberSectionLoss = double.NaN;
                    }

                    // Reflectance Deviation
                    OlmPhysicalEventCollection preHrdEventCollection = new OlmPhysicalEventCollection();
                    OlmPhysicalEventCollection postHrdEventCollection = new OlmPhysicalEventCollection();
                    OlmPhysicalEvent laser = null;
                    OlmPhysicalEvent fiberEvent = null;
                    double evtReflectanceValue = double.MinValue;
                    // The baseline injection loss is the reference level for the reflectance
                    // recomputation done in the special mode.
                    double injectionLoss = baseline.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;

                    // Find out the pre hrd and post hrd elements
                    LinkElementPair equipmentElemLinkPair = LinkElementCollectionTools.GetElementByType(measure.LinkElements, LinkElementType.TestEquipment);
                    LinkElementPair receiveEndElemLinkPair = LinkElementCollectionTools.GetElementByStatus(baselineElements, LinkElementStatus.OverFiberSection);
                    // Special mode only when the measure has no TestEquipment element and a baseline
                    // match lies over a fibre section; reflectance is then recomputed against the
                    // injection level.
                    bool isReceiveEquip = ((equipmentElemLinkPair.LinkElement == null) && (receiveEndElemLinkPair.LinkElement != null));
                    if (isReceiveEquip)
                    {
                        // Special case where we want to compute the reflectance of those events after BCU as well as every splice loss subevents.
                        // The events calculated from spliceloss on a hrd compares against the measure
                        if (element.SubLinkElements.Count > 0)
                        {
                            // Each sub-element's event is recomputed against the injection level.
                            // Null events return null, and the maximum search below skips them.
                            foreach (SubLinkElement subElement in element.SubLinkElements)
                            {
                                OlmPhysicalEvent preHrdEvt = subElement.PhysicalEvents.FindByWavelength(wavelength);
                                preHrdEventCollection.Add(CalculateReflectanceRelativeToInjection(preHrdEvt, measure, injectionLoss));
                            }
                        }
                        else
                        {
                            OlmPhysicalEvent preHrdEvt = element.PhysicalEvents.FindByWavelength(wavelength);
                            preHrdEventCollection.Add(CalculateReflectanceRelativeToInjection(preHrdEvt, measure, injectionLoss));
                        }
                    }
                    else if (!double.IsNaN(evt.PhysicalEvent.Reflectance))
                    {
                        // Outside the special mode, only events with a real reflectance value are
                        // collected.
                        preHrdEventCollection.Add(evt);
                    }

                    foreach (LinkElement elem in baselineElements)
                    {
                        OlmPhysicalEvent postHrdEvt = elem.PhysicalEvents.FindByWavelength(wavelength);
                        if (isReceiveEquip)
                        {
                            // Special case where we want to compute the reflectance of those events after BCU as well as every splice loss subevents.
                            // The events calculated from spliceloss on a hrd compares against the measure
                            if (elem.SubLinkElements.Count > 0)
                            {
                                foreach (SubLinkElement subElement in elem.SubLinkElements)
                                {
                                    OlmPhysicalEvent postHrdEvt2 = subElement.PhysicalEvents.FindByWavelength(wavelength);
                                    // Sub-element events are recomputed using the measure's
                                    // traces, while a whole baseline element uses the baseline's
                                    // traces.
                                    postHrdEventCollection.Add(CalculateReflectanceRelativeToInjection(postHrdEvt2, measure, injectionLoss));
                                }
                            }
                            else
                            {
                                postHrdEventCollection.Add(CalculateReflectanceRelativeToInjection(postHrdEvt, baseline, injectionLoss));
                            }
                        }
                        else if (!double.IsNaN(postHrdEvt.PhysicalEvent.Reflectance))
                        {
                            postHrdEventCollection.Add(postHrdEvt);
                        }
                    }

                    // Find out the fiber event with the most reflectance
                    foreach (OlmPhysicalEvent oe in preHrdEventCollection)
                    {
                        // Keeps the highest reflectance. double.MinValue as the starting point
                        // lets any finite value win, and NaN or null entries are ignored.
                        if ((oe != null) && !double.IsNaN(oe.PhysicalEvent.Reflectance) && (oe.PhysicalEvent.Reflectance > evtReflectanceValue))
                        {
                            fiberEvent = oe;
                            evtReflectanceValue = oe.PhysicalEvent.Reflectance;
                        }
                    }

                    // Find out the laser event with the most reflectance
                    evtReflectanceValue = double.MinValue;
                    foreach (OlmPhysicalEvent oe in postHrdEventCollection)
                    {
                        if ((oe != null) && !double.IsNaN(oe.PhysicalEvent.Reflectance) && (oe.PhysicalEvent.Reflectance > evtReflectanceValue))
                        {
                            laser = oe;
                            evtReflectanceValue = oe.PhysicalEvent.Reflectance;
                        }
                    }

                    // Calculate Deviation
                    if ((fiberEvent != null) && (laser != null))
                    {
                        ValueAccuracy baselineFiberEventReflectanceAccuracy = ValueAccuracy.Unknown;
                        ValueAccuracy currentLaserEventReflectanceAccuracy = ValueAccuracy.Unknown;
                        // Clip flags map to accuracy: ClippedBelow gives Normal and ClippedAbove
                        // gives Bad. ClippedAbove is tested second, so Bad wins when both are set.
                        // The measured event's flags go into currentLaserEventReflectanceAccuracy
                        // and the baseline event's flags into
                        // baselineFiberEventReflectanceAccuracy.
                        if ((fiberEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.ClippedBelow) == Ralsanex.Otdr.EventStatus.ClippedBelow)
                        {
                            currentLaserEventReflectanceAccuracy = ValueAccuracy.Normal;
                        }
                        if ((fiberEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.ClippedAbove) == Ralsanex.Otdr.EventStatus.ClippedAbove)
                        {
                            currentLaserEventReflectanceAccuracy = ValueAccuracy.Bad;
                        }
                        if ((laser.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.ClippedBelow) == Ralsanex.Otdr.EventStatus.ClippedBelow)
                        {
                            baselineFiberEventReflectanceAccuracy = ValueAccuracy.Normal;
                        }
                        if ((laser.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.ClippedAbove) == Ralsanex.Otdr.EventStatus.ClippedAbove)
                        {
                            baselineFiberEventReflectanceAccuracy = ValueAccuracy.Bad;
                        }

                        ValueAccuracy reflectanceDeviationAccuracy =
                            ExtractDeviationAccuracy(baselineFiberEventReflectanceAccuracy,
                                                     currentLaserEventReflectanceAccuracy,
                                                     out undeterminedLinkLossDeviation);

                        raw.ReflectanceAccuracy = reflectanceDeviationAccuracy;
                        // Reflectance is written only when the merged accuracy is determined. The
                        // accuracy itself is recorded either way, and the error is a fixed 2.
                        if (!undeterminedLinkLossDeviation)
                        {
                            raw.Reflectance = fiberEvent.PhysicalEvent.Reflectance -
                                                   laser.PhysicalEvent.Reflectance;
                            raw.ReflectanceError = 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a recomputed copy of the event, or null when there is no event. The copy keeps
        /// NaN reflectance when there is no peak trace or no single-pulse trace whose cloning id
        /// matches, so callers' NaN checks skip it.
        /// </summary>
        private static OlmPhysicalEvent CalculateReflectanceRelativeToInjection(OlmPhysicalEvent measureOlmPhysicalEvent, 
                                                                                OlmMeasurement measure, 
                                                                                double injectionLoss)
        {
            SinglePulseTrace singlePulseTrace = null;
            OlmPhysicalEvent finalEvt = null;

            // if we can't find an event to correspond to where we are trying to find an event, we don't have anything to calculate
            if (measureOlmPhysicalEvent == null)
            {
                return finalEvt;
            }

            // Working on a clone leaves the caller's event untouched. The reflectance is reset
            // because deviations may run again over an already converted value.
            finalEvt = (OlmPhysicalEvent) measureOlmPhysicalEvent.Clone();
            // Handle special case where relative reflectance vs injection reflectance contains previously computed values.
            // Need to reset since execution of deviation happens a second time and causes the reflectance to be recomputed over an old computed value.
            finalEvt.PhysicalEvent.Reflectance = double.NaN;

            if ((finalEvt.MultiPulseData != null) && (finalEvt.MultiPulseData.PeakTrace != null))
            {
                MultiPulseEventAttribute mpEvtAttribute = finalEvt.PhysicalEvent.Tag as MultiPulseEventAttribute;

                // Find trace corresponding to evt
                string peakTraceId = OlmMeasurement.GetAttributeValue(mpEvtAttribute.PeakTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);

                foreach (SinglePulseTrace sngTrace in measure.SinglePulseTraces)
                {
                    string id = OlmMeasurement.GetAttributeValue(sngTrace.TemplateComment, OlmMeasurement.TraceIdForCloning);
                    if (String.Equals(id, peakTraceId))
                    {
                        singlePulseTrace = sngTrace;
                        break;
                    }
                }
                if (singlePulseTrace != null)
                {
                    ConvertPeakLevelToReflectanceRelativeToRbs(finalEvt, injectionLoss, singlePulseTrace);
                    // Clip flags set by earlier processing are cleared and then re-derived below
                    // from this trace.
                    finalEvt.PhysicalEvent.Status &= ~EventStatus.ClippedAbove; //unset the bit, we don't want to have that flag on for reflectance deviations.
                    finalEvt.PhysicalEvent.Status &= ~EventStatus.ClippedBelow;

                    // Too low a peak: under 0.5 dB above the curve level, or under 4 above the
                    // trace noise. Example: curve level -20 and peak -19.7 falls below -19.5, so
                    // it is flagged.
                    if ((finalEvt.MultiPulseData.PeakPower < (finalEvt.PhysicalEvent.CurveLevel + 0.5)) ||
                        ((finalEvt.MultiPulseData.PeakPower - singlePulseTrace.RmsNoise) < 4))
                    {
                        finalEvt.PhysicalEvent.Status |= EventStatus.ClippedBelow; // The peak is too low on the event
                    }
                    
                    // A peak above the trace's Fresnel saturation level is flagged as clipped
                    // above.
                    if (finalEvt.MultiPulseData.PeakPower > singlePulseTrace.FresnelSaturationLevel)
                    {
                        finalEvt.PhysicalEvent.Status |= EventStatus.ClippedAbove; // Too bright a peak;
                    }
                }
            }
            return finalEvt;
        }
        #endregion

        #region Private computations

        /// <summary>
        /// Truth table. If the measure is Bad, the result is Bad, and undetermined when the
        /// baseline is also Bad. If the measure is Normal, the result is Normal, and undetermined
        /// when the baseline is also Normal. Otherwise the baseline is inverted: Bad gives Normal
        /// and Normal gives Bad. Unknown on both sides gives Unknown and is determined.
        /// </summary>
        private static ValueAccuracy ExtractDeviationAccuracy(ValueAccuracy baselineAccuracy, ValueAccuracy measureAccuracy, out bool undeterminedDeviation)
        {
            ValueAccuracy deviationAccuracy = ValueAccuracy.Unknown;
            undeterminedDeviation = false;

            if (measureAccuracy == ValueAccuracy.Bad)
            {
                if (baselineAccuracy == ValueAccuracy.Bad)
                {
                    undeterminedDeviation = true;
                }
                deviationAccuracy = ValueAccuracy.Bad;
            }
            else if (measureAccuracy == ValueAccuracy.Normal)
            {
                if (baselineAccuracy == ValueAccuracy.Normal)
                {
                    undeterminedDeviation = true;
                }
                deviationAccuracy = ValueAccuracy.Normal;
            }
            else if (baselineAccuracy == ValueAccuracy.Bad)
            {
                deviationAccuracy = ValueAccuracy.Normal;
            }
            else if (baselineAccuracy == ValueAccuracy.Normal)
            {
                deviationAccuracy = ValueAccuracy.Bad;
            }

            return deviationAccuracy;
        }

        /// <summary>
        /// Error of a fiber section's level drop. It uses the projected error of the previous
        /// event's next-section fit at CursorB and of this event's previous-section fit at CursorA.
        /// </summary>
        private static double ComputeSectionLossError(LinkElement linkElement, LinkElement previousLinkElement, double wavelength)
        {
            double sectionError = 0;
            PhysicalEvent baseEvt = linkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;
            PhysicalEvent prevBaseEvt = previousLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;

            MultiPulseEventAttribute baseEvtAttrib = baseEvt.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute prevBaseEvtAttrib = prevBaseEvt.Tag as MultiPulseEventAttribute;

            // If any attribute or line fit is missing, the error stays 0.
            if ((prevBaseEvtAttrib != null) && (prevBaseEvtAttrib.NextRbs.Lsa != null) && (baseEvtAttrib != null) && (baseEvtAttrib.PreviousRbs.Lsa != null))
            {
                RbsLsa prevLsa = prevBaseEvtAttrib.NextRbs.Lsa;
                RbsLsa currLsa = baseEvtAttrib.PreviousRbs.Lsa;

                double pMesError = prevLsa.GetProjectedLevelError(prevBaseEvt.CursorB);
                double cMesError = currLsa.GetProjectedLevelError(baseEvt.CursorA);
                // Example: errors of 0.03 and 0.04 combine to 0.05.
                sectionError = Math.Sqrt(Math.Pow(pMesError, 2) + Math.Pow(cMesError, 2));
            }

            return sectionError;
        }

        /// <summary>
        /// Gives each element with an hrd a deviation built from the hrd's own loss against its
        /// reference loss, with a fixed 0.6 error. Cumulative loss is NaN with Unknown accuracy and
        /// zero error.
        /// </summary>
        private static void ComputeHrdDeviations(OlmMeasurement measure, double wavelength)
        {
            foreach (LinkElement element in measure.LinkElements)
            {
                if (element.Hrd != null)
                {
                    OlmPhysicalEvent evt = element.PhysicalEvents.FindByWavelength(wavelength);

                    if (evt != null)
                    {
                        OlmPhysicalDeviation raw = new OlmPhysicalDeviation();
                        evt.RawDeviation = raw;

                        ValueAccuracy hrdLossDeviationAccuracy;
                        bool undeterminedHrdLossDeviation;
                        // Reference accuracy plays the baseline role and current hrd accuracy
                        // plays the measure role. Matching Bad or Normal flags leave the loss NaN.
                        hrdLossDeviationAccuracy = ExtractDeviationAccuracy(element.Hrd.ReferenceLossAccuracy, element.Hrd.LossAccuracy, out undeterminedHrdLossDeviation);
                        if (undeterminedHrdLossDeviation)
                        {
                            raw.Loss = double.NaN;
                        }
                        else
                        {
                            raw.Loss = element.Hrd.Loss - element.Hrd.ReferenceLoss;
                        }
                        raw.LossAccuracy = hrdLossDeviationAccuracy;
                        raw.LossError = 0.6;
                        raw.CumulativeLoss = double.NaN;
                        raw.CumulativeLossAccuracy = ValueAccuracy.Unknown;
                        raw.CumulativeLossError = 0;
                        if (evt.RawDeviation != null)
                        {
                            // The reported Deviation receives a clone of the raw deviation just
                            // built.
                            evt.Deviation = (OlmPhysicalDeviation)evt.RawDeviation.Clone();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload that forwards to the full MatchElements with true and false for the two
        /// remaining flags.
        /// </summary>
        private static void MatchElements(LinkElementCollection referenceElements, OlmMeasurement currentMeasure, bool allowMatchingWithMultipleMesElems, bool identifySwitches)
        {
            MatchElements(referenceElements, currentMeasure, allowMatchingWithMultipleMesElems, identifySwitches, true, false);
        }
        #endregion

    }
}
