/*
 * Takes two traces at the default RBS wavelength and then hands over to LineHrdAcquisitionStep.
 * The first is a quick overview over 620 µs. The second is a 2 s connection-validation trace whose
 * repetition period and range come from where the overview's signal ends. The overview data is
 * kept in fields so the second method can read it, which means OverviewLineAcquisition must run
 * first.
 */
using System;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.SignalProcessing;
using Eeprom = Ralsanex.Otdr.Instrument.Eeprom;
using FiberCode = Ralsanex.Kernos.Optical.FiberCode;

namespace Ralsanex.Olm.Instrument.Step
{
    /// <summary>
    /// Acquires the link overview trace and the connection validation trace
    /// at the default RBS wavelength.
    /// </summary>
    class LineCloneRbsTracesStep : StepBase
    {
        #region Members

        /// <summary>
        /// These fields are filled by OverviewLineAcquisition and read by
        /// DoConnectionValidationAcqs.
        /// </summary>
        AcquisitionDataCollection overviewAcqDatas;
        AcquisitionData           overviewAcqData;

        /// <summary>
        /// This starting value of 210 µs is overwritten in DoConnectionValidationAcqs before it is
        /// used.
        /// </summary>
        double endOfSignal = 0.00021;
        #endregion Members

        #region Construction

        /// <summary>
        /// Initializes the step.
        /// </summary>
        internal LineCloneRbsTracesStep()
        {
        }    

        #endregion Construction

        #region Behavior

        /// <summary>
        /// The overview runs before connection validation because validation extrapolates from the
        /// overview data. The method then returns the next step.
        /// </summary>
        internal override StepBase Execute()
        {
            OverviewLineAcquisition();
            DoConnectionValidationAcqs();

            return new LineHrdAcquisitionStep();
        }

        void OverviewLineAcquisition()
        {
            overviewAcqDatas = new AcquisitionDataCollection();
            AcquisitionSettingsQuery query;
            AcquisitionSpecCollection specs;
            AcquisitionSpec spec;

            query = new AcquisitionSettingsQuery();
            query.Wavelength = acquisitionContextLine.DefaultRbsWavelength;
            query.AcquisitionTime = TimeSpan.FromMilliseconds(250);
            query.MinSamplesPerPulse = 4;
            query.MaxSamplesPerPulse = 16;
            query.MinTauPerPulse = 2;
            query.MinSamplesPerTau = 0.1;
            query.NumberOfSamplesLimit = 6000;
            query.RepetitionPeriod = 650e-6;
            query.Mode = AcquisitionSettingsQueryMode.LinkEvents;

            specs = Otdr.GenerateAcquisitionSpecs(query);

            // A 620 µs range under the 650 µs repetition period leaves a 30 µs margin.
            double overviewRange = 620e-6;
            specs = specs.FilterByDeadzone(10, 2e-6);
            // Keeps specs whose noise lies between 10 below and 0.01 below the highest noise the
            // dead-zone survivors can reach, then picks the best resolution with the argument 10.
            double fastestNoise = specs.MaxRmsNoiseLinkLoss - 0.01;
            specs = specs.FilterAcqSpecLinkLoss(fastestNoise - 10, fastestNoise);
            spec = specs.FindBestResolutionSpec(10);
            spec.PipelineSettings.Range = Math.Min(spec.RangeMemoryLimit, overviewRange);
            AcquireAcqSpecAndTailing(spec);
            // The trace just acquired becomes the overview used for later extrapolation and is
            // tagged as the link overview.
            overviewAcqData = measureAcqData;
            overviewAcqDatas.Add(measureAcqData);
            AddAcquiredDataToMeasure(OlmMeasurement.TraceLinkOverviewAttribute);
        }

