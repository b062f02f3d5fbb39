/*
 * Runs the injection-loss stage of a line measurement on the default RBS wavelength, then hands
 * control to a LineMeasurementStep. A short overview acquisition sizes the line first. It fills
 * ovwAcqData and DetectedEndOfSignal, which the connection-validation pass reads to size a longer
 * acquisition that starts at the first calibrated internal event. That pass ends with near-end
 * acquisitions using the shortest pulse. Each acquisition narrows generated specs through filters,
 * acquires the chosen spec through the base class and tags the result with trace attributes.
 * Connectivity analysis runs last on the single-pulse traces.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.Instrument.Step
{
	internal class LineInjectionLossStep : StepBase
    {
        /// <summary>
        /// Dynamic-range target in link-loss units; the overview uses it plus 8 as the ceiling of
        /// its end-of-signal threshold.
        /// </summary>
        double injAcqDrTarget = 14;

        /// <summary>
        /// Overview acquisition kept so the connection-validation pass can measure attenuation on
        /// it when sizing its own range.
        /// </summary>
        AcquisitionData ovwAcqData;

        TimeSpan injAcqTime = TimeSpan.FromSeconds(5);

        internal LineInjectionLossStep()
        {
        }		

        internal override StepBase Execute()
        {
            // Order matters: the overview sets ovwAcqData and DetectedEndOfSignal, and
            // DoConnectionValidationAcqs reads both.
            OverviewLineAcquisition();

            DoConnectionValidationAcqs();

            acquisitionContextLine.InjectionLossCompleted = true;

			// The analysis is set to the default RBS wavelength and the current measurement before
			// connectivity is analysed on the single-pulse traces.
			OlmAnalysis analysis = acquisitionContextLine.OlmAnalysis;
			analysis.CurrentWavelength = acquisitionContextLine.DefaultRbsWavelength;
		    analysis.OlmMeasurement = acquisitionContextLine.OlmMeasure;

			analysis.AnalyseConnectivity(acquisitionContextLine.SinglePulseTraces);

            return new LineMeasurementStep();
        }

	    void OverviewLineAcquisition()
	    {
		    AcquisitionSettingsQuery acqSettingsQuery = new AcquisitionSettingsQuery();
		    acqSettingsQuery.Wavelength = acquisitionContextLine.DefaultRbsWavelength; 
		    acqSettingsQuery.AcquisitionTime = TimeSpan.FromMilliseconds(250);
		    acqSettingsQuery.MinSamplesPerPulse = 4;
		    acqSettingsQuery.MaxSamplesPerPulse = 16;
		    acqSettingsQuery.MinTauPerPulse = 2;
		    acqSettingsQuery.MinSamplesPerTau = 0.1;
		    acqSettingsQuery.NumberOfSamplesLimit = 6000;
		    // Repetition period is the flight time over 65000 m of the invariant fiber.
		    acqSettingsQuery.RepetitionPeriod =  PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(65000);
		    acqSettingsQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;

		    AcquisitionSpecCollection acqSpecs = Otdr.GenerateAcquisitionSpecs(acqSettingsQuery);
            
            // Range is kept 10 µs short of the repetition period, and specs that cannot reach it
            // are dropped.
            double maxRange = acqSettingsQuery.RepetitionPeriod - 10e-6;

		    acqSpecs = acqSpecs.FilterByRange(maxRange);

		    acqSpecs = acqSpecs.FilterByDeadzone(10, 2e-6);

		    // Keeps specs whose link loss lies in a 10-wide window ending just below the largest
		    // noise link loss left; a maximum of 30 keeps 19.99 to 29.99. The best-resolution spec
		    // is then taken from those.
		    double tof = acqSpecs.MaxRmsNoiseLinkLoss - 0.01;

		    acqSpecs = acqSpecs.FilterAcqSpecLinkLoss(tof - 10, tof);

		    AcquisitionSpec acqSpec = acqSpecs.FindBestResolutionSpec(10);

		    acqSpec.PipelineSettings.Range = maxRange;
            
            Otdr.AddPipelineAcquisition(acqSpec.PipelineSettings);

		    AcquisitionDataCollection acqDatas = Otdr.GetPipelineResults(true);

            // Only the first result of the pipeline is used.
            ovwAcqData = acqDatas[0];

			AddAcqDataToStepCollection(ovwAcqData);
			acquisitionContextLine.AddAcqDataToTraces(ovwAcqData, false, new string[] {
                                                                                        "Goal=\"InjectionLossAutoRange\""
                                                                                        });


            // End of signal is where the overview has attenuated by the smaller of its noise link
            // loss minus 3 and 22 (injAcqDrTarget + 8); a noise link loss of 28 gives 22, and one
            // of 20 gives 17.
            acquisitionContextLine.DetectedEndOfSignal = AcquisitionDataTools.MeasureSignalAttenuationTofFromEnd(Math.Min(ovwAcqData.RmsNoiseLinkLoss - 3, injAcqDrTarget + 8), ovwAcqData);
	    }

	    void DoConnectionValidationAcqs()
        {
            // Link-loss target that the search loop lowers whenever no spec fits.
            double tofTarget = 14;
            double endOfSignal = acquisitionContextLine.DetectedEndOfSignal;
            TimeSpan acqTime = TimeSpan.FromSeconds(2);

		    AcquisitionSettingsQuery acqSettingsQuery = new AcquisitionSettingsQuery();
		    acqSettingsQuery.Wavelength = acquisitionContextLine.DefaultRbsWavelength;
		    acqSettingsQuery.AcquisitionTime = acqTime;
		    acqSettingsQuery.MinSamplesPerPulse = 6;
		    acqSettingsQuery.MaxSamplesPerPulse = 40;
		    acqSettingsQuery.MinTauPerPulse = 3.5;
		    acqSettingsQuery.MinSamplesPerTau = 2;
		    acqSettingsQuery.NumberOfSamplesLimit = 200000;
            // Repetition period covers the detected end of signal plus the larger of 5 µs or 5 %,
            // and never drops below 50 µs: 200 µs gives 210 µs, and 20 µs gives 25 µs, raised to
            // 50 µs.
            acqSettingsQuery.RepetitionPeriod = Math.Max(50e-6, endOfSignal + Math.Max(5e-6, 0.05 * endOfSignal));
		    acqSettingsQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;

		    AcquisitionSpecCollection acqSpecs = Otdr.GenerateAcquisitionSpecs(acqSettingsQuery);

            Calibration calibration = acquisitionContext.EepromCalibration;
            // The first internal event for G652 fiber at this wavelength comes from the EEPROM
            // calibration; its reflectance and position decide which specs pass the deadzone
            // filter.
            PhysicalEvent internalEvent = calibration.GetFirstInternalEvent(acquisitionContextLine.DefaultRbsWavelength, Kernos.Optical.FiberCode.G652);
		    
            AcquisitionSpecCollection internalFiberSpecs = acqSpecs.FilterByDeadzone(
														        internalEvent.Reflectance,
														        0,
														        PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(-internalEvent.Position),
														        PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(5));

		    if(internalFiberSpecs.Count == 0)
		    {
			    throw new LiveFiberDetectedException(null, new ArgumentException("No acquisition parameters can measure internal fiber. Check OTDR configuration."));
		    }
		    
            AcquisitionSpecCollection filteredAcqSpecs = null;
		    // Tries targets 14, 13.5 and so on down to 7 (15 tries), stopping at the first that
		    // leaves any spec; the check after the loop throws if none did.
		    do
		    {
		        filteredAcqSpecs = internalFiberSpecs.FilterAcqSpecLinkLoss(-2, tofTarget, acqTime);
			    if(filteredAcqSpecs.Count > 0)
			    {
				    break;
			    }
			    tofTarget -= 0.5;
		    }while( tofTarget >= 7);

		    if(filteredAcqSpecs.Count == 0)
		    {
			    throw new LiveFiberDetectedException(null, new ArgumentException("No acquisition parameters can measure internal fiber. Check OTDR configuration."));
		    }

		    AcquisitionSpec acqSpec = filteredAcqSpecs.FindBestResolutionSpec(15);
            // Range starts where the overview has attenuated by the smaller of this spec's noise
            // floor plus 5 and the overview's noise link loss minus 3. It then adds 10 pulses,
            // keeps at least 20 pulses and 10 µs, and is capped by the memory limit; 40 µs with a
            // 1 µs pulse becomes 50 µs.
            double range = AcquisitionDataTools.MeasureSignalAttenuationTofFromEnd(Math.Min(acqSpec.RmsNoiseFloorLinkLoss + 5, ovwAcqData.RmsNoiseLinkLoss - 3), ovwAcqData);
            range = range + 10 * acqSpec.PipelineSettings.Pulse;

            range = Math.Max(range, 20 * acqSpec.PipelineSettings.Pulse);
			range = Math.Max(range, 10e-6); // 10us min
            acqSpec.PipelineSettings.Range = Math.Min( acqSpec.RangeMemoryLimit, range );
           
		    AcquireAcqSpecAndTailing(acqSpec);

            // The acquisition is read back from measureAcqData after the acquire call.
            AcquisitionData injAcqData = measureAcqData;

            // Flight time to the internal event is rounded down to a whole sample (Math.Floor goes
            // toward negative infinity), and the trace start is shifted by that delay; 1.3 µs with
            // DeltaT 0.5 µs gives index 2 and a 1.0 µs delay.
            int sampleIndex = (int)Math.Floor(PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(internalEvent.Position) / injAcqData.DeltaT);

            injAcqData.PulseSamplingDelay = sampleIndex * injAcqData.DeltaT;
            injAcqData.RangeStart += injAcqData.PulseSamplingDelay;

            currentTraceAttributes = new string[] { OlmMeasurement.TraceConnectionValidationAttribute,
                                                    OlmMeasurement.TraceEarlyAnalysisAttribute,
													OlmMeasurement.TraceFinalAnalysisAttribute,
													"Goal=\"InjectionAndInternalFiber\"" };

			AddAcquiredDataToMeasure();
			
            // The near-end pass reuses this query and the shifted acquisition.
            DoNearEndFresnels(injAcqData, acqSettingsQuery);
        }

        void DoNearEndFresnels(AcquisitionData injAcqData, AcquisitionSettingsQuery query)
        {
            // Repetition period left for the near-end pass is the validation repetition period,
            // minus the time to the output connector, minus the summed offset samples as time
            // (count / phases × decimation × base clock period).
            double additionalRP = injAcqData.RepetitionPeriod - injAcqData.TimeToOutputConnector; // RP - time to output connector = RP - BNC offset
            additionalRP = additionalRP - injAcqData.SummedOffsetSamples.Length / injAcqData.NumberOfPhases * injAcqData.NumberOfAddedSamplesDecimation * injAcqData.BaseClockPeriod; //summed offset

            AcquisitionSettingsQuery nearEndQuery =(AcquisitionSettingsQuery)query.Clone();
            nearEndQuery.AcquisitionTime = TimeSpan.FromMilliseconds(300);
            nearEndQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;
            nearEndQuery.RepetitionPeriod = additionalRP;

            Pulsor pulsor = acquisitionContext.EepromCalibration.FindPulsor(injAcqData.NominalWavelength);
            // Pulse is forced to the shortest width of the laser found for this wavelength.
            nearEndQuery.Pulse = pulsor.Laser.Pulses.ShortestPulse.Width; //min Pulse

            AcquisitionSpecCollection nearEndSpecs = Otdr.GenerateAcquisitionSpecs(nearEndQuery);
            double maxReflectance = nearEndSpecs.MaxRmsNoiseLinkLoss;

            AcquisitionSpecCollection nearEndSpecs2 = nearEndSpecs.FilterAcqSpecLinkLoss(100, maxReflectance-0.1);

            AcquisitionSpec bestNearEndSpec = nearEndSpecs2.FindBestResolutionSpec(10);

			// Range reaches the point where the validation trace has attenuated by the chosen
			// spec's noise floor minus 2, plus five nominal pulse widths, with at least 1 µs; it
			// is capped by the memory limit below.
			int endOfLinkIndex = AcquisitionDataTools.FindAttenuationOfSignalIndex( injAcqData, bestNearEndSpec.RmsNoiseFloorLinkLoss - 2) ;
            double injAcqRange = injAcqData.ConvertSampleIndexToTraceTime(endOfLinkIndex) + 5 * injAcqData.NominalPulseWidth;
            injAcqRange = Math.Max(1e-6,injAcqRange); // Min 1us Range

            // The spec is re-derived for a 600 ms acquisition at the near-end repetition period.
            bestNearEndSpec = bestNearEndSpec.AdjustedTimeAndRepetitionPeriodSpec(TimeSpan.FromMilliseconds(600), additionalRP); 
            bestNearEndSpec.PipelineSettings.Range = Math.Min(injAcqRange, bestNearEndSpec.RangeMemoryLimit);
           
		    AcquireAcqSpecAndTailing(bestNearEndSpec);

            // An index above 1 means the Fresnel stays saturated past the start, which drives the
            // lower-gain loop.
            int lastFresnelSaturatedIndex = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);
            currentTraceAttributes = new string[] { OlmMeasurement.TraceConnectionValidationAttribute,
													OlmMeasurement.TraceEarlyAnalysisAttribute,
													OlmMeasurement.TraceFinalAnalysisAttribute,
													"Goal=\"HighGainFresnelsDemerge\"" };

			double nextReflectance = nearEndSpecs.HighestSaturationReflectance;
            // Each pass keeps specs whose saturation reflectance is at least 10 below the last
            // spec's, narrows them to those within 0.1 of the highest, and acquires the
            // best-resolution one. Passes continue until saturation clears or the return below
            // fires.
            while(lastFresnelSaturatedIndex > 1)
            {
                nearEndSpecs2 = nearEndSpecs.FilterAcqSpecReflectance(-100, bestNearEndSpec.SaturationReflectance - 10);
                double prec = nearEndSpecs2.HighestSaturationReflectance;
                nearEndSpecs2 = nearEndSpecs2.FilterAcqSpecReflectance(prec - 0.1, 0);
                bestNearEndSpec = nearEndSpecs2.FindBestResolutionSpec(10);
                bestNearEndSpec.PipelineSettings.Range = Math.Min(injAcqRange, bestNearEndSpec.RangeMemoryLimit);
				
				AcquireAcqSpecAndTailing(bestNearEndSpec);
				lastFresnelSaturatedIndex = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);
                currentTraceAttributes = new string[] { OlmMeasurement.TraceConnectionValidationAttribute,
														OlmMeasurement.TraceEarlyAnalysisAttribute,
														OlmMeasurement.TraceFinalAnalysisAttribute,
														"Goal=\"LowGainHiResFresnels\"" };
				// Stops when the chosen level is within 1 of the highest saturation reflectance
				// among all near-end specs.
				if (Math.Abs(prec-nextReflectance)<1)
					return;
            }

        }
    }
}
