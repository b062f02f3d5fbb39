using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// OLMs measurement analysis.
    /// Part of the OLM to OTDR interface library.
    /// </summary>
    public partial class OlmAnalysis
    {
        #region OLM measurement analysis

        /// <summary>
        /// Calibration Analysis.
        /// Analyse the current single pulse traces to detect and calibrate the events
        /// </summary>
        /// <param name="allWavelengthsSinglePulseTraces">
        /// The single pulse traces of the different wavelength used for the analysis
        /// </param>
        public void ReceiveFiberCalibrationAnalysis(SinglePulseTraceCollection allWavelengthsSinglePulseTraces)
        {
            // Without a measurement there is nothing to store results in, so the method returns
            // before touching any field or report.
            if (OlmMeasurement == null)
            {
                // nothing to do here
                return;
            }

            // Set all wavelengths single pulse traces
            this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;

            // Set filtered single-pulse traces for operation wavelength
            SinglePulseTraceCollection singlePulseTraces = FilterFinalAnalysisSinglePulseTraces(allWavelengthsSinglePulseTraces, currentWavelength);

            // Reports and the receive length are reset before the empty-trace check, so an empty
            // trace set still leaves a cleared result with a zero receive fiber length and a NaN
            // tolerance.
            OlmMeasurement.LinkReports.Clear();
            OlmMeasurement.ReceiveFiberLength = 0.0;
            // NaN marks the calibrated length tolerance as not computed; it stays NaN on every
            // early return and whenever the calibration is rejected.
            this.testCordCalibratedLengthTolerance = double.NaN;

            // Analysis have to be done with at least one single pulse trace
            if (singlePulseTraces.Count == 0)
            {
                return;
            }

            // Array de LinkElement à partir des SinglePulseTrace
            LinkElementCollection linkElements = BuildLinkElements(singlePulseTraces);

            // Remplacement de OlmMeasurement.LinkElements par linkElements
            OlmMeasurement.LinkElements = linkElements;

            // Update test cord length limits
            UpdateTestCordLengthLimits();

            // Switch detection
            if (OlmMeasurement.OpticalSwitches.Count > 0)
            {
                // Launch cord is mandatory in daisy chain reference
                if (OlmMeasurement.LaunchFiberLength == 0)
                {
                    // With optical switches present, the switch search needs a launch cord, so a
                    // zero launch length is refused with an exception instead of a report.
                    throw new ArgumentOutOfRangeException("Launch cord is mandatory in daisy chain reference");
                }

                // The detector gets both the filtered traces for the operating wavelength and the
                // traces of all wavelengths.
                OlmSwitchDetection olmSwitchDetection = new OlmSwitchDetection()
                {
                    OlmMeasurement = OlmMeasurement,
                    SinglePulseTraces = singlePulseTraces,
                    MultiWavelengthSinglePulseTraces = this.allWavelengthsSinglePulseTraces
                };
                // When a line is set, the switch detector is given a fixed 200.0 maximum switch
                // position, keeps the switch loss out of the launch cord, does not make the switch
                // the link start, and keeps the internal switch events.
                if (OlmMeasurement.Line != null)
                {
                    olmSwitchDetection.IsSwitchLossIncludedInLaunch = false;
                    olmSwitchDetection.MaximumSwitchPosition = 200.0;
                    olmSwitchDetection.SetSwitchAsLinkStart = false;
                    olmSwitchDetection.DeleteInternalSwitchEvents = false;
                }

                bool isSwitchDetected = olmSwitchDetection.FindSwitches();

                // The group type is updated after the switch search whether or not a switch was
                // found.
                UpdateGroupType();

                // When no switch is found, a warning carrying the minimum launch length is added
                // and the analysis stops, so no receive length is computed.
                if (!isSwitchDetected)
                {
                    // Set a warning to inform the no switch is found
                    double expectedTestCordLength = OlmMeasurement.TestCordLengthLimits.MinimumLaunch;

                    OlmMeasurement.LinkReports.AddUnique(new Ralsanex.Olm.LinkReports.SwitchNotFoundLinkReport(true, expectedTestCordLength));
                    return;
                }
            }

            // The test cord is cleaned between the OTDR connector and the link end before the
            // diagnosis checks run on it.
            CleanTestCord(LinkElementCollectionTools.GetOtdrConnectorElement(linkElements), LinkElementCollectionTools.GetLinkEndElement(linkElements));

            // Check launch cord and receive fiber
            OlmDiagnosis olmDiag = new OlmDiagnosis(this.OlmMeasurement);
            // The calibration type must be set before CheckLaunchAndReceiveFiber, since the
            // diagnosis runs for the receive fiber case.
            olmDiag.Calibration = OlmDiagnosis.CalibrationType.ReceiveFiber;
            olmDiag.CheckLaunchAndReceiveFiber();

            // Look for Jumper, start of calibration test cord
            LinkElementPair calibrationStartElement;
            // Without a launch cord the calibration starts at the OTDR connector, unless short
            // jumpers follow it; then it starts at the first jumper element.
            if (OlmMeasurement.LaunchFiberLength == 0)
            {
                LinkElementPair jumperStartElement = LinkElementCollectionTools.GetOtdrConnectorElement(linkElements);
                calibrationStartElement = jumperStartElement;

                List<LinkElementPair> jumperElements;
                LinkElementPair jumperEndElement = olmDiag.GetJumperElement(jumperStartElement.LinkElement, out jumperElements, OlmDiagnosis.TestCord.ReceiveFiber);
                if (jumperElements.Count > 0)
                {
                    // Once jumpers are found, the launch cord span marks are cleared from every
                    // element and set only on the new start element, so the jumpers count as
                    // launch cord.
                    calibrationStartElement = jumperElements[0];
                    olmDiag.AddGlobalLinkReport(new Ralsanex.Olm.LinkReports.ShortJumpersDetectedTestCordCalibrationLinkReport());
                    ClearStatus(linkElements, LinkElementStatus.LinkStart, EventStatus.InLaunchCordSpan);
                    SetLinkElementSpanStatus(calibrationStartElement, LinkElementStatus.LinkStart);
                }
            }
            else
            {
                // With a launch cord, the calibrated cord starts at the link start element.
                calibrationStartElement = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            }
            LinkElementPair fiberEndElement = LinkElementCollectionTools.GetFiberEndElement(linkElements);

            // If no fiber end is found, the cord is reported as longer than the maximum receive
            // length and the receive length is left at zero.
            if (fiberEndElement.LinkElement == null)
            {
                olmDiag.AddGlobalLinkReport(new Ralsanex.Olm.LinkReports.TestCordTooLongLinkReport(OlmMeasurement.TestCordLengthLimits.MaximumReceive));
                return;
            }

            // The length is clamped at zero, so a start element placed after the fiber end gives 0
            // and not a negative length.
            OlmMeasurement.ReceiveFiberLength = Math.Max(0.0, fiberEndElement.LinkElement.Position - calibrationStartElement.LinkElement.Position);

            // compute the total position tolerance of the elements used by the test cord calibration; the length registered by the user will have
            // to be not more than testCordLengthPosTolerance appart from the measured length
            this.testCordCalibratedLengthTolerance = MultiPulseEventMatching.GetPositionTolerance(fiberEndElement.LinkElement, calibrationStartElement.LinkElement);

            // The loop length is NaN when no loop is calibrated. Otherwise it is subtracted, again
            // clamped at zero. Example: an end at 1250 m, a start at 50 m and a 200 m loop give
            // 1000 m.
            if (!double.IsNaN(OlmMeasurement.LoopLength))
            {
                // Substract loop fiber length
                OlmMeasurement.ReceiveFiberLength = Math.Max(0.0, OlmMeasurement.ReceiveFiberLength - OlmMeasurement.LoopLength);
            }

            // Clear Status for Receive cord
            ClearStatus(linkElements, LinkElementStatus.LinkEnd, EventStatus.InReceiveCordSpan);

            // Compute and set Link End position
            double aDeterminerAPartirConso = Math.Max(0.0, fiberEndElement.LinkElement.Position - calibrationStartElement.LinkElement.Position);
            // This repeats the clamped length computed just above.
            if (!double.IsNaN(OlmMeasurement.LoopLength))
            {
                // Substract loop fiber length
                aDeterminerAPartirConso = Math.Max(0.0, aDeterminerAPartirConso - OlmMeasurement.LoopLength);
            }

            // The link end is searched one cord length back from the fiber end. Example: a fiber
            // end at 1250 m and a 1000 m cord give a link end near 250 m.
            double linkEndPosition = fiberEndElement.LinkElement.Position - aDeterminerAPartirConso;

            // Locate and Tag Link End
            LinkElementPair linkEndPair = LocateAndTagLinkExtremity(linkElements, linkEndPosition, 0, 0, LinkElementStatus.LinkEnd, null);

            // Set test cord display
            if (OlmMeasurement.OpticalSwitches.Count > 0)
            {
                // With switches present, the test cord positions are forced after the link end is
                // tagged.
                ForceTestCordPositions();
            }


            // The receive fiber check runs only when the calibration connectivity check passes.
            bool validLink = olmDiag.CheckCalibrationConnectivity();

            if (validLink)
            {
                validLink = olmDiag.CheckReceiveFiberForCalibration();
            }

            // Correct Link length
            if (validLink)
            {
                // The link length is cut by the receive cord, and by the loop too when one is
                // calibrated, only after both checks pass.
                OlmMeasurement.LinkLength -= OlmMeasurement.ReceiveFiberLength;
                if (!double.IsNaN(OlmMeasurement.LoopLength))
                {
                    // Substract loop fiber length
                    OlmMeasurement.LinkLength -= OlmMeasurement.LoopLength;
                }
            }
            else
            {
                // A rejected calibration keeps its reports but stores no receive length and no
                // tolerance.
                OlmMeasurement.ReceiveFiberLength = 0.0;
                this.testCordCalibratedLengthTolerance = double.NaN;
            }

            // Sorting the list of LinkDiagnosis
            ThresholdsValidator.SortDiagnosis(OlmMeasurement.LinkReports);

            // Update TestFiber
            TestFiber testFiber = OlmMeasurement.TestFibers.FindByName(TestFiber.ReceiveName);
            // The receive test fiber is updated only when the measurement defines it, and only its
            // first fiber is used.
            if (testFiber != null)
            {
                OpticalFiber testFiberFiber = testFiber.Fibers[0];
                // The stored fiber length is the launch fiber length, not the receive length
                // computed above.
                testFiberFiber.Length = OlmMeasurement.LaunchFiberLength;
                OpticalFiber.Result fiberResult = testFiberFiber.Results.FindByWavelength(this.currentWavelength);
                LinkElementPair testConnectorPair = LinkElementCollectionTools.GetOtdrConnectorElement(OlmMeasurement.LinkElements);
                LinkElementPair linkStartPair = LinkElementCollectionTools.GetLinkStartElement(OlmMeasurement.LinkElements);

                // Loss stays NaN unless both the OTDR connector and the link start exist.
                fiberResult.Loss = double.NaN;
                if (testConnectorPair.LinkElement != null && linkStartPair.LinkElement != null)
                {
                    OlmPhysicalEvent fiberEnd = fiberEndElement.LinkElement.PhysicalEvents.FindByWavelength(this.currentWavelength);
                    OlmPhysicalEvent linkEnd = linkEndPair.LinkElement.PhysicalEvents.FindByWavelength(this.currentWavelength);
                    // The loss is the curve level at the link end minus the curve level at the
                    // fiber end for the operating wavelength, and the reflectance comes from the
                    // link end event.
                    fiberResult.Loss = linkEnd.PhysicalEvent.CurveLevel - fiberEnd.PhysicalEvent.CurveLevel;
                    fiberResult.Reflectance = linkEnd.PhysicalEvent.Reflectance;

                }
            }

            StoreMultiPulseAttributeInData();
        }

        /// <summary>
        /// Loop Fiber Calibration Analysis.
        /// Analyse the current single pulse traces to detect and calibrate the events
        /// </summary>
        /// <param name="allWavelengthsSinglePulseTraces">
        /// The single pulse traces of the different wavelength used for the analysis
        /// </param>
        public void LoopFiberCalibrationAnalysis(SinglePulseTraceCollection allWavelengthsSinglePulseTraces)
        {
            // Set all wavelengths single pulse traces
            this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;

            // Set filtered single-pulse traces for operation wavelength
            SinglePulseTraceCollection singlePulseTraces = FilterFinalAnalysisSinglePulseTraces(allWavelengthsSinglePulseTraces, currentWavelength);

            // Clear error declaration
            OlmMeasurement.LinkReports.Clear();
            // Both test cord lengths are reset, so a loop calibration never leaves an older
            // receive length behind.
            OlmMeasurement.LoopLength = 0.0;
            OlmMeasurement.ReceiveFiberLength = 0.0;

            LinkElementCollection linkElements = BuildLinkElements(singlePulseTraces);

            // Replace OlmMeasurement.LinkElements with linkElements
            OlmMeasurement.LinkElements = linkElements;

            // Update test cord length limits
            UpdateTestCordLengthLimits();           

            // Here the clean starts at the first element of the collection, not at the OTDR
            // connector. It would fail on an empty collection, since traces are not checked for
            // emptiness in this method.
            CleanTestCord(new LinkElementPair(linkElements[0]), LinkElementCollectionTools.GetLinkEndElement(linkElements));

            // Check launch cord and Loop fiber
            OlmDiagnosis olmDiag = new OlmDiagnosis(this.OlmMeasurement);
            // The diagnosis must know the calibration type before the launch and receive check
            // runs.
            olmDiag.Calibration = OlmDiagnosis.CalibrationType.LoopFiber;

            // Check launch and receive fiber
            olmDiag.CheckLaunchAndReceiveFiber();

            // Look for Jumper, start of calibration test cord
            LinkElementPair calibrationStartElement;
            // The start is chosen the same way as in the receive calibration: the OTDR connector,
            // the first short jumper, or the link start when a launch cord exists.
            if (OlmMeasurement.LaunchFiberLength == 0)
            {
                LinkElementPair jumperStartElement = LinkElementCollectionTools.GetOtdrConnectorElement(linkElements);
                calibrationStartElement = jumperStartElement;

                List<LinkElementPair> jumperElements;
                LinkElementPair jumperEndElement = olmDiag.GetJumperElement(jumperStartElement.LinkElement, out jumperElements, OlmDiagnosis.TestCord.LoopFiber);
                if (jumperElements.Count > 0)
                {
                    calibrationStartElement = jumperElements[0];
                    olmDiag.AddGlobalLinkReport(new Ralsanex.Olm.LinkReports.ShortJumpersDetectedTestCordCalibrationLinkReport());
                    ClearStatus(linkElements, LinkElementStatus.LinkStart, EventStatus.InLaunchCordSpan);
                    SetLinkElementSpanStatus(calibrationStartElement, LinkElementStatus.LinkStart);
                }
            }
            else
            {
                calibrationStartElement = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            }
            LinkElementPair fiberEndElement = LinkElementCollectionTools.GetFiberEndElement(linkElements);

            // If no fiber end is found, the cord is reported as too long and the loop length is
            // left at zero.
            if (fiberEndElement.LinkElement == null)
            {
                olmDiag.AddGlobalLinkReport(new Ralsanex.Olm.LinkReports.TestCordTooLongLinkReport(OlmMeasurement.TestCordLengthLimits.MaximumLoop));
                return;
            }

            // The loop length is the distance from the start to the fiber end, clamped at zero.
            OlmMeasurement.LoopLength = Math.Max(0.0, fiberEndElement.LinkElement.Position - calibrationStartElement.LinkElement.Position);

            // Clear Status for Receive cord
            ClearStatus(linkElements, LinkElementStatus.LinkEnd, EventStatus.InReceiveCordSpan);

            // Set span status
            SetLinkElementSpanStatus(calibrationStartElement, LinkElementStatus.LinkEnd);

            bool validLink = olmDiag.CheckCalibrationConnectivity();

            // Check Loop Fiber
            if (validLink)
            {
                // The loop check runs only after the connectivity check passes.
                validLink &= olmDiag.CheckLoopFiberForCalibration();
            }

            // Set span status
            SetLinkElementSpanStatus(calibrationStartElement, LinkElementStatus.LoopEnd);
            // These span calls set only the element status. Both map to NoStatus, so the events
            // get no new status bits.
            SetLinkElementSpanStatus(fiberEndElement, LinkElementStatus.OtdrConnectorFail);

            // Correct Link length
            if (validLink)
            {
                // Only a valid loop calibration shortens the link; a rejected one stores a zero
                // loop length.
                OlmMeasurement.LinkLength -= OlmMeasurement.LoopLength;
            }
            else
            {
                OlmMeasurement.LoopLength = 0.0;
            }

            // Update TestFiber
            TestFiber testFiber = OlmMeasurement.TestFibers.FindByName(TestFiber.LoopName);
            if (testFiber != null)
            {
                OpticalFiber testFiberFiber = testFiber.Fibers[0];
                testFiberFiber.Length = OlmMeasurement.LaunchFiberLength;
                OpticalFiber.Result fiberResult = testFiberFiber.Results.FindByWavelength(this.currentWavelength);
                LinkElementPair testConnectorPair = LinkElementCollectionTools.GetOtdrConnectorElement(OlmMeasurement.LinkElements);
                LinkElementPair linkStartPair = LinkElementCollectionTools.GetLinkStartElement(OlmMeasurement.LinkElements);

                fiberResult.Loss = double.NaN;
                if (testConnectorPair.LinkElement != null && linkStartPair.LinkElement != null)
                {
                    OlmPhysicalEvent fiberEnd = fiberEndElement.LinkElement.PhysicalEvents.FindByWavelength(this.currentWavelength);
                    // The loop loss is taken between the calibration start and the fiber end, at
                    // the operating wavelength.
                    OlmPhysicalEvent linkEnd = calibrationStartElement.LinkElement.PhysicalEvents.FindByWavelength(this.currentWavelength);
                    fiberResult.Loss = linkEnd.PhysicalEvent.CurveLevel - fiberEnd.PhysicalEvent.CurveLevel;
                    fiberResult.Reflectance = linkEnd.PhysicalEvent.Reflectance;

                }

            }

            // Sorting the list of LinkDiagnosis
            ThresholdsValidator.SortDiagnosis(OlmMeasurement.LinkReports);

            StoreMultiPulseAttributeInData();
        }
        #endregion

        #region Special element status management

        #region Utilities

        /// <summary>
        /// Check if the OTDR status is present in the pulse of the element.
        /// </summary>
        /// <param name="linkElement">concerned element</param>
        /// <param name="status">the status  to check</param>
        /// <returns>true in case the status is present on the element</returns>
        internal static bool CheckOtdrStatus(BaseLinkElement linkElement, EventStatus status)
        {
            // A null element is treated as not having the status.
            if (linkElement == null)
            {
                return false;
            }

            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                // The match needs every bit of the given status, and one event at any wavelength
                // is enough.
                if ((olmPhysicalEvent.PhysicalEvent.Status & status) == status)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clear physical event loss and reflectance.
        /// Clear previous fiber section, and OneWayDistance attribute
        /// Clear next fiber section, and OneWayDistance attribute
        /// Clear detectionTrace.
        /// </summary>
        /// <param name="linkElement">
        /// the link element to clear
        /// </param>
        /// <param name="clearLoss">
        /// true to clear loss
        /// </param>
        /// <param name="clearReflectance">
        /// true to clear reflectance
        /// </param>
        /// <param name="clearPreviousSection">
        /// true to clear previous measure section attribute
        /// </param>
        /// <param name="clearNextSection">
        /// true to clean next measure section attribute
        /// </param>
        /// <param name="clearDetectionTrace">
        /// true to clean detection trace
        /// </param>
        internal static void ClearElementMeasure(BaseLinkElement linkElement, bool clearLoss, bool clearReflectance, bool clearPreviousSection, bool clearNextSection, bool clearDetectionTrace)
        {
            // Nothing happens for a null element. Clearing the previous section also clears the
            // curve level, because the level goes with that section.
            if (linkElement != null)
            {
                // Clear Fiber section
                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                {
                    if (clearLoss)
                    {
                        olmPhysicalEvent.PhysicalEvent.Loss = double.NaN;
                    }
                    if (clearReflectance)
                    {
                        olmPhysicalEvent.PhysicalEvent.Reflectance = double.NaN;
                    }
                    if (clearPreviousSection)
                    {
                        olmPhysicalEvent.PreviousFiberSection = null;
                        olmPhysicalEvent.PhysicalEvent.CurveLevel = double.NaN;
                    }

                    // Only events tagged with a multi-pulse attribute hold backscatter and
                    // detection trace data to clear.
                    MultiPulseEventAttribute attribute = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                    if (attribute != null)
                    {
                        if (clearPreviousSection)
                        {
                            attribute.PreviousRbs.Clear();
                        }
                        if (clearNextSection)
                        {
                            attribute.NextRbs.Clear();
                        }
                        if (clearDetectionTrace)
                        {
                            attribute.DetectionTrace = null;
                        }
                    }
                }

                if (clearPreviousSection)
                {
                    linkElement.PreviousFiberSection = null;
                }
            }
        }

        /// <summary>
        /// Clearing the loss also drops ExceedsMaxSigma, because that flag refers to the loss
        /// value.
        /// </summary>
        internal static void ClearLoss(BaseLinkElement linkElement)
        {
            if (linkElement != null)
            {
                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                {
                    olmPhysicalEvent.PhysicalEvent.Loss = double.NaN;
                    olmPhysicalEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                }
            }
        }

        internal static void ClearReflectance(BaseLinkElement linkElement)
        {
            if (linkElement != null)
            {
                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                {
                    olmPhysicalEvent.PhysicalEvent.Reflectance = double.NaN;
                }
            }
        }

        /// <summary>
        /// Unlike ClearElementMeasure, this and the next two helpers do not accept a null element.
        /// </summary>
        internal static void ClearPreviousSection(BaseLinkElement linkElement)
        {
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                olmPhysicalEvent.PreviousFiberSection = null;
            }
            linkElement.PreviousFiberSection = null;
        }

        internal static void ClearPreviousAttribute(BaseLinkElement linkElement)
        {
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                MultiPulseEventAttribute attribute = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attribute != null)
                {
                    attribute.PreviousRbs.Clear();
                }
            }
        }

        internal static void ClearNextAttribute(BaseLinkElement linkElement)
        {
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                MultiPulseEventAttribute attribute = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attribute != null)
                {
                    attribute.NextRbs.Clear();
                }
            }
        }

        /// <summary>
        /// Moves the next-section backscatter data from one sub-element to another at each
        /// wavelength, leaving a new empty attribute on the source. When the target has no
        /// attribute, a new one is made and attached to its event.
        /// </summary>
        internal static void MoveNextAttribute(SubLinkElement fromSubElement, SubLinkElement toSubElement)
        {
            foreach (OlmPhysicalEvent olmPhysicalEvent in fromSubElement.PhysicalEvents)
            {
                MultiPulseEventAttribute fromAttribute = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                MultiPulseEventAttribute toAttribute = toSubElement.PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength).PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (toAttribute == null)
                {
                    toAttribute = new MultiPulseEventAttribute();
                    toSubElement.PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength).PhysicalEvent.Tag = toAttribute;
                }

                if (fromAttribute != null)
                {
                    toAttribute.NextRbs = fromAttribute.NextRbs;
                    fromAttribute.NextRbs = new RbsAttribute();
                }
            }
        }

        /// <summary>
        /// The tolerance is added to each event's present value, not put in its place.
        /// </summary>
        internal static void SetPositionTolerance(LinkElement linkElement, double tolerance)
        {
            // set the position tolerance for all events of the element
            foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
            {
                physicalEvent.PositionTolerance += tolerance;
            }
        }

        internal static double GetOtdrConnectorPositionTolerance(LinkElementCollection linkElements)
        {
            LinkElementPair connectorPair = LinkElementCollectionTools.GetOtdrConnectorElement(linkElements);
            if (connectorPair.LinkElement == null)
            {
                return double.NaN;
            }
            return MultiPulseEventMatching.GetPositionTolerance(connectorPair.LinkElement);
        }

        internal static double GetLinkStartPositionTolerance(LinkElementCollection linkElements)
        {
            LinkElementPair linkStartPair = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            if (linkStartPair.LinkElement == null)
            {
                return double.NaN;
            }
            return MultiPulseEventMatching.GetPositionTolerance(linkStartPair.LinkElement);
        }

        internal static double GetLinkEndPositionTolerance(LinkElementCollection linkElements)
        {
            LinkElementPair linkEndPair = LinkElementCollectionTools.GetLinkEndElement(linkElements);
            if (linkEndPair.LinkElement == null)
            {
                return double.NaN;
            }
            return MultiPulseEventMatching.GetPositionTolerance(linkEndPair.LinkElement);
        }

        /// <summary>
        /// Returns NaN when there is no fiber end element.
        /// </summary>
        internal static double GetEndOfFiberPositionTolerance(LinkElementCollection linkElements)
        {
            LinkElementPair fiberEndPair = LinkElementCollectionTools.GetFiberEndElement(linkElements);
            if (fiberEndPair.LinkElement == null)
            {
                return double.NaN;
            }

            // for the end of fiber we have to use the Loose position tolerance as we calculate the tolerance as a diff of two position and
            // not an absolute position
            double tolerance = GetLoosePositionTolerance(fiberEndPair.LinkElement, true);

            return tolerance;
        }

        /// <summary>
        /// This method compute the loose position tolerance of a link element.
        /// For the reason of tolerance of all events are different from a single element (ORL,Connector and/or end of fiber), the
        /// tolerance used is the min of all, doubled.
        /// If the front and back events are clearly separated, their separation is used when larger.
        /// For end of span element (for example a connector) a tolerance equals to the pulse width is added. That why it is here useful to know
        /// if the element is an element used for connexion of two spans.
        /// No margin is added when the element holds an end of fiber event.
        /// </summary>
        /// <param name="linkElement">the link element concerned</param>
        /// <param name="isAConnexionElement">is this element a connexion element</param>
        /// <returns>the loose position tolerance</returns>
        internal static double GetLoosePositionTolerance(BaseLinkElement linkElement, bool isAConnexionElement)
        {

            // This becomes false as soon as a tagged event is an end of fiber; then the bare
            // minimum tolerance is returned with no doubling and no added margin.
            bool oneOfThreeEventNotExceedTheOrl = true;
            OlmPhysicalEvent minimumTolerance = null;
            OlmPhysicalEvent frontEvent = null;
            OlmPhysicalEvent backEvent = null;
            foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
            {
                // Events over the ORL limit, and events marked as starting from a front event, are
                // ignored for the front, back and minimum tolerance.
                if (((physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) != EventStatus.HasLaunchLevelProblem) &&
                    ((physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) != EventStatus.HasLaunchLevelProblem))
                {
                    MultiPulseEventAttribute attribute = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (attribute != null)
                    {
                        // for a given element we have to find the front and the back event themself to find the real event separation
                        if (frontEvent == null || (physicalEvent.PhysicalEvent.Position < frontEvent.PhysicalEvent.Position))
                        {
                            frontEvent = physicalEvent;
                        }
                        if (backEvent == null || (physicalEvent.PhysicalEvent.Position > backEvent.PhysicalEvent.Position))
                        {
                            backEvent = physicalEvent;
                        }
                        // compute the minimum position tolerance for all events of a element
                        if (minimumTolerance == null || (physicalEvent.PositionTolerance < minimumTolerance.PositionTolerance))
                        {
                            minimumTolerance = physicalEvent;
                        }
                        if (physicalEvent.PhysicalEvent.Type == EventType.EndOfFiber)
                        {
                            oneOfThreeEventNotExceedTheOrl = false;
                        }
                    }
                }
            }



            // An element with no usable tagged event gets a zero tolerance.
            if (minimumTolerance == null)
            {
                return 0.0;
            }
            double looseTolerance = minimumTolerance.PositionTolerance;



            if (oneOfThreeEventNotExceedTheOrl)
            {
                // correct with the people eye which average positionTolerance
                // normally the looseTolerance is the mean of the tolerance but it was
                // estimated that this line (the addition of a 100% margin) was done to simulate
                // what peoples eyes should done.
                looseTolerance *= 2.0;
                // use the measure to compute position tolerance
                // (if events are in real position and the connector loose position - example: dirty connector)
                if (frontEvent.PhysicalEvent.Position + (2.0 * frontEvent.PositionTolerance) < backEvent.PhysicalEvent.Position - (2.0 * backEvent.PositionTolerance))
                {
                    looseTolerance = Math.Max(looseTolerance, backEvent.PhysicalEvent.Position - frontEvent.PhysicalEvent.Position);
                }

                // For element which is an end of span, add the pulse width for this element
                // Pulse with is always positive so we allways add some range to the parameters
                if (isAConnexionElement)
                {
                    // The pulse width comes from the detection trace of the event with the
                    // smallest tolerance.
                    MultiPulseEventAttribute attribute = minimumTolerance.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (attribute != null && attribute.DetectionTrace != null)
                    {
                        looseTolerance += attribute.DetectionTrace.PulseWidth;
                    }
                }
            }
            return looseTolerance;
        }

        internal static double GetLaunchFiberLengthTolerance(OlmMeasurement olmMeasurement)
        {
            return GetConnexionFiberLengthTolerance(olmMeasurement.LaunchFiberLength);
        }

        internal static double GetReceiveFiberLengthTolerance(OlmMeasurement olmMeasurement)
        {
            return GetConnexionFiberLengthTolerance(olmMeasurement.EffectiveReceiveFiberLength);
        }

        /// <summary>
        /// Returns 1% of the length with a floor of 1 m. Example: 500 m gives 5 m, and 50 m gives 1
        /// m.
        /// </summary>
        internal static double GetConnexionFiberLengthTolerance(double launchFiberLength)
        {
            return Math.Max(1.0, launchFiberLength * 0.01);
        }

        /// <summary>
        /// Short link: 2% held between 2 and 5 m. OLX: 0.2% with a floor of 0.15 m. Otherwise: 2%
        /// with a floor of 1 m. Example: 1000 m gives 5, 2 and 20 m.
        /// </summary>
        internal static double GetConnexionFiberLengthTolerance(double launchFiberLength, bool shortLinkCase, bool olxCase)
        {
            if (shortLinkCase)
            {
                return Math.Min(5.0, Math.Max(2.0, launchFiberLength * 0.02));
            }
            if (olxCase)
            {
                return Math.Max(0.15, launchFiberLength * 0.002);
            }
            return Math.Max(1.0, launchFiberLength * 0.02);
        }

        internal static double GetLinkLengthTolerance(OlmMeasurement olmMeasurement)
        {
            // The result stays NaN when the link start or link end is missing, and NaN carries
            // through any later additions.
            double linkMeasurementTolerance = double.NaN;

            // Add Loose Tolerance for link start and link end
            LinkElementPair linkStartPair = LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
            LinkElementPair linkEndPair = LinkElementCollectionTools.GetLinkEndElement(olmMeasurement.LinkElements);

            if (linkStartPair.LinkElement != null && linkEndPair.LinkElement != null)
            {
                linkMeasurementTolerance = OlmAnalysis.GetLoosePositionTolerance(linkStartPair.LinkElement, true) + OlmAnalysis.GetLoosePositionTolerance(linkEndPair.LinkElement, true);
            }

            // Add OTDR connector tolerance and launch fiber length tolerance
            if (OlmAnalysis.CheckPhysicalEventStatus(linkStartPair.LinkElement, EventStatus.HasLaunchLevelProblem))
            {
                // The connector and launch cord terms are added only when the link start exceeds
                // the ORL limit and has no position tolerance of its own.
                if (MultiPulseEventMatching.GetPositionTolerance(linkStartPair.LinkElement) == 0.0)
                {
                    linkMeasurementTolerance += OlmAnalysis.GetOtdrConnectorPositionTolerance(olmMeasurement.LinkElements);
                    linkMeasurementTolerance += OlmAnalysis.GetLaunchFiberLengthTolerance(olmMeasurement);
                }
            }
            // Add calibration, receive fiber length and end of fiber tolerances when a receive fiber exists
            if (OlmAnalysis.CheckPhysicalEventStatus(linkEndPair.LinkElement, EventStatus.HasLaunchLevelProblem))
            {
                if (olmMeasurement.EffectiveReceiveFiberLength > 0.0)
                {
                    if (MultiPulseEventMatching.GetPositionTolerance(linkEndPair.LinkElement) == 0.0)
                    {
                        // A fixed calibration tolerance of 11.0 is added along with the receive
                        // fiber length tolerance and the end of fiber tolerance.
                        double calibrationTolerance = 11.0;

                        linkMeasurementTolerance += calibrationTolerance + OlmAnalysis.GetReceiveFiberLengthTolerance(olmMeasurement) + OlmAnalysis.GetEndOfFiberPositionTolerance(olmMeasurement.LinkElements);
                    }
                }
            }

            return linkMeasurementTolerance;
        }

        internal static bool IsOtdrConnector(BaseLinkElement element)
        {
            if (element == null)
            {
                return false;
            }

            // Only the first physical event is checked, so the element must hold at least one
            // event.
            return (element.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
        }

        #endregion // Utilities

        #region PhysicalEvent Status


        internal static void SetLinkElementSpanStatus(BaseLinkElement linkElement, LinkElementStatus wichSpan)
        {
            SetLinkElementSpanStatus(linkElement, wichSpan, EventStatus.None);
        }

        internal static void SetLinkElementSpanStatus(LinkElementPair linkElementPair, LinkElementStatus wichSpan)
        {
            SetLinkElementSpanStatus(linkElementPair, wichSpan, EventStatus.None);
        }

        private static void SetLinkElementSpanStatus(LinkElementPair linkElementPair, LinkElementStatus wichSpan, EventStatus extraStatus)
        {
            SetLinkElementSpanStatus(linkElementPair.LinkElement, wichSpan, extraStatus);
            SetLinkElementSpanStatus(linkElementPair.GroupElement, wichSpan, extraStatus);
        }

        /// <summary>
        /// Spans other than launch, receive, after-loop and OTDR connector are ignored. The element
        /// always gets the span flag, but the events get only the matching event status along with
        /// the extra status.
        /// </summary>
        private static void SetLinkElementSpanStatus(BaseLinkElement linkElement, LinkElementStatus wichSpan, EventStatus extraStatus)
        {
            if (linkElement != null)
            {
                EventStatus pendingLinkSpanStatus = EventStatus.None;
                switch (wichSpan)
                {
                    case LinkElementStatus.LinkStart:
                        {
                            pendingLinkSpanStatus = EventStatus.InLaunchCordSpan;
                            break;
                        }
                    case LinkElementStatus.LinkEnd:
                        {
                            pendingLinkSpanStatus = EventStatus.InReceiveCordSpan;
                            break;
                        }
                    case LinkElementStatus.LoopEnd:
                    case LinkElementStatus.OtdrConnectorFail:
                        {
                            pendingLinkSpanStatus = EventStatus.None;
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }

                // Status bits are only ever OR-ed in here; clearing is done by ClearStatus.
                linkElement.Status |= wichSpan;
                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                {
                    olmPhysicalEvent.PhysicalEvent.Status |= pendingLinkSpanStatus | extraStatus;
                }

            }
        }

        internal static void ClearLinkSpanStatus(BaseLinkElement linkElement, LinkElementStatus wichOne)
        {
            // Only the launch and receive cord spans can be cleared through this method; other
            // values are ignored.
            if ((wichOne & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == 0)
            {
                return;
            }
            EventStatus eventStatus = ConvertLinkElementStatusToEventStatus(wichOne);

            ClearStatus(linkElement, wichOne, eventStatus);
        }

        internal static void ClearStatus(LinkElementCollection linkElements, LinkElementStatus elementStatusToClear, EventStatus eventStatusToClear)
        {
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                ClearStatus(linkElement, elementStatusToClear, eventStatusToClear);
            }
        }

        internal static void ClearStatus(BaseLinkElement linkElement, LinkElementStatus elementStatusToClear, EventStatus eventStatusToClear)
        {
            // Clears the given element status bits and the given event status bits on every
            // physical event; other bits are kept.
            linkElement.Status &= ~elementStatusToClear;

            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                olmPhysicalEvent.PhysicalEvent.Status &= ~eventStatusToClear;
            }
        }

        internal static void ClearStatus(BaseLinkElement linkElement, LinkElementStatus elementStatusToClear)
        {
            ClearStatus(linkElement, elementStatusToClear, EventStatus.None);
        }

        internal static void ClearStatus(LinkElementPair elementPair, LinkElementStatus elementStatusToClear) 
        {
            EventStatus eventStatusToClear = ConvertLinkElementStatusToEventStatus(elementStatusToClear);
            ClearStatus(elementPair.LinkElement, elementStatusToClear, eventStatusToClear);
            if (elementPair.GroupElement != null)
            {
                ClearStatus(elementPair.GroupElement, elementStatusToClear, eventStatusToClear); 
            }
        }

        internal static void SetStatus(LinkElementPair elementPair, LinkElementStatus elementStatus)
        {
            EventStatus eventStatus = ConvertLinkElementStatusToEventStatus(elementStatus);
            SetStatus(elementPair.LinkElement, elementStatus, eventStatus);
            if (elementPair.GroupElement != null)
            {
                SetStatus(elementPair.GroupElement, elementStatus, eventStatus);
            }
        }

        internal static void MoveStatus(BaseLinkElement fromLinkElement, BaseLinkElement toLinkElement, LinkElementStatus elementStatus, EventStatus eventStatus)
        {
            // Only the requested bits move. Events on the source with no event at the same
            // wavelength on the target keep their bits.
            toLinkElement.Status |= fromLinkElement.Status & elementStatus;
            fromLinkElement.Status &= ~elementStatus;

            foreach (OlmPhysicalEvent fromOlmPhysicalEvent in fromLinkElement.PhysicalEvents)
            {
                OlmPhysicalEvent toOlmPhysicalEvent = toLinkElement.PhysicalEvents.FindByWavelength(fromOlmPhysicalEvent.Wavelength);
                if (toOlmPhysicalEvent != null)
                {
                    toOlmPhysicalEvent.PhysicalEvent.Status |= fromOlmPhysicalEvent.PhysicalEvent.Status & eventStatus;
                    fromOlmPhysicalEvent.PhysicalEvent.Status &= ~eventStatus;
                }
            }
        }

        internal static void SetStatus(BaseLinkElement linkElement, LinkElementStatus elementStatus, EventStatus eventStatus)
        {
            linkElement.Status |= elementStatus;
            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                olmPhysicalEvent.PhysicalEvent.Status |= eventStatus;
            }
        }

        internal static void SetLinkElementType(BaseLinkElement element, LinkElementType type)
        {
            if (element.Type != type)
            {
                // The custom name is reset only when the type actually changes.
                element.CustomElementName = string.Empty;
                element.Type = type;
            }
        }

        #endregion // PhysicalEvent Status

        #endregion // Special element status management

        #region OTDR Event / Link Element conversions

        /// <summary>
        /// Event types not listed here map to Unknown.
        /// </summary>
        internal static LinkElementType ConvertOtdrEventType(EventType eventType)
        {
            LinkElementType linkElementType = LinkElementType.Unknown;
            switch (eventType)
            {
                case EventType.Connector:
                case EventType.Splice:
                    {
                        linkElementType = LinkElementType.Connector;
                        break;
                    }
                case EventType.OpticalReturnLoss:
                case EventType.EndOfAnalysis:
                    {
                        linkElementType = LinkElementType.Splitter;
                        break;
                    }
                case EventType.EndOfFiber:
                    {
                        linkElementType = LinkElementType.EndOfLink;
                        break;
                    }
            }
            return linkElementType;
        }

        /// <summary>
        /// This is not an exact inverse of ConvertOtdrEventType: a connector becomes Splice and an
        /// ORL splitter becomes EndOfAnalysis.
        /// </summary>
        internal static EventType ConvertLinkElementTypeToEventType(LinkElementType linkElementType)
        {
            EventType outputType = EventType.Unknown;
            switch (linkElementType)
            {
                case LinkElementType.Connector:
                    {
                        outputType = EventType.Splice;
                        break;
                    }
                case LinkElementType.Splitter:
                    {
                        outputType = EventType.EndOfAnalysis;
                        break;
                    }
                case LinkElementType.EndOfLink:
                    {
                        outputType = EventType.EndOfFiber;
                        break;
                    }
            }
            return outputType;
        }

        internal static LinkElementStatus ConvertOtdrEventStatus(EventStatus eventStatus)
        {
            LinkElementStatus elementStatus = 0;

            if ((eventStatus & EventStatus.InFiberSpan) == EventStatus.InFiberSpan)
            {
                elementStatus |= LinkElementStatus.LinkEventsSpan;
            }

            if ((eventStatus & EventStatus.InLaunchCordSpan) == EventStatus.InLaunchCordSpan)
            {
                elementStatus |= LinkElementStatus.LinkStart;
            }

            if ((eventStatus & EventStatus.InReceiveCordSpan) == EventStatus.InReceiveCordSpan)
            {
                elementStatus |= LinkElementStatus.LinkEnd;
            }

            return elementStatus;
        }

        internal static EventStatus ConvertLinkElementStatusToEventStatus(LinkElementStatus elementStatus)
        {
            EventStatus eventStatus = EventStatus.None;

            if ((elementStatus & LinkElementStatus.LinkEventsSpan) == LinkElementStatus.LinkEventsSpan)
            {
                eventStatus |= EventStatus.InFiberSpan;
            }
            if ((elementStatus & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                eventStatus |= EventStatus.InLaunchCordSpan;
            }
            if ((elementStatus & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                eventStatus |= EventStatus.InReceiveCordSpan;
            }

            return eventStatus;
        }
        #endregion // OTDR Event / Link Element conversions

        #region OLM parameters

        /// <summary>
        /// Get the fiber code of the optical module providing the individual parameters,
        /// If the measurement has no unit A module, it returns the fiber code found in the single pulse trace collection,
        /// If not found, it returns no fiber code
        /// </summary>
        /// <param name="olmMeasurement">the current measurement</param>
        /// <returns>The fiber code</returns>
        public static FiberCode GetModuleFiberCode(OlmMeasurement olmMeasurement)
        {
            // This direct cast throws if UnitA is not a ModuleInformation. The fallback uses the
            // traces stored on the measurement, not the traces given to the analysis.
            ModuleInformation moduleInfo = (ModuleInformation)olmMeasurement.UnitA;
            if (moduleInfo != null)
            {
                return moduleInfo.FiberCode;
            }

            if (olmMeasurement.SinglePulseTraces.Count > 0)
            {
                return GetFiberCode(olmMeasurement.SinglePulseTraces);
            }

            return FiberCode.Unknown;
        }

        /// <summary>
        /// Get the fiber code of the first physical fiber characteristics of the OTDR parameters,
        /// If none is available, it returns the module fiber code
        /// </summary>
        /// <param name="olmMeasurement">the current measurement</param>
        /// <returns>The fiber code</returns>
        public static FiberCode GetFiberCode(OlmMeasurement olmMeasurement)
        {
            // The first physical fiber characteristic of the first OTDR parameter set wins.
            // Otherwise the module fiber code is used.
            if (olmMeasurement.OtdrParameters != null && olmMeasurement.OtdrParameters.Count > 0
                && olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
            {
                return olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode;
            }

            return GetModuleFiberCode(olmMeasurement);
        }

        #endregion // OLM parameters

    }
}
