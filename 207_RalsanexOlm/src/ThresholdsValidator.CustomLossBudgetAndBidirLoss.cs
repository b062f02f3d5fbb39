/*
 * Computes dynamic loss budgets from wavelength-matched OTDR thresholds and per-HRD loss budgets
 * along optical paths, classifies link elements by where they sit relative to splitters and the
 * link start and end, and validates event losses against bidirectional and per-direction
 * thresholds. ComputeCustomLossBudget sums per-element Fail values and writes the total back into
 * the threshold it read. UpdateLossBudgetOfAllHrd walks each HRD optical path, adding
 * olmThresholds.LossBudget values per element and then a position-times-attenuation term. The
 * validation methods build fresh ThresholdsValidator instances for the bidirectional thresholds
 * and for the A-B measurement's thresholds, and collect their results into a BidirStatus. The
 * "failed while bidir pass" checks then compare the combined state with a single direction's
 * state. The methods share the instance fields olmMeasurement, olmBidirectionalMeasurement and
 * olmThresholds.
 */
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ralsanex.Olm
{
    public partial class ThresholdsValidator
    {
        /// <summary>
        /// Returns NaN unless a threshold matches the wavelength and fiber types and its dynamic
        /// loss budget is applicable. Otherwise the result is the fiber attenuation term plus the
        /// connector, splice, custom element and splitter Fail values, and that total is also
        /// stored in the threshold.
        /// </summary>
        private static double ComputeCustomLossBudget(OlmMeasurement olmMeasurement, OlmBidirectionalMeasurement olmBidirectionalMeasurement, double wavelength, FiberTypes fiberTypes, double linkLength, int numberOfConnector, int numberOfSplice, CustomElement customElement, bool receiveFiberPresent, List<System.Int32> splitterRatios, List<System.Int32> twoByNSplitters)
        {
            double dynamicLossBudget = double.NaN;
            // The bidirectional measurement's thresholds take precedence, so olmMeasurement must
            // be non-null whenever olmBidirectionalMeasurement is null.
            BasicThreshold threshold = olmBidirectionalMeasurement != null ? olmBidirectionalMeasurement.Thresholds.Otdr.FindByWavelength(wavelength, fiberTypes) : olmMeasurement.Thresholds.Otdr.FindByWavelength(wavelength, fiberTypes);

            if (threshold != null)
            {
                Ralsanex.Kernos.Threshold.ThresholdValue dLoss = threshold.GetDynamicLossBudget();
                if (dLoss != null && dLoss.Applicable)
                {
                    // noFirstConnector is true when a first-connector threshold exists with a
                    // numeric Fail. That connector is then budgeted with its own Fail value below
                    // instead of the generic connector value; noLastConnector works the same way
                    // for the last connector.
                    bool noFirstConnector = threshold.GetFirstConnectorLoss() != null && !Double.IsNaN(threshold.GetFirstConnectorLoss().Fail);
                    bool noLastConnector = threshold.GetLastConnectorLoss() != null && !Double.IsNaN(threshold.GetLastConnectorLoss().Fail);
                    int numConnectorsWithThresholds = numberOfConnector - (noFirstConnector ? 1 : 0);
                    // Gives the count of connectors charged at the generic rate. Example: 4
                    // connectors, both dedicated thresholds present and a receive fiber: 4-1=3,
                    // then 3-1=2 generic, plus the first and last values added below, makes 4.
                    // With no dedicated thresholds and a receive fiber, all 4 are generic; without
                    // a receive fiber, 3 are generic.
                    int numSpliceWithThresholds = numConnectorsWithThresholds - ((!noLastConnector && receiveFiberPresent) ? 0 : 1);
                    double extAttn = 0.0;
                    // The fiber attenuation term stays zero unless the threshold asks for it and
                    // supplies a numeric per-length value.
                    if (threshold.IncludeFiberAttenuationInDynamicLossBudget && !Double.IsNaN(threshold.FiberAttenuationDynamicLossBudget))
                    {
                        extAttn = threshold.FiberAttenuationDynamicLossBudget;
                    }

                    // Example: linkLength 10 × 0.35 = 3.5, plus 2 generic connectors × 0.5, plus 3
                    // splices × 0.1, gives 4.8.
                    dynamicLossBudget = linkLength * extAttn + numSpliceWithThresholds * threshold.GetConnectorLoss(null).Fail + numberOfSplice * threshold.GetSpliceLoss(null).Fail;

                    if (noFirstConnector)
                    {
                        dynamicLossBudget += threshold.GetFirstConnectorLoss().Fail;
                    }
                    if (noLastConnector && receiveFiberPresent)
                    {
                        dynamicLossBudget += threshold.GetLastConnectorLoss().Fail;
                    }

                    // A custom element counts only with a positive count and a non-empty name. The
                    // name is looked up in the named connector, splice, coupler and splitter
                    // tables in that order, and the first hit wins. No match adds nothing.
                    if (customElement.NumberUsedForMaximumLinkLoss > 0 && !string.IsNullOrEmpty(customElement.Name))
                    {
                        if (threshold.GetNamedConnectorLoss().FindThreshold(customElement.Name) != null)
                        {
                            dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedConnectorLoss().FindThreshold(customElement.Name).Fail;
                        }
                        else if (threshold.GetNamedSpliceLoss().FindThreshold(customElement.Name) != null)
                        {
                            dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedSpliceLoss().FindThreshold(customElement.Name).Fail;
                        }
                        else if (threshold.GetNamedCouplerLoss().FindThreshold(customElement.Name) != null)
                        {
                            dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedCouplerLoss().FindThreshold(customElement.Name).Fail;
                        }
                        else if (threshold.GetNamedSplitterLoss().FindThreshold(customElement.Name) != null)
                        {
                            dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedSplitterLoss().FindThreshold(customElement.Name).Fail;
                        }
                    }
                    // Each listed ratio adds one splitter Fail, so a repeated ratio is charged
                    // once per entry. The 2xN list passes true to select the 2xN splitter variant.
                    foreach (System.Int32 ratio in splitterRatios)
                    {
                        dynamicLossBudget += threshold.GetSplitter(ratio, false, string.Empty).Loss.Fail;
                    }
                    foreach (System.Int32 ratio in twoByNSplitters)
                    {
                        dynamicLossBudget += threshold.GetSplitter(ratio, true, string.Empty).Loss.Fail;
                    }

                    // The sum replaces the threshold's DynamicLossBudget in place, so later
                    // readers of this threshold object see the computed value rather than the
                    // configured one.
                    threshold.DynamicLossBudget = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = dynamicLossBudget, Applicable = true };
                }
            }
            return dynamicLossBudget;
        }

        /// <summary>
        /// Assigns Hrd.LossBudget on every HRD optical path. The value is NaN when olmThresholds or
        /// its LossBudget is missing. Otherwise it is the sum of per-element budget values plus a
        /// fiber-length term.
        /// </summary>
        public void UpdateLossBudgetOfAllHrd(LinkElementCollection linkElements)
        {

            // The start value is 0 when loss-budget thresholds exist and NaN otherwise. NaN
            // survives every later addition, so each HRD then receives NaN.
            double overrideSlopePerKm = 0.0;
            if (olmThresholds == null)
            {
                overrideSlopePerKm = double.NaN;
            }
            else if (olmThresholds.LossBudget == null)
            {
                overrideSlopePerKm = double.NaN;
            }


            foreach (LinkElementCollection.HrdOpticalPath hrdOpticalPath in linkElements.GetHrdOpticalPathEnumerator())
            {
                double lossBudget = overrideSlopePerKm;
                // A NaN start marks the link start as found and skips the element walk, since
                // nothing could change the result.
                bool linkStartFound = double.IsNaN(lossBudget);

                if (!double.IsNaN(lossBudget))
                {
                    // Pass one adds only elements after the one flagged LinkStart. The flagged
                    // element itself is excluded because the flag is set after the switch. If no
                    // element carries LinkStart, pass two sets the flag up front and sums the
                    // whole path. Example: connector, splice(LinkStart), connector, splice adds
                    // one connector and one splice.
                    for (int i = 0; i < 2 && !linkStartFound; ++i)
                    {
                        if (i == 1)
                        {
                            linkStartFound = true;
                        }

                        foreach (LinkElement linkElement in hrdOpticalPath.OpticalPath)
                        {
                            if (linkStartFound)
                            {
                                // Only connectors, splices and splitters carry a budget; other
                                // element types add nothing.
                                switch (linkElement.Type)
                                {
                                    case LinkElementType.Connector:
                                        lossBudget += olmThresholds.LossBudget.Connector;
                                        break;
                                    case LinkElementType.Splice:
                                        lossBudget += olmThresholds.LossBudget.Splice;
                                        break;
                                    case LinkElementType.Splitter:
                                        // A splitter with ratio 0 that is flagged NotOnLink turns
                                        // the budget into NaN, and later additions keep it NaN for
                                        // this path.
                                        if (linkElement.SplitterRatio == 0 && ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink))
                                        {
                                            lossBudget = double.NaN;
                                        }
                                        else
                                        {
                                            lossBudget += olmThresholds.LossBudget.GetLossValueForSplitterRatio(linkElement.SplitterRatio);
                                        }
                                        break;
                                }
                            }

                            if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                            {
                                linkStartFound = true;
                            }
                        }
                    }
                }

                // The fiber-length term needs a known HRD position. Example: position 2.0 ×
                // attenuation 0.3 adds 0.6.
                if (linkStartFound && !double.IsNaN(hrdOpticalPath.Hrd.Position))
                {
                    double typicalAttenuation = double.NaN;

                    // Typical attenuation comes from the first physical fiber characteristic of
                    // the OTDR parameters at the HRD's reflective wavelength.
                    if (olmMeasurement != null)
                    {
                        OtdrParameters otdrParameters = olmMeasurement.OtdrParameters.FindByWavelength(hrdOpticalPath.Hrd.ReflectiveWavelength);

                        if (otdrParameters != null && otdrParameters.PhysicalFiberCharacteristics.Count > 0)
                        {
                            typicalAttenuation = otdrParameters.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation;
                        }
                    }
                    // When there is no measurement, no matching parameters or a NaN value, the
                    // default characteristics for that wavelength with FiberCode.No supply the
                    // attenuation.
                    if (double.IsNaN(typicalAttenuation))
                    {
                        PhysicalFiberCharacteristics physicalFiberCharacteristics = new PhysicalFiberCharacteristics(hrdOpticalPath.Hrd.ReflectiveWavelength, Ralsanex.Kernos.Optical.FiberCode.No);
                        typicalAttenuation = physicalFiberCharacteristics.TypicalFiberAttenuation;
                    }

                    lossBudget += hrdOpticalPath.Hrd.Position * typicalAttenuation;
                }

                hrdOpticalPath.Hrd.LossBudget = lossBudget;
            }
        }

        #region Utils

        /// <summary>
        /// True only for a present, applicable value whose Fail is finite; a NaN or infinite Fail
        /// counts as not applicable.
        /// </summary>
        internal static bool IsApplicable(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            return thresholdValue != null && thresholdValue.Applicable && !Double.IsNaN(thresholdValue.Fail) && !Double.IsInfinity(thresholdValue.Fail);
        }

        /// <summary>
        /// Returns true for a hidden sub-element when hiddenSupported is set, or for a sub-element
        /// flagged NotOnLink. A null sub-element, or any other sub-element, gives false.
        /// </summary>
        private bool IsSubElementNotOnLink(LinkElement linkElement, SubLinkElement subLinkElement)
        {
            if (subLinkElement != null)
            {
                if(hiddenSupported && subLinkElement.Hidden)
                {
                    return true;
                }
            }

            if (subLinkElement != null && (subLinkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink)
            {
                // The scan stops at the first sub-element flagged LinkEnd and records whether
                // subLinkElement was met before it. An end that is also flagged EndOfFiber clears
                // that record.
                bool previousFound = false;
                bool foundLinkEnd = false;
                foreach (SubLinkElement findSubLinkElement in linkElement.SubLinkElements)
                {
                    if (((findSubLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd) && ((findSubLinkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber))
                    {
                        previousFound = false;
                        foundLinkEnd = true;
                        break;
                    }
                    if (object.ReferenceEquals(findSubLinkElement, subLinkElement) && !foundLinkEnd)
                    {
                        previousFound = true;
                    }
                    if ((findSubLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        foundLinkEnd = true;
                        break;
                    }
                }

                return (foundLinkEnd && !previousFound) || ((subLinkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink);
            }

            return false;
        }

        /// <summary>
        /// Walks elements and their sub-elements from the start of the link. At the first splitter
        /// met, it returns true if baseLinkElement has not been seen yet. Example: [C1, splitter,
        /// C2] gives true for C2 and false for C1. A target absent from the list also gives true,
        /// while no splitter, no measurement or no Line gives false.
        /// </summary>
        private bool IsElementAfterSplitterFromCO(BaseLinkElement baseLinkElement)
        {
            if (this.olmMeasurement == null || this.olmMeasurement.Line == null)
            {
                return false;
            }

            BaseLinkElement previousElementFromCO = null;

            for (int i = 0; i < olmMeasurement.LinkElements.Count; ++i)
            {
                LinkElement linkElement = this.olmMeasurement.LinkElements[i];

                for (int j = 0; j < linkElement.SubLinkElements.Count; ++j)
                {
                    SubLinkElement subLinkElement = linkElement.SubLinkElements[j];

                    // The splitter test runs before the identity test, so the first splitter
                    // itself counts as lying after the splitter.
                    if (subLinkElement.Type == LinkElementType.Splitter)
                    {
                        return previousElementFromCO == null;
                    }

                    if (object.ReferenceEquals(subLinkElement, baseLinkElement))
                    {
                        previousElementFromCO = baseLinkElement;
                    }
                }

                // An element-level splitter is considered only when the element has no
                // sub-elements. An element is recorded only after all its sub-elements have been
                // checked.
                if (linkElement.SubLinkElements.Count == 0 && linkElement.Type == LinkElementType.Splitter)
                {
                    return previousElementFromCO == null;
                }

                if (object.ReferenceEquals(linkElement, baseLinkElement))
                {
                    previousElementFromCO = baseLinkElement;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks backward from the far end, so the first 2xN splitter met is the last one in link
        /// order. The method returns true only if baseLinkElement was passed before reaching it,
        /// meaning it lies after that splitter. 2xN elements themselves, non-2xN measurements and a
        /// missing measurement give false.
        /// </summary>
        private bool IsElementAfterTwoByNSplitter(BaseLinkElement baseLinkElement)
        {
            if (baseLinkElement.TwoByNSplitter)
                return false;

            if (this.olmMeasurement == null || !this.olmMeasurement.IsTwoByNSplitter)
                return false;

            BaseLinkElement nextElement = null;

            for (int ile = this.olmMeasurement.LinkElements.Count - 1; ile >= 0; ile--)
            {
                LinkElement linkElement = this.olmMeasurement.LinkElements[ile];

                for (int isle = linkElement.SubLinkElements.Count - 1; isle >= 0; isle--)
                {
                    SubLinkElement subLinkElement = linkElement.SubLinkElements[isle];

                    if (subLinkElement.TwoByNSplitter)
                    {
                        return nextElement != null;
                    }

                    if (object.ReferenceEquals(subLinkElement, baseLinkElement))
                    {
                        nextElement = baseLinkElement;
                    }
                }

                if (linkElement.SubLinkElements.Count == 0 && linkElement.TwoByNSplitter)
                {
                    return nextElement != null;
                }

                if (object.ReferenceEquals(linkElement, baseLinkElement))
                {
                    nextElement = baseLinkElement;
                }
            }
            return false;
        }

        bool IsTwoByNSplitterBeforeLastElementOnLink()
        {
            if (this.olmMeasurement == null || !this.olmMeasurement.IsTwoByNSplitter)
                return false;

            return this.olmMeasurement.LinkElements.IsTwoByNSplitterBeforeLastElementOnLink;
        }

        /// <summary>
        /// Returns twice the multi-pulse loss error for High Resolution PON measurements and 0.0 in
        /// every other case. Example: LossError 0.05 gives 0.1. When no event is supplied, the
        /// element's event at this wavelength is used.
        /// </summary>
        private double GetLossError(BaseLinkElement linkElement, double wavelength, OlmPhysicalEvent physicalEvent)
        {
            if (physicalEvent == null)
            {
                physicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);
            }

            if (physicalEvent != null)
            {
                if (this.olmMeasurement != null && this.olmMeasurement.IsMeasurementType("High Resolution PON"))
                {
                    if(physicalEvent.MultiPulseData != null && !double.IsNaN(physicalEvent.MultiPulseData.LossError))
                    {
                        return physicalEvent.MultiPulseData.LossError*2.0;
                    }
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Only LinkStart maps, to SpanStart, and LinkEnd maps, to SpanEnd; all other bits are
        /// dropped, so a status with neither gives 0.
        /// </summary>
        private static EventStatus ToEventStatus(LinkElementStatus status)
        {
            EventStatus eventStatus = 0;

            if ((status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                eventStatus |= EventStatus.SpanStart;
            }

            if ((status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                eventStatus |= EventStatus.SpanEnd;
            }

            return eventStatus;
        }

        #endregion

        #region Validation

        #region Bidirectional

        /// <summary>
        /// True only when the bidirectional measurement has an A-B measurement whose thresholds
        /// hold at least one bidirectional entry.
        /// </summary>
        public bool SupportBidirThrehsolds()
        {
            bool supportBidirThresholds = false; ;

            if (this.olmBidirectionalMeasurement != null)
            {
                OlmMeasurement olmMeasurementAB = this.olmBidirectionalMeasurement.MeasurementAB;

                if (olmMeasurementAB != null &&
                    olmMeasurementAB.Thresholds != null &&
                    olmMeasurementAB.Thresholds.Bidir != null &&
                    olmMeasurementAB.Thresholds.Bidir.Count > 0)
                {
                    supportBidirThresholds = true;
                }
            }

            return supportBidirThresholds;
        }

        /// <summary>
        /// A missing direction yields 0, the enum's default value, instead of throwing; status
        /// itself must be non-null.
        /// </summary>
        public Ralsanex.Kernos.MeasureState FindStatusByDirection(Dictionary<BidirMeasurementDirection, Ralsanex.Kernos.MeasureState> status, BidirMeasurementDirection direction)
        {
            if (status.ContainsKey(direction))
            {
                return status[direction];
            }
            return 0;
        }

        

        /// <summary>
        /// Passes false for passNotAllowed and discards whatever the validation writes into the
        /// global flag.
        /// </summary>
        public BidirStatus ValidateLossDetails(LinkElement linkElement, PhysicalEvent physicalEvent, double wavelength)
        {
            bool dummyBool = false;
            return ValidateLossDetails(linkElement, physicalEvent, wavelength,false,ref dummyBool);
        }

        /// <summary>
        /// Picks which loss is usable. It returns None for a non-bidirectional event and
        /// unidirectional BA when the A-B loss is NaN, and unidirectional AB when the B-A loss is
        /// NaN. When the combined result is not estimated, an estimated A-B loss gives BA, an
        /// estimated B-A loss gives AB, and otherwise the average is used. A-B is tested first, so
        /// both being estimated gives UnidirectionalBA.
        /// </summary>
        private static ThresholdsBidirectionalLossType GetBidirectionalLossType(OlmPhysicalEvent olmEvent)
        {
            ThresholdsBidirectionalLossType bidirectionalLossType = ThresholdsBidirectionalLossType.None;

            BidirectionalPhysicalEvent bidirectionalPhysicalEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;

            if (bidirectionalPhysicalEvent != null)
            {
                if (Double.IsNaN(bidirectionalPhysicalEvent.Loss))
                {
                    bidirectionalLossType = ThresholdsBidirectionalLossType.BidirectionalAverage;
                }
                else if (Double.IsNaN(bidirectionalPhysicalEvent.EventAB.Loss))
                {
                    bidirectionalLossType = ThresholdsBidirectionalLossType.UnidirectionalBA;
                }
                else if (Double.IsNaN(bidirectionalPhysicalEvent.EventBA.Loss))
                {
                    bidirectionalLossType = ThresholdsBidirectionalLossType.UnidirectionalAB;
                }
                else
                {
                    if ((bidirectionalPhysicalEvent.Status & EventStatus.Estimated) == 0)
                    {
                        if ((bidirectionalPhysicalEvent.EventAB.Status & EventStatus.Estimated) != 0)
                        {
                            bidirectionalLossType = ThresholdsBidirectionalLossType.UnidirectionalBA;
                        }
                        else if ((bidirectionalPhysicalEvent.EventBA.Status & EventStatus.Estimated) != 0)
                        {
                            bidirectionalLossType = ThresholdsBidirectionalLossType.UnidirectionalAB;
                        }
                        else
                        {
                            bidirectionalLossType = ThresholdsBidirectionalLossType.BidirectionalAverage;
                        }
                    }
                    else
                    {
                        bidirectionalLossType = ThresholdsBidirectionalLossType.BidirectionalAverage;
                    }
                }
            }

            return (bidirectionalLossType);
        }

        /// <summary>
        /// globalPassNotAllowed is passed by reference into both direction validations, so either
        /// direction can set it for the caller.
        /// </summary>
        private BidirStatus ValidateLossDetails(LinkElement linkElement, PhysicalEvent physicalEvent, double wavelength, bool passNotAllowed,ref bool globalPassNotAllowed)
        {
            ThresholdsValidator.BidirStatus status = new ThresholdsValidator.BidirStatus();

            if (physicalEvent is BidirectionalPhysicalEvent &&
                this.olmBidirectionalMeasurement != null &&
                this.olmBidirectionalMeasurement.Thresholds != null &&
                this.olmBidirectionalMeasurement.MeasurementAB != null)
            {
                BidirectionalPhysicalEvent bidirectionalPhysicalEvent = ((BidirectionalPhysicalEvent)physicalEvent) as BidirectionalPhysicalEvent;
                // The combined loss is checked with a new validator built on the bidirectional
                // measurement's thresholds, without the passNotAllowed arguments.
                ThresholdsValidator validatorBidir = new ThresholdsValidator(this.olmBidirectionalMeasurement.Thresholds, wavelength, this.olmBidirectionalMeasurement.MeasurementAB);
                status.AddBidir(validatorBidir.ValidateLoss(linkElement, bidirectionalPhysicalEvent.Loss));
                
                // One validator built on the A-B measurement's own thresholds judges both the A-B
                // and the B-A losses.
                ThresholdsValidator validatorAB = new ThresholdsValidator(this.olmBidirectionalMeasurement.MeasurementAB.Thresholds, wavelength, this.olmBidirectionalMeasurement.MeasurementAB);
                status.AddAB(validatorAB.ValidateLoss(linkElement, bidirectionalPhysicalEvent.EventAB.Loss, passNotAllowed, ref globalPassNotAllowed));
                status.AddBA(validatorAB.ValidateLoss(linkElement, bidirectionalPhysicalEvent.EventBA.Loss, passNotAllowed, ref globalPassNotAllowed));

                // The bidir flag step runs only when this instance has olmThresholds, and it can
                // update the shared global flag.
                if(olmThresholds !=null )
                    status.ApplyOrNotAllBidirFlag(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
            }
            else
            {
                // A non-bidirectional event, or missing bidirectional data, is judged by this
                // instance and fills only the Bidir slot.
                status.AddBidir(ValidateLoss(linkElement, physicalEvent.Loss, passNotAllowed, ref globalPassNotAllowed));
            }
            return (status);
            
        }

        public BidirStatus ValidateSubElementLossDetails(LinkElement linkElement, SubLinkElement subLinkElement, PhysicalEvent physicalEvent, double wavelength)
        {
            bool globalpassNotAllowed = false;
            return ValidateSubElementLossDetails(linkElement, subLinkElement, physicalEvent, wavelength,ref globalpassNotAllowed);
        }

        /// <summary>
        /// Differs from the element version in two ways: this instance judges the combined loss,
        /// and the A-B validator's measurement comes from the BidirectionalMeasurement property.
        /// </summary>
        private BidirStatus ValidateSubElementLossDetails(LinkElement linkElement, SubLinkElement subLinkElement, PhysicalEvent physicalEvent, double wavelength, ref bool globalPassNotAllowed)
        {
            ThresholdsValidator.BidirStatus status = new ThresholdsValidator.BidirStatus();

            if (physicalEvent is BidirectionalPhysicalEvent &&
                this.olmBidirectionalMeasurement != null &&
                this.olmBidirectionalMeasurement.Thresholds != null &&
                this.olmBidirectionalMeasurement.MeasurementAB != null)
            {
                BidirectionalPhysicalEvent bidirectionalPhysicalEvent = ((BidirectionalPhysicalEvent)physicalEvent) as BidirectionalPhysicalEvent;
                status.AddBidir(ValidateLoss(linkElement, subLinkElement, bidirectionalPhysicalEvent.Loss));
                ThresholdsValidator validatorAB = new ThresholdsValidator(this.olmBidirectionalMeasurement.MeasurementAB.Thresholds, wavelength, this.BidirectionalMeasurement.MeasurementAB);
                status.AddAB(validatorAB.ValidateLoss(linkElement, subLinkElement, bidirectionalPhysicalEvent.EventAB.Loss));
                status.AddBA(validatorAB.ValidateLoss(linkElement, subLinkElement, bidirectionalPhysicalEvent.EventBA.Loss));

                if(olmThresholds !=null )
                    status.ApplyOrNotAllBidirFlag(olmThresholds, subLinkElement, wavelength, ref globalPassNotAllowed);
            }
            else
            {
                status.AddBidir(ValidateLoss(linkElement, subLinkElement, physicalEvent.Loss));
            }

            return status;
        }

        /// <summary>
        /// True if any physical event on the element fails or warns on the combined loss while the
        /// given direction passes. Example: BIDIR Fail with AB PassLow gives true. States is
        /// indexed directly, so it must hold both BIDIR and the requested direction.
        /// </summary>
        private bool IsSubMeasurementElementFailedWhileBidirMeasurementPass(LinkElement linkElement, BidirMeasurementDirection bidirMeasurementDirection)
        {
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                
                Dictionary<BidirMeasurementDirection, Ralsanex.Kernos.MeasureState> thresholdStatus = this.ValidateLossDetails(linkElement, olmPhysicalEvent.PhysicalEvent, olmPhysicalEvent.Wavelength).States;
                if (thresholdStatus[BidirMeasurementDirection.BIDIR] != Ralsanex.Kernos.MeasureState.Pass &&
                    thresholdStatus[BidirMeasurementDirection.BIDIR] != Ralsanex.Kernos.MeasureState.PassLow &&
                    (thresholdStatus[bidirMeasurementDirection] == Ralsanex.Kernos.MeasureState.Pass ||
                     thresholdStatus[bidirMeasurementDirection] == Ralsanex.Kernos.MeasureState.PassLow))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sub-element counterpart of the check above; it threads globalPassNotAllowed through
        /// every event's validation, so each one can set it.
        /// </summary>
        private bool IsSubMeasurementSubElementFailedWhileBidirMeasurementPass(LinkElement linkElement, SubLinkElement sublinkElement, BidirMeasurementDirection bidirMeasurementDirection, ref bool globalPassNotAllowed)
        {
            foreach (OlmPhysicalEvent olmPhysicalEvent in sublinkElement.PhysicalEvents)
            {
                Dictionary<BidirMeasurementDirection, Ralsanex.Kernos.MeasureState> thresholdStatus = this.ValidateSubElementLossDetails(linkElement, sublinkElement, olmPhysicalEvent.PhysicalEvent, olmPhysicalEvent.Wavelength, ref globalPassNotAllowed).States;
                if (thresholdStatus[BidirMeasurementDirection.BIDIR] != Ralsanex.Kernos.MeasureState.Pass &&
                    thresholdStatus[BidirMeasurementDirection.BIDIR] != Ralsanex.Kernos.MeasureState.PassLow &&
                    (thresholdStatus[bidirMeasurementDirection] == Ralsanex.Kernos.MeasureState.Pass ||
                     thresholdStatus[bidirMeasurementDirection] == Ralsanex.Kernos.MeasureState.PassLow))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #endregion

        /// <summary>
        /// Exposes the usedThresholdValues field as it is, with no copy made.
        /// </summary>
        public ThresholdValues UsedThresholdValues
        {
            get
            {
                return usedThresholdValues;
            }
        }
    }
}
