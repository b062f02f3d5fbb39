/*
 * Checks measured loss and reflectance of fiber link elements and their sub-elements against the
 * OTDR thresholds held by otdrThresholdsValidator, and turns each check into a MeasureState. The
 * numeric public overloads find the element's physical event at the threshold wavelength, use its
 * status to format the value with OtdrFormatter, and hand the string to the string overloads.
 * Those overloads skip elements that are off the link, hidden, or behind a 2xN or CO splitter,
 * then dispatch on element type. A group's loss is checked against a budget built from its
 * sub-elements' thresholds, and a group's reflectance is the highest-priority state among its
 * sub-elements. Type-check results go through ElementState, and fail states become NotTested while
 * an acquisition runs or a pass is not allowed.
 */
using System;
using Newtonsoft.Json;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

#pragma warning disable CS0114,CS0108,CS0169,CS1591,CS1573,CS0105
namespace Ralsanex.Olm
{
    /// <summary>
    /// Thresholds validation class test loss and reflectance values against thresholds.
    /// </summary>
    public partial class ThresholdsValidator
    {
        /// <summary>
        /// Validates the loss string of a whole link element. An element without sub-elements is
        /// checked against the threshold for its type. For a group, each visible sub-element's
        /// threshold is collected into a GroupLossBudgetThreshold, and the loss is checked against
        /// that group's fail limit. The ref flags report to the caller when a splitter or an
        /// inapplicable sub-element threshold forbids a pass verdict. The early "return 0" exits
        /// return the enum's zero value and skip both ElementState and the passNotAllowed
        /// downgrade.
        /// </summary>
        internal MeasureState ValidateLoss(LinkElement linkElement, OlmPhysicalEvent physicalEvent, String loss, bool passNotAllowed, ref bool globalPassNotAllowed, ref bool thresholdNotApplicableForAtLeastOneSub)
        {
            // Reset on entry because it is a ref argument; if it were not cleared, a value left
            // over from the caller's previous element could leak into this result.
            thresholdNotApplicableForAtLeastOneSub = false;

            // NotTested is the result whenever one of the guards below rejects the element, and it
            // still passes through ElementState at the end.
            MeasureState ret = MeasureState.NotTested;
            // A bitwise flag test: the element must not carry NotOnLink. Other status flags may be
            // set alongside it without affecting this check.
            if (linkElement != null && (linkElement.Status & LinkElementStatus.NotOnLink) != LinkElementStatus.NotOnLink)
            {
                //Hidden include in measurement
                if ((hiddenSupported == false) || (hiddenSupported && linkElement.Hidden == false))
                {
                    // A threshold set must be loaded, and the element must not sit after a 2xN
                    // splitter or after a splitter fed from the CO. Otherwise no threshold is
                    // looked up and ret stays NotTested.
                    if (otdrThresholdsValidator.OtdrThreshold != null &&
                        IsElementAfterTwoByNSplitter(linkElement) == false &&
                        IsElementAfterSplitterFromCO(linkElement) == false)
                    {
                        // The loss error comes from the element, the threshold wavelength and the
                        // caller's physical event, which may be null. It is passed to the
                        // connector and splice checks and to the group check, but not to the other
                        // element types.
                        double lossError = GetLossError(linkElement, otdrThresholdsValidator.OtdrThreshold.Wavelength, physicalEvent);

                        // A zero count means a single element that is checked directly. Any
                        // sub-element switches to the group-budget path.
                        if (linkElement.SubLinkElements.Count == 0)
                        {
                            switch (linkElement.Type)
                            {
                                case LinkElementType.Connector:
                                    // The element status is converted to an event status so that
                                    // the connector check can select a status-specific threshold.
                                    ret = otdrThresholdsValidator.ValidateConnectorLoss(loss, linkElement.CustomElementName, lossError, ToEventStatus(linkElement.Status));
                                    break;
                                case LinkElementType.Splice:
                                // Macrobends are checked against the splice threshold.
                                case LinkElementType.Macrobend:
                                    ret = otdrThresholdsValidator.ValidateSpliceLoss(loss, linkElement.CustomElementName, lossError);
                                    break;
                                case LinkElementType.Splitter:
                                    // A ratio of 0 is treated as unknown. Any verdict on the link
                                    // is blocked and no verdict is given for this element.
                                    if (linkElement.SplitterRatio == 0) //not allowed
                                    {
                                        globalPassNotAllowed = true;
                                        return 0;
                                    }
                                    // Without the SpecifiedSplitterRatio flag, the global pass is
                                    // blocked only if an applicable splitter threshold exists for
                                    // the ratio. The element returns 0 in every case.
                                    if ((linkElement.Status & LinkElementStatus.SpecifiedSplitterRatio) != LinkElementStatus.SpecifiedSplitterRatio) //not allowed
                                    {
                                        SplitterThreshold splitter = otdrThresholdsValidator.OtdrThreshold.GetSplitter(linkElement.SplitterRatio, linkElement.TwoByNSplitter, linkElement.CustomElementName);
                                        if (splitter != null)
                                        {
                                            if (IsApplicable(splitter.Loss))
                                            {
                                                globalPassNotAllowed = true;
                                            }
                                        }
                                        return 0;
                                    }
                                    else
                                    {
                                        // Only a splitter whose ratio is specified and non-zero
                                        // reaches the actual splitter loss check.
                                        ret = otdrThresholdsValidator.ValidateSplitterLoss(loss, linkElement.SplitterRatio, linkElement.TwoByNSplitter, linkElement.CustomElementName);
                                    }
                                    break;
                                case LinkElementType.Switch:
                                    ret = otdrThresholdsValidator.ValidateSwitchLoss(loss);
                                    break;
                                case LinkElementType.Tam:
                                    ret = otdrThresholdsValidator.ValidateTamLoss(loss);
                                    break;
                                case LinkElementType.Coupler:
                                    ret = otdrThresholdsValidator.ValidateCouplerLoss(loss, linkElement.CustomElementName);
                                    break;
                                case LinkElementType.UnbalancedSplitter:
                                    // A pass-through leg and a tap leg of an unbalanced splitter
                                    // have separate thresholds, chosen by
                                    // UnbalancedSplitterPassThru.
                                    if (linkElement.UnbalancedSplitterPassThru)
                                    {
                                        ret = otdrThresholdsValidator.ValidateUnbalancedSplitterThruLoss(loss, linkElement.Ratio, linkElement.SplitterRatio, linkElement.Tag, linkElement.CustomElementName);
                                    }
                                    else
                                    {
                                        ret = otdrThresholdsValidator.ValidateUnbalancedSplitterTapLoss(loss, linkElement.Ratio, linkElement.SplitterRatio, linkElement.Tag, linkElement.CustomElementName);
                                    }
                                    break;
                                default:
                                    // Element types with no loss threshold return 0 at once.
                                    return 0;
                            }
                        }
                        else
                        {
                            // Holds the last applicable threshold found among the sub-elements.
                            // This is the object that is temporarily rewritten later to carry the
                            // group's fail limit.
                            ThresholdValue thresholdValue = null;
                            // Set when a sub-element splitter has a zero or unspecified ratio. The
                            // group is then blocked after the loop, not at once.
                            bool pna = false;

                            // Cleared again here, so that the group path always starts from false
                            // no matter what happened above.
                            thresholdNotApplicableForAtLeastOneSub = false;
                            // Once a 2xN splitter sub-element has been processed, the next visible
                            // sub-element ends the whole group with 0. A 2xN splitter is accepted
                            // only as the last visible sub-element.
                            bool foundTwoByN = false;
                            // The group is given the measurement, the wavelength and the loss
                            // budget before any element is added. AddElementToGroup then
                            // accumulates each sub-element's threshold into FailThresholdLoss.
                            GroupLossBudgetThreshold group = new GroupLossBudgetThreshold();
                            group.OlmMeasurement = olmMeasurement;
                            group.Wavelength = otdrThresholdsValidator.OtdrThreshold.Wavelength;
                            group.LossBudget = olmThresholds.LossBudget;
                            foreach (SubLinkElement sub in linkElement.SubLinkElements)
                            {
                                //Hidden include in measurement
                                if (hiddenSupported && sub.Hidden) continue;


                                // Reached only for a visible sub-element that follows a 2xN
                                // splitter; hidden sub-elements were skipped above and do not
                                // trigger it.
                                if (foundTwoByN)
                                {
                                    return 0;
                                }

                                if (sub.Type == LinkElementType.Connector)
                                {
                                    // Connector sub-elements use the same name and status lookup
                                    // as single connectors. An inapplicable threshold marks the
                                    // group instead of aborting the loop.
                                    ThresholdValue thv = otdrThresholdsValidator.OtdrThreshold.GetConnectorLoss(sub.CustomElementName, ToEventStatus(sub.Status));
                                    if (IsApplicable(thv))
                                    {
                                        thresholdValue = thv;
                                        group.AddElementToGroup(sub, thv);
                                    }
                                    else thresholdNotApplicableForAtLeastOneSub = true;


                                }
                                else if (sub.Type == LinkElementType.Splice || sub.Type == LinkElementType.Macrobend)
                                {
                                    // Splices and macrobends both use the splice threshold, looked
                                    // up by custom name.
                                    ThresholdValue thv = otdrThresholdsValidator.OtdrThreshold.GetSpliceLoss(sub.CustomElementName);
                                    if (IsApplicable(thv))
                                    {
                                        thresholdValue = thv;
                                        // A macrobend's threshold still counts as found and can
                                        // become thresholdValue, but it adds nothing to the group
                                        // budget. In a splice-plus-macrobend group, only the
                                        // splice adds to FailThresholdLoss.
                                        if (sub.Type != LinkElementType.Macrobend)
                                        {
                                            group.AddElementToGroup(sub, thv);
                                        }
                                    }
                                    else thresholdNotApplicableForAtLeastOneSub = true;


                                }
                                else if (sub.Type == LinkElementType.Splitter)
                                {
                                    // Unlike the single-element path, a zero ratio does not return
                                    // here. The loop goes on, so a later unsupported type can
                                    // still decide the result.
                                    if (sub.SplitterRatio == 0) //not allowed
                                    {
                                        globalPassNotAllowed = true;
                                        pna = true;
                                    }

                                    // Only a splitter with a specified ratio contributes its loss
                                    // threshold. A missing or inapplicable threshold marks the
                                    // group as not fully covered.
                                    if ((sub.Status & LinkElementStatus.SpecifiedSplitterRatio) == LinkElementStatus.SpecifiedSplitterRatio)
                                    {
                                        SplitterThreshold splitter = otdrThresholdsValidator.OtdrThreshold.GetSplitter(sub.SplitterRatio, sub.TwoByNSplitter, sub.CustomElementName);
                                        if (splitter != null)
                                        {
                                            if (IsApplicable(splitter.Loss))
                                            {
                                                thresholdValue = splitter.Loss;
                                                group.AddElementToGroup(sub, splitter.Loss);
                                            }
                                            else
                                            {
                                                thresholdNotApplicableForAtLeastOneSub = true;
                                            }
                                        }
                                        else
                                        {
                                            thresholdNotApplicableForAtLeastOneSub = true;
                                        }
                                    }
                                    else //not allowed
                                    {
                                        // An unspecified ratio adds nothing to the budget and
                                        // blocks the group's verdict after the loop.
                                        pna = true;
                                    }
                                    // The 2xN flag is set after the splitter itself is processed,
                                    // so the splitter's own threshold is still part of the group.
                                    if (sub.TwoByNSplitter)
                                    {
                                        foundTwoByN = true;
                                    }

                                }
                                else if (sub.Type == LinkElementType.Switch)
                                {
                                    // If the switch threshold is not applicable, the generic
                                    // connector loss is tried instead, with an empty name and
                                    // status 0. The sub-element counts as uncovered only if that
                                    // fails too.
                                    ThresholdValue thv = otdrThresholdsValidator.OtdrThreshold.GetSwitchLoss();
                                    if (IsApplicable(thv))
                                    {
                                        thresholdValue = thv;
                                        group.AddElementToGroup(sub, thv);
                                    }
                                    else
                                    {
                                        ThresholdValue trw = otdrThresholdsValidator.OtdrThreshold.GetConnectorLoss(String.Empty, 0);
                                        if (IsApplicable(trw))
                                        {
                                            thresholdValue = trw;
                                            group.AddElementToGroup(sub, trw);
                                        }
                                        else
                                        {
                                            thresholdNotApplicableForAtLeastOneSub = true;
                                        }
                                    }
                                }
                                else if (sub.Type == LinkElementType.Tam)
                                {
                                    // TAM sub-elements use the same fallback order as switches:
                                    // the TAM threshold first, then the generic connector loss.
                                    ThresholdValue thv = otdrThresholdsValidator.OtdrThreshold.GetTamLoss();
                                    if (IsApplicable(thv))
                                    {
                                        thresholdValue = thv;
                                        group.AddElementToGroup(sub, thv);
                                    }
                                    else
                                    {
                                        ThresholdValue trw = otdrThresholdsValidator.OtdrThreshold.GetConnectorLoss(String.Empty, 0);
                                        if (IsApplicable(trw))
                                        {
                                            thresholdValue = trw;
                                            group.AddElementToGroup(sub, trw);
                                        }
                                        else
                                        {
                                            thresholdNotApplicableForAtLeastOneSub = true;
                                        }
                                    }
                                }
                                else if (sub.Type == LinkElementType.Coupler)
                                {
                                    ThresholdValue thv = otdrThresholdsValidator.OtdrThreshold.GetCouplerLoss(sub.CustomElementName);
                                    if (IsApplicable(thv))
                                    {
                                        thresholdValue = thv;
                                        group.AddElementToGroup(sub, thv);
                                    }
                                    else thresholdNotApplicableForAtLeastOneSub = true;
                                }
                                else if (sub.Type == LinkElementType.UnbalancedSplitter)
                                {
                                    // The unbalanced splitter threshold is found by ratio,
                                    // splitter ratio, tag and name. UnbalancedSplitterPassThru
                                    // chooses between its thru and tap loss.
                                    UnbalancedSplitterThreshold splitter = otdrThresholdsValidator.OtdrThreshold.GetUnbalancedSplitter(sub.Ratio, sub.SplitterRatio, sub.Tag, sub.CustomElementName);
                                    if (splitter != null)
                                    {
                                        ThresholdValue thv;
                                        if (sub.UnbalancedSplitterPassThru)
                                        {
                                            thv = splitter.ThruLoss;
                                        }
                                        else
                                        {
                                            thv = splitter.TapLoss;
                                        }
                                        if (IsApplicable(thv))
                                        {
                                            thresholdValue = thv;
                                            group.AddElementToGroup(sub, thv);
                                        }
                                        else
                                        {
                                            thresholdNotApplicableForAtLeastOneSub = true;
                                        }
                                    }
                                    else
                                    {
                                        thresholdNotApplicableForAtLeastOneSub = true;
                                    }
                                }
                                else
                                {
                                    // A sub-element type with no loss threshold aborts the whole
                                    // group with 0, discarding everything accumulated so far.
                                    return 0;
                                }
                            }

                            // No applicable threshold was found, for example because every
                            // sub-element was hidden. The result is 0, and globalPassNotAllowed is
                            // not raised on this path.
                            if (thresholdValue == null)
                            {
                                return 0;
                            }
                            else if (pna || thresholdNotApplicableForAtLeastOneSub)
                            {
                                // A single blocked sub-element is enough. For example, a group of
                                // a connector, a splice and a splitter with an unspecified ratio
                                // gets no verdict, and the whole link is barred from passing.
                                globalPassNotAllowed = true;
                                return 0;
                            }
                            else
                            {
                                // The group is validated through the connector check. The last
                                // found threshold is installed as ConnectorLoss, and its Fail
                                // limit is replaced with the group total. The three values saved
                                // here are exactly those that get mutated.
                                ThresholdValue previousConnectorLoss = otdrThresholdsValidator.OtdrThreshold.ConnectorLoss;
                                double previousFail = thresholdValue.Fail;
                                bool previousApplicable = thresholdValue.Applicable;
                                try
                                {
                                    // Forced to applicable so that the connector check evaluates
                                    // it, even when the borrowed threshold came from a sub-element
                                    // type whose flag differs.
                                    thresholdValue.Applicable = true;
                                    otdrThresholdsValidator.OtdrThreshold.ConnectorLoss = thresholdValue;
                                    // For example, if the connector and splice budgets in the
                                    // group add up to a FailThresholdLoss of 1.1, the measured
                                    // group loss is compared against 1.1 instead of the borrowed
                                    // element's own limit.
                                    thresholdValue.Fail = group.FailThresholdLoss;
                                    // Called with no custom name and no event status, while
                                    // ConnectorLoss holds the group threshold.
                                    ret = otdrThresholdsValidator.ValidateConnectorLoss(loss, String.Empty, lossError);
                                }
                                finally
                                {
                                    // Restored in finally so that the shared threshold objects are
                                    // not left altered when validation throws. Otherwise later
                                    // connector checks would see the group's limit.
                                    thresholdValue.Fail = previousFail;
                                    thresholdValue.Applicable = previousApplicable;
                                    otdrThresholdsValidator.OtdrThreshold.ConnectorLoss = previousConnectorLoss;
                                }
                            }
                        }
                    }
                }
            }

            // ElementState post-processes the raw verdict. This applies to every path that did not
            // return early, including the NotTested default.
            ret = ElementState(ret);
            // While a pass is not allowed, failures are hidden as NotTested. Passes are kept
            // unchanged.
            if ((ret == MeasureState.Fail || ret == MeasureState.MarginalFail) && passNotAllowed)
            {
                ret = MeasureState.NotTested;
            }

            return ret;
        }

