/*
 * Builds phase-combined, aggregated CD traces from a measurement acquisition, optionally rescaling
 * each trace by a relative power factor first. AggregateCDData appends a new acquisition to a
 * SedaData collection, while AggregateSingleSedaMeasurementData returns a cloned acquisition. Both
 * pass the same kinds of inputs through CDPowerFactorCalculation and then
 * PhaseProcessor.ConstructDataFromPhasesAndAggregation.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    public static class CDDataAggregator
    {
        public static void AggregateCDData(SedaData sedaDataForCD, Acquisition sedaMeasurementData, int aggregateCount, bool normalizePower)
        {
            // Only the settings, calibrations and analysis keys are cloned from the source. Its
            // trace collection is read but never assigned, and the new traces come from the
            // aggregation call.
            Acquisition acquisition = new Acquisition();
            acquisition.StepDescription = "AggregateCDData";
            acquisition.Settings = (MeasurementSettings)sedaMeasurementData.Settings.Clone();
            acquisition.Calibrations = (ApplicableCalibrations)sedaMeasurementData.Calibrations.Clone();
            acquisition.Result.AnalysisKeys = (AnalysisKeys)sedaMeasurementData.Result.AnalysisKeys.Clone();
            if(normalizePower)
            {
                // Power factors are taken from the source traces using the cloned settings and
                // analysis keys, so the fiber end time and referenced point used here match the
                // ones stored on the new acquisition.
                float[] powerFactors = CDPowerFactorCalculation.CaculateCDPowerFactors(sedaMeasurementData.Result.TraceCollection, acquisition.Settings.PulseRecipe, acquisition.Settings.AcqRegisters.NativeSampling(), acquisition.Result.AnalysisKeys.FiberEndTime, acquisition.Result.AnalysisKeys.ReferencedEP);
                acquisition.Result.TraceCollection = PhaseProcessor.ConstructDataFromPhasesAndAggregation(sedaMeasurementData.Result.TraceCollection, (int)acquisition.Settings.AcqRegisters.NbPhases, aggregateCount, powerFactors);
            }
            else
            {
                acquisition.Result.TraceCollection = PhaseProcessor.ConstructDataFromPhasesAndAggregation(sedaMeasurementData.Result.TraceCollection, (int)acquisition.Settings.AcqRegisters.NbPhases, aggregateCount);            
            }

            // This appends rather than replaces, so each call adds one more acquisition to the
            // collection.
            sedaDataForCD.AcquisitionCollection.Add(acquisition);
        }


        public static Acquisition AggregateSingleSedaMeasurementData(Acquisition sedaMeasurementData, bool normalizePower)
        {
            // The aggregate count here comes from the acquisition's own
            // SweepSettings.CDAggregateCount rather than from a parameter. Only the clone's trace
            // collection is replaced; the source acquisition's TraceCollection property is not
            // reassigned.
            Acquisition aggregatedAcquisition = (Acquisition)sedaMeasurementData.Clone();
            if(normalizePower)
            {
                float[] powerFactors = CDPowerFactorCalculation.CaculateCDPowerFactors(aggregatedAcquisition.Result.TraceCollection, aggregatedAcquisition.Settings.PulseRecipe, aggregatedAcquisition.Settings.AcqRegisters.NativeSampling(), aggregatedAcquisition.Result.AnalysisKeys.FiberEndTime, aggregatedAcquisition.Result.AnalysisKeys.ReferencedEP);
                aggregatedAcquisition.Result.TraceCollection = PhaseProcessor.ConstructDataFromPhasesAndAggregation(aggregatedAcquisition.Result.TraceCollection, (int)aggregatedAcquisition.Settings.AcqRegisters.NbPhases, aggregatedAcquisition.Settings.SweepSettings.CDAggregateCount, powerFactors);
            }
            else
            {
                aggregatedAcquisition.Result.TraceCollection = PhaseProcessor.ConstructDataFromPhasesAndAggregation(aggregatedAcquisition.Result.TraceCollection, (int)aggregatedAcquisition.Settings.AcqRegisters.NbPhases, aggregatedAcquisition.Settings.SweepSettings.CDAggregateCount);            
            }
            
            return aggregatedAcquisition;
        }    
    }
}
