using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Math;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// Implements the simulation engine for point to multi point fibers
    /// </summary>
    public class LinkReflectanceP2Mp : LinkReflectance
    {
        /// <summary>
        /// Represents the first atenuator in the P2Mp system
        /// </summary>
        private PhysicalEventNode internalCouplerNode;
        /// <summary>
        /// Represents the second atenuator in the P2Mp system
        /// </summary>
        private PhysicalEventNode internalUnidirReflectanceNode;
        /// <summary>
        /// Represents the last emmitted reflection in the P2Mp system
        /// </summary>
        private PhysicalEventNode firstNode;

        /// <summary>
        /// Avoid using this constructor, used for serialization only
        /// </summary>
        public LinkReflectanceP2Mp()
        { }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="fiberInfo">Object containing information about the fiber under test, ie length of fiber and events along the fiber</param>
        /// <param name="AcquisitionData">Object containing acquisition parameters, ie sampling rate, number of short averages, number of long averages, pulse widths, ranges,...</param>
        public LinkReflectanceP2Mp(FiberInfo fiberInfo, AcquisitionData AcquisitionData) : base(fiberInfo, AcquisitionData) { }

        /// <summary>
        /// Builds the data for the ideal reflectance and the ideal RBS
        /// </summary>
        public override void BuildIdealLinkDetection()
        {
            Reflectance.OverSamplingFactor = ComputeOversamplingFactor(AcquisitionData);
            Reflectance.NumberOfAddedSamplesDecimation = AcquisitionData.NumberOfAddedSamplesDecimation;
            Reflectance.TimeResolution = TraceGenerator.GetTimeResolution(AcquisitionData, Reflectance.OverSamplingFactor);
            if (FastProfileMode)
            {
                Reflectance.TimeResolution = Reflectance.TimeResolution * AcquisitionData.NumberOfAddedSamplesDecimation;
            }

            // Adds a tail of three pulse widths after the range end, and never less than one
            // sample. Example: a stop time of 10e-6 s at 2.5e-9 s resolution gives 4000 samples.
            double measurementRangeStop = AcquisitionData.RangeEnd + AcquisitionData.TimeToOutputConnector + Math.Max(AcquisitionData.NominalPulseWidth * 3, Reflectance.TimeResolution);
            int traceLength = (int)Math.Ceiling(measurementRangeStop / Reflectance.TimeResolution);

            Reflectance.Trace = new double[traceLength];
            Reflectance.Rbs = new double[traceLength];
            
            // Ray distances count both the outward and the return path, so the clipping limit is
            // twice the one-way distance of the measurement range.
            MaxSimulatedDistance = FiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(measurementRangeStop)*2;

            // build ETN_FirstPROBE, ETN_FirstMODULE and ETN_firstreflection

            PhysicalEventNode lastNode = FiberInfo.FirstPhysicalEventNode;

            // link is from probe output connector up to module measuring output connector
            // create event of internal reference reflectance
            PhysicalEventNode internalReferenceNode = null;
            if (ModuleInfo.InternalReferenceReflectance != null)
            {
                internalReferenceNode = new PhysicalEventNode();
                internalReferenceNode.NextPhysicalEventNodeList.Add(lastNode); // add node to be sure it will not be disposed
                internalReferenceNode.PhysicalEvent = ModuleInfo.InternalReferenceReflectance;
                lastNode.PreviousPhysicalEventNode = internalReferenceNode;
                lastNode = internalReferenceNode;
            }

            // The internal nodes are built backwards, each new node placed ahead of lastNode. The
            // resulting order from the probe is firstNode, unidirectional reflection, coupler,
            // optional reference reflection, then the fiber.
            internalCouplerNode = new PhysicalEventNode(); // first atenuator
            internalCouplerNode.NextPhysicalEventNodeList.Add(lastNode); // add node to be sure it will not be disposed
            internalCouplerNode.PhysicalEvent = new PhysicalEvent();
            // The +1 puts the coupler one unit after the unidirectional reflection node. The
            // position test at 298 depends on it.
            internalCouplerNode.PhysicalEvent.Position = -((Collection<PhysicalFiberCharacteristics>)FiberInfo.PhysicalFiberCharacteristics)[0].ConvertTimeOfFlightToDistance(AcquisitionData.TimeFromLaserToOutputConnector)+1; // the coupler has to be before any other discrete event        
            internalCouplerNode.PhysicalEvent.Reflectance = -65;
            internalCouplerNode.PhysicalEvent.Loss = 0;
            lastNode.PreviousPhysicalEventNode = internalCouplerNode;
            lastNode = internalCouplerNode;

            // event of internal reflectance unidirectional
            internalUnidirReflectanceNode = new PhysicalEventNode(); // second atenuator
            internalUnidirReflectanceNode.NextPhysicalEventNodeList.Add(lastNode); // add node to be sure it will not be disposed
            internalUnidirReflectanceNode.PhysicalEvent = new PhysicalEvent();
            internalUnidirReflectanceNode.PhysicalEvent.Position = -((Collection<PhysicalFiberCharacteristics>)FiberInfo.PhysicalFiberCharacteristics)[0].ConvertTimeOfFlightToDistance(AcquisitionData.TimeFromLaserToOutputConnector);
            internalUnidirReflectanceNode.PhysicalEvent.Reflectance = AcquisitionData.InternalModuleReflection;
            internalUnidirReflectanceNode.PhysicalEvent.Loss = 0;
            lastNode.PreviousPhysicalEventNode = internalUnidirReflectanceNode;
            lastNode = internalUnidirReflectanceNode;

            // event of internal reflectance unidirectional
            firstNode = new PhysicalEventNode();
            firstNode.NextPhysicalEventNodeList.Add(lastNode); // add node to be sure it will not be disposed
            firstNode.PhysicalEvent = new PhysicalEvent();
            firstNode.PhysicalEvent.Position = -((Collection<PhysicalFiberCharacteristics>)FiberInfo.PhysicalFiberCharacteristics)[0].ConvertTimeOfFlightToDistance(AcquisitionData.TimeToOutputConnector);
            // Anything below -85 is treated as -150 during propagation, so the start node barely
            // reflects.
            firstNode.PhysicalEvent.Reflectance = -100;
            firstNode.PhysicalEvent.Loss = 0;
            lastNode.PreviousPhysicalEventNode = firstNode;
            lastNode = firstNode;

            double equivalentPulseWidthCorrectionFactor = EquivalentPulseWidthForRbsCorrection / Reflectance.TimeResolution;
            // A NaN equivalent pulse width leaves the RBS threshold uncorrected.
            if (double.IsNaN(equivalentPulseWidthCorrectionFactor))
            {
                equivalentPulseWidthCorrectionFactor = 1;
            }

            Reflectance.AppliedRbsPulseWidthEffectCorrection = 1;

            if (FastProfileMode)
            {
                Reflectance.AppliedRbsPulseWidthEffectCorrection = equivalentPulseWidthCorrectionFactor;
            }

            // Linear loss over the module path in the first fiber characteristics. A total of 2 dB
            // gives 10^0.2, about 1.585.
            double attenuationFactor = Math.Pow(10, ((Collection<PhysicalFiberCharacteristics>)FiberInfo.PhysicalFiberCharacteristics)[0].TypicalFiberAttenuation * ((Collection<PhysicalFiberCharacteristics>)FiberInfo.PhysicalFiberCharacteristics)[0].ConvertTimeOfFlightToDistance(AcquisitionData.TimeToOutputConnector) / 10);

            // Converts the RBS coefficient from dB to linear per nanosecond, scales it to one
            // sample and removes the module path loss. The characteristics used are those at
            // position -1, ahead of the output connector.
            Reflectance.InjectionLevel = Math.Pow(10, GetPhysicalFiberCharacteristics(-1).Rbs / 10) / 1e-9 * Reflectance.TimeResolution / attenuationFactor * Reflectance.AppliedRbsPulseWidthEffectCorrection;

            if (double.IsNaN(DynamicLimitdB))
            {
                ReflectanceDetectionThreshold = MinReflectanceDetectionThreshold;
            }
            else
            {
                double peakPowerRelativeToAverage = 10; // factor between pulse and average power
                double acceptableSnrLoss = 1.50; // how many dB of SNR we allow to be lost
                // Dividing by 5 instead of 10 gives the square of the power ratio: a limit of 20
                // dB plus 10 plus 1.5 is 31.5, which gives 10^6.3, about 2.0e6.
                double dynamicLimitratio = Math.Pow(10, (DynamicLimitdB + peakPowerRelativeToAverage + acceptableSnrLoss) / 5);
                ReflectanceDetectionThreshold = Math.Max(MinReflectanceDetectionThreshold, Math.Pow(10, GetPhysicalFiberCharacteristics(-1).Rbs / 10) / 1e-9 * Reflectance.TimeResolution / dynamicLimitratio);        
            }
            // Backscatter rays get a threshold lowered by the pulse width factor, but never below
            // the minimum.
            RbsDetectionThreshold = Math.Max(MinReflectanceDetectionThreshold, ReflectanceDetectionThreshold / equivalentPulseWidthCorrectionFactor);

            ReflectionDepthSet = 0;

            // Propagate the initial ray
            LinkReflectance.Ray ray = new Ray();
            ray.EventNode = firstNode;
            ray.Direction = 1;
            ray.Power = 1.0;
            ray.Reflectance = 1;
            PropagateRay(ray, 1, 0);

            if (Configuration == null)
            {
                Configuration = new ObscureConfiguration();
            }

            AddSpeckleNoise(Configuration.RandomGeneratorSeed);
            UpdateReflectionCurveLevel();
            // traceLength is the size computed before propagation; the buffers may have grown at
            // 341.
            ApplyMeasurementRange(traceLength);

            // Adding 0.5 before the cast rounds to the nearest sample. For example, 1e-6 s at
            // 2.5e-9 s gives 400 samples.
            int offsetDurationSamples = (int)((ModuleInfo).OffsetAcquisitionDuration / Reflectance.TimeResolution + 0.5);
            Reflectance.NoiseOffset = new double[offsetDurationSamples];
        }

        /// <summary>
        /// returns the physical fiber characteristics at the position of the provided physical event node
        /// </summary>
        /// <param name="phyEventNode">the physical event node that will be checked for it's position</param>
        private PhysicalFiberCharacteristics GetPhysicalFiberCharacteristics(PhysicalEventNode phyEventNode)
        {
            return GetPhysicalFiberCharacteristics(phyEventNode.PhysicalEvent.Position);
        }


        /// <summary>
        /// recursive method building the ideal reflectance and ideal RBS data by recursively both reflecting and transmitting the ray along the physical event nodes.
        /// </summary>
        /// <param name="ray">The ray</param>
        /// <param name="rayDirection">Direction of the ray (OTDR offset should be the node called with -1)</param>
        /// <param name="depth">recursion depth of this method</param>
        protected internal override void PropagateRay(Ray ray, int rayDirection, int depth)
        {
            // initialize temporary variables
            double detectionThreshold = ReflectanceDetectionThreshold;
            if (!double.IsNaN(EquivalentPulseWidthForRbsCorrection) && ray.IsBackscatter)
            {
                detectionThreshold /= Reflectance.AppliedRbsPulseWidthEffectCorrection;
            }

            // detection threshold
            if ((ray.IsBackscatter && ray.Power < RbsDetectionThreshold) || (!ray.IsBackscatter && ray.Power < ReflectanceDetectionThreshold))
            {
                return;
            }

            // clipping to max simulated distance
            if (!ray.IsBackscatter && ray.Distance > MaxSimulatedDistance)
            {
                return;
            }

            // don't accept such a high power
            if (ray.Power > MaximumToleratedPower)
            {
                ray.Power = MaximumToleratedPower;
            }

            ReflectionDepthSet = Math.Max(ReflectionDepth, ray.ReflectionCount);
            RecursionDepthSet = Math.Max(RecursionDepth, depth);


            double distT = 0.0;
            //S'il y une ann¶ation de propagation on change la distance de propagation
            if (rayDirection < 0)
            {
                distT = System.Math.Abs(ray.PhysicalEvent.Position - ray.EventNode.PreviousPhysicalEventNode.PhysicalEvent.Position);
                ray.EventNode = ray.EventNode.PreviousPhysicalEventNode;
            }
            else if (ray.EventNode.NextPhysicalEventNodeList.Count == 1)
            {
                distT = System.Math.Abs(ray.EventNode.NextPhysicalEventNodeList[0].PhysicalEvent.Position - ray.PhysicalEvent.Position);
                ray.EventNode = ray.EventNode.NextPhysicalEventNodeList[0]; // continue to next event
            }

            //Reflectance du module on fait les pertes du
            ray.Distance += distT;
            ray.Direction = rayDirection;

            //Attenuation - ATTENTION c'est 10 par ce que c'est une eq en power
            double attenuationFactor = Math.Pow(10, GetPhysicalFiberCharacteristics(ray.EventNode).TypicalFiberAttenuation * distT / 10);
            ray.Power = ray.Power / attenuationFactor;

            ray.SectionStart += distT;
            ray.SectionEnd += distT;

            //on conserve les infos d'evenement
            double event_loss = ray.PhysicalEvent.Loss;
            if (double.IsNaN(event_loss))
            {
                event_loss = 0;
            }

            double event_reflectance = ray.PhysicalEvent.Reflectance;
            // NaN or very weak reflectances become -150 dB, a factor of 1e-15.
            if (event_reflectance < -85 || double.IsNaN(event_reflectance))
            {
                event_reflectance = -150;
            }

            double reflectanceFactor = Math.Pow(10, event_reflectance / 10);
            // The ends of the chain only reflect and never transmit.
            if (ray.EventNode.PreviousPhysicalEventNode != null && ray.EventNode.NextPhysicalEventNodeList.Count > 0) // just a check to the physical event node has both previous and next
            {
                //on transmet
                LinkReflectance.Ray rayT = (LinkReflectance.Ray)ray.Clone();
                // Example: a 3 dB loss divides by about 1.995, and -40 dB reflectance keeps 0.9999
                // of the rest.
                double event_loss_factor = Math.Pow(10, event_loss / 10);
                rayT.Power /= event_loss_factor;
                rayT.Power *= (1 - reflectanceFactor);

                // Rays only split into every branch when moving forward. Rays moving backward
                // through the coupler go back to its single previous node. Each branch copy is
                // divided by that branch node's own Loss.
                if (ray.EventNode.NextPhysicalEventNodeList.Count > 1 && ray.Direction > 0)
                {
                    // special situation when coupler has both branches, reciprocal for upstream signals
                    if (ray.ReflectionCount <= 2)
                    {
                        // let's forbid having 4 or more reflections, this is to make sure ModuleInternalReferenceReflectance does not propagate into fiber
                        foreach (PhysicalEventNode node in ray.EventNode.NextPhysicalEventNodeList)
                        {
                            LinkReflectance.Ray rayDup = (LinkReflectance.Ray)rayT.Clone();
                            rayDup.EventNode = node;
                            double a = double.IsNaN(node.PhysicalEvent.Loss) ? 1 : Math.Pow(10, node.PhysicalEvent.Loss / 10);
                            rayDup.Power /= a;
                            PropagateRay(rayDup, ray.Direction, depth + 1); // continue recursion
                        }
                    }
                }
                else
                {
                    PropagateRay(rayT, ray.Direction, depth + 1); // continue recursion
                }
            }

            // Propagate reflections, only if this is an event that will create multiple reflections
            if (ray.ReflectionCount < 2 * MaximumEchoOrder + 1)
            {
                // The unidirectional internal reflection only reflects rays coming back toward the
                // probe. Forward rays pass it without spawning a reflection.
                if (ray.EventNode != internalUnidirReflectanceNode || ray.Direction <= 0)
                {
                    // on refl¶hit (refl¶hit une premi¶re fois en arrivant ¶la crash et le lien prend en compte la reflectance)
                    LinkReflectance.Ray rayR = (LinkReflectance.Ray)ray.Clone();
                    rayR.ReflectionCount++;
                    rayR.Power *= reflectanceFactor;
                    rayR.Reflectance *= reflectanceFactor;
                    PropagateRay(rayR, -ray.Direction, depth + 1); // continue recursion
                }
            }

            // Propagate Rayleigh backscatter contribution, only if this is a fiber section.
            if (!ray.IsBackscatter)
            {
                double rbsFactor = Math.Pow(10, GetPhysicalFiberCharacteristics(ray.EventNode).Rbs / 10) / 1e-9 * Reflectance.TimeResolution;
                LinkReflectance.Ray rayReflectionToInputConnector = (LinkReflectance.Ray)ray.Clone();
                // For the primary forward ray at or before the coupler, backscatter is reduced to
                // 1e-15. This keeps the internal path ahead of the coupler from adding a
                // backscatter level.
                if (!(ray.PhysicalEvent.Position > internalCouplerNode.PhysicalEvent.Position + double.Epsilon) && ray.Direction > 0 && ray.ReflectionCount == 0) // the first point is not an event but the end of the internal reference level
                {
                    rbsFactor = 1e-15;
                }

                //Je cree un rayon Rbs qui revient jusqu'¶IC visualisation du RBS
                rayReflectionToInputConnector.Power = ray.Power * attenuationFactor * rbsFactor;
                rayReflectionToInputConnector.Reflectance = double.NaN;
                distT = 0.0;
                // This is the section just crossed, measured back to the neighbour behind the ray.
                // It is zero when a backward ray sits on a node with several next nodes.
                if (ray.Direction > 0 && ray.EventNode.PreviousPhysicalEventNode != null)
                {
                    distT = System.Math.Abs(ray.EventNode.PreviousPhysicalEventNode.PhysicalEvent.Position - ray.PhysicalEvent.Position);
                }
                else if (ray.Direction < 0 && ray.EventNode.NextPhysicalEventNodeList.Count == 1)
                {
                    distT = System.Math.Abs(ray.EventNode.NextPhysicalEventNodeList[0].PhysicalEvent.Position - ray.PhysicalEvent.Position);
                }

                rayReflectionToInputConnector.Distance = ray.Distance - distT;
                rayReflectionToInputConnector.SectionStart = ray.Distance - 2 * distT; // RBS pulses overlap
                rayReflectionToInputConnector.SectionEnd = ray.Distance - distT;
                rayReflectionToInputConnector.IsBackscatter = true;
                PropagateRay(rayReflectionToInputConnector, -ray.Direction, depth + 1); // continue recursion

                rayReflectionToInputConnector = (LinkReflectance.Ray)ray.Clone();
                rayReflectionToInputConnector.Power = ray.Power * rbsFactor;
                rayReflectionToInputConnector.Reflectance = double.NaN;
                rayReflectionToInputConnector.SectionStart = ray.Distance - distT;
                rayReflectionToInputConnector.SectionEnd = ray.Distance;
                rayReflectionToInputConnector.IsBackscatter = true;
                PropagateRay(rayReflectionToInputConnector, -ray.Direction, depth + 1); // continue recursion
            }


            // S¶Amule que ce que l'on doit voir
            if (ray.EventNode.PreviousPhysicalEventNode == null && ray.Direction < 0)
            {
                // Gives samples per unit of round-trip ray distance. If 1 unit gives 10 ns and the
                // resolution is 2.5 ns, that is 2 samples per unit.
                double oversamplingFactor = GetPhysicalFiberCharacteristics(ray.EventNode).ConvertDistanceToTimeOfFlight(1) / 2 / Reflectance.TimeResolution;
                double tempDist = Math.Max(ray.Distance, ray.SectionEnd - 2); // RBS pulse spans more than 1 meter, so the end of pulse could be way further than the visualisation point
                int bufferIndexPulseEnd = (int)Math.Ceiling(tempDist * oversamplingFactor);
                // Trace and Rbs are always grown together to the same length, keeping their
                // earlier contents. The size uses Ceiling, so the rounded index at 365 stays in
                // range.
                if (bufferIndexPulseEnd > Reflectance.Trace.Length - 1)
                {
                    double[] tempAmp = Reflectance.Trace;
                    Reflectance.Trace = new double[bufferIndexPulseEnd + 1];
                    tempAmp.CopyTo(Reflectance.Trace, 0);

                    tempAmp = Reflectance.Rbs;
                    Reflectance.Rbs = new double[bufferIndexPulseEnd + 1];
                    tempAmp.CopyTo(Reflectance.Rbs, 0);
                }


                if (ray.IsBackscatter)
                {
                    double rayStart = ray.SectionStart * oversamplingFactor;
                    double rayEnd = ray.SectionEnd * oversamplingFactor;
                    double sampleToMeter = GetPhysicalFiberCharacteristics(ray.EventNode).TypicalFiberAttenuation / oversamplingFactor;
                    // The end index is excluded, so a span whose ends round to the same sample
                    // adds nothing.
                    for (int i = (int)Math.Round(rayStart); i < (int)Math.Round(rayEnd); i++)
                    {
                        // Each sample is weighted by the attenuation from it to the end of the
                        // span. At 0.1 dB per sample, a sample 10 before the end gets 1 dB, a
                        // factor of about 1.26.
                        double a = Math.Pow(10, sampleToMeter * (rayEnd - i) / 10);
                        double cur = ray.Power * a * Reflectance.AppliedRbsPulseWidthEffectCorrection;

                        Reflectance.Trace[i] += cur;
                        Reflectance.Rbs[i] += cur;
                    }
                    // Backscatter is added to the traces only and never recorded as an event.
                    return;
                }
                int bufferIndex = (int)Math.Round(ray.Distance * oversamplingFactor);
                Reflectance.Trace[bufferIndex] += ray.Power;
                // Halving the round-trip distance and subtracting the module path gives a position
                // relative to the output connector. A distance of 2000 with a module path of 10
                // gives 990.
                double tofdOffset = ray.Distance / 2 - ((Collection<PhysicalFiberCharacteristics>)FiberInfo.PhysicalFiberCharacteristics)[0].ConvertTimeOfFlightToDistance(AcquisitionData.TimeToOutputConnector);
                PhysicalEvent ls = new PhysicalEvent();
                ls.Position = tofdOffset;
                ls.CursorAIndex = bufferIndex;
                ls.CursorBIndex = bufferIndex;

                ls.CursorA = tofdOffset;
                ls.CursorB = tofdOffset;
                ls.Reflectance = ray.Reflectance;

                // Rays with more than one reflection are echoes.
                if (ray.ReflectionCount > 1)
                {
                    // Mark all but the first reflection as Hidden. (just like in real traces with echoes)
                    ls.Status |= EventStatus.Hidden;
                }

                RawReflections.Add(ls); // Add a new virtual event at the measured position
            }
        }
    }
}