        /// <summary>
        /// Performs validation of the specified loss value against the validator thresholds.
        /// </summary>
        /// <param name="linkElement">Fiber plant link element</param>
        /// <param name="subLinkElement">Fiber plant link element of linkElement sublinkelement otherwise null</param>
        /// <param name="loss">The loss value to validate</param>
        /// <returns>The loss value validation status</returns>
        public MeasureState ValidateLoss(LinkElement linkElement, SubLinkElement subLinkElement, double loss)
        {
            // Status 0 is used when there is no sub-element, no threshold set or no matching
            // physical event.
            EventStatus eventStatus = 0;
            if (subLinkElement != null && otdrThresholdsValidator.OtdrThreshold != null)
            {
                // The event status found at the threshold wavelength lets the formatter mark the
                // formatted loss string the same way the event is marked.
                OlmPhysicalEvent uo = subLinkElement.PhysicalEvents.FindByWavelength(otdrThresholdsValidator.OtdrThreshold.Wavelength);
                if (uo != null && uo.PhysicalEvent != null)
                {
                    eventStatus = uo.PhysicalEvent.Status;
                }
            }
            // Delegates to the public string overload, which supplies its own passNotAllowed value
            // and discards the ref flags.
            return ValidateLoss(linkElement, subLinkElement, OtdrFormatter.FormatLoss(loss, eventStatus, false));
        }

