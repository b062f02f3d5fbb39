/*
 * Turns the values of an OLM measurement, or of its bidirectional form, into one overall
 * MeasureState, and writes a state for each value onto the CultureDependent object of any item
 * that has one. Each Validate method checks the link length first. It then checks each
 * per-wavelength link result against the validator GetValidator returns, and then each link
 * element and its sub-elements. Every state is folded into an "at least one failed" flag and an
 * "at least one poor" flag, and these pick VeryBadFailed, VeryBadPerformed or WellPerformed. A
 * hasBetterValue flag is seeded from whether acquisition is running or incomplete, and is passed
 * by ref into the validators; it can lift a poor result to WellPerformed but never a failed one.
 * The single-direction method also keeps separate deviation states, checks power-meter results
 * after filtering PON entries, and calls the line's fault location; the public ValidateLinkElement
 * wraps the per-element check for one element.
 */
namespace Ralsanex.Olm
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Otdr.Value;

    /// <summary>
    /// Validates values of an OLM or OLM Bidirectional measurement against its thresholds.
    /// </summary>
    public partial class ThresholdsValidator
    {
        /// <summary>
        /// Validates the measurement.
        /// </summary>
        /// <param name="measurement">The measurement to validate.</param>
        /// <returns>The highest state: WellPerformed when there is no problem, BadPerformed when there is some issues and Failed when the measurement cannot be trusted.</returns>
        public MeasureState Validate(OlmMeasurement measurement)
        {
            // Stays WellPerformed for a null measurement: the method then returns at once and
            // writes no state anywhere.
            MeasureState returnedMeasureState = MeasureState.WellPerformed;
            if (measurement != null)
            {
                // Failed outranks poor: when both flags end up set, the result is VeryBadFailed,
                // not VeryBadPerformed.
                bool atLeastOneFailed = false;
                bool atLeastOnePoor = false;

                // The deviation flags are kept apart from the main ones. They only build the
                // DeviationState stored on the measurement and never change the returned state.
                bool atLeastOneDeviationFailed = false;
                bool atLeastOneDeviationPoor = false;

                // All four flags start from the same test: true while acquisition is running, or
                // when CompletionStatus is anything but Completed. The two mostValuableInfo values
                // are passed by value. The two hasBetterValue flags are passed by ref, so the
                // validators can change them.
                bool mostValuableInfo = measurement.acquisitionRunning || measurement.CompletionStatus != CompletionStatus.Completed;
                bool hasBetterValue = measurement.acquisitionRunning || measurement.CompletionStatus != CompletionStatus.Completed;
                bool deviationHasBetterValue = measurement.acquisitionRunning || measurement.CompletionStatus != CompletionStatus.Completed;
                bool deviationMostValuableInfo = measurement.acquisitionRunning || measurement.CompletionStatus != CompletionStatus.Completed;

                ////// VALIDATE LINK LENGTH
                string linkLength = new Distance(measurement.LinkLength, measurement.LinkLengthAccuracy).ToString(this.OtdrFormatter.Distance);
                // The length is checked as text, after the formatter's distance settings turn it
                // and its accuracy into a string, so rounding in that format can affect the
                // outcome.
                MeasureState linkLengthState = this.ValidateLinkLength(linkLength, mostValuableInfo, ref hasBetterValue);
                if (measurement.CultureDependent != null)
                {
                    // Fail and Warning bits are masked out before storing, so a CultureDependent
                    // state keeps only the remaining bits. The same masking is repeated for every
                    // state written below.
                    measurement.CultureDependent.LinkLengthState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                }

                // For link length and link-result values, BadFailed, VeryBadFailed and
                // ExceedThresholdFail count as failed; link elements and OPM results test the
                // plain Fail state instead of ExceedThresholdFail.
                if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                {
                    atLeastOneFailed = true;
                }

                // Only BadPerformed and VeryBadPerformed count as poor; any other state, such as
                // WellPerformed, leaves both flags untouched.
                if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                {
                    atLeastOnePoor = true;
                }

                ////// VALIDATE LINK RESULTS
                foreach (var linkResult in measurement.LinkResults)
                {
                    // A validator is chosen per wavelength, so each link result is checked against
                    // the thresholds GetValidator gives for that wavelength and this measurement,
                    // not against this instance's thresholds.
                    ThresholdsValidator thresholdValidator = this.GetValidator(linkResult.Wavelength, measurement);

                    // linkLengthState is reused as a scratch variable for every state in this
                    // method, not only for link length.
                    linkLengthState = thresholdValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss);
                    if (linkResult.CultureDependent != null)
                    {
                        // Each link-result state goes to its own property on the result's
                        // CultureDependent: loss, ORL, average splice loss and front-end loss.
                        linkResult.CultureDependent.LossState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    // An under-estimated loss sets hasBetterValue only when
                    // IsMaximumLinkLossApplicable holds for this wavelength's validator, so a poor
                    // overall result can later be lifted to WellPerformed.
                    if (linkResult.UnderEstimatedLoss && IsMaximumLinkLossApplicable(thresholdValidator))
                    {
                        hasBetterValue = true;
                    }

                    // ORL is wrapped with its accuracy and shares the same by-ref hasBetterValue,
                    // so the ORL check can also set the flag that lifts a poor result.
                    linkLengthState = thresholdValidator.ValidateLinkOrl(new Orl(linkResult.Orl, linkResult.OrlAccuracy), ref hasBetterValue);
                    if (linkResult.CultureDependent != null)
                    {
                        linkResult.CultureDependent.OrlState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    FailedValues failedValues;
                    // Deviation for a link result is checked by this instance, not by the
                    // wavelength validator. It only feeds the deviation flags, with no
                    // CultureDependent property, and counts just BadFailed and VeryBadFailed as
                    // failed.
                    linkLengthState = ValidateLinkResultDeviation(linkResult, mostValuableInfo, ref deviationHasBetterValue, out failedValues);
                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed)
                    {
                        atLeastOneDeviationFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOneDeviationPoor = true;
                    }

                    // Average splice loss and cumulated loss are each wrapped with their accuracy
                    // and passed with the same false argument and by-ref hasBetterValue.
                    linkLengthState = thresholdValidator.ValidateAverageSpliceLoss(new Loss(linkResult.AverageSpliceLoss, linkResult.AverageSpliceLossAccuracy), false, ref hasBetterValue);
                    if (linkResult.CultureDependent != null)
                    {
                        linkResult.CultureDependent.AverageSpliceLossState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    linkLengthState = thresholdValidator.ValidateCumulatedLoss(new Loss(linkResult.CumulatedLoss, linkResult.CumulatedLossAccuracy), false, ref hasBetterValue);
                    if (linkResult.CultureDependent != null)
                    {
                        // The cumulated loss state is stored under FrontEndLossState on the
                        // result's CultureDependent.
                        linkResult.CultureDependent.FrontEndLossState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }
                }

                ////// VALIDATE LINK ELEMENTS
                if (measurement.LinkElements.Count == 1)
                {
                    // A link with exactly one element sets both better-value flags when that
                    // element has no sub-elements and its Status carries all four bits:
                    // OtdrConnectorFail, LinkStart, LinkEnd and NotOnLink. Neither the main result
                    // nor the deviation result can then stay poor. Every bit is needed, so an
                    // element with only LinkStart and LinkEnd does not match.
                    LinkElement firstElement = measurement.LinkElements[0];
                    LinkElementStatus invalidStates =
                        LinkElementStatus.OtdrConnectorFail | LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd
                        | LinkElementStatus.NotOnLink;
                    if (firstElement.SubLinkElements.Count == 0 && (firstElement.Status & invalidStates) == invalidStates)
                    {
                        hasBetterValue = true;
                        deviationHasBetterValue = true;
                    }
                }

                // HRD is gathered over all elements and applied once, after the loop.
                // hrdMostValuable is set by any element whose failedValues carry HrdMostValuable.
                // hrdResult is set only when that same element's failedValues also carry Hrd.
                bool hrdMostValuable = false;
                bool hrdResult = false;
                foreach (var linkElement in measurement.LinkElements)
                {
                    FailedValues failedValues;
                    // Read the failedValues from this call before the deviation call further down,
                    // which reuses the same variable and overwrites it.
                    linkLengthState = this.ValidateLinkElement(linkElement, mostValuableInfo, ref hasBetterValue, out failedValues);
                    if (linkElement.CultureDependent != null)
                    {
                        linkElement.CultureDependent.MeasureState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    // An Hrd bit without HrdMostValuable in the same result is ignored here, and
                    // so it never reaches the failed flag.
                    if ((failedValues & FailedValues.HrdMostValuable) == FailedValues.HrdMostValuable)
                    {
                        hrdMostValuable = true;
                        if ((failedValues & FailedValues.Hrd) == FailedValues.Hrd)
                        {
                            hrdResult = true;
                        }
                    }

                    // Check previous fiber section attenuation.
                    if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                    {
                        // The previous-section state is written only when the validator marked
                        // fiber attenuation as validated. A FiberAttenuation bit then gives
                        // VeryBadFailed, and its absence gives VeryBadPerformed.
                        if (linkElement.CultureDependent != null)
                        {
                            if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                            {
                                linkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadFailed;
                            }
                            else
                            {
                                linkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadPerformed;
                            }
                        }
                        
                        // Failed values take precedence on OK values.
                        if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                        {
                            atLeastOneFailed = true;
                        }
                        else
                        {
                            // A validated attenuation that did not fail still makes the whole link
                            // poor for a link element; for sub-elements below, the same case adds
                            // nothing.
                            atLeastOnePoor = true; 
                        }
                    }

                    // For elements, the plain Fail state counts as failed, along with BadFailed
                    // and VeryBadFailed.
                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.Fail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    // The deviation check gets deviationMostValuableInfo and the shared
                    // deviationHasBetterValue. Its failedValues replace those from
                    // ValidateLinkElement, so the attenuation and cumulative-loss bits tested next
                    // are deviation bits.
                    linkLengthState = ValidateLinkElementDeviation(linkElement, deviationMostValuableInfo, ref deviationHasBetterValue, out failedValues);
                    if (linkElement.CultureDependent != null)
                    {
                        linkElement.CultureDependent.DeviationState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);

                        // Previous fiber section attenuation deviation.
                        if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                        {
                            // Both deviation sub-states follow the same rule as the attenuation
                            // state above: a validated bit with its failure bit gives
                            // VeryBadFailed, and a validated bit alone gives VeryBadPerformed.
                            if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                            {
                                linkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.VeryBadFailed;
                            }
                            else
                            {
                                linkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.VeryBadPerformed;
                            }
                        }

                        // Cumulative loss deviation.
                        if ((failedValues & FailedValues.CumulativeLossValidated) == FailedValues.CumulativeLossValidated)
                        {
                            if ((failedValues & FailedValues.CumulativeLoss) == FailedValues.CumulativeLoss)
                            {
                                linkElement.CultureDependent.CumulativeLossDeviationState = MeasureState.VeryBadFailed;
                            }
                            else
                            {
                                linkElement.CultureDependent.CumulativeLossDeviationState = MeasureState.VeryBadPerformed;
                            }
                        }
                    }

                    // These flag updates sit outside the CultureDependent check, so the deviation
                    // flags are still raised when an element has nowhere to store its states.
                    if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                    {
                        // Failed values take precedence on OK values.
                        if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                        {
                            atLeastOneDeviationFailed = true;
                        }
                        else
                        {
                            atLeastOneDeviationPoor = true;
                        }
                    }

                    // A validated cumulative loss adds to the deviation flags in the same way:
                    // failed when the CumulativeLoss bit is present, poor otherwise.
                    if ((failedValues & FailedValues.CumulativeLossValidated) == FailedValues.CumulativeLossValidated)
                    {
                        // Failed values take precedence on OK values.
                        if ((failedValues & FailedValues.CumulativeLoss) == FailedValues.CumulativeLoss)
                        {
                            atLeastOneDeviationFailed = true;
                        }
                        else
                        {
                            atLeastOneDeviationPoor = true;
                        }
                    }

                    // Deviation counts only BadFailed and VeryBadFailed as failed; the plain Fail
                    // state does not raise the deviation flag.
                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed)
                    {
                        atLeastOneDeviationFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOneDeviationPoor = true;
                    }

                    foreach (var subLinkElement in linkElement.SubLinkElements)
                    {
                        // Each sub-element is validated together with its parent and shares the
                        // main hasBetterValue. failedValues is overwritten again here, after the
                        // parent's bits have already been used.
                        linkLengthState = this.ValidateSubLinkElement(linkElement, subLinkElement, mostValuableInfo, ref hasBetterValue, out failedValues);
                        if (subLinkElement.CultureDependent != null)
                        {
                            subLinkElement.CultureDependent.MeasureState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                        }

                        // Check previous fiber section attenuation.
                        if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                        {
                            // The previous-section state of a sub-element follows the same
                            // VeryBadFailed or VeryBadPerformed rule as for elements.
                            if (subLinkElement.CultureDependent != null)
                            {
                                if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                                {
                                    subLinkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadFailed;
                                }
                                else
                                {
                                    subLinkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadPerformed;
                                }
                            }

                            // Failed values take precedence on OK values.
                            if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                            {
                                atLeastOneFailed = true;
                            }
                        }

                        // Sub-element states raise only the failed flag; a poor sub-element state
                        // does not make the link poor.
                        if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.Fail)
                        {
                            atLeastOneFailed = true;
                        }

                        // Sub-element deviation uses the same method as elements, and here a poor
                        // state does raise the deviation poor flag.
                        linkLengthState = ValidateLinkElementDeviation(subLinkElement, deviationMostValuableInfo, ref deviationHasBetterValue, out failedValues);
                        if (subLinkElement.CultureDependent != null)
                        {
                            subLinkElement.CultureDependent.DeviationState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);

                            // Previous fiber section attenuation deviation.
                            if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                            {
                                if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                                {
                                    subLinkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.VeryBadFailed;
                                }
                                else
                                {
                                    subLinkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.VeryBadPerformed;
                                }
                            }

                            // Cumulative loss deviation.
                            if ((failedValues & FailedValues.CumulativeLossValidated) == FailedValues.CumulativeLossValidated)
                            {
                                if ((failedValues & FailedValues.CumulativeLoss) == FailedValues.CumulativeLoss)
                                {
                                    subLinkElement.CultureDependent.CumulativeLossDeviationState = MeasureState.VeryBadFailed;
                                }
                                else
                                {
                                    subLinkElement.CultureDependent.CumulativeLossDeviationState = MeasureState.VeryBadPerformed;
                                }
                            }
                        }

                        if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed)
                        {
                            atLeastOneDeviationFailed = true;
                        }

                        if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                        {
                            atLeastOneDeviationPoor = true;
                        }
                    }
                }

                // Only now does the HRD outcome gathered over all elements reach the failed flag.
                if (hrdMostValuable)
                {
                    if (hrdResult)
                    {
                        atLeastOneFailed = true;
                    }
                }

                ////// VALIDATE OPM RESULTS
                if (measurement.OpmResults.Count > 0)
                {
                    // Power is always validated with a zero offset.
                    double offset = 0;
                    // When the measurement has no Thresholds, the power validator is built with
                    // null thresholds, and what happens then is up to
                    // PowerMeterThresholdsValidator.
                    Ralsanex.Otdr.PowerValue.OpmThresholdCollection opmThreshold = null;
                    if (measurement.Thresholds != null)
                    {
                        opmThreshold = measurement.Thresholds.Opm;
                    }

                    var powerMeterthresholdValidator = new PowerMeterThresholdsValidator(opmThreshold);
                    // Only the filtered list is checked, so results that FilterPonResults drops
                    // never affect the state.
                    var ponFilteredOpmResults = this.FilterPonResults(measurement.OpmResults);
                    
                    foreach (var opmResult in ponFilteredOpmResults)
                    {
                        // Power is passed as the text from its ToString, together with the
                        // result's wavelength. No CultureDependent state is written for OPM
                        // results.
                        linkLengthState = powerMeterthresholdValidator.ValidatePower(opmResult.Power.ToString(), offset, opmResult.Wavelength);

                        // OPM states use the element rule: BadFailed, VeryBadFailed or Fail count
                        // as failed, and BadPerformed or VeryBadPerformed count as poor.
                        if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.Fail)
                        {
                            atLeastOneFailed = true;
                        }

                        if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                        {
                            atLeastOnePoor = true;
                        }
                    }
                }

                // The deviation state is reduced the same way as the main state: any deviation
                // failure gives VeryBadFailed, otherwise any deviation poor gives
                // VeryBadPerformed.
                MeasureState deviationMeasureState = MeasureState.WellPerformed;
                if (atLeastOneDeviationFailed)
                {
                    deviationMeasureState = MeasureState.VeryBadFailed;
                }
                else
                {
                    if (atLeastOneDeviationPoor)
                    {
                        deviationMeasureState = MeasureState.VeryBadPerformed;
                    }
                }

                // deviationHasBetterValue lifts only a poor deviation state; VeryBadFailed stays.
                if ((deviationMeasureState == MeasureState.VeryBadPerformed || deviationMeasureState == MeasureState.BadPerformed) && deviationHasBetterValue)
                {
                    deviationMeasureState = MeasureState.WellPerformed;
                }

                if (measurement.CultureDependent != null)
                {
                    // Stored before the advisor override below, so advisor mode never changes the
                    // stored deviation state.
                    measurement.CultureDependent.DeviationState = deviationMeasureState;
                }

                if (measurement.Line != null)
                {
                    // LocateFault runs after every per-item CultureDependent state and the
                    // deviation state have been written, and before the returned state is chosen.
                    measurement.Line.LocateFault(measurement);
                }

                // Example: one poor link result, nothing failed, acquisition finished and no
                // by-ref call setting hasBetterValue gives VeryBadPerformed. The same data while
                // acquisition is running starts hasBetterValue as true and, unless a by-ref call
                // clears it, ends as WellPerformed.
                if (atLeastOneFailed)
                {
                    returnedMeasureState = MeasureState.VeryBadFailed;
                }
                else
                {
                    if (atLeastOnePoor)
                    {
                        returnedMeasureState = MeasureState.VeryBadPerformed;
                    }
                }

                // In advisor mode, any AdvisorVersion other than AdvisorForFms forces the returned
                // state to WellPerformed, even when something failed. The per-item states written
                // above are left as they are.
                if (measurement.AdvisorMode && measurement.AdvisorVersion != "AdvisorForFms")
                {
                    returnedMeasureState = MeasureState.WellPerformed;
                }

                // hasBetterValue lifts only poor results; a VeryBadFailed result is never changed
                // here.
                if ((returnedMeasureState == MeasureState.VeryBadPerformed || returnedMeasureState == MeasureState.BadPerformed) && hasBetterValue)
                {
                    returnedMeasureState = MeasureState.WellPerformed;
                }
            }

            return returnedMeasureState;
        }

        /// <summary>
        /// Picks which OPM results to validate when PON entries are present. Removals are applied
        /// to the collection returned by Clone, and the result is turned into a List. When no
        /// result has a PonStandard other than None, every result is returned unchanged.
        /// </summary>
        private List<Ralsanex.Otdr.PowerValue.OpmResult> FilterPonResults(Ralsanex.Otdr.PowerValue.OpmResultCollection opmResults)
        {
            var results = (Ralsanex.Otdr.PowerValue.OpmResultCollection)opmResults.Clone();
            // The presence test reads the collection passed in, while the counts and removals
            // below work on the clone.
            if (opmResults.Where(x => x.PonStandard != Ralsanex.Otdr.PowerValue.PonStandard.None).Count() > 0)
            {
                // Regular results are those whose standard is Bidirectional or None. With exactly
                // one, that one is removed. With two, the entry at index 0 is removed, whatever
                // its standard. Any other count removes nothing.
                int numberRegularResults = results.Where(x => x.PonStandard == Ralsanex.Otdr.PowerValue.PonStandard.Bidirectional || x.PonStandard == Ralsanex.Otdr.PowerValue.PonStandard.None).Count();
                switch (numberRegularResults)
                {
                    case 1:
                        results.Remove(results.First(x => x.PonStandard == Ralsanex.Otdr.PowerValue.PonStandard.Bidirectional || x.PonStandard == Ralsanex.Otdr.PowerValue.PonStandard.None));
                        break;
                    case 2:
                        results.RemoveAt(0);
                        break;
                }
                // Example: for [Downstream, Downstream], there are no regular entries, so the
                // switch removes nothing. Two Downstream entries then drop the one at index 0,
                // leaving a single Downstream result.
                if (results.Where(x => x.PonStandard == Ralsanex.Otdr.PowerValue.PonStandard.Downstream).Count() == 2)
                {
                    results.RemoveAt(0);
                }
            }

            return results.ToList();
        }

        /// <summary>
        /// Validates the measurement.
        /// </summary>
        /// <param name="measurement">The measurement to validate.</param>
        /// <returns>The highest state: WellPerformed when there is no problem, BadPerformed when there is some issues and Failed when the measurement cannot be trusted.</returns>
        public MeasureState Validate(OlmBidirectionalMeasurement measurement)
        {
            // Same flow as the single-direction Validate, but without deviation states, OPM
            // results, fault location or the advisor override.
            MeasureState returnedMeasureState = MeasureState.WellPerformed;
            if (measurement != null)
            {
                bool atLeastOneFailed = false;
                bool atLeastOnePoor = false;

                // Either direction that is still acquiring or incomplete sets the flag. A null
                // direction adds nothing, and with both null it stays false.
                bool mostValuableInfo = false;
                if (measurement.MeasurementAB != null)
                {
                    mostValuableInfo |= measurement.MeasurementAB.acquisitionRunning || measurement.MeasurementAB.CompletionStatus != CompletionStatus.Completed;
                }

                if (measurement.MeasurementBA != null)
                {
                    mostValuableInfo |= measurement.MeasurementBA.acquisitionRunning || measurement.MeasurementBA.CompletionStatus != CompletionStatus.Completed;
                }

                // Only one better-value flag exists here, seeded from the combined state of both
                // directions.
                bool hasBetterValue = mostValuableInfo;

                ////// VALIDATE LINK LENGTH
                string linkLength = new Distance(measurement.LinkLength).ToString(this.OtdrFormatter.Distance);
                // The length is built without an accuracy term here, unlike the single-direction
                // method.
                MeasureState linkLengthState = this.ValidateLinkLength(linkLength, mostValuableInfo, ref hasBetterValue);
                if (measurement.CultureDependent != null)
                {
                    measurement.CultureDependent.LinkLengthState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                }

                if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                {
                    atLeastOneFailed = true;
                }

                if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                {
                    atLeastOnePoor = true;
                }

                ////// VALIDATE LINK RESULTS
                foreach (var bidirectionalResult in measurement.BidirectionalResults)
                {
                    ThresholdsValidator thresholdValidator = this.GetValidator(bidirectionalResult.Wavelength, measurement);
                    // A LossAccuracy that casts to -1 is treated as an under-estimated loss, both
                    // for ValidateLinkLoss and for the better-value rule below.
                    linkLengthState = thresholdValidator.ValidateLinkLoss(bidirectionalResult.Loss, (int)bidirectionalResult.LossAccuracy == -1);
                    if (bidirectionalResult.CultureDependent != null)
                    {
                        bidirectionalResult.CultureDependent.LossState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    if ((int)bidirectionalResult.LossAccuracy == -1 && IsMaximumLinkLossApplicable(thresholdValidator))
                    {
                        hasBetterValue = true;
                    }

                    // ORL, average splice loss and cumulated loss follow the same checks and
                    // storage as in the single-direction method.
                    linkLengthState = thresholdValidator.ValidateLinkOrl(new Orl(bidirectionalResult.Orl, bidirectionalResult.OrlAccuracy), ref hasBetterValue);
                    if (bidirectionalResult.CultureDependent != null)
                    {
                        bidirectionalResult.CultureDependent.OrlState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    linkLengthState = thresholdValidator.ValidateAverageSpliceLoss(new Loss(bidirectionalResult.AverageSpliceLoss, bidirectionalResult.AverageSpliceLossAccuracy), false, ref hasBetterValue);
                    if (bidirectionalResult.CultureDependent != null)
                    {
                        bidirectionalResult.CultureDependent.AverageSpliceLossState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    linkLengthState = thresholdValidator.ValidateCumulatedLoss(new Loss(bidirectionalResult.CumulatedLoss, bidirectionalResult.CumulatedLossAccuracy), false, ref hasBetterValue);
                    if (bidirectionalResult.CultureDependent != null)
                    {
                        bidirectionalResult.CultureDependent.FrontEndLossState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.ExceedThresholdFail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }
                }

                ////// VALIDATE LINK ELEMENTS
                if (measurement.LinkElements.Count == 1)
                {
                    LinkElement firstElement = measurement.LinkElements[0];
                    LinkElementStatus invalidStates =
                        LinkElementStatus.OtdrConnectorFail | LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd
                        | LinkElementStatus.NotOnLink;
                    // The single-element rule here sets only hasBetterValue, as there is no
                    // deviation flag.
                    if (firstElement.SubLinkElements.Count == 0 && (firstElement.Status & invalidStates) == invalidStates)
                    {
                        hasBetterValue = true;
                    }
                }

                foreach (var linkElement in measurement.LinkElements)
                {
                    FailedValues failedValues;
                    // Each element gets mostValuableInfo and the shared hasBetterValue, as in the
                    // single-direction method.
                    linkLengthState = this.ValidateLinkElement(linkElement, mostValuableInfo, ref hasBetterValue, out failedValues);
                    if (linkElement.CultureDependent != null)
                    {
                        linkElement.CultureDependent.MeasureState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                    }

                    // An Hrd bit counts as a failure straight away here, without the
                    // HrdMostValuable condition used for single-direction measurements.
                    if ((failedValues & FailedValues.Hrd) == FailedValues.Hrd)
                    {
                        atLeastOneFailed = true;
                    }

                    // Check previous fiber section attenuation.
                    if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                    {
                        if (linkElement.CultureDependent != null)
                        {
                            if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                            {
                                linkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadFailed;
                            }
                            else
                            {
                                linkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadPerformed;
                            }
                        }

                        // Failed values take precedence on OK values.
                        if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                        {
                            atLeastOneFailed = true;
                        }
                        else
                        {
                            // A validated attenuation that did not fail makes the link poor, as
                            // for single-direction elements.
                            atLeastOnePoor = true;
                        }
                    }

                    if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.Fail)
                    {
                        atLeastOneFailed = true;
                    }

                    if (linkLengthState == MeasureState.BadPerformed || linkLengthState == MeasureState.VeryBadPerformed)
                    {
                        atLeastOnePoor = true;
                    }

                    foreach (var subLinkElement in linkElement.SubLinkElements)
                    {
                        // As in the single-direction method, sub-elements raise only the failed
                        // flag, and neither they nor their parents get a deviation state.
                        linkLengthState = this.ValidateSubLinkElement(linkElement, subLinkElement, mostValuableInfo, ref hasBetterValue, out failedValues);
                        if (subLinkElement.CultureDependent != null)
                        {
                            subLinkElement.CultureDependent.MeasureState = linkLengthState & ~(MeasureState.Fail | MeasureState.Warning);
                        }

                        // Check previous fiber section attenuation.
                        if ((failedValues & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
                        {
                            if (subLinkElement.CultureDependent != null)
                            {
                                if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                                {
                                    subLinkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadFailed;
                                }
                                else
                                {
                                    subLinkElement.CultureDependent.PreviousFiberSectionState = MeasureState.VeryBadPerformed;
                                }
                            }

                            // Failed values take precedence on OK values.
                            if ((failedValues & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
                            {
                                atLeastOneFailed = true;
                            }
                        }

                        if (linkLengthState == MeasureState.BadFailed || linkLengthState == MeasureState.VeryBadFailed || linkLengthState == MeasureState.Fail)
                        {
                            atLeastOneFailed = true;
                        }
                    }
                }

                // Failed outranks poor, so any failure gives VeryBadFailed whatever the other
                // values are.
                if (atLeastOneFailed)
                {
                    returnedMeasureState = MeasureState.VeryBadFailed;
                }
                else
                {
                    if (atLeastOnePoor)
                    {
                        returnedMeasureState = MeasureState.VeryBadPerformed;
                    }
                }

                // hasBetterValue lifts a poor result to WellPerformed; a failed result stays
                // VeryBadFailed.
                if ((returnedMeasureState == MeasureState.VeryBadPerformed || returnedMeasureState == MeasureState.BadPerformed) && hasBetterValue)
                {
                    returnedMeasureState = MeasureState.WellPerformed;
                }
            }

            return returnedMeasureState;
        }

        /// <summary>
        /// Validates a dedicated link element.
        /// </summary>
        /// <param name="linkElement">The link element to validate.</param>
        /// <returns>The highest state: WellPerformed when there is no problem, BadPerformed when there is some issues and Failed when the measurement cannot be trusted.</returns>
        public MeasureState ValidateLinkElement(LinkElement linkElement)
        {
            // Only acquisitionRunning is tested here, not CompletionStatus, so a stopped but
            // incomplete measurement passes false.
            bool acquisitionRunning = false;
            // The element state is returned without the hasBetterValue lift that Validate applies,
            // so a poor state stays poor here.
            bool hasBetterValue = false;
            // A null MeasurementAB or MeasurementBA adds nothing here, as in Validate.
            if ((this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning) || (this.olmBidirectionalMeasurement != null && ((this.olmBidirectionalMeasurement.MeasurementAB != null && this.olmBidirectionalMeasurement.MeasurementAB.acquisitionRunning) || (this.olmBidirectionalMeasurement.MeasurementBA != null && this.olmBidirectionalMeasurement.MeasurementBA.acquisitionRunning))))
            {
                acquisitionRunning = true;
            }

            FailedValues failedValues;
            // Calls the overload Validate uses for each element. The olmMeasurement and
            // olmBidirectionalMeasurement fields are read from this instance, so a running
            // acquisition is seen only when one of them is set.
            MeasureState result = this.ValidateLinkElement(linkElement, acquisitionRunning, ref hasBetterValue, out failedValues);

            // A LossWithRisk bit forces WellPerformed, replacing any failed or poor state the
            // element check returned.
            if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk)
            {
                result = MeasureState.WellPerformed;
            }

            return result;
        }
    }
}
