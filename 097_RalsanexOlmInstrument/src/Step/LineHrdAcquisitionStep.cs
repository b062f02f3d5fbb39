/*
 * Acquires high-reflectance demarcation (HRD) traces for a monitored line. A fast wide acquisition
 * first sets the time window and the link-loss band from the measured signal and the HRD positions
 * of the link elements. Next, a ladder of shortest-pulse specs is built to cover that link-loss
 * band. Each spec is acquired, splitting into a start piece and an offset piece when the range
 * exceeds acquisition memory. The pieces are combined into one trace per acquisition pass. The
 * traces are analysed under the measurement lock, and the analysis flags choose the next step.
 */
using System;

using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using static Ralsanex.Otdr.PhysicalFiberCharacteristics;
using Ralsanex.Otdr.SignalProcessing;

using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.Instrument.Step
{
    internal class LineHrdAcquisitionStep : StepBase
    {
        /// <summary>
        /// Window bounds are times of flight set by DetermineHrdWindow. rangeEnd drives the
        /// repetition period, the acquisition range and the offset split.
        /// </summary>
        double                  rangeStart, rangeEnd;
        /// <summary>
        /// This link-loss band drives the spec ladder: linkLossMax bounds the first spec, and the
        /// ladder stops once saturation HRD loss reaches linkLossMin.
        /// </summary>
        double                  linkLossMin, linkLossMax;
        /// <summary>
        /// The first installed HRD type. It is used for the primary wavelength, spec selection and
        /// picking link elements.
        /// </summary>
        Hrd                     currentHrdType;
        /// <summary>
        /// True when any link element carries an HRD to detect. It adds the RBS and second primary
        /// passes and widens the link-loss band.
        /// </summary>
        bool                    detectionEnabled;

        // -----------------------------------------------------------------
        // Constructor
        // -----------------------------------------------------------------
        internal LineHrdAcquisitionStep()
        {
            
        }


        // -----------------------------------------------------------------
        // Execute mechanism
        // -----------------------------------------------------------------
        internal override StepBase Execute()
        {
            // First step = do Monitoring acquisition, then do All HRD detect
            HrdCollection         linkHrdList, hrdV2List;
            
            linkHrdList = LinkElementCollectionTools.GetAllHrd(acquisitionContextLine.LineMeasure.LinkElements);
            hrdV2List   = linkHrdList.GetInstalledHrdTypeVariety();

            // The first installed HRD type becomes the primary one, so the collection must have at
            // least one entry here.
            currentHrdType = hrdV2List[0];
            Double primaryHrdWavelength = currentHrdType.ReflectiveWavelength;
            detectionEnabled = (LinkElementCollectionTools.GetHrdToDetect(acquisitionContextLine.LineMeasure.LinkElements).Count > 0);
            // Must run after currentHrdType and detectionEnabled are set, because the window
            // calculation reads both fields.
            DetermineHrdWindow(out rangeStart, out rangeEnd, out linkLossMin, out linkLossMax);

            Calibration calibration             = acquisitionContext.EepromCalibration;
            PhysicalEvent internalEvent         = calibration.GetFirstInternalEvent(primaryHrdWavelength, FiberCode.G652);
            SinglePulseTraceCollection traces   = new SinglePulseTraceCollection();

            AcquisitionSpecCollection primarySpecs =  GenerateHrdAcquisitionSpecs(primaryHrdWavelength);
            // The primary pass is always acquired. With detection, an RBS-wavelength pass and a
            // second primary pass follow. The analysis therefore receives one or three traces in
            // that order.
            traces.Add(DoHrdAcquisition(primarySpecs, internalEvent));

            if (detectionEnabled == true)
            
            {
                AcquisitionSpecCollection rbsSpecs = GenerateHrdAcquisitionSpecs(acquisitionContextLine.DefaultRbsWavelength);
                traces.Add(DoHrdAcquisition(rbsSpecs, internalEvent));
                // The primary specs are reused. AcquireHrdSpecAutoOffset resets their range from
                // rangeEnd on every call.
                traces.Add(DoHrdAcquisition(primarySpecs, internalEvent));
            }
            // Finish 
            
            OlmLineAnalysis olmLineAnalysis = acquisitionContextLine.OlmLineAnalysis;
            // The line measures are assigned, analysed and notified together under MeasureLock.
            lock (MeasureLock)
            {
                olmLineAnalysis.LineMeasure                 = acquisitionContextLine.LineMeasure;
                olmLineAnalysis.LineMeasureCurrent          = acquisitionContextLine.LineMeasureCurrent;
                olmLineAnalysis.AnalyseHrd(traces);
                acquisitionContextLine.NotifyMeasurementUpdated();
            }

            acquisitionContextLine.HrdAcquisitionCompleted  = true;

            // A fault on an HRD with no new HRD leads to cloning RBS traces. A new HRD, or a
            // missing reference, without a fault leads to fault traces with argument false. A
            // fault together with a new HRD, or neither case, ends with no next step.
            if ((olmLineAnalysis.FaultDetectedOnHrd == true)&&(olmLineAnalysis.NewHrdDetected == false))
                return new LineCloneRbsTracesStep();

            if ((olmLineAnalysis.NewHrdDetected == true)||(acquisitionContextLine.LineMeasureReference == null))
            {
                if (olmLineAnalysis.FaultDetectedOnHrd == false)

                    return new LineRbsFaultTracesStep(false);
            }
            

            
            
                
            return null;
        }

        SinglePulseTrace DoHrdAcquisition(AcquisitionSpecCollection specsToAcquire, PhysicalEvent internalEvent)
        {
            AcquisitionDataCollection traces = new AcquisitionDataCollection();
            foreach (AcquisitionSpec tempSpec in specsToAcquire)
            {
                // Each spec in the ladder yields one acquisition. Offset pieces are already
                // merged, so the list holds one entry per spec.
                traces.Add(AcquireHrdSpecAutoOffset(tempSpec, internalEvent));

            }
            {
                // The per-spec acquisitions are merged against the line's HRD reference element
                // into one acquisition. That acquisition is then added to the line traces with the
                // detection attribute.
                AcquisitionData traceCombined = HrdTraceNormalization.CombineHrdAcqDatas(traces, acquisitionContextLine.LineMeasureCurrent.HrdReferenceElement);
                {
                    SinglePulseTrace cumulatedTrace = acquisitionContextLine.AddAcqDataToTraces(traceCombined,true,new string[]{OlmMeasurement.TraceHrdDetectionAttribute});
                    return cumulatedTrace;
                }
            }
        }

        AcquisitionData AcquireHrdSpecAutoOffset(AcquisitionSpec acqSpec, PhysicalEvent internalEvent)
        {
            AcquisitionSpec offsetAcqSpec   = null;
            
            // When rangeEnd exceeds acquisition memory, the spec is split. For example, with a 200
            // µs memory limit and a 300 µs rangeEnd, firstRange is 190 µs and the offset piece
            // covers 110 µs to 300 µs. Meanwhile the base spec shrinks to the flight time of 100
            // m, enough to capture the injection point.
            if (rangeEnd > acqSpec.RangeMemoryLimit)
            {
                // if measurement demands too much memory: use an offset acquisition
                // for the end of the range
                offsetAcqSpec = (AcquisitionSpec)(acqSpec.Clone());
                // The clone is taken before the base spec's range is changed, so the offset piece
                // starts from the original settings.
                acqSpec.PipelineSettings.Range = InvariantFiber.ConvertDistanceToTimeOfFlight(100);
                Double firstRange = 0.95 * acqSpec.RangeMemoryLimit;
                Double offsetAcqStart = rangeEnd - firstRange;
                offsetAcqSpec.PipelineSettings.AcquisitionOffset = offsetAcqStart;
                offsetAcqSpec.PipelineSettings.Range = firstRange;
            }
            else
            {
                acqSpec.PipelineSettings.Range = rangeEnd;

            }
            this.Otdr.AddPipelineAcquisition(acqSpec.PipelineSettings);
            AcquisitionDataCollection acqResults = Otdr.GetPipelineResults(true);
            AcquisitionData acqData = acqResults[0];

            // The injection offset is snapped to a whole sample at 1 m before the internal event.
            // Only the first piece is shifted, before the merge.
            Int32 injectionPointOffsetIndex    = (int)Math.Floor(InvariantFiber.ConvertDistanceToTimeOfFlight(internalEvent.Position - 1.0) / acqData.DeltaT);
            acqData.PulseSamplingDelay   = injectionPointOffsetIndex * acqData.DeltaT;
            acqData.RangeStart           += acqData.PulseSamplingDelay;
            
            AddAcqDataToStepCollection(acqData);
            if (offsetAcqSpec != null)
            {
                this.Otdr.AddPipelineAcquisition(offsetAcqSpec.PipelineSettings);
                acqResults = Otdr.GetPipelineResults(true);
                AcquisitionData acqData2 = acqResults[0];
                AddAcqDataToStepCollection(acqData2);
                // The shifted first piece and the offset piece are merged by their ranges; the
                // result replaces the returned data.
                acqData = CombineAcqDataWithAcqOffset(acqData, acqData2);                 
            }
            return acqData;
        }

        AcquisitionSpecCollection GenerateHrdAcquisitionSpecs(Double wavelength)
        {
            AcquisitionSpecCollection specs     = new AcquisitionSpecCollection();
            Pulsor pulsor                       = acquisitionContextLine.EepromCalibration.FindPulsor(wavelength);
            Optical optical                     = acquisitionContextLine.EepromCalibration.FindOptical(pulsor.Laser.OutputPort);
            AcquisitionSettingsQuery query      = new AcquisitionSettingsQuery();
            
            // set on shortest pulse, for good resolution
            query.Mode                          = AcquisitionSettingsQueryMode.SinglePulse;
            query.Wavelength                    = wavelength;
            query.Pulse                         = pulsor.Laser.Pulses.ShortestPulse.Width;
            query.AcquisitionTime               = TimeSpan.FromSeconds(10);
            // The repetition period covers the window end plus 5 µs, with a 50 µs floor. For
            // example, a rangeEnd of 80 µs gives 85 µs, and 30 µs gives 50 µs.
            query.RepetitionPeriod              = Math.Max(50e-6, rangeEnd + 5e-6);
            query.MaxSamplesPerPulse            = 8.0;
            query.MinSamplesPerPulse            = 4.0;
            query.MinTauPerPulse                = 3.5;

            AcquisitionSpecCollection tempSpecs = Otdr.GenerateAcquisitionSpecs(query);
                        
            // The first spec is selected with link-loss bounds 100 and linkLossMax + 8.
            AcquisitionSpec spec                = AcquisitionSpecTools.SelectHrdAcquisition(tempSpecs, currentHrdType,optical.RefFresnelValue,100, linkLossMax + 8);
            specs.Add(spec);
            // Each pass picks a spec whose band ends 11 above the previous spec's saturation HRD
            // loss and starts 6 below it, but not below linkLossMin. For example, a saturation
            // loss of 30 with linkLossMin 14 selects within 24 to 41. The ladder stops when
            // saturation reaches linkLossMin or when no spec matches.
            while (spec.SaturationHrdLoss(currentHrdType.NominalOnReflectance) > linkLossMin)
            {
                Double upperLL  = spec.SaturationHrdLoss(currentHrdType.NominalOnReflectance);
                Double lowerLL  = Math.Max(linkLossMin, spec.SaturationHrdLoss(currentHrdType.NominalOnReflectance)- 6);
                spec            = AcquisitionSpecTools.SelectHrdAcquisition(tempSpecs, currentHrdType, optical.RefFresnelValue, lowerLL, upperLL + 11);
                if (spec == null)
                    break;
                specs.Add(spec);
            }
            return specs;
        }


        // -----------------------------------------------------------------
        // HrdWindow calculation algorithm
        // -----------------------------------------------------------------
        void DetermineHrdWindow(out Double rangeStart, out Double rangeEnd, out Double linkLossMin, out Double linkLossMax)
        {
            // Uses the current primary HRD type for the window.
            DetermineHrdWindow(currentHrdType, out rangeStart, out rangeEnd, out  linkLossMin, out linkLossMax);
        }

        void DetermineHrdWindow(Hrd hrdType, out Double rangeStart, out Double rangeEnd, out Double linkLossMin, out Double linkLossMax)
        {
            // seek for full live fiber range with a mid HR acquisition
            AcquisitionSettingsQuery query      = new AcquisitionSettingsQuery();
            query.Wavelength                    = hrdType.ReflectiveWavelength;
            query.AcquisitionTime               = TimeSpan.FromMilliseconds(100);
            query.MinSamplesPerPulse            = 5;
            query.MaxSamplesPerPulse            = 10;
            query.MinTauPerPulse                = 2;
            query.MinSamplesPerTau              = 0.1;
            query.NumberOfSamplesLimit          = 10000;
            // The repetition period is the time of flight over 65 000 m. Removing 10 µs gives the
            // search range, and specs that cannot cover it are dropped.
            query.RepetitionPeriod              = InvariantFiber.ConvertDistanceToTimeOfFlight(65000);            
            query.Mode                          = AcquisitionSettingsQueryMode.SinglePulse;

            AcquisitionSpecCollection specs     = Otdr.GenerateAcquisitionSpecs(query);
            Double searchRange                  = query.RepetitionPeriod - 10e-6;

            specs                               = specs.FilterByRange(searchRange);

            // try to seek for HRD spec
            specs = AcquisitionSpecTools.FilterSpecsHrdLinkLoss(specs, hrdType, 100.0, 40.0);
            AcquisitionSpec spec                = specs.FindBestResolutionSpec(10.0);
            spec.PipelineSettings.Range         = searchRange;

            Otdr.AddPipelineAcquisition(spec.PipelineSettings);
            AcquisitionDataCollection acqResults    = Otdr.GetPipelineResults(true);
            AcquisitionData injAcqData       = acqResults[0];
            AddAcqDataToStepCollection(injAcqData);
            // The probe trace is kept both in the step's collection and in the line traces under
            // the auto-range goal.
            acquisitionContextLine.AddAcqDataToTraces(injAcqData,false,new String[]{"Goal=\"HrdAutoRange\""});
            
            // check for all HRD
            rangeEnd = AcquisitionDataTools.MeasureSignalAttenuationTofFromEnd(injAcqData.RmsNoiseLinkLoss - 3, injAcqData);
            // The band starts at 18 to 19 and widens to include each HRD loss. rangeEnd is pushed
            // to 100 m past the furthest element or HRD position of the current type.
            linkLossMax = 19.0;
            linkLossMin = 18.0;

            // first seek for extreme HRDs
            LinkElementCollection hrdLinkElements = LinkElementCollectionTools.GetAllElementWithHrd(acquisitionContextLine.LineMeasure.LinkElements, currentHrdType, true);
             
            foreach(LinkElement tempElem in hrdLinkElements)
            {
                if (tempElem.Hrd.Loss > linkLossMax)
                    linkLossMax = tempElem.Hrd.Loss;
                if (tempElem.Hrd.Loss < linkLossMin)
                    linkLossMin = tempElem.Hrd.Loss;
                Double positionMaxHrd = InvariantFiber.ConvertDistanceToTimeOfFlight(Math.Max(tempElem.Position, tempElem.Hrd.Position) + 100);
                rangeEnd = Math.Max(positionMaxHrd, rangeEnd);
            }

            // add extra dB
            linkLossMax = linkLossMax + 9;
            // Margins are 9 above and 4 below the band. For example, losses of 15 and 22 give 11
            // to 31, and no elements give 14 to 28. rangeStart then begins up to the flight time
            // of 7 000 m before rangeEnd, but not below 0.
            linkLossMin = linkLossMin - 4;

            //start range above 7 km max
            rangeStart = Math.Max(0, rangeEnd - InvariantFiber.ConvertDistanceToTimeOfFlight(7000));

            // override link loss boundaries for high target measurements
            if (detectionEnabled == true)
            {
                // With detection, the band covers at least 10 to 34. For example, 11 to 31 becomes
                // 10 to 34.
                linkLossMax = Math.Max(linkLossMax, 34);
                linkLossMin = Math.Min(linkLossMin, 10);
            }

        }

        private AcquisitionData CombineAcqDataWithAcqOffset(AcquisitionData acqData1, AcquisitionData acqData2)
        {
            AcquisitionData returnAcqData   = null;

            AcquisitionData beginningAcqData    = null;
            AcquisitionData endingAcqData       = null;

            // The two pieces are ordered by range. If neither ends before the other starts, both
            // stay null and the method returns null.
            if (acqData1.RangeEnd < acqData2.RangeStart)
            {
                beginningAcqData    = acqData1;
                endingAcqData       = acqData2;
            }
            else if (acqData2.RangeEnd < acqData1.RangeStart)
            {
                beginningAcqData    = acqData2;
                endingAcqData       = acqData1;
            }

            if (beginningAcqData != null)
            {
                // The merged data takes its metadata and offset samples from the earlier piece,
                // and its end from the later piece.
                returnAcqData = (AcquisitionData)(beginningAcqData.CloneWithoutSamples());

                returnAcqData.RangeEnd = endingAcqData.RangeEnd;
                
                // Both sample indices are computed on the earlier piece's time base. The later
                // piece must fit between its start index and endIndex, or CopyTo throws.
                int endIndex             = beginningAcqData.ConvertTraceTimeToSampleIndex(endingAcqData.RangeEnd);

                returnAcqData.SummedOffsetSamples = beginningAcqData.SummedOffsetSamples;
                returnAcqData.SummedSamples       = new float[endIndex];

                int endBeginningAcqIndex = returnAcqData.ConvertTraceTimeToSampleIndex(endingAcqData.RangeStart);

                beginningAcqData.SummedSamples.CopyTo(returnAcqData.SummedSamples, 0);
                // Samples in the gap between the pieces keep their default value of zero from the
                // new array.
                endingAcqData.SummedSamples.CopyTo(returnAcqData.SummedSamples, endBeginningAcqIndex);

            }
            
            return returnAcqData;

        }
    }
}