        /// <summary>
        /// Unlike the public numeric overload, this one keeps the physical event it found and
        /// passes it on, so the loss error can use it. The ref flags go back to the caller.
        /// </summary>
        internal MeasureState ValidateLoss(LinkElement linkElement, SubLinkElement subLinkElement, double loss, bool passNotAllowed, ref bool globalPassNotAllowed, ref bool thresholdApplicable)
        {
            EventStatus eventStatus = 0;
            OlmPhysicalEvent uo = null;
            if (subLinkElement != null && otdrThresholdsValidator.OtdrThreshold != null)
            {
                uo = subLinkElement.PhysicalEvents.FindByWavelength(otdrThresholdsValidator.OtdrThreshold.Wavelength);
                if (uo != null && uo.PhysicalEvent != null)
                {
                    eventStatus = uo.PhysicalEvent.Status;
                }
            }
            return ValidateLoss(linkElement, subLinkElement, uo, OtdrFormatter.FormatLoss(loss, eventStatus, false), passNotAllowed, ref globalPassNotAllowed, ref thresholdApplicable);
        }
        /// <summary>
        /// Performs validation of the specified loss value against the validator thresholds.
        /// </summary>
        /// <param name="linkElement">Fiber plant link element</param>
        /// <param name="subLinkElement">Fiber plant link element of linkElement sublinkelement otherwise null</param>
        /// <param name="loss">The loss value to validate in string format, the unit must be dB - be formatted with the OTDR formatter</param>
        /// <returns>The loss value validation status</returns>
        public MeasureState ValidateLoss(LinkElement linkElement, SubLinkElement subLinkElement, String loss)
        {
            // A running acquisition forbids pass and fail verdicts on this path, so fails come
            // back as NotTested.
            bool passNotAllowed = false;
            if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
            {
                passNotAllowed = true;
            }
            bool globalPassNotAllowed = false;
            bool thresholdApplicable = false;
            // No physical event is passed, so the loss error is computed without one.
            MeasureState ms = ValidateLoss(linkElement, subLinkElement, null, loss, passNotAllowed, ref globalPassNotAllowed, ref thresholdApplicable);
            // This is a bitwise test, so any state carrying the NotApplicable bit is reported to
            // public callers as NotTested.
            if ((ms & MeasureState.NotApplicable) == MeasureState.NotApplicable) //include NA case
            {
                ms = MeasureState.NotTested;
            }
            return ms;
        }