        void DoConnectionValidationAcqs()
        {

            double lowestSNR = 14;
            TimeSpan highFreqModulationAcquisitionTime = TimeSpan.FromSeconds(2);

            // The signal end is taken where the overview falls to lowestSNR + 10, which is 24.
            endOfSignal = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(lowestSNR + 10, overviewAcqDatas);

            AcquisitionSettingsQuery query;
            AcquisitionSpecCollection specs;
            AcquisitionSpec spec;
            query = new AcquisitionSettingsQuery();

            query.Wavelength = acquisitionContextLine.DefaultRbsWavelength;
            query.AcquisitionTime = highFreqModulationAcquisitionTime;
            query.MinSamplesPerPulse = 6;
            query.MaxSamplesPerPulse = 40;
            query.MinTauPerPulse = 3.5;
            query.MinSamplesPerTau = 2;
            
            // taking noise floor between first and last bounce is not important:
            // the important criterion is the far connector!
            query.NumberOfSamplesLimit = 200000;

            // The margin after the end of the signal is 5% of it, but at least 5 µs, and the total
            // is at least 50 µs. An end of 200 µs gives 210 µs. An end of 40 µs gives 45 µs, which
            // is raised to 50 µs.
            query.RepetitionPeriod = Math.Max(50e-6, endOfSignal + Math.Max(5e-6, 0.05*endOfSignal));
            query.Mode = AcquisitionSettingsQueryMode.LinkEvents;
            specs = Otdr.GenerateAcquisitionSpecs(query);

            Eeprom.Calibration eepromCalibration = acquisitionContext.EepromCalibration;
            PhysicalEvent launchInternalEvent = eepromCalibration.GetFirstInternalEvent(acquisitionContextLine.DefaultRbsWavelength, FiberCode.G652);

            // deadzone filtering
            AcquisitionSpecCollection specsSubset = specs.FilterByDeadzone(launchInternalEvent.Reflectance,
                0, PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(-launchInternalEvent.Position), PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(5));
            // Fails with LiveFiberDetectedException when no spec passes the dead-zone filter for
            // the internal event.
            if(specsSubset.Count == 0)
            {
                throw new LiveFiberDetectedException (null, 
                    new ArgumentException("No acquisition parameters can measure internal fiber. Check OTDR configuration."));
            }

            AcquisitionSpecCollection highFreqModSpecs = null;
            // Relaxes the SNR from 14 in 0.5 steps down to 7 inclusive, so at most 15 tries, and
            // stops at the first non-empty set.
            do
            {
                highFreqModSpecs = specsSubset.FilterAcqSpecLinkLoss (-2, lowestSNR, 
                    highFreqModulationAcquisitionTime);
                if(highFreqModSpecs.Count > 0)
                {
                    break;
                }
                lowestSNR -= 0.5;
            } while(lowestSNR >= 7);

            if (highFreqModSpecs.Count == 0)
            {
                throw new LiveFiberDetectedException (null, 
                    new ArgumentException("No acquisition parameters can measure internal fiber. Check OTDR configuration."));
            }

            spec = highFreqModSpecs.FindBestResolutionSpec(15);
            // The range runs to where the overview falls to the spec's noise floor plus 1, plus
            // ten pulses. It is floored at twenty pulses and at 10 µs, then capped by memory. For
            // example, 30 µs with a 100 ns pulse gives 31 µs.
            double rangeTarget = AcquisitionDataTools.MeasureSignalAttenuationTofFromEnd(spec.RmsNoiseFloorLinkLoss + 1, overviewAcqData) + 10 * spec.PipelineSettings.Pulse;
            rangeTarget = Math.Max(rangeTarget, 20 * spec.PipelineSettings.Pulse);
            rangeTarget = Math.Max(rangeTarget, 10e-6);
            spec.PipelineSettings.Range = Math.Min(spec.RangeMemoryLimit, rangeTarget);

            AcquireAcqSpecAndTailing(spec);

            AcquisitionData acqData = measureAcqData;

            // As in the launch step, the internal event's offset is floored to a whole sample and
            // moved into PulseSamplingDelay and RangeStart.
            int launchEventIndex = (int)Math.Floor(PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(launchInternalEvent.Position) / acqData.DeltaT);
            acqData.PulseSamplingDelay = launchEventIndex * acqData.DeltaT;
            acqData.RangeStart += acqData.PulseSamplingDelay;

            currentTraceAttributes = new string[] {
                OlmMeasurement.TraceConnectionValidationAttribute,
                OlmMeasurement.TraceEarlyAnalysisAttribute,
                OlmMeasurement.TraceFinalAnalysisAttribute,
                "Goal=\"InjectionAndInternalFiber\""
            };

            AddAcquiredDataToMeasure();
        }

        #endregion Behavior

    }
}
