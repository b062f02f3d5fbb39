using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// from a detection event list, find the location of the super structure and its events
    /// matching the signature.
    /// During the process, assign each event FoundInOlmSignature or LoopSignature based on which
    /// signature matched the data.
    /// </summary>
    public class SignatureIdentification
    {
        // algorithms parameters
        private LinkElementPair foundStart;
        private LinkElementPair foundEnd;

        private TestFiber signedDevice;
        OpticalFiber foundSignature;
        private double matchingDistanceError;
        private double estimatedLoss;
        private double matchingWavelength;

        private static bool allowMultipleSignaturesMatch = false;

        /// <summary>
        /// When true, the algorithms choose the signature that 
        /// has the least distance error if possible.
        /// Otherwise, when an attempt to sign with more than one 
        /// signature matches, an exception is generated.
        /// </summary>
        public static bool AllowMultipleSignaturesMatch
        {
            get { return allowMultipleSignaturesMatch; }
            set { allowMultipleSignaturesMatch = value; }
        }

        /// <summary>
        /// Default position tolerance for the matching signature
        /// </summary>
        private const double defaultSignaturePositionTolerance = 1.0; // 1m

        /// <summary>
        /// Constructor
        /// </summary>
        public SignatureIdentification()
        {
            foundStart = new LinkElementPair();
            foundEnd = new LinkElementPair();
        }

        /// <summary>
        /// signature start,end location 
        /// </summary>
        public LinkElementPair FoundStart
        {
            get
            {
                return foundStart;
            }
        }
        /// <summary>
        /// signature start,end location 
        /// </summary>
        public LinkElementPair FoundEnd
        {
            get
            {
                return foundEnd;
            }
        }

        /// <summary>
        /// Signed test fiber, represented as a 1-fiber TestFiber instance
        /// </summary>
        public TestFiber SignedDevice
        {
            get
            {
                return signedDevice;
            }
            set
            {
                signedDevice = value;
            }
        }

        /// <summary>
        /// returns the fiber that matched.
        /// </summary>
        public OpticalFiber Signature
        {
            get
            {
                return foundSignature;
            }
            set
            {
                foundSignature = value;
            }
        }

        /// <summary>
        /// error distance in meters of the matching algorithm.
        /// </summary>
        public double MatchingDistanceError
        {
            get
            {
                return matchingDistanceError;
            }
        }

        /// <summary>
        /// returns the peak power difference between the theoretical result based on the signature
        /// and the measured data
        /// </summary>
        public double EstimatedLoss
        {
            get
            {
                return estimatedLoss;
            }
        }
        /// <summary>
        /// returns the matching wavelength for the detection
        /// </summary>
        public double MatchingWavelength
        {
            get
            {
                return matchingWavelength;
            }
        }

        /// <summary>
        /// detection is performed in a simpler pass here.
        /// </summary>
        /// <param name="singlePulseTraces"></param>
        public void FastPeakAnalysis(SinglePulseTraceCollection singlePulseTraces)
        {
            PeakDetection.FastPeakAnalysis(singlePulseTraces[0]);
        }

        /// <summary>
        /// this routine establishes that the measurement
        /// is a valid signature measurement, locates the signature application and
        /// performs link element extraction
        /// </summary>
        /// <param name="olmMeasurement"></param>
        /// <returns></returns>
        public bool DetectAndIdentifySignature(OlmMeasurement olmMeasurement)
        {
            // SignedDevice must be set before detection, or an exception is thrown.
            if(null==signedDevice)
            {
                throw new ArgumentException("Signed device object not set");
            }

            // how many traces?
            SinglePulseTraceCollection signatureTraces =
                FilterSignatureSinglePulseTraces(olmMeasurement.SinglePulseTraces);

            // Exactly one signature trace is required; none or several throw.
            if (signatureTraces.Count == 0)
            {
                throw new ArgumentException("No signature trace in measurement");
            }

            if (signatureTraces.Count > 1)
            {
                throw new ArgumentException("More than one signature trace in measurement");
            }

            // perform analysis
            OlmPhysicalEventCollection detectedEvents =
                PeakDetection.FastPeakAnalysis(signatureTraces[0]);

            // An empty detection returns false and leaves LinkElements unchanged.
            if (detectedEvents.Count == 0)
            {
                return false; // analysis failed
            }

            LinkElementCollection detectedElements =
                LinkElementCollectionTools.ConvertOlmEventCollectioToLinkElementCollection(
                    detectedEvents);

            // store detection result in file
            olmMeasurement.LinkElements = detectedElements;

            // perform the matching
            return Identify(detectedElements);
        }

        /// <summary>
        /// sub-routine that searches the signature matching attempts
        /// </summary>
        /// <param name="detectedElements"></param>
        /// <returns></returns>
        public bool Identify(LinkElementCollection detectedElements)
        {
            // Results from any earlier run are reset first so a failed run leaves NaN and cleared
            // pairs rather than stale values.
            bool identificationCompleted = false;
            this.foundSignature = null;
            this.matchingDistanceError = Double.NaN;
            this.estimatedLoss = Double.NaN;
            this.matchingWavelength = Double.NaN;
            foundStart.Clear();
            foundEnd.Clear();

            if (detectedElements.Count == 0)
            {
                return false;
            }

            // let's visit every signature attached to this device
            for (int i = 0; i < signedDevice.Fibers.Count; i++)
            {
                double matchDistance = Double.NaN;
                double powerDelta = Double.NaN;
                double wavelength = Double.NaN;

                // try with the first event of the first (and probably
                // only) available
                // attempt to match it
                foreach (OlmPhysicalEvent olmEvent in detectedElements[0].PhysicalEvents)
                {
                    wavelength = olmEvent.Wavelength;
                    identificationCompleted =
                        Identify(
                           detectedElements,
                           signedDevice.Fibers[i],
                           wavelength,
                           out matchDistance,
                           out powerDelta
                           );

                    if (identificationCompleted)
                    {
                        break;
                    }
                }

                if (identificationCompleted)
                {
                    // check for unwanted multiple signature matches.
                    if ( (null != foundSignature) &&
                        !allowMultipleSignaturesMatch)
                    {
                        string locationListFound =
                            string.Format("{0}m",
                            foundSignature.Results[0].PhysicalEvents[0].Position);

                        for (int j = 1;
                                 j < foundSignature.Results[0].PhysicalEvents.Count;
                                    j++)
                        {
                            locationListFound +=
                                string.Format(",{0}m",
                                foundSignature.Results[0].PhysicalEvents[j].Position);
                        }

                        string locationListMatchingOne =
                            string.Format("{0}m",
                            signedDevice.Fibers[i].Results[0].PhysicalEvents[0].Position);

                        for (int j = 1;
                                 j < signedDevice.Fibers[i].Results[0].PhysicalEvents.Count;
                                    j++)
                        {
                            locationListMatchingOne +=
                                string.Format(",{0}m",
                                signedDevice.Fibers[i].Results[0].PhysicalEvents[j].Position);
                        }

                        throw new UnableToMeasureException(
                            string.Format("Multiple signatures match : {0} port #{1}:({2}) and {3} port #{4}:({5})",
                            foundSignature.Id,
                            foundSignature.OpticalSwitchPath[0],
                            locationListFound,
                            signedDevice.Fibers[i].Id,
                            signedDevice.Fibers[i].OpticalSwitchPath[0],
                            locationListMatchingOne));

                    }

                    // The first match is always taken; later ones replace it only when multiple
                    // matches are allowed and their distance error is smaller.
                    if ((null == foundSignature) ||
                        ((null != foundSignature) && allowMultipleSignaturesMatch &&
                        (matchDistance < matchingDistanceError)))
                    {
                        foundSignature = signedDevice.Fibers[i];

                        // keep the least error
                        matchingDistanceError = matchDistance;
                        estimatedLoss = powerDelta;
                        matchingWavelength = wavelength;

                        // paint the status map based on the loop structure (second plateau
                        // is not painted)
                        if (this.signedDevice.Name.Equals(TestFiber.LoopName)) 
                        {
                            OlmAnalysis.SetStatus(foundStart.LinkElement,
                                            LinkElementStatus.SignatureStart,
                                            EventStatus.PEAK_POWER_TOO_LOW);

                            OlmAnalysis.SetStatus(foundEnd.LinkElement,
                                            LinkElementStatus.SignatureStart,
                                            EventStatus.PEAK_POWER_TOO_LOW);
                        }
                    }

                }
            }

            return (null != foundSignature);
        }

        private PhysicalEvent GetSignatureReferenceElement(
            PhysicalEventCollection signature)
        {
            // find the first element with non null reflectance
            foreach (PhysicalEvent signatureElt in signature)
            {
                if (!Double.IsNaN(signatureElt.Reflectance))
                {
                    return signatureElt;
                }
            }

            return null;
        }

        /// <summary>
        /// algorithm attempts to match the supplied events with the loop model structure...
        /// </summary>
        /// <param name="detectedElements"></param>
        /// <param name="loopDevice"></param>
        /// <returns></returns>
        public bool Identify(LinkElementCollection detectedElements,
                             OpticalFiber loopDevice,
                             double wavelength)
        {
            double matchDistance=Double.NaN;
            double powerDelta=Double.NaN;

            return Identify(
                detectedElements,
                loopDevice,
                wavelength,
                out matchDistance,
                out powerDelta
                );
        }

        /// <summary>
        /// attempts to match the detected elements with the signature at the given wavelength
        /// </summary>
        /// <param name="detectedElements"></param>
        /// <param name="loopDevice"></param>
        /// <param name="wavelength"></param>
        /// <param name="matchDistance"></param>
        /// <param name="powerDelta"></param>
        /// <returns></returns>
        private bool Identify(LinkElementCollection detectedElements,
                              OpticalFiber loopDevice,
                              double wavelength,
                              out double matchDistance,
                              out double powerDelta)
        {
            matchDistance = Double.NaN;
            powerDelta = Double.NaN;

            // A fiber with no results can never match.
            if(0==loopDevice.Results.Count)
            {
                return false;
            }

            // find the results corresponding to these wavelength
            OpticalFiber.Result signType =
                loopDevice.Results.FindByWavelength(wavelength);

            if(null==signType)
            { 
                // in OLM, default wavelength is the first defined wavelength
                signType = loopDevice.Results[0];
            }


            double eventTolerancePosition = 1.0; // 1m

            // the only results we care about are the first wavelength
            // results.
            PhysicalEventCollection exemplaryDeviceElements =
                        signType.PhysicalEvents;

            // find the first element with non null reflectance
            PhysicalEvent signatureReferenceElt =
                    GetSignatureReferenceElement(exemplaryDeviceElements);

            // no reflective events : it is not a signature.
            if (null == signatureReferenceElt)
            {
                return false;
            }

            int signatureReferenceIndex =
                    exemplaryDeviceElements.IndexOf(signatureReferenceElt);

            // position reference from reflective event
            if (Double.IsNaN(signatureReferenceElt.Reflectance))
            {
                throw new ArgumentException(
                    "Invalid reference event in the signature");
            }

            // compute how many reflexive events are defined in the signature : this will help
            // us find how much we can recede the measured events.
            int signatureNbReflectiveEvents = 0;
            foreach (PhysicalEvent signatureElt in exemplaryDeviceElements)
            {
                if (!Double.IsNaN(signatureElt.Reflectance))
                {
                    signatureNbReflectiveEvents++;
                }
            }

            // how much does our signature recede the reference position.
            // if recession is too large, we might not find a stable event to
            // recede...
            double signatureReferenceRecession = 0.0;

            // if no event is found at index 0 then the reference
            // recession is 0...
            if (signatureReferenceIndex > 0)
            {
                // Recession is the gap between the first two signature events less the 1 m
                // tolerance. Example: events at 0 m and 5 m give 4 m, so predecessors up to about
                // 4 m before the candidate may still be taken as the signature leader.
                signatureReferenceRecession =
                    exemplaryDeviceElements[1].Position
                        - exemplaryDeviceElements[0].Position
                        - eventTolerancePosition;
            }

            // how far does the signature extend past the last event
            // used to establish the plateau position in the signature.
            double extraGuard = 0.0;

            if (exemplaryDeviceElements.Count > 0)
            {
                int lastSigEventIndex = exemplaryDeviceElements.Count - 1;
                // A non-reflective last event marks a trailing plateau; extraGuard holds its
                // length past the previous event, less the 1 m tolerance, and the matching then
                // stops one event before the end. This needs at least two signature events, which
                // holds because a reflective event exists before a non-reflective last one.
                if (Double.IsNaN(exemplaryDeviceElements[lastSigEventIndex].Reflectance))
                {
                    extraGuard =
                        exemplaryDeviceElements[lastSigEventIndex].Position
                        - exemplaryDeviceElements[lastSigEventIndex - 1].Position
                        - eventTolerancePosition;
                }
            }

            // examine all possible events before the signature leader
            LinkElementPair candidateEvent
                = LinkElementPair.GetFirstElement(detectedElements);
            if (null == candidateEvent.LinkElement)
            {
                return false; // NULL!
            }

            // loop breaking flag
            bool exitLoop = false;

            LinkElementPair startPair =
                new LinkElementPair();

            double totalPowerDelta = 0.0;

            while (!exitLoop)
            {
                int firstSigIndex = 0;
                int lastSigIndex = 0;

                // potential reference location
                LinkElementPair potentialSignatureLeader
                    = new LinkElementPair(candidateEvent);

                // recession on the second plateau is not supported yet.
                double candidateToleranceIntervalLength
                    = candidateEvent.LinkElement.PhysicalEvents.FindByWavelength(
                        wavelength).PositionTolerance;

                
                // how many events can we move back on the candidate
                // reference so that it still resembles a possible 
                // reference on the signature ?
                while (lastSigIndex < signatureReferenceIndex)
                {
                    // can we go back ?
                    LinkElementPair potentialPredecessor =
                        potentialSignatureLeader.GetPreviousElement(detectedElements);

                    if (null == potentialPredecessor.LinkElement)
                    {
                        break;
                    }

                    double predecessorTolerance =
                        potentialPredecessor.LinkElement.PhysicalEvents.FindByWavelength(
                        wavelength).PositionTolerance;

                    // predecessor is too far ahead in the past ?
                    if (potentialPredecessor.Position + predecessorTolerance <
                        candidateEvent.Position - candidateToleranceIntervalLength - signatureReferenceRecession)
                    {
                        break;
                    }

                    lastSigIndex++;
                    potentialSignatureLeader = potentialPredecessor;
                }

                // now try to match individual events
                bool stopMatching  = true;
                bool foundAMatch = false;

                matchDistance = 0;
                totalPowerDelta = 0;
                int matchCount = 0;

                // Despite its name, stopMatching stays true, so this loop ends only through a
                // break or when exitLoop is set.
                while ( stopMatching && !exitLoop )
                {
                    bool ignored = false;

                    // does the event match ?
                    if (!Match(
                        potentialSignatureLeader.LinkElement.PhysicalEvents.FindByWavelength(wavelength),
                        exemplaryDeviceElements[firstSigIndex],
                        candidateEvent.LinkElement.PhysicalEvents.FindByWavelength(wavelength),
                        signatureReferenceElt,
                        ref matchDistance,
                        ref totalPowerDelta
                        ))
                    {
                        // non reflective events are allowed to fail.
                        // for the moment, signature size is very limited
                        // given it is based on 2 results only. We need
                        // to extend it further to determine signature for loss events...
                        if (!Double.IsNaN(exemplaryDeviceElements[firstSigIndex].Reflectance))
                        {
                            // only reflective events can break the match
                            break;
                        }

                        ignored = true;
                    }

                    firstSigIndex++;

                    // move on to next event...
                    // are we done matching ?
                    if (!ignored)
                    {
                        matchCount++;

                        // startPair keeps the first matched detected element of this attempt and
                        // is cleared again when the attempt fails.
                        if(null==startPair.LinkElement)
                        {
                            startPair = candidateEvent; // first taste
                        }

                        // no reflective event plateau at either end
                        if ( ((extraGuard != 0.0) && (firstSigIndex == exemplaryDeviceElements.Count - 1))
                                || ((extraGuard == 0.0) && (firstSigIndex == exemplaryDeviceElements.Count)))
                        {
                            foundAMatch = true;
                            break;
                        }

                        // move to next comparison point.
                        exitLoop = !potentialSignatureLeader.SetToNextElement(detectedElements);
                    }
                    else
                    {
                        // no reflective event plateu at either end
                        if (((extraGuard != 0.0) && (firstSigIndex == exemplaryDeviceElements.Count - 1))
                                || ((extraGuard == 0.0) && (firstSigIndex == exemplaryDeviceElements.Count)))
                        {
                            // failure.
                            foundAMatch = false;
                            break;
                        }
                    }
                }

                if (foundAMatch)
                {
                    if(extraGuard!=0.0)
                    {
                        // check for a bound reflectance model.
                        // bound reflectance must have a minimum loss beyond it.
                        LinkElementPair nextLinkElement =
                                potentialSignatureLeader.GetNextElement(detectedElements);

                        // be tolerant about the last position
                        double posTol =
                            MultiPulseEventMatching.GetPositionTolerance(
                                potentialSignatureLeader.LinkElement,
                                nextLinkElement.LinkElement);


                        // With a trailing plateau, the fiber section after the last matched
                        // element must be at least extraGuard long, less a position tolerance; a
                        // shorter section rejects the match. No following element means no
                        // rejection.
                        if ((null != nextLinkElement.LinkElement)
                            && (nextLinkElement.LinkElement.PreviousFiberSection.Length <
                                extraGuard - posTol))
                        {
                            foundAMatch = false;
                        }
                    }
                }

                // The threshold grows with the number of reflective signature events, since each
                // contributes a position error to matchDistance. Example: 3 reflective events give
                // 0.19 * sqrt(2 * 2) = 0.38 m; 1 or 2 events give 0.19 * sqrt(2), about 0.27 m.
                if (foundAMatch)
                {
                    foundAMatch = matchDistance <
                                    (0.19 * Math.Sqrt(2 * Math.Max(1,signatureNbReflectiveEvents - 1)));
                }

                if (foundAMatch)
                {
                    // Shifts the first matched position back by the reference event offset within
                    // the signature to get where the signature starts on the trace.
                    double signatureRef = startPair.Position -
                               (signatureReferenceElt.Position - 
                                exemplaryDeviceElements[0].Position)
                                ;

                    // make sure there is a sticking signature
                    foundStart = MultiPulseEventMatching.FindMatchingElement(
                        detectedElements, signatureRef, eventTolerancePosition);

                    // When no detected element lies within 1 m of the expected start or end, a
                    // connector is created there and inserted, so FoundStart and FoundEnd always
                    // hold an element after a match.
                    if (null == foundStart.LinkElement)
                    {
                        foundStart.LinkElement =
                            OlmAnalysis.CreateNewConnector(detectedElements[0],
                                                            signatureRef);

                        LinkElementCollectionTools.InsertElementInCollection(
                            foundStart.LinkElement, detectedElements);
                    }

                    double signatureEnd = signatureRef + loopDevice.Length;

                    foundEnd = MultiPulseEventMatching.FindMatchingElement(
                        detectedElements, signatureEnd, eventTolerancePosition);

                    if (null == foundEnd.LinkElement)
                    {
                        foundEnd.LinkElement =
                            OlmAnalysis.CreateNewConnector(detectedElements[0],
                                                            signatureEnd);

                        LinkElementCollectionTools.InsertElementInCollection(
                            foundEnd.LinkElement, detectedElements);
                    }

                    // stop the search for the first match
                    powerDelta = totalPowerDelta / matchCount;
                    return true;
                }
                else if(null!=startPair.LinkElement)
                {
                    startPair.LinkElement = null;
                }

                // move to next comparison point...
                exitLoop = !candidateEvent.SetToNextElement(detectedElements);
            }

            return false;
        }

        /// <summary>
        /// Match a candidate with signature events.
        /// </summary>
        /// <param name="olmEvent"></param>
        /// <param name="signatureElement"></param>
        /// <param name="refEvent"></param>
        /// <param name="refSigEvent"></param>
        /// <param name="distance"></param>
        /// <param name="powerDeltaSum"></param>
        /// <returns></returns>
        private bool Match(OlmPhysicalEvent olmEvent,
                           PhysicalEvent signatureElement,
                           OlmPhysicalEvent refEvent,
                           PhysicalEvent refSigEvent,
                           ref double distance,
                           ref double powerDeltaSum)
        {
            PhysicalEvent signatureEvent = signatureElement;

            if (null == signatureEvent)
            {
                return false;
            }

            // right now, only tied reflective events and standard event models
            // is supported : I need a global sweep before, to determine the
            // most probable connector position before I can determine the
            // position of the tied (non standard) event
            // since there is no control on this, it is better to ignore
            // non standard events in the signature.
            if (MultiPulseEventAttribute.IsLeftQualified(olmEvent))
            {
                double reflectanceError = Math.Abs(olmEvent.PhysicalEvent.Reflectance - signatureEvent.Reflectance);
                // A NaN error, from a NaN reflectance on either side, is not treated as a
                // mismatch; only a known error above 10 rejects the event.
                if (!Double.IsNaN(reflectanceError) && reflectanceError > 10)
                {
                    // should really depend on how much confidence we have in the reflectance detection...
                    return false;
                }
            }

            MultiPulseEventAttribute candidateAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute refAttribute = refEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            if (null == candidateAttribute || null == refAttribute)
            {
                return false;
            }

            if (null == candidateAttribute.DetectionTrace ||
                null == refAttribute.DetectionTrace)
            {
                return false;
            }

            // position error
            double candidatePosition = olmEvent.PhysicalEvent.Position;
            double candidateRefPosition = refEvent.PhysicalEvent.Position;
            double candidateDelta = candidatePosition - candidateRefPosition;

            // warning: this algorithm will not work for
            // double connectors.
            // a dedicated algorithm has to be developped to locate
            // individual event position.

            double eventPosTolerance = GetTightEventPositionTolerance(olmEvent, refEvent);

            double signatureDelta =
                signatureEvent.Position - 
                    refSigEvent.Position;

            double maxDeltaPosition = 2.0; // 2m
            // Compares the candidate offset from the reference with the signature offset from its
            // reference. Example: candidate 12.0 m after its reference, signature 10.5 m,
            // tolerance 0.3 m gives an error of 1.5 m, within 2.3 m. A NaN tolerance makes this
            // comparison false, so the event is not rejected here.
            if(Math.Abs(candidateDelta - signatureDelta) >
                maxDeltaPosition + eventPosTolerance )
            {
                return false;
            }

            // compute reflectance difference
            // delegate each event to the map transform
            if (!Double.IsNaN(signatureEvent.Reflectance))
            {
                // all loops are measured the same way :
                // the reference pulse width, position, and launch power
                // are common.
                // all result should be proportional to the common reference.

                if (null == candidateAttribute.PeakTrace ||
                    null == refAttribute.PeakTrace)
                {
                    return false;
                }

                // Candidate power difference relative to the reference event, corrected by twice
                // each Fresnel correction and by 5*log10 of the pulse width ratio. Example: with
                // equal pulse widths the log term is 0; with a candidate width twice the reference
                // width it subtracts about 1.5 dB.
                double candidatePowerDelta = // Loss in this case
                    candidateAttribute.PeakPower +
                    2.0 * candidateAttribute.FresnelCorrection -
                    refAttribute.PeakPower -
                    2.0 * refAttribute.FresnelCorrection -
                    // ??????? discovery : need 2.0 factor
                    // to correctly model wavelength difference
                    // between 1310 and 1550.
                    // what's missing : 420/20^2 = 0.0105 factor.
                    // should only impact 1625 and 1650
                    // negativity comes from the borded model assumption
                    // and extrapolation.
                    5.0 * Math.Log10(
                        candidateAttribute.PeakPulseWidth /
                            refAttribute.PeakPulseWidth)                            
                    ;

                double signaturePowerDelta =
                    signatureEvent.PeakLevel -
                    refSigEvent.PeakLevel;

                // lossless event detection causes this to be false.
                if (Math.Abs(candidatePowerDelta - signaturePowerDelta) > 8)
                {
                    return false;
                }

                // Accumulates signature peak level minus measured peak power; the caller divides
                // this sum by matchCount to get the estimated loss, so non-reflective matches add
                // to the count but not to the sum.
                powerDeltaSum += (signatureEvent.PeakLevel - candidateAttribute.PeakPower);
                distance +=
                    Math.Abs(candidateDelta - signatureDelta);
            }

            return true;
        }

        #region event position and power validation routines

        // used to tighten event position tolerances based on the quality of the trace
        // opposed to a hard numbered approach.

        private double GetTightEventPositionTolerance(
                OlmPhysicalEvent olmEvent,
                OlmPhysicalEvent refEvent)
        {
            // The looser of the two event tolerances is used, since either position may be off.
            return DspTools.Max(
                GetTightEventPositionTolerance(olmEvent),
                GetTightEventPositionTolerance(refEvent)
                );
        }

        private double GetTightEventPositionTolerance(
                OlmPhysicalEvent olmEvent)
        {
            double eventPositionTolerance = Double.NaN;

            MultiPulseEventAttribute eventAttribute =
                            olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            if (null != eventAttribute &&
                null != eventAttribute.DetectionTrace)
            {
                eventPositionTolerance =
                    EventAnalysis.ComputeEventPositionTolerance(
                        eventAttribute.DetectionTrace);
            }

            return eventPositionTolerance;
        }

        /// <summary>
        /// Assigns peak power, peak pulsewidth and peak position attributes
        /// to the signature events that do not define them yet,
        /// based on a reference pulsewidth and power level.
        /// </summary>
        /// <param name="loopDevice"></param>
        private void ComputeSignatureAttributes(OpticalFiber loopDevice)
        {
            // let's examine the first result in this file
            PhysicalEventCollection modelElements =
                loopDevice.Results[0].PhysicalEvents;

            // nothing to do in this case
            if (modelElements.Count == 0 ||
                null != (MultiPulseEventAttribute)modelElements[0].Tag)
            {
                return;
            }

            // reference pulsewidth
            double pulseWidth = 5.0e-9;
            double powerLevel = 60.0;

            bool knownAttributes = false;
            bool firstData = true;

            // power factor
            double powerIndex = PhysicalFiberCharacteristics.InvariantFiber.RbsLinear * pulseWidth * 1E9;

            foreach (PhysicalEvent aModelEvent in modelElements)
            {
                MultiPulseEventAttribute aModelAttribute =
                    aModelEvent.Tag as MultiPulseEventAttribute;

                if (null == aModelAttribute)
                {
                    aModelAttribute = new MultiPulseEventAttribute();
                    aModelEvent.Tag = aModelAttribute;
                }

                if (Double.IsNaN(aModelAttribute.PeakPulseWidth))
                {
                    // Attributes must be all missing or all defined after the first event; a mix
                    // throws.
                    if (knownAttributes)
                    {
                        throw new ArgumentException(
                            "Signature patch failed.");
                    }

                    // assign the reference pulsewidth
                    aModelAttribute.PeakPulseWidth = pulseWidth;
                    aModelAttribute.PeakPosition =
                        aModelEvent.Position;
                    // Peak power starts from a 60 level with a 5 ns pulse, adds the reflectance
                    // term over the backscatter power index, and drops by each event loss for the
                    // next event.
                    aModelAttribute.PeakPower = powerLevel +
                        5.0 * Math.Log10(1.0 + aModelEvent.ReflectanceLinear / powerIndex);

                    powerLevel -= aModelEvent.Loss;
                }
                else
                {
                    if (!knownAttributes && !firstData)
                    {
                        throw new ArgumentException(
                            "Signature patch failed : power is defined for some events.");
                    }

                    knownAttributes = true;
                }

                firstData = false;
            }
        }
        #endregion


        /// <summary>
        /// filter only signature events for identification purpose
        /// </summary>
        public static SinglePulseTraceCollection
            FilterSignatureSinglePulseTraces(
                SinglePulseTraceCollection singlePulseTraces)
        {
            // now examine which traces are 
            // reliable at detecting such events
            // and list all measurements
            // that were taken using these events.
            SinglePulseTraceCollection candidateTraces =
                new SinglePulseTraceCollection();

            foreach (SinglePulseTrace trace in singlePulseTraces)
            {
                // Only traces marked for signature identification are kept, in their original
                // order; an empty input gives an empty collection.
                if (!OlmMeasurement.IsSignatureIdentificationTrace(trace))
                {
                    continue;
                }

                candidateTraces.Add(trace);
            }

            return candidateTraces;
        }
    }
}