        /// <summary>
        /// Validates one sub-element's loss string. thresholdApplicable reports whether the
        /// threshold for the sub-element's type applies, and it is set before each type's check
        /// runs. Elements not on the link leave both ref flags untouched and go straight to
        /// post-processing.
        /// </summary>
        internal MeasureState ValidateLoss(LinkElement linkElement, SubLinkElement subLinkElement, OlmPhysicalEvent physicalEvent, String loss, bool passNotAllowed, ref bool globalPassNotAllowed, ref bool thresholdApplicable)
        {
            MeasureState measure = MeasureState.NotTested;

            //Element on the optical link and not between a 2*N sole source splitter and its respective N outputs
            if (linkElement != null && subLinkElement != null &&
                IsSubElementNotOnLink(linkElement, subLinkElement) == false &&
                otdrThresholdsValidator.OtdrThreshold != null &&
                IsElementAfterTwoByNSplitter(subLinkElement) == false &&
                IsElementAfterSplitterFromCO(subLinkElement) == false)
            {
                // Uses the sub-element's own error and the supplied physical event.
                double lossError = GetLossError(subLinkElement, otdrThresholdsValidator.OtdrThreshold.Wavelength, physicalEvent);
                switch (subLinkElement.Type)
                {
                    case LinkElementType.Connector:
                        thresholdApplicable = IsApplicable(otdrThresholdsValidator.OtdrThreshold.GetConnectorLoss(subLinkElement.CustomElementName, ToEventStatus(subLinkElement.Status)));
                        measure = otdrThresholdsValidator.ValidateConnectorLoss(loss, subLinkElement.CustomElementName, lossError, ToEventStatus(subLinkElement.Status));
                        break;
                    case LinkElementType.Splice:
                    case LinkElementType.Macrobend:
                        thresholdApplicable = IsApplicable(otdrThresholdsValidator.OtdrThreshold.GetSpliceLoss(subLinkElement.CustomElementName));
                        measure = otdrThresholdsValidator.ValidateSpliceLoss(loss, subLinkElement.CustomElementName, lossError);
                        break;
                    case LinkElementType.Splitter:
                        // The splitter threshold is looked up before the ratio checks, so the
                        // unspecified-ratio branch can test whether that threshold applies.
                        SplitterThreshold splitter = otdrThresholdsValidator.OtdrThreshold.GetSplitter(subLinkElement.SplitterRatio, subLinkElement.TwoByNSplitter, subLinkElement.CustomElementName);
                        // A zero ratio returns NotTested directly and skips ElementState and the
                        // group-pass check below.
                        if (subLinkElement.SplitterRatio == 0) //not allowed
                        {
                            globalPassNotAllowed = true;
                            return MeasureState.NotTested;
                        }
                        if ((subLinkElement.Status & LinkElementStatus.SpecifiedSplitterRatio) != LinkElementStatus.SpecifiedSplitterRatio) //not allowed
                        {
                            // Only an applicable threshold raises the global flag. Without one,
                            // thresholdApplicable keeps its incoming value and the element is
                            // silently NotTested.
                            if (splitter != null && IsApplicable(splitter.Loss))
                            {
                                thresholdApplicable = IsApplicable(splitter.Loss);
                                globalPassNotAllowed = true;
                            }
                            return MeasureState.NotTested;
                        }
                        else
                        {
                            // With no splitter threshold for this ratio, thresholdApplicable is
                            // left as the caller passed it, but the loss check still runs.
                            if (splitter != null)
                            {
                                thresholdApplicable = IsApplicable(splitter.Loss);
                            }
                            measure = otdrThresholdsValidator.ValidateSplitterLoss(loss, subLinkElement.SplitterRatio, subLinkElement.TwoByNSplitter, subLinkElement.CustomElementName);
                        }
                        break;
                    case LinkElementType.Switch:
                        thresholdApplicable = IsApplicable(otdrThresholdsValidator.OtdrThreshold.GetSwitchLoss());
                        measure = otdrThresholdsValidator.ValidateSwitchLoss(loss);
                        break;
                    case LinkElementType.Tam:
                        thresholdApplicable = IsApplicable(otdrThresholdsValidator.OtdrThreshold.GetTamLoss());
                        measure = otdrThresholdsValidator.ValidateTamLoss(loss);
                        break;
                    case LinkElementType.Coupler:
                        thresholdApplicable = IsApplicable(otdrThresholdsValidator.OtdrThreshold.GetCouplerLoss(subLinkElement.CustomElementName));
                        measure = otdrThresholdsValidator.ValidateCouplerLoss(loss, subLinkElement.CustomElementName);
                        break;
                    case LinkElementType.UnbalancedSplitter:
                        UnbalancedSplitterThreshold unbalDesc = otdrThresholdsValidator.OtdrThreshold.GetUnbalancedSplitter(subLinkElement.Ratio, subLinkElement.SplitterRatio, subLinkElement.Tag, subLinkElement.CustomElementName);
                        // No unbalanced splitter threshold leaves measure as NotTested and
                        // thresholdApplicable unchanged.
                        if (unbalDesc != null)
                        {
                            if (subLinkElement.UnbalancedSplitterPassThru)
                            {
                                thresholdApplicable = IsApplicable(unbalDesc.ThruLoss);
                                measure = otdrThresholdsValidator.ValidateUnbalancedSplitterThruLoss(loss, subLinkElement.Ratio, subLinkElement.SplitterRatio, subLinkElement.Tag, subLinkElement.CustomElementName);
                            }
                            else
                            {
                                thresholdApplicable = IsApplicable(unbalDesc.TapLoss);
                                measure = otdrThresholdsValidator.ValidateUnbalancedSplitterTapLoss(loss, subLinkElement.Ratio, subLinkElement.SplitterRatio, subLinkElement.Tag, subLinkElement.CustomElementName);
                            }
                        }
                        break;
                    default:
                        // Types without a loss threshold return NotTested before post-processing.
                        return MeasureState.NotTested;
                }
            }
            // ElementState and the passNotAllowed downgrade apply the same way as in the
            // link-element overload.
            measure = ElementState(measure);
            if ((measure == MeasureState.Fail || measure == MeasureState.MarginalFail) && passNotAllowed)
            {
                measure = MeasureState.NotTested;
            }
            // A passing sub-element in a group for which IsGroupWithSubAddedByUser holds is
            // reported as NotTested. Its fails are still reported.
            if (measure == MeasureState.MarginalPass || measure == MeasureState.Pass)
            {
                if (subLinkElement != null && IsGroupWithSubAddedByUser(linkElement))
                {
                    measure = MeasureState.NotTested;
                }
            }
            return measure;
        }

