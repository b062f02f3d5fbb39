/*
 * Derives a verdict for link elements and their sub-elements. For each wavelength's physical event
 * it checks the loss, the reflectance and the attenuation of the fiber before it, using a
 * validator that GetValidator returns for that wavelength, and then checks Hrd results. Each check
 * writes its own state onto the event's CultureDependent data when that exists. It also ORs
 * failure bits into a FailedValues mask that the caller receives. Fail-level results raise an
 * error flag and warnings raise a warning flag; these collapse into Fail, Warning or NoResult, and
 * a passNotAllowed flag turns a Warning into NoResult. The public wrappers set that flag while an
 * acquisition is still running, and hiddenSupported decides whether hidden elements are skipped.
 */
namespace Ralsanex.Olm
{
    using System;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;

    /// <summary>
    /// Validator class for OLM thresholds.
    /// </summary>
    public partial class ThresholdsValidator
    {
        /// <summary>
        /// Debug method for performance. Gets validation state for the specified Link Element.
        /// </summary>
        /// <param name="linkElement">Link Element to validate.</param>
        /// <param name="passNotAllowed">Indicates if pass state is allowed or not.</param>
        /// <param name="globalPassNotAllowed">Indicates a link element whose status is greater than pass.</param>
        /// <param name="failedValues">Failed values flags.</param>
        /// <returns>Validation state of the LinkElement.</returns>
        internal MeasureState ValidateLinkElement(LinkElement linkElement, bool passNotAllowed, ref bool globalPassNotAllowed, out FailedValues failedValues)
        {
            // itemState is built only at the end from errorState and failState, so this method
            // returns only NoResult, Warning or Fail.
            MeasureState itemState;
            bool hasMeasuredEvents;
            // failState collects Warning and WarningRisk results from the loss, reflectance and
            // Hrd checks and later yields Warning; errorState collects fail-level results and
            // yields Fail.
            bool failState;
            bool errorState;
            MultiLinkElement multiLinkElement;

            // The out mask is assigned before the early returns, so a null or skipped element
            // reports no failed values and leaves both pass flags untouched.
            failedValues = FailedValues.None;
            if (linkElement == null)
            {
                return MeasureState.NoResult;
            }
            // When hiddenSupported is on, a hidden element is not rated at all.
            if (this.hiddenSupported && linkElement.Hidden)
            {
                return MeasureState.NoResult;
            }

            // hasMeasuredEventsOnLink gates only the loss and reflectance checks; attenuation and
            // Hrd are still rated when it is false. addedByUser switches reflectance to the
            // per-sub-element path.
            bool hasMeasuredEventsOnLink = true;
            bool addedByUser = false;

            // A NotOnLink element is rated only when it is the link end and owns sub-elements,
            // none of which was added by the user as a tag. Every other NotOnLink element skips
            // loss and reflectance.
            if ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink)
            {
                bool isAddedByUserAsATag = false;
                // Scans the sub-elements from last to first and stops at the first one added as a
                // tag; the direction changes only how soon the loop ends, not the result.
                for (int i = linkElement.SubLinkElements.Count; i > 0 && !isAddedByUserAsATag; i--)
                {
                    BaseLinkElement subElement = linkElement.SubLinkElements[i - 1];
                    if (OlmMeasurement.IsAddedByUserAsATag(subElement))
                    {
                        isAddedByUserAsATag = true;
                    }
                }

                // For an accepted NotOnLink link end, a Warning verdict is withheld through
                // passNotAllowed, and its reflectance is later taken from its sub-elements.
                if (!isAddedByUserAsATag && linkElement.SubLinkElements.Count > 0 && (linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    passNotAllowed = true;
                    addedByUser = true;
                }
                else
                {
                    hasMeasuredEventsOnLink = false;
                }
            }

            failState = false;
            errorState = false;

            if (hasMeasuredEventsOnLink)
            {
                // An Unexpected type on the element or on any of its sub-elements fails the
                // element whatever the measured values are.
                if (linkElement.Type == LinkElementType.Unexpected)
                {
                    errorState = true;
                }

                foreach (SubLinkElement sub in linkElement.SubLinkElements)
                {
                    if (sub.Type == LinkElementType.Unexpected)
                    {
                        errorState = true;
                    }
                }

                // OutOfRange elements, and 2xN splitters that are not the link end, only raise the
                // caller's globalPassNotAllowed; this method never reads that flag, so the
                // element's own verdict is unchanged.
                if (linkElement.Type == LinkElementType.OutOfRange)
                {
                    globalPassNotAllowed = true;
                }

                if (linkElement.TwoByNSplitter && (linkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd)
                {
                    globalPassNotAllowed = true;
                }
            }

            hasMeasuredEvents = false;

            // Each physical event stands for one wavelength and gets its own validator, so
            // thresholds may differ per wavelength while failedValues and the state flags
            // accumulate across all of them.
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                PhysicalEvent physicalEvent = olmPhysicalEvent.PhysicalEvent;
                ThresholdsValidator validator = this.GetValidator(olmPhysicalEvent.Wavelength);
                if (hasMeasuredEventsOnLink)
                {
                    MeasureState localState = MeasureState.NoResult;
                    bool isGroupWithSubAddedByUser = false;
                    // With a bidirectional measurement the detailed loss check is used. Only
                    // ValidateLoss reports isGroupWithSubAddedByUser, so that flag stays false for
                    // bidirectional data.
                    if (this.olmBidirectionalMeasurement != null)
                    {
                        localState = validator.ValidateLossDetails(linkElement, physicalEvent, olmPhysicalEvent.Wavelength, false, ref hasMeasuredEvents).State;
                    }
                    else
                    {
                        localState = validator.ValidateLoss(linkElement, physicalEvent.Loss, false, ref hasMeasuredEvents, ref isGroupWithSubAddedByUser);
                    }

                    if (olmPhysicalEvent.CultureDependent != null)
                    {
                        // The Pass bit is masked out before storing, so a passing loss is not
                        // recorded with its Pass bit.
                        olmPhysicalEvent.CultureDependent.LossState = localState & (~MeasureState.Pass);
                    }

                    // FailRisk counts both as a loss failure and as a risk, WarningRisk only as a
                    // risk. Example: a single WarningRisk loss sets LossWithRisk and failState,
                    // and the final fold turns that Warning into NoResult.
                    if (localState == MeasureState.FailRisk)
                    {
                        failedValues |= FailedValues.Loss | FailedValues.LossWithRisk;
                    }

                    if (localState == MeasureState.WarningRisk)
                    {
                        failedValues |= FailedValues.LossWithRisk;
                    }

                    if (localState == MeasureState.Fail)
                    {
                        failedValues |= FailedValues.Loss;
                    }

                    if (localState == MeasureState.Warning || localState == MeasureState.WarningRisk)
                    {
                        failState = true;
                    }

                    // A loss is treated as unmeasured when it is NaN or its status carries the
                    // NoDrop bit; if such a loss has an applicable threshold, Pass is blocked.
                    bool nanOrNoDropValue = ((int)physicalEvent.Status & (int)OtdrSharp.MeasureStatus.NoDrop) == (int)OtdrSharp.MeasureStatus.NoDrop || double.IsNaN(physicalEvent.Loss);

                    // This is skipped for elements after a splitter seen from CO and when no OTDR
                    // threshold set is loaded for this validator. A group counts as applicable
                    // unless a sub-element was added by the user; other elements look up the loss
                    // threshold for their type.
                    if (!this.IsElementAfterSplitterFromCO(linkElement) && nanOrNoDropValue && validator.OtdrThresholdsValidator.OtdrThreshold != null)
                    {
                        bool isLossApplicable = linkElement.IsGroup() && !isGroupWithSubAddedByUser;

                        if (!linkElement.IsGroup())
                        {
                            ThresholdValue applicableThreshold = null;
                            // Types not listed here keep a null applicableThreshold, which is
                            // handed to IsApplicable unchanged.
                            switch (linkElement.Type)
                            {
                                case LinkElementType.Connector:
                                    applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetConnectorLoss(linkElement.CustomElementName, ThresholdsValidator.ToEventStatus(linkElement.Status));
                                    break;

                                case LinkElementType.Splice:
                                case LinkElementType.Macrobend:
                                    applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetSpliceLoss(linkElement.CustomElementName);
                                    break;

                                case LinkElementType.Splitter:
                                    // The splitter lookups can return null, and the null check
                                    // then leaves applicableThreshold null.
                                    SplitterThreshold splitterThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetSplitter(linkElement.SplitterRatio, linkElement.TwoByNSplitter, linkElement.CustomElementName);
                                    if (splitterThreshold != null)
                                    {
                                        applicableThreshold = splitterThreshold.Loss;
                                    }

                                    break;

                                case LinkElementType.Switch:
                                    applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetSwitchLoss();
                                    break;

                                case LinkElementType.Tam:
                                    applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetTamLoss();
                                    break;

                                case LinkElementType.Coupler:
                                    applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetCouplerLoss(linkElement.CustomElementName);
                                    break;

                                case LinkElementType.UnbalancedSplitter:
                                    UnbalancedSplitterThreshold unbalancedSplitterThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetUnbalancedSplitter(linkElement.Ratio, linkElement.SplitterRatio, linkElement.Tag, linkElement.CustomElementName);
                                    if (unbalancedSplitterThreshold != null)
                                    {
                                        // An unbalanced splitter is rated against its thru loss on
                                        // the pass-through leg and against its tap loss otherwise.
                                        if (linkElement.UnbalancedSplitterPassThru)
                                        {
                                            applicableThreshold = unbalancedSplitterThreshold.ThruLoss;
                                        }
                                        else
                                        {
                                            applicableThreshold = unbalancedSplitterThreshold.TapLoss;
                                        }
                                    }

                                    break;
                            }

                            isLossApplicable = ThresholdsValidator.IsApplicable(applicableThreshold);
                        }

                        if (isLossApplicable)
                        {
                            // A NoDrop status blocks Pass for the caller as well, while a NaN loss
                            // blocks it only for this element.
                            if (((int)physicalEvent.Status & (int)OtdrSharp.MeasureStatus.NoDrop) == (int)OtdrSharp.MeasureStatus.NoDrop)
                            {
                                globalPassNotAllowed = true;
                                passNotAllowed = true;
                            }

                            if (double.IsNaN(physicalEvent.Loss))
                            {
                                passNotAllowed = true;
                            }
                        }
                    }

                    // reflectanceSet is true when the status carries NotReflectanceValue or
                    // NoReflectanceMeasure. It is passed to ValidateReflectance and also gates the
                    // reflectance-threshold check further down.
                    bool reflectanceSet = ((int)physicalEvent.Status & (int)OtdrSharp.MeasureStatus.NotReflectanceValue) == (int)OtdrSharp.MeasureStatus.NotReflectanceValue || ((int)physicalEvent.Status & (int)OtdrSharp.MeasureStatus.NoReflectanceMeasure) == (int)OtdrSharp.MeasureStatus.NoReflectanceMeasure;
                    if (addedByUser)
                    {
                        // For a user-added link end, the reflectance verdict comes from the
                        // sub-elements. After a 2xN splitter or after a splitter seen from CO, no
                        // reflectance verdict is given.
                        if (this.IsElementAfterTwoByNSplitter(linkElement) || this.IsElementAfterSplitterFromCO(linkElement))
                        {
                            localState = MeasureState.NoResult;
                        }
                        else
                        {
                            localState = MeasureState.NoResult;
                            double reflectance = double.NaN;
                            double subElementReflectance = double.NaN;
                            MeasureState tmpState = MeasureState.NoResult;
                            // Hidden sub-elements (when supported) and NotOnLink sub-elements are
                            // skipped. Each other one is validated with the reflectance of its
                            // event at the same wavelength, and CheckStatusPriority keeps the
                            // worst result, so Warning and then Fail gives Fail.
                            foreach (SubLinkElement sub in linkElement.SubLinkElements)
                            {
                                if (this.hiddenSupported && sub.Hidden)
                                {
                                    continue;
                                }

                                if ((sub.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink)
                                {
                                    continue;
                                }

                                OlmPhysicalEvent subOlmPhysicalEvent = sub.PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                                if (subOlmPhysicalEvent != null && subOlmPhysicalEvent.PhysicalEvent != null)
                                {
                                    subElementReflectance = subOlmPhysicalEvent.PhysicalEvent.Reflectance;
                                    // reflectance keeps the largest non-NaN value seen. A NaN
                                    // start is replaced by the next value, and later NaN values
                                    // are ignored.
                                    if (double.IsNaN(reflectance))
                                    {
                                        reflectance = subElementReflectance;
                                    }
                                    else if (!double.IsNaN(subOlmPhysicalEvent.PhysicalEvent.Reflectance))
                                    {
                                        reflectance = Math.Max(subElementReflectance, reflectance);
                                    }
                                }

                                tmpState = validator.ValidateReflectance(linkElement, sub, subElementReflectance, reflectanceSet);
                                localState = this.CheckStatusPriority(tmpState, localState);
                            }

                            // While the single-direction acquisition is still running, a warning
                            // from the sub-elements is withheld as NoResult.
                            if ((localState == MeasureState.Warning || localState == MeasureState.WarningRisk) && this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
                            {
                                localState = MeasureState.NoResult;
                            }
                        }
                    }
                    else
                    {
                        // Other elements are rated from their own reflectance.
                        localState = validator.ValidateReflectance(linkElement, physicalEvent.Reflectance, reflectanceSet);
                    }

                    if (olmPhysicalEvent.CultureDependent != null)
                    {
                        // Unlike the loss state, the reflectance state is stored as is, including
                        // any Pass bit.
                        olmPhysicalEvent.CultureDependent.ReflectanceState = localState;
                    }

                    // A reflectance FailRisk sets only the Reflectance bit; there is no separate
                    // risk bit for reflectance, so it fails the element.
                    if (localState == MeasureState.Fail || localState == MeasureState.FailRisk)
                    {
                        failedValues |= FailedValues.Reflectance;
                    }

                    if (localState == MeasureState.Warning || localState == MeasureState.WarningRisk)
                    {
                        failState = true;
                    }

                    // When reflectanceSet is true and the element type's reflectance threshold is
                    // applicable, Pass is blocked both here and for the caller. Splitters,
                    // couplers and unbalanced splitters have their own thresholds, and every other
                    // type uses the generic one with its event status.
                    if (reflectanceSet && !this.IsElementAfterSplitterFromCO(linkElement) && validator.OtdrThresholdsValidator.OtdrThreshold != null)
                    {
                        ThresholdValue applicableThreshold;

                        switch (linkElement.Type)
                        {
                            case LinkElementType.Splitter:
                                applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetSplitterReflectance(linkElement.CustomElementName);
                                break;

                            case LinkElementType.Coupler:
                                applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetCouplerReflectance(linkElement.CustomElementName);
                                break;

                            case LinkElementType.UnbalancedSplitter:
                                applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetUnbalancedSplitterReflectance(linkElement.CustomElementName);
                                break;

                            default:
                                applicableThreshold = validator.OtdrThresholdsValidator.OtdrThreshold.GetReflectance(linkElement.CustomElementName, ThresholdsValidator.ToEventStatus(linkElement.Status));
                                break;
                        }

                        if (ThresholdsValidator.IsApplicable(applicableThreshold))
                        {
                            globalPassNotAllowed = true;
                            passNotAllowed = true;
                        }
                    }
                }

                // The preceding fiber section is rated whether or not loss and reflectance were
                // checked; with hiddenSupported, the PreviousFiberSectionVisible property is used
                // instead.
                FiberSection previousFiber = this.hiddenSupported ? olmPhysicalEvent.PreviousFiberSectionVisible : olmPhysicalEvent.PreviousFiberSection;
                if (previousFiber != null)
                {
                    MeasureState localState = validator.ValidateAttenuation(linkElement, previousFiber.Attenuation);

                    if (localState == MeasureState.Fail || localState == MeasureState.FailRisk)
                    {
                        failedValues |= FailedValues.FiberAttenuation;
                    }

                    if (olmPhysicalEvent.CultureDependent != null)
                    {
                        olmPhysicalEvent.CultureDependent.PreviousFiberSectionAttenuationState = localState & (~MeasureState.Pass);
                    }

                    // FiberAttenuationValidated records that an attenuation got any verdict other
                    // than NoResult, pass included. It is informational and is excluded from the
                    // error test below.
                    if (localState != MeasureState.NoResult)
                    {
                        failedValues |= FailedValues.FiberAttenuationValidated;
                    }
                }

                // Any bit other than LossWithRisk and FiberAttenuationValidated means a failure.
                // Because the mask accumulates, one failing wavelength fails the element; the Hrd
                // bits are not yet set at this point.
                if ((failedValues & ~(FailedValues.LossWithRisk | FailedValues.FiberAttenuationValidated)) != 0)
                {
                    errorState = true;
                }
            }

            // The loss check sets hasMeasuredEvents through its ref argument. Once it is set for
            // any wavelength, Pass is blocked here and for the caller.
            if (hasMeasuredEvents)
            {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            // A MultiLinkElement is wrapped in a one-item collection so its Hrd optical path
            // enumerator yields each path pair. Each pair's state is stored on its Hrd, but only
            // warnings feed back, through failState; failing pairs add no bits to failedValues.
            multiLinkElement = linkElement as MultiLinkElement;
            if (multiLinkElement != null)
            {
                LinkElementCollection linkElements = new LinkElementCollection
                {
                    multiLinkElement
                };
                bool subHrdWarningState = false;
                foreach (LinkElementCollection.HrdOpticalPath pair in linkElements.GetHrdOpticalPathEnumerator())
                {
                    MeasureState hrdPairState = this.ValidateHrd(pair.LinkElement, pair.SubLinkElement, pair.Hrd);
                    if (pair.Hrd != null && pair.Hrd.CultureDependent != null)
                    {
                        pair.Hrd.CultureDependent.MeasureState = hrdPairState;
                    }

                    if (hrdPairState == MeasureState.Warning || hrdPairState == MeasureState.WarningRisk)
                    {
                        subHrdWarningState = true;
                    }
                }

                if (subHrdWarningState)
                {
                    failState = true;
                }
            }
            else if (linkElement.Hrd != null)
            {
                MeasureState hrdState = this.ValidateHrd(linkElement, null, linkElement.Hrd);
                if (linkElement.Hrd.CultureDependent != null)
                {
                    linkElement.Hrd.CultureDependent.MeasureState = hrdState;
                }

                if (linkElement.Hrd.MostValuable)
                {
                    failedValues |= FailedValues.HrdMostValuable;
                }

                if (hrdState == MeasureState.Fail || hrdState == MeasureState.FailRisk)
                {
                    failedValues |= FailedValues.Hrd;
                }

                if ((failedValues & FailedValues.HrdMostValuable) == FailedValues.HrdMostValuable)
                {
                    // Update the related Event loss
                    if (linkElement.Hrd.CultureDependent != null)
                    {
                        // The physical event matched to this Hrd gets its stored loss state
                        // overridden from the Hrd's LinkLossState and LossBudgetState. This
                        // replaces what the loss check wrote earlier.
                        OlmPhysicalEvent corrspondingEvent = ThresholdsValidator.GetCorrespondingPhysicalEvent(linkElement, linkElement.Hrd);
                        if (corrspondingEvent != null)
                        {
                            bool lossFail = false;
                            bool lossWarning = false;

                            // The 4 bit in either state is tested before the 2 bit, so when both
                            // are present the Fail override wins. With neither bit set, the
                            // event's loss state is left as the loss check wrote it.
                            if (((int)linkElement.Hrd.CultureDependent.LinkLossState & 4) == 4 || ((int)linkElement.Hrd.CultureDependent.LossBudgetState & 4) == 4)
                            {
                                lossFail = true;
                            }
                            else if (((int)linkElement.Hrd.CultureDependent.LinkLossState & 2) == 2 || ((int)linkElement.Hrd.CultureDependent.LossBudgetState & 2) == 2)
                            {
                                lossWarning = true;
                            }

                            if (corrspondingEvent.CultureDependent != null)
                            {
                                // Override the by Loss element CultureDependent data
                                if (lossFail)
                                {
                                    corrspondingEvent.CultureDependent.LossState = MeasureState.Fail;
                                }
                                else if (lossWarning)
                                {
                                    corrspondingEvent.CultureDependent.LossState = MeasureState.Warning;
                                }
                            }
                        }
                    }

                    // A failing most-valuable Hrd fails the element even when every event passed;
                    // a warning from it adds to failState instead.
                    if ((failedValues & FailedValues.Hrd) == FailedValues.Hrd)
                    {
                        // Update the related Event status
                        errorState = true;
                    }

                    if (hrdState == MeasureState.Warning || hrdState == MeasureState.WarningRisk)
                    {
                        failState = true;
                    }
                }
            }

            // errorState wins over failState. Example: a Fail reflectance at one wavelength and a
            // Warning loss at another give Fail.
            itemState = MeasureState.NoResult;

            if (errorState)
            {
                itemState = MeasureState.Fail;
            }
            else if (failState)
            {
                itemState = MeasureState.Warning;
                // Any loss risk turns the warning verdict into NoResult. A FailRisk never reaches
                // here, because its Loss bit already set errorState.
                if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk)
                {
                    // If FailRisk is supposed to be warning, then there is no inspect service
                    itemState = MeasureState.NoResult;
                }
            }

            // passNotAllowed turns only a Warning into NoResult; a Fail is kept.
            if ((itemState == MeasureState.Warning || itemState == MeasureState.WarningRisk) && passNotAllowed == true)
            {
                itemState = MeasureState.NoResult;
            }

            return itemState;
        }

        /// <summary>
        /// Debug method for performance. Check if the given status is more restrictive than the status item.
        /// </summary>
        /// <param name="subItemState">Current challenged element state.</param>
        /// <param name="itemState">Current item state.</param>
        /// <returns>The worst of both statuses.</returns>
        internal MeasureState CheckStatusPriority(MeasureState subItemState, MeasureState itemState)
        {
            // Ranks FailRisk over Fail over WarningRisk over Warning over all other states and
            // returns the higher-ranked of the two. Between two lower states the newer
            // subItemState wins. Example: (Fail, FailRisk) returns FailRisk, while (NoResult,
            // Pass) returns NoResult.
            switch (subItemState)
            {
                case MeasureState.FailRisk:
                    itemState = subItemState;
                    break;

                case MeasureState.Fail:
                    if (itemState != MeasureState.FailRisk)
                    {
                        itemState = subItemState;
                    }

                    break;

                case MeasureState.WarningRisk:
                    if (itemState != MeasureState.Fail && itemState != MeasureState.FailRisk)
                    {
                        itemState = subItemState;
                    }

                    break;

                case MeasureState.Warning:
                    if (itemState != MeasureState.Fail && itemState != MeasureState.FailRisk && itemState != MeasureState.WarningRisk)
                    {
                        itemState = subItemState;
                    }

                    break;

                default:
                    if (itemState != MeasureState.Fail && itemState != MeasureState.FailRisk && itemState != MeasureState.Warning && itemState != MeasureState.WarningRisk)
                    {
                        itemState = subItemState;
                    }

                    break;
            }

            return itemState;
        }

        /// <summary>
        /// Validates a SubLinkElement.
        /// </summary>
        /// <param name="linkElement">LinkElement containing the SubLinkElement.</param>
        /// <param name="subLinkElement">SubLinkElement to validate.</param>
        /// <returns>Measured state for the <paramref name="subLinkElement"/>.</returns>
        public MeasureState ValidateSubLinkElement(LinkElement linkElement, SubLinkElement subLinkElement)
        {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            // Only the single-direction measurement is checked here. While it is acquiring, a
            // Warning verdict is withheld.
            if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
            {
                passNotAllowed = true;
            }

            ThresholdsValidator.FailedValues failedValues = new ThresholdsValidator.FailedValues();
            MeasureState state = this.ValidateSubLinkElement(linkElement, subLinkElement, passNotAllowed, ref globalPassNotAllowed, out failedValues);
            // Any loss risk turns the result into NoResult, even a Fail. For example, a FailRisk
            // loss sets Loss and LossWithRisk, so the internal call returns Fail and this wrapper
            // returns NoResult.
            if ((failedValues & ThresholdsValidator.FailedValues.LossWithRisk) == ThresholdsValidator.FailedValues.LossWithRisk)
            {
                state = MeasureState.NoResult;
            }

            return state;
        }

        /// <summary>
        /// Debug method for performance. Gets validation state for the specified Sub Link Element.
        /// </summary>
        /// <param name="linkElement">Link Element to validate.</param>
        /// <param name="subLinkElement">SubLink Element to validate.</param>
        /// <param name="passNotAllowed">Indicates if pass state is allowed or not.</param>
        /// <param name="globalPassNotAllowed">Indicates a link element whose status is greater than pass.</param>
        /// <param name="failedValues">Failed values flags.</param>
        /// <returns>Validation state of the LinkElement.</returns>
        internal MeasureState ValidateSubLinkElement(LinkElement linkElement, SubLinkElement subLinkElement, bool passNotAllowed, ref bool globalPassNotAllowed, out FailedValues failedValues)
        {
            MeasureState state = MeasureState.NoResult;

            failedValues = FailedValues.None;
            if (linkElement == null || subLinkElement == null)
            {
                return state;
            }

            // Sub-elements that IsSubElementNotOnLink reports as off the link get no verdict and
            // no failed values.
            if (this.IsSubElementNotOnLink(linkElement, subLinkElement))
            {
                return MeasureState.NoResult;
            }

            bool errorState = false;
            bool warningState = false;

            if (subLinkElement.Type == LinkElementType.Unexpected)
            {
                errorState = true;
            }

            // As for link elements, OutOfRange sub-elements and 2xN splitter sub-elements that are
            // not the link end only raise globalPassNotAllowed for the caller.
            if (subLinkElement.Type == LinkElementType.OutOfRange)
            {
                globalPassNotAllowed = true;
            }

            if (subLinkElement.TwoByNSplitter && (subLinkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd)
            {
                globalPassNotAllowed = true;
            }

            bool hasMeasuredEvents = false;

            foreach (OlmPhysicalEvent olmPhysicalEvent in subLinkElement.PhysicalEvents)
            {
                PhysicalEvent physicalEvent = olmPhysicalEvent.PhysicalEvent;
                ThresholdsValidator validator = this.GetValidator(olmPhysicalEvent.Wavelength);

                // subHasMeasuredEvents is reset for each wavelength, while hasMeasuredEvents
                // accumulates across all of them.
                bool subHasMeasuredEvents = false;
                MeasureState localState;
                // With bidirectional thresholds, the detailed check updates globalPassNotAllowed
                // itself and neither measured-events flag changes.
                if (this.SupportBidirThrehsolds())
                {
                    localState = validator.ValidateSubElementLossDetails(linkElement, subLinkElement, physicalEvent, olmPhysicalEvent.Wavelength, ref globalPassNotAllowed).State;
                }
                else
                {
                    localState = validator.ValidateLoss(linkElement, subLinkElement, physicalEvent.Loss, false, ref hasMeasuredEvents, ref subHasMeasuredEvents);
                }

                if (olmPhysicalEvent.CultureDependent != null)
                {
                    // The sub-element's loss state is stored including any Pass bit, unlike in the
                    // link-element path.
                    olmPhysicalEvent.CultureDependent.LossState = localState;
                }

                if (localState == MeasureState.FailRisk)
                {
                    failedValues |= FailedValues.Loss | FailedValues.LossWithRisk;
                }

                if (localState == MeasureState.WarningRisk)
                {
                    failedValues |= FailedValues.LossWithRisk;
                }

                if (localState == MeasureState.Fail)
                {
                    failedValues |= FailedValues.Loss;
                }

                // A warning loss counts toward warningState. Any other loss blocks Pass when the
                // owner has at least one user-added sub-element.
                if (localState == MeasureState.Warning || localState == MeasureState.WarningRisk)
                {
                    warningState = true;
                }
                else if (this.IsGroupWithSubAddedByUser(linkElement))
                {
                    passNotAllowed = true;
                }

                // A NaN loss blocks Pass only when the loss check reported measured events for
                // this wavelength.
                if (subHasMeasuredEvents && double.IsNaN(physicalEvent.Loss))
                {
                    passNotAllowed = true;
                }

                bool reflectanceSet = ((int)physicalEvent.Status & (int)OtdrSharp.MeasureStatus.NotReflectanceValue) == (int)OtdrSharp.MeasureStatus.NotReflectanceValue || ((int)physicalEvent.Status & (int)OtdrSharp.MeasureStatus.NoReflectanceMeasure) == (int)OtdrSharp.MeasureStatus.NoReflectanceMeasure;
                localState = validator.ValidateReflectance(linkElement, subLinkElement, physicalEvent.Reflectance, reflectanceSet);
                if (olmPhysicalEvent.CultureDependent != null)
                {
                    olmPhysicalEvent.CultureDependent.ReflectanceState = localState;
                }

                if (localState == MeasureState.Fail || localState == MeasureState.FailRisk)
                {
                    failedValues |= FailedValues.Reflectance;
                }

                if (localState == MeasureState.Warning || localState == MeasureState.WarningRisk)
                {
                    warningState = true;
                }

                // This path always uses PreviousFiberSection, whether hidden or not, and does not
                // store the attenuation state on the event.
                if (olmPhysicalEvent.PreviousFiberSection != null)
                {
                    localState = validator.ValidateAttenuation(linkElement, subLinkElement, olmPhysicalEvent.PreviousFiberSection.Attenuation);

                    if (localState == MeasureState.Fail || localState == MeasureState.FailRisk)
                    {
                        failedValues |= FailedValues.FiberAttenuation;
                    }

                    if (localState != MeasureState.NoResult)
                    {
                        failedValues |= FailedValues.FiberAttenuationValidated;
                    }
                }

                // Same rule as for link elements: any bit other than the risk and validated
                // markers, from any wavelength so far, means Fail.
                if ((failedValues & ~(FailedValues.LossWithRisk | FailedValues.FiberAttenuationValidated)) != 0)
                {
                    errorState = true;
                }
            }

            if (hasMeasuredEvents)
            {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            state = MeasureState.NoResult;
            if (errorState)
            {
                state = MeasureState.Fail;
            }
            else if (warningState)
            {
                state = MeasureState.Warning;
                if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk)
                {
                    // If FailRisk is supposed to be warning, then there is no inspect service
                    state = MeasureState.NoResult;
                }
            }

            if ((state == MeasureState.Warning || state == MeasureState.WarningRisk) && passNotAllowed == true)
            {
                state = MeasureState.NoResult;
            }

            // The Hrd is rated after the verdict is fixed, so it never changes the returned state.
            // It only stores its own state and adds Hrd bits for the caller.
            if (subLinkElement.Hrd != null)
            {
                MeasureState hrdState = this.ValidateHrd(linkElement, subLinkElement, subLinkElement.Hrd);
                if (subLinkElement.Hrd.CultureDependent != null)
                {
                    subLinkElement.Hrd.CultureDependent.MeasureState = hrdState;
                }

                if (subLinkElement.Hrd.MostValuable)
                {
                    failedValues |= FailedValues.HrdMostValuable;
                }

                if (hrdState == MeasureState.Fail || hrdState == MeasureState.FailRisk)
                {
                    failedValues |= FailedValues.Hrd;
                }
            }

            return state;
        }

        /// <summary>
        /// Returns true when any sub-element carries the AddedByUser status bit. A null element, or
        /// one with no sub-elements, gives false; whether the element is a group is not checked
        /// here.
        /// </summary>
        private bool IsGroupWithSubAddedByUser(LinkElement linkElement)
        {
            if (linkElement == null)
            {
                return false;
            }

            foreach (SubLinkElement sub in linkElement.SubLinkElements)
            {
                if ((sub.Status & LinkElementStatus.AddedByUser) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Debug method for performance. Gets deviation state for the specified <paramref name="linkElement"/>.
        /// </summary>
        /// <param name="linkElement">LinkElement for which we want to know its deviation state.</param>
        /// <returns>Deviation state for <paramref name="linkElement"/>.</returns>
        public MeasureState ValidateLinkElementDeviation(LinkElement linkElement)
        {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            // Pass is blocked while the single measurement, or either direction of the
            // bidirectional measurement, is still acquiring.
            if ((this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning) || (this.olmBidirectionalMeasurement != null && ((this.olmBidirectionalMeasurement.MeasurementAB != null && this.olmBidirectionalMeasurement.MeasurementAB.acquisitionRunning) || (this.olmBidirectionalMeasurement.MeasurementBA != null && this.olmBidirectionalMeasurement.MeasurementBA.acquisitionRunning))))
            {
                passNotAllowed = true;
            }

            ThresholdsValidator.FailedValues failedValues = new ThresholdsValidator.FailedValues();
            // The cast to BaseLinkElement selects the BaseLinkElement overload; its failed values
            // and globalPassNotAllowed are dropped, so only the state reaches the caller.
            MeasureState state = this.ValidateLinkElementDeviation((BaseLinkElement)linkElement, passNotAllowed, ref globalPassNotAllowed, out failedValues);

            return state;
        }

        /// <summary>
        /// Debug method for performance. Gets deviation state for the specified <paramref name="subLinkElement"/>.
        /// </summary>
        /// <param name="linkElement">LinkElement owning the SubLinkElement.</param>
        /// <param name="subLinkElement">SubLinkElement for which we want to know its deviation state.</param>
        /// <returns>Deviation state for <paramref name="subLinkElement"/>.</returns>
        public MeasureState ValidateLinkElementDeviation(LinkElement linkElement, SubLinkElement subLinkElement)
        {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            if ((this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning) || (this.olmBidirectionalMeasurement != null && ((this.olmBidirectionalMeasurement.MeasurementAB != null && this.olmBidirectionalMeasurement.MeasurementAB.acquisitionRunning) || (this.olmBidirectionalMeasurement.MeasurementBA != null && this.olmBidirectionalMeasurement.MeasurementBA.acquisitionRunning))))
            {
                passNotAllowed = true;
            }

            ThresholdsValidator.FailedValues failedValues = new ThresholdsValidator.FailedValues();
            // The sub-element itself is rated through the same BaseLinkElement overload, under the
            // same running-acquisition rule.
            MeasureState state = this.ValidateLinkElementDeviation((BaseLinkElement)subLinkElement, passNotAllowed, ref globalPassNotAllowed, out failedValues);

            return state;
        }
    }
}
