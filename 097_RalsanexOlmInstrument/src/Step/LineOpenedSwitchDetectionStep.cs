/*
 * Acquires one trace on the default RBS wavelength, with its start moved to the first calibrated
 * internal event, and uses the single-pulse traces to detect the switch position of the line. Spec
 * choice uses the internal-fiber deadzone filter and a stepping link-loss search, with a 6000 m
 * repetition period and a 3500 m range. Execute returns null, so no further step is handed back.
 * OverviewLineAcquisition fills the overview fields with a short acquisition tagged as link
 * overview.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;


namespace Ralsanex.Olm.Instrument.Step
{
	internal class LineOpenedSwitchDetectionStep : StepBase
    {

        /// <summary>
        /// Recreated on each call to OverviewLineAcquisition.
        /// </summary>
        AcquisitionDataCollection overviewAcqDatas;

        AcquisitionData overviewAcqData;

        internal LineOpenedSwitchDetectionStep()
        {
        }		

        internal override StepBase Execute()
        {

			// Starting link-loss target, lowered in 0.5 steps down to 7 until a spec fits.
			double tofTarget = 12;
			TimeSpan acqTime = TimeSpan.FromSeconds(2);
			
			AcquisitionSettingsQuery acqSettingsQuery = new AcquisitionSettingsQuery();			
			acqSettingsQuery.Wavelength = acquisitionContextLine.DefaultRbsWavelength;
			acqSettingsQuery.AcquisitionTime = acqTime;
			acqSettingsQuery.MinSamplesPerPulse = 6;
			acqSettingsQuery.MaxSamplesPerPulse = 40;
			acqSettingsQuery.MinTauPerPulse = 3.5;
			acqSettingsQuery.MinSamplesPerTau = 2;
			acqSettingsQuery.NumberOfSamplesLimit = 200000;

			acqSettingsQuery.RepetitionPeriod = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(6000);
			acqSettingsQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;

			AcquisitionSpecCollection acqSpecs = Otdr.GenerateAcquisitionSpecs(acqSettingsQuery);

			Calibration calibration = acquisitionContext.EepromCalibration;
			PhysicalEvent internalEvent = calibration.GetFirstInternalEvent(acquisitionContextLine.DefaultRbsWavelength, Kernos.Optical.FiberCode.G652);
			
			// Keeps specs that pass the deadzone test for the internal event's reflectance and
			// position; if none pass, an exception is thrown.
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
			// Tries 12, 11.5 and so on down to 7 (11 tries); the check after the loop throws if
			// none left a spec.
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
			
			// Range is the flight time over 3500 m, capped by the spec's memory limit.
			double range = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(3500);

			
			acqSpec.PipelineSettings.Range = Math.Min( acqSpec.RangeMemoryLimit, range );
			
			AcquireAcqSpecAndTailing(acqSpec);

			AcquisitionData pulseAcqData = measureAcqData;

			// Trace start moves to the internal event, rounded down to a whole sample; with DeltaT
			// 0.5 µs, 1.3 µs becomes 1.0 µs.
			int sampleIndex = (int)Math.Floor(PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(internalEvent.Position) / pulseAcqData.DeltaT);

			pulseAcqData.PulseSamplingDelay = sampleIndex * pulseAcqData.DeltaT;
			pulseAcqData.RangeStart += pulseAcqData.PulseSamplingDelay;

			currentTraceAttributes = new string[] { OlmMeasurement.TraceFinalAnalysisAttribute,
													"Goal=\"SwitchPortDetection\"" };

			AddAcquiredDataToMeasure();

			OlmLineAnalysis analysis = new OlmLineAnalysis(acquisitionContextLine.LineMeasure);

			analysis.DetectSwitchPosition(acquisitionContextLine.SinglePulseTraces);

			return null;
        }

        /// <summary>
        /// Short overview on a fixed 100 µs repetition period, with its range capped at 80 µs and
        /// the memory limit. The link-loss window is the 10 below the largest noise link loss among
        /// specs that pass the deadzone filter.
        /// </summary>
        void OverviewLineAcquisition()
        {
            overviewAcqDatas = new AcquisitionDataCollection();

		    AcquisitionSettingsQuery acqSettingsQuery = new AcquisitionSettingsQuery();
		    acqSettingsQuery.Wavelength = acquisitionContextLine.DefaultRbsWavelength; 
		    acqSettingsQuery.AcquisitionTime = TimeSpan.FromMilliseconds(250);
		    acqSettingsQuery.MinSamplesPerPulse = 4;
		    acqSettingsQuery.MaxSamplesPerPulse = 16;
		    acqSettingsQuery.MinTauPerPulse = 2;
		    acqSettingsQuery.MinSamplesPerTau = 0.1;
		    acqSettingsQuery.NumberOfSamplesLimit = 6000;
            acqSettingsQuery.RepetitionPeriod = 100e-6;
            acqSettingsQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;

            AcquisitionSpecCollection acqSpecs = Otdr.GenerateAcquisitionSpecs(acqSettingsQuery);

            double maxRange =           80e-6;
                                       
            AcquisitionSpecCollection deadzoneAcqSpecs = acqSpecs.FilterByDeadzone(10, 2e-6);

		    double tof = deadzoneAcqSpecs.MaxRmsNoiseLinkLoss - 0.01;

		    deadzoneAcqSpecs = deadzoneAcqSpecs.FilterAcqSpecLinkLoss(tof - 10, tof);

		    AcquisitionSpec acqSpec = deadzoneAcqSpecs.FindBestResolutionSpec(10);

		    acqSpec.PipelineSettings.Range = Math.Min(acqSpec.RangeMemoryLimit, maxRange);
           
		    AcquireAcqSpecAndTailing(acqSpec);	
        	
            overviewAcqData = measureAcqData;
            overviewAcqDatas.Add(measureAcqData);

            // Result is added to the measure with only the link-overview attribute.
            AddAcquiredDataToMeasure(new string[] { OlmMeasurement.TraceLinkOverviewAttribute } );
        }
	}
}