        /// <summary>
        /// Performs validation of the specified reflectance value against the validator threshold.
        /// </summary>
        /// <param name="linkElement">Fiber plant link element</param>
        /// <param name="reflectance">The reflectance value to validate</param>
        /// <param name="underEstimated">Specifies if the measured value is underestimated</param>
        /// <returns>The reflectance value validation status</returns>
        public MeasureState ValidateReflectance(LinkElement linkElement, double reflectance, bool underEstimated)
        {
            // When the value is flagged as underestimated, that flag replaces any status read from
            // the physical event.
            Otdr.EventStatus eventStatus = underEstimated ? Otdr.EventStatus.UnderEstimatedLoss : 0;
            if (underEstimated == false && linkElement != null && otdrThresholdsValidator.OtdrThreshold != null)
            {
                OlmPhysicalEvent uo = linkElement.PhysicalEvents.FindByWavelength(otdrThresholdsValidator.OtdrThreshold.Wavelength);
                if (uo != null && uo.PhysicalEvent != null)
                {
                    eventStatus = uo.PhysicalEvent.Status;
                }
            }
            // The formatted string goes to the string overload, which applies the link and group
            // rules.
            return ValidateReflectance(linkElement, OtdrFormatter.FormatReflectance(reflectance, eventStatus, false));
        }

