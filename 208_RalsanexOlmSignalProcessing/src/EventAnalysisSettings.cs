// The thresholds of the OLM trace analysis (TraceLayerForAnalysis and the detectors read them), declared nowhere in
// this library: written from its callers with the values of the same settings in 247 (Ralsanex.Seda.SignalProcessing,
// internal there).
namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Tuning thresholds for event detection and merging. Names ending in Sec are times along the
    /// trace in seconds, names ending in dB are levels in decibels; every value is fixed here and
    /// only read through the getters.
    /// </summary>
    internal class EventAnalysisSettings
    {
        /// <summary>
        /// Shared by all instances as constants; the instance values below are per-object but have
        /// no setters, so they cannot change after construction either.
        /// </summary>
        const double strongEventThreshold = 5;
        const double strongEventThresholdMM = 5;

        internal static double StrongEventThreshold
        {
            get { return strongEventThreshold; }
        }

        internal static double StrongEventThresholdMM
        {
            get { return strongEventThresholdMM; }
        }

        /// <summary>
        /// Lower bound on the number of points in one least-squares section, so a slope is never
        /// fitted from too few samples.
        /// </summary>
        int minLSANpts = 10;
        internal int MinLSANpts
        {
            get { return minLSANpts; }
        }
        /// <summary>
        /// Section length bounds in seconds: 5e-7 is 0.5 µs and 20e-6 is 20 µs, so the minimum must
        /// stay below the maximum.
        /// </summary>
        double minLSASectionSec = 5e-7;
        internal double MinLSASectionSec
        {
            get { return minLSASectionSec; }
        }
        double maxLSASectionSec = 20e-6;
        internal double MaxLSASectionSec
        {
            get { return maxLSASectionSec; }
        }
        double averageDistSec = 10e-6;
        internal double AverageDistSec
        {
            get { return averageDistSec; }
        }
        double filterSizeForRecoverySec = 2e-6;
        internal double FilterSizeForRecoverySec
        {
            get { return filterSizeForRecoverySec; }
        }
        /// <summary>
        /// End-of-fiber search window from 5 µs to 50 µs.
        /// </summary>
        double endOfFiberDistMinSec = 5e-6;
        internal double EndOfFiberDistMinSec
        {
            get { return endOfFiberDistMinSec; }
        }
        double endOfFiberDistMaxSec = 50e-6;
        internal double EndOfFiberDistMaxSec
        {
            get { return endOfFiberDistMaxSec; }
        }
        double recoveryMinFlatLevelSec = 30e-9;
        internal double RecoveryMinFlatLevelSec
        {
            get { return recoveryMinFlatLevelSec; }
        }

        /// <summary>
        /// The maximum averaging span is 10 µs and the minimum 0.3 µs; keep the pair ordered.
        /// </summary>
        double eofMaxAverage = 10e-6;
        internal double EofMaxAverage
        {
            get { return eofMaxAverage; }
        }

        double eofMinAverage = 0.3e-6;
        internal double EofMinAverage
        {
            get { return eofMinAverage; }
        }

        /// <summary>
        /// Thresholds are multiples of the noise sigma: 6 for detection, and a finer 3 for the
        /// speckle check on splices.
        /// </summary>
        double sigmaNoiseRMSSplice = 6;
        internal double SigmaNoiseRMSSplice
        {
            get { return sigmaNoiseRMSSplice; }
        }

        double sigmaNoiseRMSRefl = 6;
        internal double SigmaNoiseRMSRefl
        {
            get { return sigmaNoiseRMSRefl; }
        }

        double sigmaNoiseSpeckle = 6;
        internal double SigmaNoiseSpeckle
        {
            get { return sigmaNoiseSpeckle; }
        }

        double sigmaNoiseSpeckleFineForSplice = 3;
        internal double SigmaNoiseSpeckleFineForSplice
        {
            get { return sigmaNoiseSpeckleFineForSplice; }
        }

        double minDetectableSpliceDB = 0.007;
        internal double MinDetectableSpliceDB
        { 
            get { return minDetectableSpliceDB; } 
        }

        double spliceDifferenceMaxPercent = 20;
        internal double SpliceDifferenceMaxPercent
        {
            get { return spliceDifferenceMaxPercent; }
        }

        int numberOfFreneslMinInSpliceFilter = 2;
        internal int NumberOfFreneslMinInSpliceFilter
        {
            get { return numberOfFreneslMinInSpliceFilter; }
        }

        double maxGainer = 1.5;
        internal double MaxGainer
        {
            get { return maxGainer; }
        }
        double attenuationDeadZoneRecovery = 0.05;
        internal double AttenuationDeadZoneRecovery
        {
            get { return attenuationDeadZoneRecovery; }
        }

        double slopeErrorMax = 2;
        internal double SlopeErrorMax
        { 
            get { return slopeErrorMax; } 
        }

        /// <summary>
        /// Merge distance bounds from 10 ns to 1 µs.
        /// </summary>
        double mergeDistMinSec = 1e-8;
        internal double MergeDistMinSec
        {
            get { return mergeDistMinSec; }
        }

        double mergeDistMaxSec = 1e-6;
        internal double MergeDistMaxSec
        {
            get { return mergeDistMaxSec; }
        }

        double mergePulseRatio = 8.0;
        internal double MergePulseRatio
        {
            get { return mergePulseRatio;  }
        }
        double mergePeakDifference_dB = 8;
        internal double MergePeakDifference_dB
        {
            get { return mergePeakDifference_dB;  }
        }
        double mergeTolerance_dB = 0.1;
        internal double MergeTolerance_dB
        {
            get { return mergeTolerance_dB;  }
        }
        double mergeDiffPeakAmplitude_dB = 10;
        internal double MergeDiffPeakAmplitude_dB
        {
            get { return mergeDiffPeakAmplitude_dB;  }
        }
        double mergeRemovePeakAmplitudeThreshold_dB = 1;
        internal double MergeRemovePeakAmplitudeThreshold_dB
        {
            get { return mergeRemovePeakAmplitudeThreshold_dB;  }
        }
        double mergePeakMaxDifference_dB = 15;
        internal double MergePeakMaxDifference_dB
        {
            get { return mergePeakMaxDifference_dB;  }
        }

        double endofAnalysisReflectanceThresholddB = 3.0;
        internal double EndofAnalysisReflectanceThresholddB
        { get { return endofAnalysisReflectanceThresholddB; } }

        /// <summary>
        /// Always 2 dB above the plain threshold, so with 3.0 dB it gives 5.0 dB; a change to the
        /// base field moves both.
        /// </summary>
        internal double EndofAnalysisReflectanceThresholdForMergedB
        { get { return endofAnalysisReflectanceThresholddB + 2.0; } }
        
        double endofAnalysisThresholddB = 0.5;     // 0.5dB
        internal double EndofAnalysisThresholddB
        { get { return endofAnalysisThresholddB; } }
        double signalOverNoiseThresholddB = 4.0;
        internal double SignalOverNoiseThresholddB
        {
            get { return signalOverNoiseThresholddB; }
        }
        double internalBackscatterLenghtus = 30e-9; // This is the average distance over which we compute the difference (differentiate) when we are looking for connectors
        internal double InternalBackscatterLenghtus
        { get { return internalBackscatterLenghtus; } }
        double interalFiberAmplitudeVariationdB = 0.5; // This is amount of dB the backscatter level is allowed to change (increase only) while backscattering in a 30ns pulse.
        internal double InteralFiberAmplitudeVariationdB
        {
            get { return interalFiberAmplitudeVariationdB; }
        }

        /// <summary>
        /// 35e-9 s corresponds to about 3.5 m, per the original comment.
        /// </summary>
        double minPulseForInternalConnectorCheckSec = 35e-9;       // 3.5m
        internal double MinPulseForInternalConnectorCheckSec
        {
            get { return minPulseForInternalConnectorCheckSec; }
        }

        // End-of-fiber check
        double eofReflectanceMin = -20;
        internal double EofReflectanceMin
        {
            get { return eofReflectanceMin; }
        }
        /// <summary>
        /// 0.3e-6 s, equal to EofMinAverage.
        /// </summary>
        double eofDistMinAfterCursorB = 0.3e-6;
        internal double EofDistMinAfterCursorB
        {
            get { return eofDistMinAfterCursorB; }
        }

    }
}