        /// <summary>
        /// Performs validation of the specified reflectance value against the validator threshold.
        /// </summary>
        /// <param name="linkElement">Fiber plant link element</param>
        /// <param name="reflectance">The reflectance value to validate in string format, the unit must be dB - be formatted with the OTDR formatter</param>
        /// <returns>The reflectance value validation status</returns>
        public MeasureState ValidateReflectance(LinkElement linkElement, String reflectance)
        {
            MeasureState measure = MeasureState.NotTested;

            // A null element or an empty string yields NotTested without consulting any threshold.
            if (linkElement == null) return measure;
            if (reflectance == "") return measure;

            // Elements off the link, or hidden while hidden elements are supported, are never
            // checked.
            if ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink ||
                    //Hidden in measurement
                    (hiddenSupported && linkElement.Hidden)
                )
            {
                return measure;
            }

            // Elements past a 2xN splitter or past a splitter fed from the CO are not checked
            // either.
            if (IsElementAfterTwoByNSplitter(linkElement) ||
                IsElementAfterSplitterFromCO(linkElement)) //Element does not exist on optical link
            {
                return measure;
            }

            // For a group, the reflectance argument is ignored. Each sub-element's own event
            // reflectance at the threshold wavelength is checked instead.
            if (linkElement.IsGroup())
            {
                // Stays NaN until a sub-element with a physical event is found, and is overwritten
                // for each one.
                double reflectanceValue = double.NaN;
                MeasureState m;
                foreach (SubLinkElement sub in linkElement.SubLinkElements)
                {
                    //Hidden in measurement
                    if (sub == null || (sub.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink ||
                        (hiddenSupported && sub.Hidden)
                        )
                    {
                        continue;
                    }


                    // Sub-elements without events, or without an event at this wavelength, add
                    // nothing to the group result.
                    if (sub.PhysicalEvents != null && otdrThresholdsValidator.OtdrThreshold != null)
                    {
                        OlmPhysicalEvent uo = sub.PhysicalEvents.FindByWavelength(otdrThresholdsValidator.OtdrThreshold.Wavelength);
                        if (uo != null && uo.PhysicalEvent != null)
                        {
                            reflectanceValue = uo.PhysicalEvent.Reflectance;
                            // Formatted without an event status, unlike the single-element
                            // overloads.
                            m = checkReflectance(sub, OtdrFormatter.FormatReflectance(reflectanceValue, false));
                            // The states are merged with CheckStatusPriority, starting from
                            // NotTested. A group with no qualifying sub-element therefore stays
                            // NotTested.
                            measure = CheckStatusPriority(m, measure);

                        }
                    }
                }
                return measure;
            }
            // A non-group element checks the string it was given, after the same visibility and
            // splitter filters.
            return checkReflectance(linkElement, reflectance);

        }

        /// <summary>
        /// Shared by element and sub-element checks through BaseLinkElement. Splitters, couplers
        /// and unbalanced splitters have dedicated reflectance thresholds. Every other type uses
        /// the generic one, with its status converted to an event status.
        /// </summary>
        internal MeasureState checkReflectance(BaseLinkElement linkElement, String reflectance)
        {

            MeasureState measure = MeasureState.NotTested;
            switch (linkElement.Type)
            {
                case LinkElementType.Splitter:
                    measure = otdrThresholdsValidator.ValidateSplitterReflectance(reflectance, linkElement.CustomElementName);
                    break;
                case LinkElementType.Coupler:
                    measure = otdrThresholdsValidator.ValidateCouplerReflectance(reflectance, linkElement.CustomElementName);
                    break;
                case LinkElementType.UnbalancedSplitter:
                    measure = otdrThresholdsValidator.ValidateUnbalancedSplitterReflectance(reflectance, linkElement.CustomElementName);
                    break;
                default:
                    measure = otdrThresholdsValidator.ValidateReflectance(reflectance, linkElement.CustomElementName, ToEventStatus(linkElement.Status));
                    break;
            }
            // After ElementState, a fail is hidden as NotTested while an acquisition runs,
            // matching the loss rules.
            measure = ElementState(measure);
            if (measure == MeasureState.Fail || measure == MeasureState.MarginalFail)
            {
                if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
                {
                    measure = MeasureState.NotTested;
                }
            }
            return measure;
        }

        /// <summary>
        /// Performs validation of the specified reflectance value against the validator threshold.
        /// </summary>
        /// <param name="linkElement">Fiber plant link element</param>
        /// <param name="subLinkElement">Fiber plant link element of linkElement sublinkelement otherwise null</param>
        /// <param name="reflectance">The reflectance value to validate</param>
        /// <param name="underEstimated">Specifies if the measured value is underestimated</param>
        /// <returns>The reflectance value validation status</returns>
        public MeasureState ValidateReflectance(LinkElement linkElement, SubLinkElement subLinkElement, double reflectance, bool underEstimated)
        {
            // Underestimation takes precedence over the sub-element's event status, as in the
            // element overload.
            Otdr.EventStatus eventStatus = underEstimated ? Otdr.EventStatus.UnderEstimatedLoss : 0;
            if (underEstimated == false && subLinkElement != null && otdrThresholdsValidator.OtdrThreshold != null)
            {
                OlmPhysicalEvent uo = subLinkElement.PhysicalEvents.FindByWavelength(otdrThresholdsValidator.OtdrThreshold.Wavelength);
                if (uo != null && uo.PhysicalEvent != null)
                {
                    eventStatus = uo.PhysicalEvent.Status;
                }
            }
            // The sub-element's filters and type dispatch are applied by the string overload.
            return ValidateReflectance(linkElement, subLinkElement, OtdrFormatter.FormatReflectance(reflectance, eventStatus, false));
        }

        /// <summary>
        /// Performs validation of the specified reflectance value against the validator threshold.
        /// </summary>
        /// <param name="linkElement">Fiber plant link element</param>
        /// <param name="subLinkElement">Fiber plant link element of linkElement sublinkelement otherwise null</param>
        /// <param name="reflectance">The reflectance value to validate in string format, the unit must be dB - be formatted with the OTDR formatter</param>
        /// <returns>The reflectance value validation status</returns>
        public MeasureState ValidateReflectance(LinkElement linkElement, SubLinkElement subLinkElement, String reflectance)
        {
            // Both the parent and the sub-element are required, since the on-link test needs the
            // pair.
            if (linkElement == null || subLinkElement == null) return MeasureState.NotTested;

            // The sub-element must be on the link as judged together with its parent.
            if (IsSubElementNotOnLink(linkElement, subLinkElement)) return MeasureState.NotTested;

            // Sub-elements behind a 2xN splitter or a splitter fed from the CO are not checked.
            if (IsElementAfterTwoByNSplitter(subLinkElement) ||
                IsElementAfterSplitterFromCO(subLinkElement)) //Element does not exist on optical link
            {
                return MeasureState.NotTested;
            }

            MeasureState measure;
            // Same dispatch as checkReflectance, applied to the sub-element's type, name and
            // status.
            switch (subLinkElement.Type)
            {
                case LinkElementType.Splitter:
                    measure = otdrThresholdsValidator.ValidateSplitterReflectance(reflectance, subLinkElement.CustomElementName);
                    break;
                case LinkElementType.Coupler:
                    measure = otdrThresholdsValidator.ValidateCouplerReflectance(reflectance, subLinkElement.CustomElementName);
                    break;
                case LinkElementType.UnbalancedSplitter:
                    measure = otdrThresholdsValidator.ValidateUnbalancedSplitterReflectance(reflectance, subLinkElement.CustomElementName);
                    break;
                default:
                    measure = otdrThresholdsValidator.ValidateReflectance(reflectance, subLinkElement.CustomElementName, ToEventStatus(subLinkElement.Status));
                    break;
            }
            // A running acquisition turns a fail or marginal fail into NotTested.
            measure = ElementState(measure);
            if (measure == MeasureState.Fail || measure == MeasureState.MarginalFail)
            {
                if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
                {
                    measure = MeasureState.NotTested;
                }
            }
            return measure;
        }

        /// <summary>
        /// Performs validation of the specified OLM measure with its thresholds
        /// </summary>
        /// <param name="measure">The OLM measure to validate</param>
        /// <returns>The OLM measure validation status</returns>
        public static MeasureState Validate(Ralsanex.Kernos.Optical.Measure measure)
        {
            // A measure that is neither kind of OLM measurement stays NotTested, and PassFailState
            // passes it through unchanged.
            MeasureState state = MeasureState.NotTested;
            OlmMeasurement olmMeasure = measure as OlmMeasurement;
            if (olmMeasure != null)
            {
                // A new validator is built from the measurement's own thresholds, and the whole
                // measurement is then validated.
                ThresholdsValidator th = new ThresholdsValidator(olmMeasure.Thresholds, Double.NaN, olmMeasure, true);
                state = th.Validate(olmMeasure);//done to check loss thresholds
            }
            else
            {
                // Bidirectional measurements are tried only when the single-direction cast fails.
                OlmBidirectionalMeasurement olmBidirectionalMeasure = measure as OlmBidirectionalMeasurement;
                if (olmBidirectionalMeasure != null)
                {
                    ThresholdsValidator th = new ThresholdsValidator(olmBidirectionalMeasure.Thresholds, Double.NaN, olmBidirectionalMeasure, true);
                    state = th.Validate(olmBidirectionalMeasure);//done to check loss thresholds
                }
            }
            return PassFailState(state);
        }

        /// <summary>
        /// Performs validation of optical link against thresholds values
        /// </summary>
        /// <returns>The optical link validation status</returns>
        public MeasureState Validate()
        {
            // Uses whichever measurement this validator holds, checking the single-direction one
            // first. With neither set, the result is NotTested.
            if (olmMeasurement != null)
            {
                return PassFailState(Validate(olmMeasurement));
            }
            else if (olmBidirectionalMeasurement != null)
            {
                return PassFailState(Validate(olmBidirectionalMeasurement));
            }
            return MeasureState.NotTested;
        }

        /// <summary>
        /// A measurement's verdict as the link's and each standard's status read it: failed (VeryBadFailed) is Fail,
        /// well performed is Pass.
        /// </summary>
        private static MeasureState PassFailState(MeasureState measureState)
        {
            // Only VeryBadFailed and WellPerformed are mapped. Any other state, such as
            // MarginalFail or NotTested, is returned as it is.
            return measureState == MeasureState.VeryBadFailed ? MeasureState.Fail : measureState == MeasureState.WellPerformed ? MeasureState.Pass : measureState;
        }



    }
}
