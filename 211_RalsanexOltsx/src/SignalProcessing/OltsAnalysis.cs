/*
 * Turns raw loss-test acquisitions into per-wavelength loss, length and ORL results, either for
 * one fiber or for a duplex pair. Detector and monitor samples are first reduced to phasors: a DFT
 * for sine modulation, a mean otherwise. The phasors of two paired acquisition collections are
 * then corrected for frequency shift, grouped by wavelength and turned into loss, group-delay
 * length and reflectance. Reference setups are analysed first, so their transmittance and length
 * can be subtracted from the measurement. The instance holds the current measurement, one
 * PhasorAnalysis and, during duplex analysis, the other fiber, so the steps run in a fixed order:
 * reference, phasors, correction, results.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Math;

namespace Ralsanex.Oltsx.SignalProcessing
{
    /// <summary>
    /// Stateful analyser. Every instance method reads and writes the measurement stored in
    /// oltsMeasurement, and the Analyse overloads replace it. One instance therefore works on one
    /// measurement at a time, and a duplex analysis switches it between the two fibers as it goes.
    /// </summary>
    public class OltsAnalysis
    {
        /// <summary>
        /// Read once when the type is first used. Version exposes its file version, and every
        /// Analyse path stamps it into the SoftwareVersions of the measurement it has just
        /// analysed.
        /// </summary>
        internal static readonly AssemblyInformation assemblyInformation = AssemblyInformation.GetAssemblyInformation(typeof(OltsAnalysis).Assembly);

        /// <summary>
        /// Starts with an empty measurement, so the property and Analyse() always have a target.
        /// The PhasorAnalysis created here is reused by every delay and magnitude computation of
        /// this instance; only GlobalLength and ValidateLength make their own.
        /// </summary>
        public OltsAnalysis()
        {
            oltsMeasurement = new OltsMeasurement();
            phasorAnalysis = new PhasorAnalysis();
        }

        /// <summary>
        /// The measurement that ComputeFasTest, ApplyReference, AnalyseReference and the reference
        /// analyses work on. Analyse(OltsMeasurement), the property setter and the duplex Analyse
        /// overwrite it, and the duplex path leaves it pointing at Fiber2 when it returns.
        /// </summary>
        private OltsMeasurement oltsMeasurement;
        /// <summary>
        /// Non-null only while the duplex Analyse runs the per-fiber analysis of one fiber. The
        /// unidir phasor methods use it to pair each reference acquisition with the same
        /// acquisition of the other fiber for frequency-shift correction. When it is null, that
        /// pairing is skipped.
        /// </summary>
        private OltsMeasurement oltsMeasurementOtherFiber;
        /// <summary>
        /// Delay and mean-magnitude engine shared by ComputeLength, ComputeLoss, ComputeOrl, the
        /// 930 helpers and every reference analysis.
        /// </summary>
        private PhasorAnalysis phasorAnalysis;

        /// <summary>
        /// Tolerance used by GetResults and the Get*Results helpers to match wavelengths. Two
        /// values closer than 1e-11 count as the same wavelength, so a recomputed floating value
        /// still finds its existing entry instead of creating a duplicate.
        /// </summary>
        private const double wavelengthEpsilon = 1e-11;

        // Correction factors for the standard deviation of the delay estimation from the retreived SNR,
        // obtained from measurements in a <5, 25, 20> km configuration (timedelay against auto-distance correction period)
        //
        // Measurements made with synthesized OLTSx data.
        //                   min        max
        // 2022-12-12.001   -7.00 :    -6.10
        // 2022-12-12.002   -7.20 :    -6.50
        // 2022-12-12.003   -7.30 :    -6.90 x keep
        // 2022-12-12.004   -8.00 :    -6.90
        // 2022-12-12.005   -8.00 :    -7.20
        // 2022-12-12.006   -8.20 :    -7.80
        // 2022-12-12.007   -9.10 :    -8.10
        // 2022-12-12.008   -9.80 :    -8.60
        // 2022-12-12.009  -10.00 :    -9.40
        // 2022-12-12.011   -6.20 :    -5.70
        // 2022-12-12.012   -6.20 :    -5.70

        // Regression on data, measurements at SNR = 23.8, 26.4, 29.4, 32.5, 35.4, 38.5, 41.5, 44.5, 47.5, 53.5, 56.3
        // Domain reduction: dLog = Log(STD) - minimum STD
        // (Compression factor corresponds to 2 log STD => 85/2)

        // Validation by testing. All tested compound fibers. With different test duration and SNR. Ensure that the measured STD corresponds to estimated maximum error.
        // The calculated STD must be compared to the maximum measured error, including frequency shift and drift. We will take the maximum degradation.
        private const double minDelayLogStdDev = -11d;
        /// <summary>
        /// Number of byte steps per decade of delay deviation in GetDelayStdDev. Together with
        /// minDelayLogStdDev = -11, the six decades between the clamps 1e-11 and 1e-5 map to 0
        /// through 6 × 42.5 = 255, which is exactly the byte range.
        /// </summary>
        private const double stdDevCompFactor = 42.5;
        /// <summary>
        /// Floor for the delay deviation before the log is taken. It equals 10^minDelayLogStdDev,
        /// so it maps to code 0, and Log10 never sees zero or a negative value.
        /// </summary>
        private const double minimumDelayStdDev = 1E-11;

        /// <summary>
        /// File version of the assembly that contains this class, read from the cached
        /// assemblyInformation rather than looked up on each call.
        /// </summary>
        public static System.Version Version
        {
            get
            {
                return assemblyInformation.FileVersion;
            }
        }


        /// <summary>
        /// Largest raw detector sample over every AB loss TxRx, found by calling ComputeMax on each
        /// detector sample array. Returns 0 when there is no AB loss TxRx. A null Samples array
        /// reaches ComputeMax and throws there.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ushort ComputeMaxABDetectorCount(OltsMeasurement oltsMeasurement)
        {
            // Starts at 0, the smallest ushort, so the result is 0 when the loop finds nothing and
            // otherwise the true peak.
            ushort max = 0;

            for (int i = 0; i < oltsMeasurement.LossAcquisition.AB.Count; i++)
            {
                ushort[] samples = oltsMeasurement.LossAcquisition.AB[i].Detector.Samples;
                max = Math.Max(max, ComputeMax(samples));
            }

            return max;
        }

        /// <summary>
        /// Linear scan for the peak sample. An empty array returns 0 because max starts there, and
        /// a null array throws ArgumentNullException before anything is read.
        /// </summary>
        [System.CLSCompliant(false)]
        public static ushort ComputeMax(ushort[] vector)
        {
            if (vector == null) throw new System.ArgumentNullException(nameof(vector));
            ushort max = 0;

            for (int i = 0; i < vector.Length; i++)
            {
                if (vector[i] > max)
                {
                    max = vector[i];
                }
            }

            return max;
        }


        #region Properties

        /// <summary>
        /// Setting this replaces the measurement the instance works on. The next Analyse() or
        /// ComputeFasTest() then reads and rewrites that object in place, clearing and refilling
        /// its result collections.
        /// </summary>
        public OltsMeasurement OltsMeasurement
        {
            get
            {
                return oltsMeasurement;
            }
            set
            {
                oltsMeasurement = value;
            }
        }

        #endregion Properties


        #region Public Methods


        /// <summary>
        /// Runs the single-fiber pipeline on the current measurement. AnalyseReference comes first
        /// so that reference transmittance and length exist when ComputeFasTest subtracts them.
        /// Phasors are computed per acquisition and direction, loss and length are corrected as
        /// AB/BA pairs, and the results are built last.
        /// </summary>
        public void Analyse()
        {
            AnalyseReference();

            // In loopback mode the corrected phasor values are copied from the raw ones instead of
            // being frequency-shift corrected. It applies when there is no reference or the
            // reference is a ReferenceUsingMirror.
            bool loopback = false;

            if (oltsMeasurement.Reference == null || (oltsMeasurement.Reference is ReferenceUsingMirror))
            {
                loopback = true;
            }

            Acquisition acqLoss = oltsMeasurement.LossAcquisition;
            // Both directions' phasors must exist before the pair is corrected, because
            // ApplyFrequencyShiftCorrection reads the detector frequency shift, amplitude and
            // noise of both sides. If either side is empty, the correction returns without doing
            // anything.
            ComputeAllPhasors(acqLoss.AB, loopback);
            ComputeAllPhasors(acqLoss.BA, loopback);
            ApplyFrequencyShiftCorrection(acqLoss.AB, acqLoss.BA);

            // Length acquisitions follow the same compute-then-correct sequence as the loss
            // acquisitions, independently of them, so each acquisition type is corrected against
            // its own opposite direction.
            Acquisition acqLength = oltsMeasurement.LengthAcquisition;
            ComputeAllPhasors(acqLength.AB, loopback);
            ComputeAllPhasors(acqLength.BA, loopback);
            ApplyFrequencyShiftCorrection(acqLength.AB, acqLength.BA);

            Acquisition acqOrl = oltsMeasurement.OrlAcquisition;
            // ORL phasors always take the loopback path, whatever the reference, so their
            // corrected values equal the raw ones and no frequency-shift correction is applied to
            // them.
            ComputeAllPhasors(acqOrl.AB, true);
            ComputeAllPhasors(acqOrl.BA, true);

            // Builds the Results from the phasors. It clears Results and ABResults first, so a
            // repeated Analyse recomputes them rather than adding to them.
            ComputeFasTest();

            // Records this assembly's version on the measurement after its results are complete.
            oltsMeasurement.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
        }

        /// <summary>
        /// Replaces the current measurement with the argument, then runs the single-fiber pipeline
        /// on it. The duplex Analyse uses this for each fiber in turn.
        /// </summary>
        public void Analyse(OltsMeasurement oltsMeasurement)
        {
            this.oltsMeasurement = oltsMeasurement;
            Analyse();
        }

        /// <summary>
        /// Analyses two fibers whose acquisitions correct each other. Each acquisition type is
        /// computed on both fibers and corrected as a Fiber1/Fiber2 pair before either fiber's own
        /// Analyse runs. Because ComputeAllPhasors only recomputes empty phasors, the later
        /// per-fiber pass keeps these corrected values and mainly adds the reference, ORL and
        /// result work.
        /// </summary>
        public void Analyse(OltsDuplexMeasurement oltsDuplexMeasurement)
        {
            //First we have to apply frequency shift correction on phases. The next call to ApplyFrequencyShiftCorrection compute this correction.
            ComputeAllPhasors(oltsDuplexMeasurement.Fiber1.LossAcquisition.AB);
            ComputeAllPhasors(oltsDuplexMeasurement.Fiber2.LossAcquisition.AB);
            // Fiber1 AB is paired with Fiber2 AB, not with Fiber1 BA, so each direction is
            // corrected against the same direction on the other fiber. The BA pairs follow the
            // same pattern below.
            ApplyFrequencyShiftCorrection(oltsDuplexMeasurement.Fiber1.LossAcquisition.AB, oltsDuplexMeasurement.Fiber2.LossAcquisition.AB);

            ComputeAllPhasors(oltsDuplexMeasurement.Fiber1.LengthAcquisition.AB);
            ComputeAllPhasors(oltsDuplexMeasurement.Fiber2.LengthAcquisition.AB);
            ApplyFrequencyShiftCorrection(oltsDuplexMeasurement.Fiber1.LengthAcquisition.AB, oltsDuplexMeasurement.Fiber2.LengthAcquisition.AB);

            ComputeAllPhasors(oltsDuplexMeasurement.Fiber1.LossAcquisition.BA);
            ComputeAllPhasors(oltsDuplexMeasurement.Fiber2.LossAcquisition.BA);
            ApplyFrequencyShiftCorrection(oltsDuplexMeasurement.Fiber1.LossAcquisition.BA, oltsDuplexMeasurement.Fiber2.LossAcquisition.BA);

            ComputeAllPhasors(oltsDuplexMeasurement.Fiber1.LengthAcquisition.BA);
            ComputeAllPhasors(oltsDuplexMeasurement.Fiber2.LengthAcquisition.BA);
            ApplyFrequencyShiftCorrection(oltsDuplexMeasurement.Fiber1.LengthAcquisition.BA, oltsDuplexMeasurement.Fiber2.LengthAcquisition.BA);

            // Before each fiber's Analyse, the other fiber is recorded so that the unidir
            // reference phasor methods can correct their acquisitions against it. The field is
            // reset to null afterwards so that later single-fiber calls do no cross-fiber pairing.
            oltsMeasurementOtherFiber = oltsDuplexMeasurement.Fiber2;
            this.Analyse(oltsDuplexMeasurement.Fiber1);
            oltsMeasurementOtherFiber = oltsDuplexMeasurement.Fiber1;
            this.Analyse(oltsDuplexMeasurement.Fiber2);
            oltsMeasurementOtherFiber = null;

            //Apply modification on reference at measurement level
            //When doing unidir with one or more cord or simplex with or without reference, reference results can be computed at any ComputeFasTest call.
            //So these values can be reused at the other side (when also doing unidir or simplex). Thus modification of references is applied here.
            if (oltsDuplexMeasurement.Fiber1.Reference != null && oltsDuplexMeasurement.Fiber2.Reference != null)
            {
                // Each fiber's BA reference results are replaced by a clone of the other fiber's
                // AB reference results, so a BA subtraction on one fiber uses the reference
                // measured in AB on the other.
                oltsDuplexMeasurement.Fiber1.Reference.BAResults = (ReferenceResultsCollection)oltsDuplexMeasurement.Fiber2.Reference.ABResults.Clone();
                oltsDuplexMeasurement.Fiber2.Reference.BAResults = (ReferenceResultsCollection)oltsDuplexMeasurement.Fiber1.Reference.ABResults.Clone();
            }

            //check again equipment limitation with the new length
            oltsMeasurement = oltsDuplexMeasurement.Fiber1;
            // ComputeFasTest is rerun on each fiber because the reference results were just
            // replaced. It clears and rebuilds that fiber's result collections from its phasors
            // and applies the new reference.
            ComputeFasTest();

            foreach (Results results in oltsDuplexMeasurement.Fiber1.Results)
            {
                // A combined result whose length is NaN takes the length of the same wavelength
                // from this fiber's own ABResults, if that wavelength exists there.
                if (double.IsNaN(results.Length))
                {
                    Results otherFiberResults = oltsDuplexMeasurement.Fiber1.ABResults.FindByWavelength(results.Wavelength);
                    if (otherFiberResults != null)
                    {
                        results.Length = otherFiberResults.Length;
                    }
                }
            }

            // Same rebuild and length fill for Fiber2. It runs after Fiber1, so oltsMeasurement is
            // left pointing at Fiber2 when this method ends.
            oltsMeasurement = oltsDuplexMeasurement.Fiber2;
            ComputeFasTest();

            foreach (Results results in oltsDuplexMeasurement.Fiber2.Results)
            {
                if (double.IsNaN(results.Length))
                {
                    Results otherFiberResults = oltsDuplexMeasurement.Fiber2.ABResults.FindByWavelength(results.Wavelength);
                    if (otherFiberResults != null)
                    {
                        results.Length = otherFiberResults.Length;
                    }
                }
            }

            // Runs only once both fibers have their final Results, because it compares Fiber1 and
            // Fiber2 losses per wavelength to choose the duplex and cord lengths.
            ComputeDuplexLengths(oltsDuplexMeasurement);

            oltsDuplexMeasurement.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
        }

        /// <summary>
        /// Appends one DetectorPairResults per source and modulation of the TxRx, each holding a
        /// clone of the modulation and the source wavelength, and fills it from the samples.
        /// Results are appended in source order, then modulation order, which ComputeAllPhasors
        /// relies on when it matches existing results by position. A TxRx with neither monitor nor
        /// detector gets no results.
        /// </summary>
        public static void ComputePhasors(TxRx txRx)
        {
            if (txRx.Monitor != null || txRx.Detector != null)
            {
                foreach (Source source in txRx.Sources)
                {
                    foreach (SourceModulation sourceModulation in source.Modulations)
                    {
                        DetectorPairResults detectorPairResults = new DetectorPairResults();
                        detectorPairResults.SourceModulation = (SourceModulation)sourceModulation.Clone();
                        detectorPairResults.Wavelength = source.Wavelength;

                        ComputePhasors(txRx, detectorPairResults);
                        txRx.Results.Add(detectorPairResults);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the monitor and detector phasors of one result. The sampling period is taken from
        /// the monitor when there is one, otherwise from the detector. With neither, the method
        /// returns and leaves the phasors untouched.
        /// </summary>
        public static void ComputePhasors(TxRx txRx, DetectorPairResults results)
        {
            double samplingPeriod;

            if (txRx.Monitor != null)
            {
                samplingPeriod = txRx.Monitor.SamplingPeriod;
            }
            else if (txRx.Detector != null)
            {
                samplingPeriod = txRx.Detector.SamplingPeriod;
            }
            else
            {
                return; //this is a simplex test
            }

            SourceModulationType type = results.SourceModulation.Type;
            switch (type)
            {
                // Sine modulation gets a DFT at the modulation frequency. The samples per cycle
                // are CycleDuration / samplingPeriod, rounded; for example 0.01 / 1e-4 gives 100.
                case SourceModulationType.Sine:
                    Transforms.OltsMath math = Transforms.GetOltsMath(results.SourceModulation.Frequency,
                        (int)Math.Round(txRx.CycleDuration / samplingPeriod), samplingPeriod);
                    // Only an empty phasor is computed, so a result that already holds values
                    // keeps them. The nulling level is computed per channel and handed to the DFT
                    // together with the wavelength and the modulation.
                    if (results.Monitor.IsEmpty && txRx.Monitor != null && txRx.Monitor.Samples != null)
                    {
                        ushort monitorNulling = Transforms.ComputeNulling(txRx, txRx.Monitor);
                        math.ComputeDft(txRx, txRx.Monitor, results.Wavelength,
                            results.SourceModulation, results.Monitor, monitorNulling);
                    }

                    // The detector follows the same rule independently of the monitor, so one
                    // phasor of a result can be recomputed while the other is kept.
                    if (results.Detector.IsEmpty && txRx.Detector != null && txRx.Detector.Samples != null)
                    {
                        ushort detectorNulling = Transforms.ComputeNulling(txRx, txRx.Detector);
                        math.ComputeDft(txRx, txRx.Detector, results.Wavelength,
                            results.SourceModulation, results.Detector, detectorNulling);
                    }

                    break;
                // 'None' is used for the ORL
                case SourceModulationType.None:
                case SourceModulationType.Triangular:
                // Triangular, None and any other type use the sample mean instead of a DFT. Unlike
                // the sine case, this branch runs even when the phasor is already filled, so it
                // overwrites earlier values.
                default:
                    if (txRx.Monitor != null && txRx.Monitor.Samples != null)
                    {
                        ushort monitorNulling = Transforms.ComputeNulling(txRx, txRx.Monitor);
                        Transforms.ComputeMean(txRx, txRx.Monitor, results.Wavelength,
                            results.SourceModulation, results.Monitor, monitorNulling);
                    }

                    if (txRx.Detector != null && txRx.Detector.Samples != null)
                    {
                        ushort detectorNulling = Transforms.ComputeNulling(txRx, txRx.Detector);
                        Transforms.ComputeMean(txRx, txRx.Detector, results.Wavelength,
                            results.SourceModulation, results.Detector, detectorNulling);
                    }

                    break;
            }
        }

        /// <summary>
        /// Overload without loopback: corrected values are left for ApplyFrequencyShiftCorrection
        /// to set.
        /// </summary>
        public static void ComputeAllPhasors(TxRxCollection txRxCollection)
        {
            ComputeAllPhasors(txRxCollection, false);
        }

        /// <summary>
        /// Computes phasors for every TxRx of the collection; a null, empty or skipped collection
        /// is left alone. With loopback, raw amplitude and phase are copied into the corrected
        /// fields, which makes ApplyFrequencyShiftCorrection treat those phasors as already
        /// corrected.
        /// </summary>
        public static void ComputeAllPhasors(TxRxCollection txRxCollection, bool loopback)
        {
            if (txRxCollection != null && !txRxCollection.IsEmpty && !txRxCollection.IsSkipped)
            {
                foreach (TxRx txRx in txRxCollection)
                {
                    // No results yet, so they are built from the sources and modulations in the
                    // fixed order described at ComputePhasors(TxRx).
                    if (txRx.Results.Count == 0)
                    {
                        ComputePhasors(txRx);
                        if (loopback)
                        {
                            foreach (DetectorPairResults result in txRx.Results)
                            {
                                if (result.Monitor != null)
                                {
                                    result.Monitor.CorrectedAmplitude = result.Monitor.Amplitude;
                                    result.Monitor.CorrectedPhase = result.Monitor.Phase;
                                }

                                if (result.Detector != null)
                                {
                                    result.Detector.CorrectedAmplitude = result.Detector.Amplitude;
                                    result.Detector.CorrectedPhase = result.Detector.Phase;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Results already exist. Any result that lacks a modulation gets the
                        // wavelength and a clone of the modulation at the same position, where k
                        // counts sources first, then their modulations. The match therefore holds
                        // only if the results follow that order and are at least as many as the
                        // modulations.
                        int k = 0;
                        foreach (Source source in txRx.Sources)
                        {
                            foreach (SourceModulation sourceModulation in source.Modulations)
                            {
                                if (txRx.Results[k].SourceModulation == null)
                                {
                                    txRx.Results[k].Wavelength = source.Wavelength;
                                    txRx.Results[k].SourceModulation = (SourceModulation)sourceModulation.Clone();
                                }
                                k++;
                            }
                        }

                        foreach (DetectorPairResults result in txRx.Results)
                        {
                            // Only a result with an empty detector or an empty monitor phasor is
                            // recomputed; complete results are reused as they are.
                            if (result.Detector.IsEmpty || result.Monitor.IsEmpty)
                            {
                                ComputePhasors(txRx, result);
                            }

                            // Loopback copies raw into corrected values for every result here,
                            // including results that were already complete before this call.
                            if (loopback)
                            {
                                if (result.Monitor != null)
                                {
                                    result.Monitor.CorrectedAmplitude = result.Monitor.Amplitude;
                                    result.Monitor.CorrectedPhase = result.Monitor.Phase;
                                }

                                if (result.Detector != null)
                                {
                                    result.Detector.CorrectedAmplitude = result.Detector.Amplitude;
                                    result.Detector.CorrectedPhase = result.Detector.Phase;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds ABResults, BAResults and Results of the current measurement from phasors that
        /// must already be computed. For each direction it derives per-wavelength loss, length and
        /// ORL, then subtracts the reference, combines the two directions and picks the global
        /// length. Earlier results are cleared, except BA ORL values on 930 measurements, which are
        /// saved and put back.
        /// </summary>
        public void ComputeFasTest()
        {
            Results[] orlResults = null;
            oltsMeasurement.Results.Clear();
            oltsMeasurement.ABResults.Clear();

            //Keep ORL for 930.
            //Orl measurement only fills ABResults.
            if (oltsMeasurement.BAResults.Count > 0 && oltsMeasurement.IsPritalia930Measurement)
            {
                // CopyTo keeps references to the saved Results objects, so their ORL values
                // survive the BAResults.Clear() below.
                orlResults = new Results[oltsMeasurement.BAResults.Count];
                oltsMeasurement.BAResults.CopyTo(orlResults, 0);
            }

            oltsMeasurement.BAResults.Clear();

            // Each call groups the usable phasors of one acquisition by wavelength. A null
            // acquisition collection gives null, and the matching block below is then skipped.
            AcquisitionResultsCollection lossData = GetAnalysisData(oltsMeasurement.LossAcquisition.AB);
            AcquisitionResultsCollection lengthData = GetAnalysisData(oltsMeasurement.LengthAcquisition.AB);
            AcquisitionResultsCollection orlData = GetAnalysisData(oltsMeasurement.OrlAcquisition.AB);
            AcquisitionResultsCollection lossDataBA = null;
            AcquisitionResultsCollection lengthDataBA = null;
            AcquisitionResultsCollection orlDataBA = null;

            // Loss
            if (lossData != null)
            {
                foreach (AcquisitionResults acqData in lossData)
                {
                    // A wavelength whose group contains an empty detector phasor may only update
                    // an entry that already exists. GetResults returns null when there is none,
                    // and nothing is written for that wavelength.
                    bool addResults = true;

                    foreach (DetectorPairResults detectorPairData in acqData.DetectorPairResultsCollection)
                    {
                        if (detectorPairData.Detector.IsEmpty || detectorPairData.Detector.IsEmpty)
                        {
                            addResults = false;
                            break;
                        }
                    }

                    // The entry is created on first need, so the loss, length and ORL of one
                    // wavelength end up in a single Results object, whichever block reaches it
                    // first.
                    Results results = GetResults(oltsMeasurement.ABResults, acqData.Wavelength, addResults);

                    if (results != null)
                    {
                        // Loss from the mean initial and final magnitudes of all pairs at this
                        // wavelength; see ComputeLoss.
                        results.Loss = ComputeLoss(acqData);
                    }
                }
            }

            // Length
            if (lengthData != null)
            {
                foreach (AcquisitionResults acqData in lengthData)
                {
                    bool addResults = true;

                    foreach (DetectorPairResults detectorPairData in acqData.DetectorPairResultsCollection)
                    {
                        if (detectorPairData.Detector.IsEmpty || detectorPairData.Detector.IsEmpty)
                        {
                            addResults = false;
                            break;
                        }
                    }

                    Results results = GetResults(oltsMeasurement.ABResults, acqData.Wavelength, addResults);

                    if (results != null)
                    {
                        // Length is the group delay of this wavelength converted to distance with
                        // that wavelength's fiber characteristics.
                        results.Length = ComputeLength(acqData);
                    }
                }
            }

            // Orl
            if (orlData != null && lossData != null)
            {
                // ORL needs the loss data at the same wavelength to scale the external reflection
                // by the round trip through the fiber. When that wavelength has no loss data,
                // ComputeOrl uses a loss factor of 0.
                foreach (AcquisitionResults acqData in orlData)
                {
                    AcquisitionResults orlAcqData = lossData.FindByWavelength(acqData.Wavelength);
                    bool addResults = true;

                    foreach (DetectorPairResults detectorPairData in acqData.DetectorPairResultsCollection)
                    {
                        if (detectorPairData.Detector.IsEmpty || detectorPairData.Detector.IsEmpty)
                        {
                            addResults = false;
                            break;
                        }
                    }

                    Results results = GetResults(oltsMeasurement.ABResults, acqData.Wavelength, addResults);

                    if (results != null)
                    {
                        double sensitivity;
                        ValueAccuracy accuracy;
                        // Sensitivity and accuracy come back together with the ORL, so a value
                        // clamped to the sensitivity floor is flagged as under-estimated.
                        results.Orl = ComputeOrl(acqData, orlAcqData, out sensitivity, out accuracy);
                        results.OrlSensitivity = sensitivity;
                        results.OrlAccuracy = accuracy;
                    }
                }
            }

            // Now BA
            lossDataBA = GetAnalysisData(oltsMeasurement.LossAcquisition.BA);
            // The BA pass repeats the AB steps on the BA acquisitions and writes into BAResults,
            // with ORL paired to the BA loss data.
            lengthDataBA = GetAnalysisData(oltsMeasurement.LengthAcquisition.BA);
            orlDataBA = GetAnalysisData(oltsMeasurement.OrlAcquisition.BA);

            // Loss
            if (lossDataBA != null)
            {
                foreach (AcquisitionResults acqData in lossDataBA)
                {
                    bool addResults = true;

                    foreach (DetectorPairResults detectorPairData in acqData.DetectorPairResultsCollection)
                    {
                        if (detectorPairData.Detector.IsEmpty || detectorPairData.Detector.IsEmpty)
                        {
                            addResults = false;
                            break;
                        }
                    }

                    Results results = GetResults(oltsMeasurement.BAResults, acqData.Wavelength, addResults);

                    if (results != null)
                    {
                        results.Loss = ComputeLoss(acqData);
                    }
                }
            }

            // Length
            if (lengthDataBA != null)
            {
                foreach (AcquisitionResults acqData in lengthDataBA)
                {
                    bool addResults = true;

                    foreach (DetectorPairResults detectorPairData in acqData.DetectorPairResultsCollection)
                    {
                        if (detectorPairData.Detector.IsEmpty || detectorPairData.Detector.IsEmpty)
                        {
                            addResults = false;
                            break;
                        }
                    }

                    Results results = GetResults(oltsMeasurement.BAResults, acqData.Wavelength, addResults);

                    if (results != null)
                    {
                        results.Length = ComputeLength(acqData);
                    }
                }
            }

            // Orl
            if (orlDataBA != null && lossDataBA != null)
            {
                foreach (AcquisitionResults acqData in orlDataBA)
                {
                    AcquisitionResults orlAcqData = lossDataBA.FindByWavelength(acqData.Wavelength);
                    bool addResults = true;

                    foreach (DetectorPairResults detectorPairData in acqData.DetectorPairResultsCollection)
                    {
                        if (detectorPairData.Detector.IsEmpty || detectorPairData.Detector.IsEmpty)
                        {
                            addResults = false;
                            break;
                        }
                    }

                    Results results = GetResults(oltsMeasurement.BAResults, acqData.Wavelength, addResults);

                    if (results != null)
                    {
                        double sensitivity;
                        ValueAccuracy accuracy;
                        results.Orl = ComputeOrl(acqData, orlAcqData, out sensitivity, out accuracy);
                        results.OrlSensitivity = sensitivity;
                        results.OrlAccuracy = accuracy;
                    }
                }
            }


            // The saved 930 ORL values overwrite whatever the BA pass produced, and an entry is
            // added for any saved wavelength that BAResults lacks.
            if (orlResults != null)
            {
                foreach (Results orl in orlResults)
                {
                    Results results = oltsMeasurement.BAResults.FindByWavelength(orl.Wavelength);

                    if (results == null)
                    {
                        results = new Results();
                        results.Wavelength = orl.Wavelength;
                        oltsMeasurement.BAResults.Add(results);
                    }

                    results.Orl = orl.Orl;
                    results.OrlAccuracy = orl.OrlAccuracy;
                    results.OrlSensitivity = orl.OrlSensitivity;
                }
            }

            // Reference subtraction comes before ComputeBidirResults, so the AB/BA averages are
            // taken on values that already have the reference removed.
            ApplyReference();

            ComputeBidirResults();
            // The global length is read from Results, so it must follow ComputeBidirResults.
            oltsMeasurement.Length = GlobalLength();
        }

        #endregion Public Methods


        #region Internal Methods


        /// <summary>
        /// Group delay of all detector pairs at one wavelength, from PhasorAnalysis.ComputeDelay,
        /// converted to a distance by the fiber characteristics for that wavelength. Every length
        /// in this class, reference and cord lengths included, goes through this method.
        /// </summary>
        internal double ComputeLength(AcquisitionResults lengthData)
        {
            // du = g * (Ph - Pl) * 2 * pi / (wh - wl)
            // so = te * (Ph - Pl) * 2 * pi
            // with g = c / n

            double tof = phasorAnalysis.ComputeDelay(lengthData.DetectorPairResultsCollection);
            return oltsMeasurement.PhysicalFiberCharacteristics(lengthData.Wavelength).ConvertTimeOfFlightToDistance(tof);
        }

        /// <summary>
        /// Loss is -10 log10(final / initial) of the mean magnitudes; for example initial 1.0 and
        /// final 0.5 give 3.01. Equal magnitudes give 0, a gain gives a negative loss, and a zero
        /// final magnitude gives positive infinity.
        /// </summary>
        internal double ComputeLoss(AcquisitionResults lossData)
        {
            double dInitial, dFinal;
            phasorAnalysis.ComputeMeanMagnitudes(lossData.DetectorPairResultsCollection, out dInitial, out dFinal);
            // Result in loss unit.
            return -10 * Math.Log10(dFinal / dInitial);
        }

        /// <summary>
        /// Reflected-power ratio with the source's internal and external reflections removed,
        /// returned in dB with a sensitivity floor. The external term is scaled by the squared
        /// transmittance of the matching loss data; without loss data that term drops out. The
        /// floor and the accuracy flag are returned through the out parameters.
        /// </summary>
        internal double ComputeOrl(AcquisitionResults orlData, AcquisitionResults lossData, out double sensitivity, out ValueAccuracy accuracy)
        {
            // Loss.
            double lossDInitial = 0.0;
            double lossDFinal = 0.0;
            double lossFactor = 0.0;

            if (lossData != null && lossData.DetectorPairResultsCollection.Count > 0)
            {
                phasorAnalysis.ComputeMeanMagnitudes(lossData.DetectorPairResultsCollection, out lossDInitial, out lossDFinal);
                // Squaring gives the round-trip factor: a one-way transmittance of 0.5 gives 0.25.
                lossFactor = (lossDFinal / lossDInitial) * (lossDFinal / lossDInitial);
            }

            // Orl.
            double orlDInitial;
            double orlDFinal;
            phasorAnalysis.ComputeMeanMagnitudes(orlData.DetectorPairResultsCollection, out orlDInitial, out orlDFinal);

            // Orl unit computation.
            Source source = orlData.Source;
            // Example with a correction factor of 1, a ratio of 1e-3, internal reflectance 1e-5,
            // external reflectance 1e-4 and a loss factor of 0.25: 1e-3 - 1e-5 - 2.5e-5 = 9.65e-4,
            // which is about 30.2 dB.
            double orl = source.ReflectanceCorrectionFactor * ((orlDFinal / orlDInitial) - source.InternalReflectance - (source.ExternalReflectance * lossFactor));
            // Sensitivity. Doesn't depend on Orl units.
            double sensitivityUnit = 0.5 * source.ReflectanceCorrectionFactor *
                                     (source.InternalReflectance + (source.ExternalReflectance * lossFactor));

            // The sensitivity is half of the reflection background. With the numbers above, 0.5 ×
            // (1e-5 + 2.5e-5) = 1.75e-5, which is about 47.6 dB.
            sensitivity = -10 * Math.Log10(sensitivityUnit);

            accuracy = ValueAccuracy.Normal;
            // An ORL below the sensitivity, including a zero or negative value after the
            // background is removed, is raised to the sensitivity and marked UnderEstimated, so
            // the log below always gets a positive argument.
            if (orl < sensitivityUnit)
            {
                orl = sensitivityUnit;
                accuracy = ValueAccuracy.UnderEstimated;
            }

            double orlDb = -10 * Math.Log10(orl);

            // A ratio above 1 would give a negative dB value, so it is reported as NaN.
            if (orlDb < 0)
            {
                orlDb = double.NaN;
            }

            return orlDb;
        }

        /// <summary>
        /// Groups the complete detector pairs of all TxRx by wavelength into AcquisitionResults,
        /// the unit that every loss, length and ORL computation works on. Pairs with an empty
        /// monitor or detector are left out, so a wavelength with no complete pair gets no entry.
        /// Null input gives null; input with no usable pair gives an empty collection.
        /// </summary>
        public static AcquisitionResultsCollection GetAnalysisData(TxRxCollection txRxCollection)
        {
            if (txRxCollection == null)
            {
                return null;
            }

            AcquisitionResultsCollection analysisDataCollection = new AcquisitionResultsCollection();

            foreach (TxRx txRx in txRxCollection)
            {
                foreach (DetectorPairResults detectorPair in txRx.Results)
                {
                    if (!detectorPair.Monitor.IsEmpty && !detectorPair.Detector.IsEmpty)
                    {
                        AcquisitionResults analysisData = analysisDataCollection.FindByWavelength(detectorPair.Wavelength);

                        if (analysisData == null)
                        {
                            analysisData = new AcquisitionResults();
                            analysisData.Wavelength = detectorPair.Wavelength;
                            // The source is looked up in the first TxRx that contributes this
                            // wavelength. Later TxRx only add their pairs to the same entry.
                            analysisData.Source = txRx.Sources.FindByWavelength(detectorPair.Wavelength);
                            analysisDataCollection.Add(analysisData);
                        }

                        analysisData.DetectorPairResultsCollection.Add(detectorPair);
                    }
                }
            }

            return analysisDataCollection;
        }

        /// <summary>
        /// Same grouping for a single TxRx: only complete pairs are kept, null input gives null,
        /// and the source comes from that TxRx.
        /// </summary>
        public static AcquisitionResultsCollection GetAnalysisData(TxRx txRx)
        {
            if (txRx == null)
            {
                return null;
            }

            AcquisitionResultsCollection analysisDataCollection = new AcquisitionResultsCollection();

            foreach (DetectorPairResults detectorPair in txRx.Results)
            {
                if (!detectorPair.Monitor.IsEmpty && !detectorPair.Detector.IsEmpty)
                {
                    AcquisitionResults analysisData = analysisDataCollection.FindByWavelength(detectorPair.Wavelength);

                    if (analysisData == null)
                    {
                        analysisData = new AcquisitionResults();
                        analysisData.Wavelength = detectorPair.Wavelength;
                        analysisData.Source = txRx.Sources.FindByWavelength(detectorPair.Wavelength);
                        analysisDataCollection.Add(analysisData);
                    }

                    analysisData.DetectorPairResultsCollection.Add(detectorPair);
                }
            }

            return analysisDataCollection;
        }

        // If add is on and there is no results
        // a new results is return and is added in results.
        public static Results GetResults(ResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            // Linear search for the first entry within wavelengthEpsilon. With addResults false, a
            // missing wavelength returns null; with true, a new entry holding only the wavelength
            // is appended and returned.
            Results results = null;

            foreach (Results r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            // The & operator evaluates both sides, but on two bools it gives the same truth value
            // as &&.
            if (results == null & addResults)
            {
                results = new Results();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            // If results is null, return null.
            return results;
        }

        /// <summary>
        /// Subtracts the reference from every AB and BA result of the current measurement: length
        /// minus the reference length, loss minus the reference loss in dB, and ORL and its
        /// sensitivity minus twice the source-connector loss. Without a reference it does nothing.
        /// </summary>
        internal void ApplyReference()
        {
            if (oltsMeasurement.Reference != null)
            {
                foreach (Results result in oltsMeasurement.ABResults)
                {
                    // The reference entry is looked up without adding, so a wavelength missing
                    // from the reference only has the global reference length removed.
                    ReferenceResults referenceResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, result.Wavelength, false);

                    if (referenceResults != null)
                    {
                        // A reference entry with a NaN length falls back to the first non-NaN
                        // length in the same direction's reference collection.
                        if (double.IsNaN(referenceResults.Length))
                        {
                            result.Length = result.Length - FindReferenceLength(oltsMeasurement.Reference.ABResults);
                        }
                        else
                        {
                            result.Length = result.Length - referenceResults.Length;
                        }

                        // Subtracting -10 log10(T) removes the reference loss: T = 0.8 takes 0.97
                        // off the loss.
                        result.Loss = result.Loss - -10 * Math.Log10(referenceResults.Transmittance);
                        // Twice the connector loss in dB is removed from the ORL: a transmittance
                        // of 0.9 takes 0.92 off.
                        result.Orl = result.Orl - -20 * Math.Log10(referenceResults.TransmittanceAtSourceConnector);

                        // An ORL that turns negative after the subtraction is reported as NaN, as
                        // ComputeOrl does with its own negative values.
                        if (result.Orl < 0.0)
                        {
                            result.Orl = double.NaN;
                        }

                        // The sensitivity gets the same correction as the ORL, so the two stay on
                        // the same scale.
                        result.OrlSensitivity = result.OrlSensitivity - -20 * Math.Log10(referenceResults.TransmittanceAtSourceConnector);
                    }
                    else if (!double.IsNaN(oltsMeasurement.Reference.Length))
                    {
                        // No per-wavelength reference: only the global reference length is
                        // removed, when it is known, and loss and ORL stay as measured.
                        result.Length = result.Length - oltsMeasurement.Reference.Length;
                    }
                }

                // BA results are treated the same way against the BA reference collection.
                foreach (Results result in oltsMeasurement.BAResults)
                {
                    ReferenceResults referenceResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, result.Wavelength, false);

                    if (referenceResults != null)
                    {
                        if (double.IsNaN(referenceResults.Length))
                        {
                            result.Length = result.Length - FindReferenceLength(oltsMeasurement.Reference.BAResults);
                        }
                        else
                        {
                            result.Length = result.Length - referenceResults.Length;
                        }

                        result.Loss = result.Loss - -10 * Math.Log10(referenceResults.Transmittance);
                        result.Orl = result.Orl - -20 * Math.Log10(referenceResults.TransmittanceAtSourceConnector);

                        if (result.Orl < 0.0)
                        {
                            result.Orl = double.NaN;
                        }

                        result.OrlSensitivity = result.OrlSensitivity - -20 * Math.Log10(referenceResults.TransmittanceAtSourceConnector);
                    }
                    else if (!double.IsNaN(oltsMeasurement.Reference.Length))
                    {
                        result.Length = result.Length - oltsMeasurement.Reference.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Builds Results from ABResults and BAResults. With only AB data, Results is a clone of
        /// ABResults. Once BA data exists, or on 930, all lengths are reset to NaN, and each BA
        /// wavelength found in AB gets the mean length and the loss of the mean transmittance.
        /// </summary>
        private void ComputeBidirResults()
        {
            if (oltsMeasurement.ABResults.Count > 0)
            {
                // set result as AB by default
                oltsMeasurement.Results = (ResultsCollection)oltsMeasurement.ABResults.Clone();

                if (oltsMeasurement.BAResults.Count > 0 || oltsMeasurement.IsPritalia930Measurement)
                {
                    // We do not want zero-length results for the relative lengths on 930.
                    // The real value will be set in this method. Or a default value set in GlobalLength().
                    for (int i = 0; i < oltsMeasurement.Results.Count; i++)
                    {
                        oltsMeasurement.Results[i].Length = double.NaN;
                    }

                    for (int i = 0; i < oltsMeasurement.BAResults.Count; i++)
                    {
                        Results rBA = oltsMeasurement.BAResults[i];
                        Results rAB = GetResults(oltsMeasurement.ABResults, rBA.Wavelength, false);
                        // Adds an entry for a BA wavelength missing from AB, so Results covers the
                        // wavelengths of both directions.
                        Results r = GetResults(oltsMeasurement.Results, rBA.Wavelength, true);

                        if (rAB != null)
                        {
                            // Arithmetic mean of the AB and BA lengths.
                            r.Length = (rAB.Length + rBA.Length) / 2.0;
                            // Loss is averaged as linear transmittance, not in dB. AB 3 dB (0.501)
                            // and BA 5 dB (0.316) average to 0.409, which is 3.89 dB rather than
                            // 4.
                            r.Loss = -10 * Math.Log10((Math.Pow(10, rAB.Loss / -10) + Math.Pow(10, rBA.Loss / -10)) / 2);
                        }

                        // Every wavelength present in BA has its combined ORL set to NaN, whether
                        // or not AB has that wavelength.
                        r.Orl = double.NaN;
                    }
                }
            }
        }


        /// <summary>
        /// Picks one length for the whole measurement: the length at the wavelength with the lowest
        /// loss. Results whose loss is NaN either use a loss estimated from the length
        /// acquisition's magnitudes or feed an average that is used only when no loss could be
        /// compared. The value becomes NaN when the minimum loss is above 60 or the length falls
        /// outside -60 to 300e3.
        /// </summary>
        private double GlobalLength()
        {
            double meanOfStd = 0;
            int positiveLossLength = 0;

            double lengthAtMinLoss = double.NaN;
            double minLoss = double.MaxValue;

            //Use reference length as global length for 930
            if (oltsMeasurement.IsPritalia930Measurement)
            {
                // On 930, the results at wavelength 1.310E-6 seed the choice with a loss 1 below
                // its own, so another wavelength replaces it only if its loss is more than 1
                // lower.
                Results results = oltsMeasurement.Results.FindByWavelength(1.310E-6);
                if (results != null)
                {
                    lengthAtMinLoss = results.Length;
                    minLoss = results.Loss - 1;
                }
            }

            foreach (Results results in oltsMeasurement.Results)
            {
                if (!double.IsNaN(results.Length))
                {
                    if (double.IsNaN(results.Loss))
                    {
                        // The loss is NaN here, so it is estimated from the mean magnitudes of the
                        // length acquisition TxRx that carries this wavelength. If several TxRx
                        // carry it, the last one wins.
                        double monitoringLoss = double.NaN;

                        if (oltsMeasurement.LengthAcquisition.AB.Count > 0)
                        {
                            foreach (TxRx txRx in oltsMeasurement.LengthAcquisition.AB)
                            {
                                if (txRx.Sources.FindByWavelength(results.Wavelength) != null)
                                {
                                    PhasorAnalysis phasorAnalysis = new PhasorAnalysis();
                                    double initialDetector, finalDetector;
                                    phasorAnalysis.ComputeMeanMagnitudes(txRx.Results, out initialDetector, out finalDetector);
                                    monitoringLoss = -10.0 * Math.Log10(finalDetector / initialDetector);
                                }
                            }
                        }

                        // An estimated loss competes like a measured one. Without an estimate, or
                        // when the estimate is not lower, the length goes into the fallback
                        // average instead.
                        if (!double.IsNaN(monitoringLoss) && monitoringLoss < minLoss)
                        {
                            lengthAtMinLoss = results.Length;
                            minLoss = monitoringLoss;
                        }
                        else
                        {
                            meanOfStd = meanOfStd + results.Length;
                            positiveLossLength++;
                        }
                    }
                    else if (results.Loss < minLoss)
                    {
                        lengthAtMinLoss = results.Length;
                        minLoss = results.Loss;
                    }
                }
            }

            // The average is used only when no wavelength won on loss.
            if (double.IsNaN(lengthAtMinLoss) && positiveLossLength > 0)
            {
                lengthAtMinLoss = meanOfStd / positiveLossLength;
            }

            double globalLengthMaxLoss = 60;

            // Rejects an unusable result: a minimum loss above 60, or a length below -60 or above
            // 300e3, gives NaN.
            if (minLoss > globalLengthMaxLoss || lengthAtMinLoss < -60 || lengthAtMinLoss > 300e3)
            {
                lengthAtMinLoss = double.NaN;
            }

            return lengthAtMinLoss;
        }

        /// <summary>
        /// Copies raw amplitude and phase into the corrected fields of every result in the
        /// collection, the same step ComputeAllPhasors takes for loopback.
        /// </summary>
        private void AssignCorrectedValuesLoopback(TxRxCollection txRxCollection)
        {
            foreach (TxRx txRx in txRxCollection)
            {
                foreach (DetectorPairResults result in txRx.Results)
                {
                    if (result.Monitor != null)
                    {
                        result.Monitor.CorrectedAmplitude = result.Monitor.Amplitude;
                        result.Monitor.CorrectedPhase = result.Monitor.Phase;
                    }

                    if (result.Detector != null)
                    {
                        result.Detector.CorrectedAmplitude = result.Detector.Amplitude;
                        result.Detector.CorrectedPhase = result.Detector.Phase;
                    }
                }
            }
        }

        /// <summary>
        /// Corrects the detector phasors of two paired collections for the relative frequency shift
        /// that each side measured. The pairs are AB and BA of one fiber, or one direction on two
        /// fibers. TxRx are paired by index, and extra TxRx on the longer side are ignored. Nothing
        /// runs if either side is empty or if no corrected value is still NaN.
        /// </summary>
        private void ApplyFrequencyShiftCorrection(TxRxCollection txRxCollection1, TxRxCollection txRxCollection2)
        {
            if (txRxCollection1.Count == 0 || txRxCollection2.Count == 0)
            {
                return;
            }

            //To avoid unnecessary computation, a bool is used to know if some corrected values were not computed.
            //While staying in the same fiber, previous corrected values are used as input to compute corrected values (even if previous corrected have been corrected).
            //In the case of 2 fibers, the second fiber can still use the corrections from the first fiber.
            //The first phasor will be corrected with output of 2nd phasor and the second phasor with the output of the first one.
            //No more iteration is done but corrected values can be used.
            //The core of the problem is that if we use the previous corrected input at each step, a bias can be added and magnified at each step.
            //Iterations should then request an additionnal frequency shift correction for the second fiber with biased input from the first fiber.

            bool needCorrection = false;

            //Look if the first fiber needs correction.
            foreach (TxRx txRx in txRxCollection1)
            {
                foreach (DetectorPairResults result in txRx.Results)
                {
                    // Any NaN corrected value on the first side, monitor or detector, means
                    // correction is still due.
                    if (double.IsNaN(result.Monitor.CorrectedAmplitude)
                        || double.IsNaN(result.Monitor.CorrectedPhase)
                        || double.IsNaN(result.Detector.CorrectedAmplitude)
                        || double.IsNaN(result.Detector.CorrectedPhase))
                    {
                        needCorrection = true;
                        break;

                    }
                }
                if (needCorrection)
                {
                    break;
                }
            }

            //Second fiber does not need reference and monitoring corrections.
            if (!needCorrection)
            {
                // The second side is checked on its detector values only, as the comment above
                // states.
                foreach (TxRx txRx in txRxCollection2)
                {
                    foreach (DetectorPairResults result in txRx.Results)
                    {
                        if (double.IsNaN(result.Detector.CorrectedAmplitude)
                            || double.IsNaN(result.Detector.CorrectedPhase))
                        {
                            needCorrection = true;
                            break;
                        }
                    }
                    if (needCorrection)
                    {
                        break;
                    }
                }
            }

            // All corrected values are already set, for example by the loopback copy, so they are
            // left as they are.
            if (!needCorrection)
            {
                return;
            }

            for (int i = 0; i < txRxCollection1.Count; i++)
            {
                TxRx txRx1 = txRxCollection1[i];

                // Exit for txRx2 still not found.
                if (i >= txRxCollection2.Count)
                {
                    break;
                }

                TxRx txRx2 = txRxCollection2[i];
                double samplingPeriod;

                // The sampling period is taken from txRx1 only and used for both sides. The
                // monitor is preferred; without a monitor, txRx1 must have a detector.
                if (txRx1.Monitor != null)
                {
                    samplingPeriod = txRx1.Monitor.SamplingPeriod;
                }
                else
                {
                    samplingPeriod = txRx1.Detector.SamplingPeriod;
                }

                double meanRelativeFreqShift1 = 0;
                double freqWeightSum1 = 0;
                double noiseSum1 = 0;

                //Set default corrected values and compute the mean relative frequency shift.
                for (int r = 0; r < txRx1.Results.Count; r++)
                {
                    DetectorPairResults results1 = txRx1.Results[r];
                    // An empty detector phasor on either side stops the whole method at once.
                    // Earlier pairs keep the corrections already applied, and this and later pairs
                    // stay as they are.
                    if (results1.Detector.IsEmpty)
                    {
                        return;
                    }

                    // Amplitude-weighted mean of the relative frequency shift: shifts of 2e-4 at
                    // amplitude 3 and 1e-4 at amplitude 1 give (6e-4 + 1e-4) / 4 = 1.75e-4. The
                    // phasor noise sum is kept for the later test of whether the shift stands out
                    // from noise.
                    meanRelativeFreqShift1 += results1.Detector.FrequencyShift * results1.Detector.Amplitude;
                    freqWeightSum1 += results1.Detector.Amplitude;
                    noiseSum1 += results1.Detector.PhasorNoise;

                    // Monitor phasors are not frequency corrected; their corrected values are
                    // simply set to the raw ones.
                    results1.Monitor.CorrectedAmplitude = results1.Monitor.Amplitude;
                    results1.Monitor.CorrectedPhase = results1.Monitor.Phase;
                }

                meanRelativeFreqShift1 /= freqWeightSum1;

                double meanRelativeFreqShift2 = 0;
                double freqWeightSum2 = 0;
                double noiseSum2 = 0;

                //Set default corrected values.
                for (int r = 0; r < txRx2.Results.Count; r++)
                {
                    DetectorPairResults results2 = txRx2.Results[r];

                    //Fix for CR#10714 and CR#10710
                    //Simplex reference loopback waveform have a 0Hz frequency, frequency correction shift have no meaning.
                    if (results2.Detector.IsEmpty)
                    {
                        return;
                    }

                    // The second side's weighted shift, noise sum and monitor defaults are built
                    // the same way as the first side's.
                    meanRelativeFreqShift2 += results2.Detector.FrequencyShift * results2.Detector.Amplitude;
                    freqWeightSum2 += results2.Detector.Amplitude;
                    noiseSum2 += results2.Detector.PhasorNoise;

                    results2.Monitor.CorrectedAmplitude = results2.Monitor.Amplitude;
                    results2.Monitor.CorrectedPhase = results2.Monitor.Phase;
                }

                meanRelativeFreqShift2 /= freqWeightSum2;

                // The samples per cycle use txRx1's cycle duration for both sides of the offset
                // step below.
                int nbSamplesPerCycle = (int)Math.Round((double)txRx1.CycleDuration / samplingPeriod);
                //u = nn * m * T => nn = u / (T * m) = u / n (n is number of point per cut)
                //tf = nn - xx
                //dp  = tf * f * 2 * pi;
                ApplyTxRxFrequencyShiftCorrection(txRx1, meanRelativeFreqShift1, freqWeightSum1, noiseSum1, samplingPeriod);
                // Each side is corrected with its own mean shift, weight and noise. The shift is
                // borrowed across sides only in the acquisition-offset step below.
                ApplyTxRxFrequencyShiftCorrection(txRx2, meanRelativeFreqShift2, freqWeightSum2, noiseSum2, samplingPeriod);

                // A positive acquisition offset adds a phase error of f × 2π / N × shift × offset
                // / samplingPeriod, which is removed from each detector phase. Example: f 10, N
                // 100, a shift of 1e-4 and an offset of 10 samples give 6.28e-4 rad.
                if (txRx1.AcquisitionOffset > 0.0)
                {
                    foreach (DetectorPairResults detectorPair in txRx1.Results)
                    {
                        double freqShift = meanRelativeFreqShift1;
                        double currentExtraPhaseShift = (detectorPair.SourceModulation.Frequency * 2 * Math.PI / nbSamplesPerCycle) * freqShift * (txRx1.AcquisitionOffset / samplingPeriod);

                        // If the other side has no offset but measured a shift, that side's
                        // magnitude is used with this side's sign.
                        if (txRx2.AcquisitionOffset == 0.0)
                        {
                            if (meanRelativeFreqShift2 != 0.0)
                            {
                                freqShift = Math.Sign(meanRelativeFreqShift1) * Math.Abs(meanRelativeFreqShift2);
                            }

                            currentExtraPhaseShift = (detectorPair.SourceModulation.Frequency * 2 * Math.PI / nbSamplesPerCycle) * freqShift * (txRx1.AcquisitionOffset / samplingPeriod);
                        }

                        double xReal = Math.Cos(currentExtraPhaseShift);
                        double xIm = Math.Sin(currentExtraPhaseShift);

                        // newAmp is the modulus of a cosine and sine pair, which is 1, so the
                        // amplitude is unchanged and only the phase moves.
                        double newAmp = Math.Sqrt((xReal * xReal) + (xIm * xIm));
                        double newPhase = Math.Atan2(xIm, xReal);

                        detectorPair.Detector.CorrectedAmplitude = detectorPair.Detector.CorrectedAmplitude / newAmp;
                        detectorPair.Detector.CorrectedPhase = detectorPair.Detector.CorrectedPhase - newPhase;
                    }
                }

                // Mirror of the step above for the second side. It borrows the first side's shift
                // magnitude when only the second side has an offset.
                if (txRx2.AcquisitionOffset > 0.0)
                {
                    foreach (DetectorPairResults detectorPair in txRx2.Results)
                    {
                        double freqShift = meanRelativeFreqShift2;
                        double currentExtraPhaseShift = (detectorPair.SourceModulation.Frequency * 2 * Math.PI / nbSamplesPerCycle) * freqShift * (txRx2.AcquisitionOffset / samplingPeriod);

                        if (txRx1.AcquisitionOffset == 0.0)
                        {
                            if (meanRelativeFreqShift1 != 0.0)
                            {
                                freqShift = Math.Sign(meanRelativeFreqShift2) * Math.Abs(meanRelativeFreqShift1);
                            }

                            currentExtraPhaseShift = (detectorPair.SourceModulation.Frequency * 2 * Math.PI / nbSamplesPerCycle) * freqShift * (txRx2.AcquisitionOffset / samplingPeriod);
                        }

                        double xReal = Math.Cos(currentExtraPhaseShift);
                        double xIm = Math.Sin(currentExtraPhaseShift);

                        double newAmp = Math.Sqrt((xReal * xReal) + (xIm * xIm));
                        double newPhase = Math.Atan2(xIm, xReal);

                        detectorPair.Detector.CorrectedAmplitude = detectorPair.Detector.CorrectedAmplitude / newAmp;
                        detectorPair.Detector.CorrectedPhase = detectorPair.Detector.CorrectedPhase - newPhase;
                    }
                }
            }
        }

        //
        // One iteration to correct corrected values depending
        // of the mean relative frequency shift.
        // Result is added to previous corrected complex.
        private void ApplyTxRxFrequencyShiftCorrection(TxRx txRx, double meanRelativeFreqShift,
            double freqWeightSum, double noiseSum, double samplingPeriod)
        {
            // The samples per cycle and the count of kept cycles (total minus discarded) set the
            // lengths of the two averages below.
            int nbSamplesPerCycle = (int)Math.Round((double)txRx.CycleDuration / samplingPeriod);
            int nbOfCycles = txRx.NumberOfCycles - txRx.NumberOfDiscardedCycles;
            // Phase drift per sample per unit modulation frequency, 2π / N × shift. With N 100 and
            // a shift of 1e-4 it is 6.28e-6, which becomes 6.28e-5 rad per sample at a modulation
            // frequency of 10.
            double deltaPdeltaF = MathConstants.TwoPi / nbSamplesPerCycle * meanRelativeFreqShift;

            double epsilon = 1e-20; //small value to tolerate numeric error

            //Fix for KC2465: Meas was using an odd number of sampling point per cycle that goes to change the FFT algo.
            //So we need to check if the number of sampling points per cycle is odd or not.
            double[] blackmanHarrisWindow = Transforms.GetBlackmanHarrisWindow(nbSamplesPerCycle);

            // A result whose corrected values already match the raw ones to within 1e-20 is
            // skipped. A NaN or a different corrected value triggers a fresh correction computed
            // from the raw phasor.
            foreach (DetectorPairResults result in txRx.Results)
            {
                // Fix for CR#10714 and CR#10710:
                // FER Results are empty when the corrected FER frequency has reached threshold
                // Add test on epsilon to avoid reaching this threshold.
                if (double.IsNaN(result.Detector.CorrectedAmplitude)
                    || double.IsNaN(result.Detector.CorrectedPhase)
                    || !(Math.Abs(result.Detector.CorrectedAmplitude - result.Detector.Amplitude) < epsilon)
                    || !(Math.Abs(result.Detector.CorrectedPhase - result.Detector.Phase) < epsilon))
                {
                    //frequency times nb of sampling points per cycle times avg of frequency shift for the two fibers
                    double deltaP = deltaPdeltaF * result.SourceModulation.Frequency;

                    double tReal, tIm;
                    double weightedRealMean = 0;
                    double weightedImMean = 0;
                    double meanOfWeight = 0;
                    double realMean = 0;
                    double imMean = 0;

                    //Compute mean for signal part
                    for (int i = 0; i < nbSamplesPerCycle; i++)
                    {
                        // Window-weighted mean of exp(i·deltaP·k) over one cycle, using the
                        // Blackman-Harris window of the same length: the distortion a steady drift
                        // puts on a single cycle.
                        double ptDeltaF = deltaP * i;
                        double weight = blackmanHarrisWindow[i];
                        weightedRealMean += weight * Math.Cos(ptDeltaF);
                        weightedImMean += weight * Math.Sin(ptDeltaF);
                        meanOfWeight += weight;
                    }


                    //Compute mean for noise and interferences.
                    for (int i = 0; i < nbOfCycles; i++)
                    {
                        //exp(i:T) that is the average error to apply for each cycle
                        double ptDeltaF = deltaP * nbSamplesPerCycle * i;
                        // Mean of exp(i·deltaP·N·c) over the kept cycles: the spread of phase
                        // across cycles when they are averaged.
                        realMean += Math.Cos(ptDeltaF);
                        imMean += Math.Sin(ptDeltaF);
                    }

                    // Normalising by the window sum and by the cycle count makes both factors
                    // exactly 1 when deltaP is 0, so a zero shift leaves the phasor unchanged.
                    weightedRealMean /= meanOfWeight;
                    weightedImMean /= meanOfWeight;
                    realMean /= nbOfCycles;
                    imMean /= nbOfCycles;

                    //xDelta;ErrR * Error avg
                    tReal = (weightedRealMean * realMean) - (weightedImMean * imMean);
                    tIm = (imMean * weightedRealMean) + (realMean * weightedImMean);

                    //sqrt(xDeltaErrR^2 + xDeltaErrI^2);
                    double newAmp = Math.Sqrt((tReal * tReal) + (tIm * tIm));
                    // The complex product of the two factors is the total distortion. Its modulus
                    // divides the amplitude and its angle is subtracted from the phase.
                    double newPhase = Math.Atan2(tIm, tReal);

                    // The correction always restarts from the raw phasor, so running it again does
                    // not compound earlier corrections.
                    result.Detector.CorrectedAmplitude = result.Detector.Amplitude;

                    // We only deconvolve if the frequency shift signal is actually present.
                    // Because deconvolving with an absent frequency shift generates random phases.
                    if(freqWeightSum > 0.5 * noiseSum)
                    {
                        result.Detector.CorrectedAmplitude = result.Detector.Amplitude / newAmp;
                    }

                    // The phase is corrected whatever the noise test above decided; only the
                    // amplitude division depends on it.
                    result.Detector.CorrectedPhase = result.Detector.Phase - newPhase;

                    // Compensate relative time delay.
                    double autoDistanceTime = txRx.AutoScaleDuration / samplingPeriod;
                    // Start of averaging in samples: the later of the modulation start and the
                    // auto-scale duration, plus the discarded cycles. Example: start 50,
                    // auto-scale 80 and 2 discarded cycles of 100 give 280, so a deltaP of 6.28e-5
                    // adds 0.0176 rad.
                    double startTime = Math.Max(result.SourceModulation.StartTime / samplingPeriod, autoDistanceTime) + txRx.NumberOfDiscardedCycles * nbSamplesPerCycle;
                    double currentExtraPhaseShift = deltaP * startTime;

                    double xReal = Math.Cos(currentExtraPhaseShift);
                    double xIm = Math.Sin(currentExtraPhaseShift);

                    // extraAmp is again 1, so this step only shifts the phase.
                    double extraAmp = Math.Sqrt((xReal * xReal) + (xIm * xIm));
                    double extraPhase = Math.Atan2(xIm, xReal);

                    result.Detector.CorrectedAmplitude = result.Detector.CorrectedAmplitude / extraAmp;
                    result.Detector.CorrectedPhase = result.Detector.CorrectedPhase - extraPhase;
                }
            }
        }

        /// <summary>
        /// Tests measured loss against a threshold that grows with length. Multimode fibers always
        /// pass. For each direction, the loss at a wavelength that has a length, minus typical
        /// attenuation times length and minus the largest such excess at shorter wavelengths, must
        /// be under the threshold for at least one length TxRx.
        /// </summary>
        public static bool ValidateLength(OltsMeasurement oltsMeasurement, double length)
        {
            if (oltsMeasurement == null)
            {
                throw new ArgumentNullException("oltsMeasurement");
            }

            if (oltsMeasurement.TestConfiguration != null && oltsMeasurement.TestConfiguration.FiberTypes.IsMultiMode())
            {
                return true;
            }
            else
            {
                // The length is clamped to 0..2e5 before the threshold is computed: 20000 gives
                // 0.03125 × 20 + 5 = 5.625, and the cap gives 11.25.
                length = Math.Min(Math.Max(0, length), 2e5);
                // The 0.03125 and 5 are verified value which shows the min level required for computation of result.
                double threshold = 0.03125 * length / 1000 + 5;

                // AB limit.
                bool validationAB = true;
                double lastOrlWLAB = double.NaN;

                // Once a result with a length has been seen, its wavelength is used for that
                // result and every later one. The check therefore reruns for each later result,
                // and the last run decides validationAB.
                foreach (Results resultAB in oltsMeasurement.ABResults)
                {
                    if (!double.IsNaN(resultAB.Length))
                    {
                        lastOrlWLAB = resultAB.Wavelength;
                    }

                    if (!double.IsNaN(lastOrlWLAB))
                    {
                        foreach (TxRx orlAcquisition in oltsMeasurement.LengthAcquisition.AB)
                        {
                            // Each length TxRx starts as failing. The first TxRx whose margin is
                            // under the threshold passes and ends the loop.
                            validationAB = false;
                            double refOrlLossAB = 0.0;


                            // Without a reference, no reference loss is added back.
                            if (oltsMeasurement.Reference != null && oltsMeasurement.Reference.ABResults.FindByWavelength(lastOrlWLAB) != null &&
                                !double.IsNaN(oltsMeasurement.Reference.ABResults.FindByWavelength(lastOrlWLAB).Loss))
                            {
                                refOrlLossAB = oltsMeasurement.Reference.ABResults.FindByWavelength(lastOrlWLAB).Loss;
                            }

                            // Adding the reference loss back makes the comparison use the loss of
                            // the whole path, reference included. ABResults must hold this
                            // wavelength, which holds because lastOrlWLAB was read from it.
                            double actualLossAB = oltsMeasurement.ABResults.FindByWavelength(lastOrlWLAB).Loss + refOrlLossAB;

                            // A NaN loss falls back to -10 log10(final / initial) of this TxRx's
                            // mean magnitudes.
                            if (double.IsNaN(actualLossAB))
                            {
                                PhasorAnalysis phasorAnalysis = new PhasorAnalysis();
                                double initialDetector, finalDetector;
                                phasorAnalysis.ComputeMeanMagnitudes(orlAcquisition.Results, out initialDetector, out finalDetector);
                                actualLossAB = -10.0 * Math.Log10(finalDetector / initialDetector);
                            }

                            double maxAddedLossAB = double.MinValue;
                            bool hasAdded = false;

                            // Among the shorter wavelengths that have a loss, finds the largest
                            // excess of loss plus reference loss over typical attenuation times
                            // length.
                            foreach (Results previousResultsAB in oltsMeasurement.ABResults)
                            {
                                if (previousResultsAB.Wavelength < lastOrlWLAB)
                                {
                                    if (!double.IsNaN(previousResultsAB.Loss))
                                    {
                                        double refPreviousOrlLossAB = 0.0;

                                        if (oltsMeasurement.Reference != null && oltsMeasurement.Reference.ABResults.FindByWavelength(previousResultsAB.Wavelength) != null &&
                                            !double.IsNaN(oltsMeasurement.Reference.ABResults.FindByWavelength(previousResultsAB.Wavelength).Loss))
                                        {
                                            refPreviousOrlLossAB = oltsMeasurement.Reference.ABResults.FindByWavelength(previousResultsAB.Wavelength).Loss;
                                        }
                                        
                                        double addedLossAB = previousResultsAB.Loss + refPreviousOrlLossAB - oltsMeasurement.PhysicalFiberCharacteristics(previousResultsAB.Wavelength).TypicalFiberAttenuation * length;
                                        if (addedLossAB > maxAddedLossAB)
                                        {
                                            maxAddedLossAB = addedLossAB;
                                            hasAdded = true;
                                        }
                                    }
                                }
                            }

                            // Margin is this wavelength's excess minus the largest
                            // shorter-wavelength excess, or its plain excess when there is none.
                            // Example: loss 12, an attenuation product of 4 and a largest shorter
                            // excess of 3 give 5, which passes against 5.625.
                            if (hasAdded)
                            {
                                maxAddedLossAB = actualLossAB - oltsMeasurement.PhysicalFiberCharacteristics(lastOrlWLAB).TypicalFiberAttenuation * length - maxAddedLossAB;
                            }
                            else
                            {
                                maxAddedLossAB = actualLossAB - oltsMeasurement.PhysicalFiberCharacteristics(lastOrlWLAB).TypicalFiberAttenuation * length;
                            }

                            if (maxAddedLossAB < threshold)
                            {
                                validationAB = true;
                                break;
                            }
                        }
                    }
                }

                // BA limit.
                bool validationBA = true;
                // BA results get the same test, using the BA length acquisitions and the BA
                // reference losses.
                double lastOrlWLBA = double.NaN;

                foreach (Results resultBA in oltsMeasurement.BAResults)
                {
                    if (!double.IsNaN(resultBA.Length))
                    {
                        lastOrlWLBA = resultBA.Wavelength;
                    }

                    if (!double.IsNaN(lastOrlWLBA))
                    {
                        foreach (TxRx orlAcquisition in oltsMeasurement.LengthAcquisition.BA)
                        {
                            validationBA = false;
                            double refOrlLossBA = 0.0;
                            
                            if (oltsMeasurement.Reference != null && oltsMeasurement.Reference.BAResults.FindByWavelength(lastOrlWLBA) != null &&
                                !double.IsNaN(oltsMeasurement.Reference.BAResults.FindByWavelength(lastOrlWLBA).Loss))
                            {
                                refOrlLossBA = oltsMeasurement.Reference.BAResults.FindByWavelength(lastOrlWLBA).Loss;
                            }
                            
                            double actualLossBA = oltsMeasurement.BAResults.FindByWavelength(lastOrlWLBA).Loss + refOrlLossBA;
                            
                            if (double.IsNaN(actualLossBA))
                            {
                                PhasorAnalysis phasorAnalysis = new PhasorAnalysis();
                                double initialDetector, finalDetector;
                                phasorAnalysis.ComputeMeanMagnitudes(orlAcquisition.Results, out initialDetector, out finalDetector);
                                actualLossBA = -10.0 * Math.Log10(finalDetector / initialDetector);
                            }
                            
                            double maxAddedLossBA = double.MinValue;
                            bool hasAdded = false;

                            foreach (Results previousResultsBA in oltsMeasurement.BAResults)
                            {
                                if (previousResultsBA.Wavelength < lastOrlWLBA)
                                {
                                    if (!double.IsNaN(previousResultsBA.Loss))
                                    {
                                        double refPreviousOrlLossBA = 0.0;

                                        if (oltsMeasurement.Reference != null && oltsMeasurement.Reference.BAResults.FindByWavelength(previousResultsBA.Wavelength) != null &&
                                            !double.IsNaN(oltsMeasurement.Reference.BAResults.FindByWavelength(previousResultsBA.Wavelength).Loss))
                                        {
                                            refPreviousOrlLossBA = oltsMeasurement.Reference.BAResults.FindByWavelength(previousResultsBA.Wavelength).Loss;
                                        }

                                        double addedLossBA = previousResultsBA.Loss + refPreviousOrlLossBA - oltsMeasurement.PhysicalFiberCharacteristics(previousResultsBA.Wavelength).TypicalFiberAttenuation * length;

                                        if (addedLossBA > maxAddedLossBA)
                                        {
                                            maxAddedLossBA = addedLossBA;
                                            hasAdded = true;
                                        }
                                    }
                                }
                            }

                            if (hasAdded)
                            {
                                maxAddedLossBA = actualLossBA - oltsMeasurement.PhysicalFiberCharacteristics(lastOrlWLBA).TypicalFiberAttenuation * length - maxAddedLossBA;
                            }
                            else
                            {
                                maxAddedLossBA = actualLossBA - oltsMeasurement.PhysicalFiberCharacteristics(lastOrlWLBA).TypicalFiberAttenuation * length;
                            }

                            if (maxAddedLossBA < threshold)
                            {
                                validationBA = true;
                                break;
                            }
                        }
                    }
                }

                // Both directions must pass. A direction with no results, or with no length
                // acquisitions, counts as passing.
                return validationAB && validationBA;
            }
        }

        /// <summary>
        /// Tests both fibers at the duplex length plus the mean of their two reference lengths. The
        /// reference part is 0 unless both fibers have a known reference length.
        /// </summary>
        public static bool ValidateLength(OltsDuplexMeasurement oltsDuplexMeasurement)
        {
            double reference = 0;

            if (oltsDuplexMeasurement.Fiber1.Reference != null && !double.IsNaN(oltsDuplexMeasurement.Fiber1.Reference.Length)
                && oltsDuplexMeasurement.Fiber2.Reference != null && !double.IsNaN(oltsDuplexMeasurement.Fiber2.Reference.Length))
            {
                reference = (oltsDuplexMeasurement.Fiber1.Reference.Length + oltsDuplexMeasurement.Fiber2.Reference.Length) / 2;
            }

            return ValidateLength(oltsDuplexMeasurement.Fiber1, oltsDuplexMeasurement.Length + reference) &&
                ValidateLength(oltsDuplexMeasurement.Fiber2, oltsDuplexMeasurement.Length + reference);
        }

        /// <summary>
        /// Tests one fiber at its global length plus its reference length, when that is known.
        /// </summary>
        public static bool ValidateLength(OltsMeasurement oltsMeasurement)
        {
            double reference = 0;

            if (oltsMeasurement.Reference != null && !double.IsNaN(oltsMeasurement.Reference.Length))
            {
                reference = oltsMeasurement.Reference.Length;
            }

            return ValidateLength(oltsMeasurement, oltsMeasurement.Length + reference);
        }

        /// <summary>
        /// Sets the duplex and per-fiber lengths, then the cord lengths when both fibers use the
        /// same unidir reference type. Mixed or other reference types leave the cord lengths as
        /// they are.
        /// </summary>
        private void ComputeDuplexLengths(OltsDuplexMeasurement oltsDuplexMeasurement)
        {
            ComputeDuplexFiberLength(oltsDuplexMeasurement);

            UnidirSideBySideOneCord unidirOneCord;
            UnidirSideBySideTwoCords unidirTwoCords;
            UnidirSideBySideThreeCords unidirThreeCords;


            if ((unidirOneCord = oltsDuplexMeasurement.Fiber1.Reference as UnidirSideBySideOneCord) != null)
            {
                UnidirSideBySideOneCord otherUnidirOneCord;

                if ((otherUnidirOneCord = oltsDuplexMeasurement.Fiber2.Reference as UnidirSideBySideOneCord) != null)
                {
                    ComputeOneCordDuplexLengths(oltsDuplexMeasurement, unidirOneCord, otherUnidirOneCord);
                }
            }
            else if ((unidirTwoCords = oltsDuplexMeasurement.Fiber1.Reference as UnidirSideBySideTwoCords) != null)
            {
                UnidirSideBySideTwoCords otherUnidirTwoCords;

                if ((otherUnidirTwoCords = oltsDuplexMeasurement.Fiber2.Reference as UnidirSideBySideTwoCords) != null)
                {
                    ComputeTwoCordsDuplexLengths(oltsDuplexMeasurement, unidirTwoCords, otherUnidirTwoCords);
                }
            }
            else if ((unidirThreeCords = oltsDuplexMeasurement.Fiber1.Reference as UnidirSideBySideThreeCords) != null)
            {
                UnidirSideBySideThreeCords otherUnidirThreeCords;

                if ((otherUnidirThreeCords = oltsDuplexMeasurement.Fiber2.Reference as UnidirSideBySideThreeCords) != null)
                {
                    ComputeThreeCordsDuplexLengths(oltsDuplexMeasurement, unidirThreeCords, otherUnidirThreeCords);
                }
            }
        }

        /// <summary>
        /// Chooses, among wavelengths with a length on both fibers, the one with the lowest summed
        /// loss. Each fiber gets its own length there and the duplex length is their mean. If no
        /// such wavelength has both losses, the mean of the pairwise means is used and the
        /// per-fiber lengths are not set.
        /// </summary>
        private void ComputeDuplexFiberLength(OltsDuplexMeasurement oltsDuplexMeasurement)
        {
            // Global length computation
            double minLoss = double.MaxValue;
            double lengthAtMinLoss = double.NaN;
            double meanOfStd = 0;
            int positiveLossLength = 0;
            
            foreach (Results fiber1Results in oltsDuplexMeasurement.Fiber1.Results)
            {
                if (!double.IsNaN(fiber1Results.Length))
                {
                    Results fiber2Results = oltsDuplexMeasurement.Fiber2.Results.FindByWavelength(fiber1Results.Wavelength);
                    if (fiber2Results != null && !double.IsNaN(fiber2Results.Length))
                    {
                        // A NaN loss on either fiber makes the sum NaN and sends this pair to the
                        // fallback average.
                        double totalLoss = fiber1Results.Loss + fiber2Results.Loss;
                        if (!double.IsNaN(totalLoss))
                        {
                            if (totalLoss < minLoss)
                            {
                                oltsDuplexMeasurement.Fiber1.Length = fiber1Results.Length;
                                oltsDuplexMeasurement.Fiber2.Length = fiber2Results.Length;
                                lengthAtMinLoss = (fiber1Results.Length + fiber2Results.Length) / 2;
                                minLoss = totalLoss;
                            }
                        }
                        else
                        {
                            meanOfStd = meanOfStd + (fiber1Results.Length + fiber2Results.Length) / 2;
                            positiveLossLength++;
                        }
                    }
                }
            }

            if (double.IsNaN(lengthAtMinLoss) && positiveLossLength > 0)
            {
                lengthAtMinLoss = meanOfStd / positiveLossLength;
            }

            // NaN when no wavelength has a length on both fibers.
            oltsDuplexMeasurement.Length = lengthAtMinLoss;
        }

        /// <summary>
        /// Same minimum-loss choice for cord lengths, based on the summed Tc1Tc2Loss of both
        /// fibers' unidir one-cord reference results. Each cord length is averaged over the two
        /// fibers; for example Tc1 lengths of 2.0 and 2.2 give 2.1.
        /// </summary>
        private void ComputeOneCordDuplexLengths(OltsDuplexMeasurement oltsDuplexMeasurement,
            UnidirSideBySideOneCord unidirOneCordFiber1, UnidirSideBySideOneCord unidirOneCordFiber2)
        {
            double minLoss = double.MaxValue;
            double meanOfTc1LengthStd = 0;
            double meanOfTc1Tc2LengthStd = 0;
            double nbOfStd = 0;
            double tc1LengthAtMinLoss = double.NaN;
            double tc1Tc2LengthAtMinLoss = double.NaN;

            foreach (UnidirSideBySideOneCordResults fiber1Results in unidirOneCordFiber1.Results)
            {
                if (!double.IsNaN(fiber1Results.Tc1Length) && !double.IsNaN(fiber1Results.Tc1Tc2Length))
                {
                    UnidirSideBySideOneCordResults fiber2Results = unidirOneCordFiber2.Results.FindByWavelength(fiber1Results.Wavelength);

                    if (fiber2Results != null && !double.IsNaN(fiber2Results.Tc1Length) && !double.IsNaN(fiber2Results.Tc1Tc2Length))
                    {
                        double totalLoss = fiber1Results.Tc1Tc2Loss + fiber2Results.Tc1Tc2Loss;
                        if (!double.IsNaN(totalLoss))
                        {
                            if (totalLoss < minLoss)
                            {
                                tc1LengthAtMinLoss = (fiber1Results.Tc1Length + fiber2Results.Tc1Length) / 2;
                                tc1Tc2LengthAtMinLoss = (fiber1Results.Tc1Tc2Length + fiber2Results.Tc1Tc2Length) / 2;
                                minLoss = totalLoss;
                            }
                        }
                        else
                        {
                            //No loss. Then estimate it. Use average of length std.
                            meanOfTc1LengthStd = meanOfTc1LengthStd + (fiber1Results.Tc1Length + fiber2Results.Tc1Length) / 2;
                            meanOfTc1Tc2LengthStd = meanOfTc1Tc2LengthStd + (fiber1Results.Tc1Tc2Length + fiber2Results.Tc1Tc2Length) / 2;
                            nbOfStd++;
                        }
                    }
                }
            }

            // The plain average is used only when no pair had a comparable loss.
            if (double.IsNaN(tc1LengthAtMinLoss) && nbOfStd > 0)
            {
                tc1LengthAtMinLoss = meanOfTc1LengthStd / nbOfStd;
                tc1Tc2LengthAtMinLoss = meanOfTc1Tc2LengthStd / nbOfStd;
            }

            oltsDuplexMeasurement.Tc1Length = tc1LengthAtMinLoss;
            oltsDuplexMeasurement.Tc1Tc2Length = tc1Tc2LengthAtMinLoss;
        }

        /// <summary>
        /// Same scheme as the one-cord case, on the two-cord result types.
        /// </summary>
        private void ComputeTwoCordsDuplexLengths(OltsDuplexMeasurement oltsDuplexMeasurement,
            UnidirSideBySideTwoCords unidirSideBySideTwoCordsFiber1, UnidirSideBySideTwoCords unidirSideBySideTwoCordsFiber2)
        {
            double minLoss = double.MaxValue;
            double meanOfTc1LengthStd = 0;
            double meanOfTc1Tc2LengthStd = 0;
            double nbOfStd = 0;
            double tc1LengthAtMinLoss = double.NaN;
            double tc1Tc2LengthAtMinLoss = double.NaN;

            foreach (UnidirSideBySideTwoCordsResults fiber1Results in unidirSideBySideTwoCordsFiber1.Results)
            {
                if (!double.IsNaN(fiber1Results.Tc1Length) && !double.IsNaN(fiber1Results.Tc1Tc2Length))
                {
                    UnidirSideBySideTwoCordsResults fiber2Results = unidirSideBySideTwoCordsFiber2.Results.FindByWavelength(fiber1Results.Wavelength);

                    if (fiber2Results != null && !double.IsNaN(fiber2Results.Tc1Length) && !double.IsNaN(fiber2Results.Tc1Tc2Length))
                    {
                        double totalLoss = fiber1Results.Tc1Tc2Loss + fiber2Results.Tc1Tc2Loss;
                        if (!double.IsNaN(totalLoss))
                        {
                            if (totalLoss < minLoss)
                            {
                                tc1LengthAtMinLoss = (fiber1Results.Tc1Length + fiber2Results.Tc1Length) / 2;
                                tc1Tc2LengthAtMinLoss = (fiber1Results.Tc1Tc2Length + fiber2Results.Tc1Tc2Length) / 2;
                                minLoss = totalLoss;
                            }
                        }
                        else
                        {
                            //No loss. Then estimate it. Use average of length std.
                            meanOfTc1LengthStd = meanOfTc1LengthStd + (fiber1Results.Tc1Length + fiber2Results.Tc1Length) / 2;
                            meanOfTc1Tc2LengthStd = meanOfTc1Tc2LengthStd + (fiber1Results.Tc1Tc2Length + fiber2Results.Tc1Tc2Length) / 2;
                            nbOfStd++;
                        }
                    }
                }
            }

            if (double.IsNaN(tc1LengthAtMinLoss) && nbOfStd > 0)
            {
                tc1LengthAtMinLoss = meanOfTc1LengthStd / nbOfStd;
                tc1Tc2LengthAtMinLoss = meanOfTc1Tc2LengthStd / nbOfStd;
            }

            oltsDuplexMeasurement.Tc1Length = tc1LengthAtMinLoss;
            oltsDuplexMeasurement.Tc1Tc2Length = tc1Tc2LengthAtMinLoss;
        }

        /// <summary>
        /// Adds the Tc1Tc3Tc2 length to the same scheme. Pairs are still chosen by the summed
        /// Tc1Tc2Loss.
        /// </summary>
        private void ComputeThreeCordsDuplexLengths(OltsDuplexMeasurement oltsDuplexMeasurement,
            UnidirSideBySideThreeCords unidirSideBySideThreeCordsFiber1, UnidirSideBySideThreeCords unidirSideBySideThreeCordsFiber2)
        {
            double minLoss = double.MaxValue;
            double meanOfTc1LengthStd = 0;
            double meanOfTc1Tc2LengthStd = 0;
            double meanOfTc1Tc3Tc2LengthStd = 0;
            double nbOfStd = 0;
            double tc1LengthAtMinLoss = double.NaN;
            double tc1Tc2LengthAtMinLoss = double.NaN;
            double tc1Tc3Tc2LengthAtMinLoss = double.NaN;

            foreach (UnidirSideBySideThreeCordsResults fiber1Results in unidirSideBySideThreeCordsFiber1.Results)
            {
                if (!double.IsNaN(fiber1Results.Tc1Length) && !double.IsNaN(fiber1Results.Tc1Tc2Length))
                {
                    UnidirSideBySideThreeCordsResults fiber2Results = unidirSideBySideThreeCordsFiber2.Results.FindByWavelength(fiber1Results.Wavelength);

                    if (fiber2Results != null && !double.IsNaN(fiber2Results.Tc1Length) && !double.IsNaN(fiber2Results.Tc1Tc2Length)
                        && !double.IsNaN(fiber2Results.Tc1Tc3Tc2Length))
                    {
                        double totalLoss = fiber1Results.Tc1Tc2Loss + fiber2Results.Tc1Tc2Loss;
                        if (!double.IsNaN(totalLoss))
                        {
                            if (totalLoss < minLoss)
                            {
                                tc1LengthAtMinLoss = (fiber1Results.Tc1Length + fiber2Results.Tc1Length) / 2;
                                tc1Tc2LengthAtMinLoss = (fiber1Results.Tc1Tc2Length + fiber2Results.Tc1Tc2Length) / 2;
                                tc1Tc3Tc2LengthAtMinLoss = (fiber1Results.Tc1Tc3Tc2Length + fiber2Results.Tc1Tc3Tc2Length) / 2;
                                minLoss = totalLoss;
                            }
                        }
                        else
                        {
                            //No loss. Then estimate it. Use average of length std.
                            meanOfTc1LengthStd = meanOfTc1LengthStd + (fiber1Results.Tc1Length + fiber2Results.Tc1Length) / 2;
                            meanOfTc1Tc2LengthStd = meanOfTc1Tc2LengthStd + (fiber1Results.Tc1Tc2Length + fiber2Results.Tc1Tc2Length) / 2;
                            meanOfTc1Tc3Tc2LengthStd = meanOfTc1Tc3Tc2LengthStd + (fiber1Results.Tc1Tc3Tc2Length + fiber2Results.Tc1Tc3Tc2Length) / 2;
                            nbOfStd++;
                        }
                    }
                }
            }

            if (double.IsNaN(tc1LengthAtMinLoss) && nbOfStd > 0)
            {
                tc1LengthAtMinLoss = meanOfTc1LengthStd / nbOfStd;
                tc1Tc2LengthAtMinLoss = meanOfTc1Tc2LengthStd / nbOfStd;
                tc1Tc3Tc2LengthAtMinLoss = meanOfTc1Tc3Tc2LengthStd / nbOfStd;
            }

            oltsDuplexMeasurement.Tc1Length = tc1LengthAtMinLoss;
            oltsDuplexMeasurement.Tc1Tc2Length = tc1Tc2LengthAtMinLoss;
            oltsDuplexMeasurement.Tc1Tc3Tc2Length = tc1Tc3Tc2LengthAtMinLoss;
        }


        /// <summary>
        /// Encodes the delay standard deviation of one wavelength as a byte. The phase variances of
        /// all pairs give a phase deviation, which is turned into time using the mean modulation
        /// frequency and the samples per cycle. It is clamped to 1e-11..1e-5 and mapped as (log10 +
        /// 11) × 42.5, rounded.
        /// </summary>
        public byte GetDelayStdDev(AcquisitionResults acqData, double samplingPeriod, int nbSamplesPerCycle)
        {
            SourceModulationCollection modCol = acqData.Source.Modulations;
            int freqCount = modCol.Count;
            double meanFreq = 0;

            for (int i = 0; i < freqCount; i++)
            {
                meanFreq += modCol[i].Frequency;
            }

            // Mean of the source's modulation frequencies.
            meanFreq /= freqCount;

            double sumVariance = 0;

            for (int i = 0; i < acqData.DetectorPairResultsCollection.Count; i++)
            {
                sumVariance += acqData.DetectorPairResultsCollection[i].Detector.PhaseVariance;
            }

            double dStd = 0;

            if (sumVariance >= 0)
            {
                // The phase deviation over 2π, scaled by N / (meanFreq / samplingPeriod). A
                // negative variance sum leaves dStd at 0, which the floor below lifts to 1e-11.
                dStd = (Math.Sqrt(sumVariance / freqCount / 2) / MathConstants.TwoPi) * nbSamplesPerCycle / (meanFreq / samplingPeriod);
            }
            
            if (dStd < minimumDelayStdDev)
            {
                dStd = minimumDelayStdDev;
            }

            // Sometime dStd can be too high, check max value too.
            double maxDelayStdDev = 1e-5; // 5 km at 4.9868e-7

            if (dStd > maxDelayStdDev)
            {
                dStd = maxDelayStdDev;
            }

            // Example: a dStd of 1e-9 gives (-9 + 11) × 42.5 = 85. The floor maps to 0 and the cap
            // to 255, so the byte cast cannot overflow.
            dStd = (Math.Log10(dStd) - minDelayLogStdDev) * stdDevCompFactor;

            // Adding 0.5 before the cast rounds to the nearest code.
            return (byte)(dStd + 0.5);
        }

        #region Pritalia930 methods
        /// <summary>
        /// Mean monitor and detector magnitudes of one wavelength for 930 callers. Both are NaN
        /// when the data is null or holds no pair.
        /// </summary>
        public void ComputeMeanMagnitudes930(AcquisitionResults data, out double monitorMagnitude, out double detectorMagnitude)
        {
            if (data != null && data.DetectorPairResultsCollection.Count > 0)
            {
                phasorAnalysis.ComputeMeanMagnitudes(data.DetectorPairResultsCollection, out monitorMagnitude, out detectorMagnitude);
            }
            else
            {
                monitorMagnitude = double.NaN;
                detectorMagnitude = double.NaN;
            }
        }

        /// <summary>
        /// Averages the group delay of the wavelengths whose delay deviation is close to the best
        /// one. Codes from GetDelayStdDev are compared through StdRatioStd against max_std, which
        /// is 42.5 × 12 = 510.
        /// </summary>
        public double ComputeMeanGroupDelay930(AcquisitionResultsCollection lengthData, double samplingPeriod, int nbSamplesPerCycle)
        {
            double meanOfDelay = 0;
            int positiveDelayCount = 0;

            int[] jStd = new int[lengthData.Count];
            int minJStd = int.MaxValue; //The smallest full delay std dev corrected with Lp.
            // stdDevCompFactor * Math.Log10(1e12) xform 1e-12 to ln().
            double max_std = (stdDevCompFactor) * Math.Log10(1E12);

            for (int i = 0; i < lengthData.Count; i++)
            {
                AcquisitionResults data = lengthData[i];
                jStd[i] = GetDelayStdDev(data, samplingPeriod, nbSamplesPerCycle);
                minJStd = Math.Min(jStd[i], minJStd);
            }

            for (int i = 0; i < lengthData.Count; i++)
            {
                AcquisitionResults data = lengthData[i];
                // x - min + 467.5 < 510 holds when a code is less than 42.5 above the smallest,
                // that is, a deviation under ten times the best. The best wavelength itself always
                // qualifies.
                if (StdRatioStd(jStd[i], minJStd) < max_std)
                {
                    meanOfDelay += phasorAnalysis.ComputeDelay(data.DetectorPairResultsCollection);
                    positiveDelayCount++;
                }
            }
            return meanOfDelay / positiveDelayCount;
        }

        /// <summary>
        /// Group delay of one wavelength, without conversion to distance.
        /// </summary>
        public double ComputeRelativeGroupDelay930(AcquisitionResults lengthData)
        {
            return phasorAnalysis.ComputeDelay(lengthData.DetectorPairResultsCollection);
        }

        /// <summary>
        /// Offset difference of two deviation codes, used only by ComputeMeanGroupDelay930.
        /// </summary>
        private double StdRatioStd(int x, int min)
        {
            return x - min - (-467.5);
        }
        #endregion


        /// <summary>
        /// Polar form of a complex value. The phase from Atan2 is wrapped by
        /// PhasorAnalysis.PhaseModulo.
        /// </summary>
        public static void ConvertComplexToPolar(double realValue, double imagValue, out double amplitude, out double phase)
        {
            amplitude = Math.Sqrt(realValue * realValue + imagValue * imagValue);
            phase = PhasorAnalysis.PhaseModulo(Math.Atan2(imagValue, realValue));
        }

        #endregion Internal Methods

        #region Reference Methods

        /// <summary>
        /// Recomputes the reference results from the reference acquisitions when the stored ones
        /// cannot be used as they are. Missing AB or BA reference results, any unidir cord type, or
        /// ORL testing with a NaN source-connector transmittance trigger it. The concrete reference
        /// type then selects the analysis, and the first match wins.
        /// </summary>
        internal void AnalyseReference()
        {
            if (oltsMeasurement.Reference != null)
            {
                // A reference with its AB or BA results missing needs analysis.
                bool isLoopback = oltsMeasurement.Reference.ABResults.Count == 0 || oltsMeasurement.Reference.BAResults.Count == 0;

                if (oltsMeasurement.Reference is UnidirSideBySideOneCord || oltsMeasurement.Reference is UnidirSideBySideTwoCords ||
                  oltsMeasurement.Reference is UnidirSideBySideThreeCords)
                {
                    // Unidir cord references are always re-analysed.
                    isLoopback = true;
                }

                // ORL testing also needs the source-connector transmittance in both directions, so
                // a single NaN there forces re-analysis.
                if (oltsMeasurement.OrlTesting && !isLoopback && oltsMeasurement.Reference.ABResults.Count > 0 && oltsMeasurement.Reference.BAResults.Count > 0)
                {
                    foreach (ReferenceResults result in oltsMeasurement.Reference.ABResults)
                    {
                        if (double.IsNaN(result.TransmittanceAtSourceConnector))
                        {
                            isLoopback = true;
                            break;
                        }
                    }

                    foreach (ReferenceResults result in oltsMeasurement.Reference.BAResults)
                    {
                        if (double.IsNaN(result.TransmittanceAtSourceConnector))
                        {
                            isLoopback = true;
                            break;
                        }
                    }
                }

                if (isLoopback)
                {
                    SimplexNoReference simplexNoReference;
                    SimplexLoopback simplexLoopback;
                    SimplexSideBySideOneCord simplexSideBySideOneCord;
                    SimplexSideBySideTwoCords simplexSideBySideTwoCords;
                    SimplexSideBySideThreeCords simplexSideBySideThreeCords;
                    UnidirSideBySideOneCord unidirOneCord;
                    UnidirSideBySideTwoCords unidirTwoCords;
                    UnidirSideBySideThreeCords unidirThreeCords;
                    Pritalia930SimplexNoReference pritalia930simplexNoReference;
                    Pritalia930SimplexLoopback pritalia930simplexLoopback;
                    Pritalia930SimplexSideBySideTwoCords pritalia930simplexSideBySideTwoCords;
                    Pritalia930SimplexSideBySideThreeCords pritalia930simplexSideBySideThreeCords;

                    // The type tests run in a fixed order, and a reference of none of these types
                    // is left unchanged.
                    if ((simplexNoReference = oltsMeasurement.Reference as SimplexNoReference) != null)
                    {
                        SimplexNoReferenceAnalysis(simplexNoReference);
                    }
                    else if ((simplexLoopback = oltsMeasurement.Reference as SimplexLoopback) != null)
                    {
                        SimplexLoopbackAnalysis(simplexLoopback);
                    }
                    else if ((simplexSideBySideOneCord = oltsMeasurement.Reference as SimplexSideBySideOneCord) != null)
                    {
                        SimplexOneCordAnalysis(simplexSideBySideOneCord);
                    }
                    else if ((simplexSideBySideTwoCords = oltsMeasurement.Reference as SimplexSideBySideTwoCords) != null)
                    {
                        SimplexTwoCordsAnalysis(simplexSideBySideTwoCords);
                    }
                    else if ((simplexSideBySideThreeCords = oltsMeasurement.Reference as SimplexSideBySideThreeCords) != null)
                    {
                        SimplexThreeCordsAnalysis(simplexSideBySideThreeCords);
                    }
                    else if ((unidirOneCord = oltsMeasurement.Reference as UnidirSideBySideOneCord) != null)
                    {
                        UnidirOneCordAnalysis(unidirOneCord);
                    }
                    else if ((unidirTwoCords = oltsMeasurement.Reference as UnidirSideBySideTwoCords) != null)
                    {
                        UnidirTwoCordsAnalysis(unidirTwoCords);
                    }
                    else if ((unidirThreeCords = oltsMeasurement.Reference as UnidirSideBySideThreeCords) != null)
                    {
                        UnidirThreeCordsAnalysis(unidirThreeCords);
                    }
                    else if ((pritalia930simplexNoReference = oltsMeasurement.Reference as Pritalia930SimplexNoReference) != null)
                    {
                        Pritalia930SimplexNoReferenceAnalysis(pritalia930simplexNoReference);
                    }
                    else if ((pritalia930simplexLoopback = oltsMeasurement.Reference as Pritalia930SimplexLoopback) != null)
                    {
                        Pritalia930SimplexLoopbackAnalysis(pritalia930simplexLoopback);
                    }
                    else if ((pritalia930simplexSideBySideTwoCords = oltsMeasurement.Reference as Pritalia930SimplexSideBySideTwoCords) != null)
                    {
                        Pritalia930SimplexTwoCordsAnalysis(pritalia930simplexSideBySideTwoCords);
                    }
                    else if ((pritalia930simplexSideBySideThreeCords = oltsMeasurement.Reference as Pritalia930SimplexSideBySideThreeCords) != null)
                    {
                        Pritalia930SimplexThreeCordsAnalysis(pritalia930simplexSideBySideThreeCords);
                    }
                }
            }
        }

        /// <summary>
        /// The reference length is the sum of the unit A and unit B Tc1 lengths, leaving out a NaN
        /// part; it is NaN when both are NaN. No loss reference is produced.
        /// </summary>
        internal void SimplexNoReferenceAnalysis(SimplexNoReference simplexNoReference)
        {
            simplexNoReference.Length = double.NaN;

            if (!double.IsNaN(simplexNoReference.UnitATc1Length))
            {
                simplexNoReference.Length = simplexNoReference.UnitATc1Length;
            }

            if (!double.IsNaN(simplexNoReference.UnitBTc1Length))
            {
                if (double.IsNaN(simplexNoReference.Length))
                {
                    simplexNoReference.Length = simplexNoReference.UnitBTc1Length;
                }
                else
                {
                    simplexNoReference.Length += simplexNoReference.UnitBTc1Length;
                }
            }
        }

        /// <summary>
        /// Builds a reference from loopback acquisitions on each unit: Tc1 and Tc1Tc2 lengths and
        /// losses per unit. Then, per wavelength, the reference transmittance is the product of the
        /// two units' Tc1 transmittances and the reference length is the sum of their Tc1 lengths.
        /// </summary>
        internal void SimplexLoopbackAnalysis(SimplexLoopback simplexLoopback)
        {
            // Loopback phasors get the raw-to-corrected copy instead of frequency correction.
            ComputeSimplexLoopbackPhasors(simplexLoopback);

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexLoopback.UnitA.Tc1Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsA.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexLoopback.UnitB.Tc1Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsB.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexLoopback.UnitA.Tc1Tc2Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsA.LoopbackTc1Tc2Length = ComputeLength(acqData);
                // Tc2's length is the Tc1Tc2 loop minus the Tc1 loop, so this block relies on the
                // Tc1 block having run first.
                results.LoopbackResultsA.LoopbackTc1Tc2LengthTc2 = results.LoopbackResultsA.LoopbackTc1Tc2Length - results.LoopbackResultsA.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexLoopback.UnitB.Tc1Tc2Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsB.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackResultsB.LoopbackTc1Tc2LengthTc2 = results.LoopbackResultsB.LoopbackTc1Tc2Length - results.LoopbackResultsB.LoopbackTc1Length;
            }

            //used to set dummy values
            AcquisitionResultsCollection lossADataCollection = GetAnalysisData(simplexLoopback.UnitA.Tc1Loss);
            AcquisitionResultsCollection connectionLossADataCollection = GetAnalysisData(simplexLoopback.UnitA.Tc1Tc2Loss);
            AcquisitionResultsCollection lossBDataCollection = GetAnalysisData(simplexLoopback.UnitB.Tc1Loss);
            AcquisitionResultsCollection connectionLossBDataCollection = GetAnalysisData(simplexLoopback.UnitB.Tc1Tc2Loss);

            // Collects the wavelengths of the four loss collections into one array for the loop
            // below.
            double[] wavelengths = new double[0];
            lossADataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossADataCollection.FillArrayWithWavelengths(ref wavelengths);
            lossBDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossBDataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with no reference
            foreach (double wavelength in wavelengths)
            {
                // Transmittances default to 1, so a missing acquisition counts as lossless in the
                // ratios below.
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;
                double lossTc2TxToTc2RxTransmittance = 1.0;
                double lossTc2TxToTc2RxConnectionTransmittance = 1.0;

                SimplexLoopbackResults results = GetSimplexLoopbackResults(simplexLoopback.Results, wavelength, true);
                // The initial power reference starts as NaN, so the Tc1 loss acquisition sets it
                // when present and the Tc1Tc2 one fills it only otherwise.
                results.LoopbackResultsA.InitialPowerReference = double.NaN;
                results.LoopbackResultsB.InitialPowerReference = double.NaN;

                AcquisitionResults lossAData = lossADataCollection.FindByWavelength(wavelength);

                if (lossAData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossAData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    // 10 log10(1000 × P) turns the final magnitude into a power level; for example
                    // 1e-3 gives 0.
                    results.LoopbackResultsA.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    results.LoopbackResultsA.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                AcquisitionResults lossBData = lossBDataCollection.FindByWavelength(wavelength);

                if (lossBData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossBData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.LoopbackResultsB.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc2TxToTc2RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    results.LoopbackResultsB.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc2TxToTc2RxTransmittance);
                }

                AcquisitionResults connectionLossAData = connectionLossADataCollection.FindByWavelength(wavelength);

                if (connectionLossAData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (connectionLossAData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.LoopbackResultsA.InitialPowerReference))
                    {
                        results.LoopbackResultsA.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    // Connection loss is the Tc1Tc2 loop relative to the Tc1 loop: 0.72 against
                    // 0.8 gives 0.46.
                    results.LoopbackResultsA.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackResultsA.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }

                AcquisitionResults connectionLossBData = connectionLossBDataCollection.FindByWavelength(wavelength);

                if (connectionLossBData != null)
                {
                    double loopbackTc2Tc1Tc2LossInitialPower;
                    double loopbackTc2Tc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (connectionLossBData.DetectorPairResultsCollection, out loopbackTc2Tc1Tc2LossInitialPower, out loopbackTc2Tc1Tc2LossFinalPower);

                    if (double.IsNaN(results.LoopbackResultsB.InitialPowerReference))
                    {
                        results.LoopbackResultsB.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc2Tc1Tc2LossFinalPower);
                    }

                    lossTc2TxToTc2RxConnectionTransmittance = loopbackTc2Tc1Tc2LossFinalPower / loopbackTc2Tc1Tc2LossInitialPower;
                    results.LoopbackResultsB.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance / lossTc2TxToTc2RxTransmittance);
                    results.LoopbackResultsB.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance);
                }

                // Reference results are written only when both units have Tc1 loss data; for
                // example 0.8 × 0.9 = 0.72, a loss of 1.43. Each direction keeps its own unit's
                // value as its source-connector transmittance.
                if (lossAData != null && lossBData != null)
                {
                    ReferenceResults referenceResultsAB = GetReferenceResults(oltsMeasurement.Reference.ABResults, wavelength, true);
                    referenceResultsAB.Transmittance = lossTc1TxToTc1RxTransmittance * lossTc2TxToTc2RxTransmittance;
                    referenceResultsAB.TransmittanceAtSourceConnector = lossTc1TxToTc1RxTransmittance;

                    ReferenceResults referenceResultsBA = GetReferenceResults(oltsMeasurement.Reference.BAResults, wavelength, true);
                    referenceResultsBA.Transmittance = lossTc1TxToTc1RxTransmittance * lossTc2TxToTc2RxTransmittance;
                    referenceResultsBA.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }
            }

            // A reference length is set only for wavelengths with a reference entry in both
            // directions, that is, where the transmittance step above created them.
            foreach (SimplexLoopbackResults results in simplexLoopback.Results)
            {
                ReferenceResults referenceResultsAB = GetReferenceResults(oltsMeasurement.Reference.ABResults, results.Wavelength, false);
                ReferenceResults referenceResultsBA = GetReferenceResults(oltsMeasurement.Reference.BAResults, results.Wavelength, false);
                
                if (referenceResultsAB != null && referenceResultsBA != null)
                {
                    referenceResultsAB.Length = results.LoopbackResultsA.LoopbackTc1Length + results.LoopbackResultsB.LoopbackTc1Length;
                    referenceResultsBA.Length = results.LoopbackResultsA.LoopbackTc1Length + results.LoopbackResultsB.LoopbackTc1Length;
                }
            }

            // Global reference length from the AB/BA pairs; see GetRefBidirLength.
            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);
        }

        /// <summary>
        /// Same sum of the unit A and unit B Tc1 lengths as SimplexNoReferenceAnalysis, for the 930
        /// type.
        /// </summary>
        internal void Pritalia930SimplexNoReferenceAnalysis(Pritalia930SimplexNoReference simplexNoReference)
        {
            simplexNoReference.Length = double.NaN;

            if (!double.IsNaN(simplexNoReference.UnitATc1Length))
            {
                simplexNoReference.Length = simplexNoReference.UnitATc1Length;
            }

            if (!double.IsNaN(simplexNoReference.UnitBTc1Length))
            {
                if (double.IsNaN(simplexNoReference.Length))
                {
                    simplexNoReference.Length = simplexNoReference.UnitBTc1Length;
                }
                else
                {
                    simplexNoReference.Length += simplexNoReference.UnitBTc1Length;
                }
            }
        }

        /// <summary>
        /// 930 variant of the loopback reference. Only unit A's phasors are computed here, and unit
        /// B's transmittance comes from its stored Tc1 loss rather than from an acquisition.
        /// </summary>
        internal void Pritalia930SimplexLoopbackAnalysis(Pritalia930SimplexLoopback pritalia930simplexLoopback)
        {
            ComputeSimplexLoopbackPhasors(pritalia930simplexLoopback);

            foreach (AcquisitionResults acqData in GetAnalysisData(pritalia930simplexLoopback.UnitA.Tc1Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(pritalia930simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsA.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(pritalia930simplexLoopback.UnitB.Tc1Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(pritalia930simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsB.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(pritalia930simplexLoopback.UnitA.Tc1Tc2Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(pritalia930simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsA.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackResultsA.LoopbackTc1Tc2LengthTc2 = results.LoopbackResultsA.LoopbackTc1Tc2Length - results.LoopbackResultsA.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(pritalia930simplexLoopback.UnitB.Tc1Tc2Length))
            {
                SimplexLoopbackResults results = GetSimplexLoopbackResults(pritalia930simplexLoopback.Results, acqData.Wavelength, true);
                results.LoopbackResultsB.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackResultsB.LoopbackTc1Tc2LengthTc2 = results.LoopbackResultsB.LoopbackTc1Tc2Length - results.LoopbackResultsB.LoopbackTc1Length;
            }

            //used to set dummy values
            AcquisitionResultsCollection lossADataCollection = GetAnalysisData(pritalia930simplexLoopback.UnitA.Tc1Loss);
            AcquisitionResultsCollection connectionLossADataCollection = GetAnalysisData(pritalia930simplexLoopback.UnitA.Tc1Tc2Loss);
            double[] wavelengths = new double[0];
            lossADataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossADataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with no reference
            foreach (double wavelength in wavelengths)
            {
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;

                SimplexLoopbackResults results = GetSimplexLoopbackResults(pritalia930simplexLoopback.Results, wavelength, true);
                results.LoopbackResultsA.InitialPowerReference = double.NaN;
                results.LoopbackResultsB.InitialPowerReference = double.NaN;

                AcquisitionResults lossAData = lossADataCollection.FindByWavelength(wavelength);

                if (lossAData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossAData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.LoopbackResultsA.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    results.LoopbackResultsA.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                double lossTc2TxToTc2RxTransmittance = double.NaN;
                // Unit B's transmittance is rebuilt from its stored loss: 0.5 gives 10^(-0.05) =
                // 0.891. NaN keeps it NaN, which blocks the reference write below.
                if (!double.IsNaN(results.LoopbackResultsB.LoopbackTc1LossTc1OnEui))
                {
                    lossTc2TxToTc2RxTransmittance = Math.Pow(10, (results.LoopbackResultsB.LoopbackTc1LossTc1OnEui / -10.0));
                }

                AcquisitionResults connectionLossAData = connectionLossADataCollection.FindByWavelength(wavelength);

                if (connectionLossAData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (connectionLossAData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.LoopbackResultsA.InitialPowerReference))
                    {
                        results.LoopbackResultsA.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    results.LoopbackResultsA.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackResultsA.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }
                

                // Requires unit A loss data and a known unit B transmittance.
                if (lossAData != null && !double.IsNaN(lossTc2TxToTc2RxTransmittance))
                {
                    ReferenceResults referenceResultsAB = GetReferenceResults(oltsMeasurement.Reference.ABResults, wavelength, true);
                    referenceResultsAB.Transmittance = lossTc1TxToTc1RxTransmittance * lossTc2TxToTc2RxTransmittance;
                    referenceResultsAB.TransmittanceAtSourceConnector = lossTc1TxToTc1RxTransmittance;

                    ReferenceResults referenceResultsBA = GetReferenceResults(oltsMeasurement.Reference.BAResults, wavelength, true);
                    referenceResultsBA.Transmittance = lossTc1TxToTc1RxTransmittance * lossTc2TxToTc2RxTransmittance;
                    referenceResultsBA.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }
            }

            foreach (SimplexLoopbackResults results in pritalia930simplexLoopback.Results)
            {
                ReferenceResults referenceResultsAB = GetReferenceResults(oltsMeasurement.Reference.ABResults, results.Wavelength, false);
                ReferenceResults referenceResultsBA = GetReferenceResults(oltsMeasurement.Reference.BAResults, results.Wavelength, false);

                if (referenceResultsAB != null && referenceResultsBA != null)
                {
                    double lengthA = results.LoopbackResultsA.LoopbackTc1Length;
                    double lengthB = results.LoopbackResultsB.LoopbackTc1Length;
                    // Unlike the non-930 case, a NaN loop length counts as 0 in the sum.
                    if(double.IsNaN(lengthA))
                    {
                        lengthA = 0.0;
                    }

                    if (double.IsNaN(lengthB))
                    {
                        lengthB = 0.0;
                    }
                    referenceResultsAB.Length = lengthA + lengthB;
                    referenceResultsBA.Length = lengthA + lengthB;
                }
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);
        }

        /// <summary>
        /// 930 two-cord reference. Cord lengths come from the loopbacks, and reference lengths come
        /// directly from the AB and BA reference length acquisitions. The transmittance of each
        /// direction comes from its reference loss acquisition.
        /// </summary>
        internal void Pritalia930SimplexTwoCordsAnalysis(Pritalia930SimplexSideBySideTwoCords simplexTwoCords)
        {
            ComputePritalia930SimplexTwoCordsPhasors(simplexTwoCords);

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.LoopbackTc1Length))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.LoopbackTc1Tc2Length))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackTc1Tc2LengthTc2 = results.LoopbackTc1Tc2Length - results.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.ReferenceLength.AB))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                refResults.Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.ReferenceLength.BA))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, acqData.Wavelength, true);
                refResults.Length = ComputeLength(acqData);
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(simplexTwoCords.LoopbackTc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(simplexTwoCords.LoopbackTc1Tc2Loss);
            AcquisitionResultsCollection loopbackTc2LossCollection = GetAnalysisData(simplexTwoCords.LoopbackTc2);
            AcquisitionResultsCollection refLossABDataCollection = GetAnalysisData(simplexTwoCords.ReferenceLoss.AB);
            AcquisitionResultsCollection refLossBADataCollection = GetAnalysisData(simplexTwoCords.ReferenceLoss.BA);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            loopbackTc2LossCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossABDataCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossBADataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with reference
            foreach (double wavelength in wavelengths)
            {
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;
                double lossTc2TxToTc2RxTransmittance = double.NaN;

                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    // Tc2's loopback transmittance is taken equal to Tc1's for the AB source
                    // connector.
                    lossTc2TxToTc2RxTransmittance = lossTc1TxToTc1RxTransmittance;
                    results.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(connectionLossData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    results.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }

                double lossTc2TxToTc2RxConnectionTransmittance = double.NaN;
                AcquisitionResults loopbackTc2LossData = loopbackTc2LossCollection.FindByWavelength(wavelength);

                if (loopbackTc2LossData != null)
                {
                    double loopbackTc2LossInitialPower;
                    double loopbackTc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(loopbackTc2LossData.DetectorPairResultsCollection, out loopbackTc2LossInitialPower, out loopbackTc2LossFinalPower);

                    lossTc2TxToTc2RxConnectionTransmittance = loopbackTc2LossFinalPower / loopbackTc2LossInitialPower;
                    results.LoopbackTc2LossTc2OnEui = -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance);
                }

                AcquisitionResults refLossABData = refLossABDataCollection.FindByWavelength(wavelength);

                if (refLossABData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossABData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossABT = outPower / inPower;
                    results.ReferenceGlobalLossAB = -10 * Math.Log10(refLossABT);
                    results.ReferencePowerAB = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, refLossABData.Wavelength, true);
                    refResults.Transmittance = refLossABT;
                    // The AB source-connector transmittance is the Tc1 loopback value, or NaN when
                    // there is no Tc1 loss data.
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }

                AcquisitionResults refLossBAData = refLossBADataCollection.FindByWavelength(wavelength);

                if (refLossBAData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossBAData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossBAT = outPower / inPower;
                    results.ReferenceGlobalLossBA = -10 * Math.Log10(refLossBAT);
                    results.ReferencePowerBA = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, refLossBAData.Wavelength, true);
                    refResults.Transmittance = refLossBAT;
                    // Without a Tc2 loopback, the BA source-connector transmittance is the BA
                    // reference transmittance divided by the Tc1Tc2 connection transmittance: 0.6
                    // / 0.8 = 0.75.
                    if (double.IsNaN(lossTc2TxToTc2RxConnectionTransmittance))
                    {
                        lossTc2TxToTc2RxConnectionTransmittance = refLossBAT / lossTc1TxToTc1RxConnectionTransmittance;
                    }
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxConnectionTransmittance;
                }
            }
        }

        /// <summary>
        /// 930 three-cord reference: as the two-cord case plus a Tc3 loop. Reference lengths have
        /// the Tc3 length removed, and the BA source-connector fallback divides by the
        /// transmittance through Tc3.
        /// </summary>
        internal void Pritalia930SimplexThreeCordsAnalysis(Pritalia930SimplexSideBySideThreeCords simplexThreeCords)
        {
            ComputePritalia930SimplexThreeCordsPhasors(simplexThreeCords);

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.LoopbackTc1Length))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.LoopbackTc1Tc2Length))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackTc1Tc2LengthTc2 = results.LoopbackTc1Tc2Length - results.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.LoopbackTc1Tc3Tc2Length))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc3Tc2Length = ComputeLength(acqData);
                // Tc3's length is the Tc1Tc3Tc2 loop minus the Tc1Tc2 loop.
                results.LoopbackTc1Tc3Tc2LengthTc3 = results.LoopbackTc1Tc3Tc2Length - results.LoopbackTc1Tc2Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.ReferenceLength.AB))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                // Tc3 length: the measured difference, else the user value, else 0.
                double tc3Length = 0.0;
                if (!double.IsNaN(results.LoopbackTc1Tc3Tc2LengthTc3))
                {
                    tc3Length = results.LoopbackTc1Tc3Tc2LengthTc3;
                }
                else if (!double.IsNaN(simplexThreeCords.UserTc3Length))
                {
                    tc3Length = simplexThreeCords.UserTc3Length;
                }
                refResults.Length = ComputeLength(acqData) - tc3Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.ReferenceLength.BA))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, acqData.Wavelength, true);
                double tc3Length = 0.0;
                if (!double.IsNaN(results.LoopbackTc1Tc3Tc2LengthTc3))
                {
                    tc3Length = results.LoopbackTc1Tc3Tc2LengthTc3;
                }
                else if (!double.IsNaN(simplexThreeCords.UserTc3Length))
                {
                    tc3Length = simplexThreeCords.UserTc3Length;
                }
                refResults.Length = ComputeLength(acqData) - tc3Length;
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(simplexThreeCords.LoopbackTc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(simplexThreeCords.LoopbackTc1Tc2Loss);
            AcquisitionResultsCollection tc3LossDataCollection = GetAnalysisData(simplexThreeCords.LoopbackTc1Tc3Tc2Loss);
            AcquisitionResultsCollection loopbackTc2LossCollection = GetAnalysisData(simplexThreeCords.LoopbackTc2);
            AcquisitionResultsCollection refLossABDataCollection = GetAnalysisData(simplexThreeCords.ReferenceLoss.AB);
            AcquisitionResultsCollection refLossBADataCollection = GetAnalysisData(simplexThreeCords.ReferenceLoss.BA);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            loopbackTc2LossCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossABDataCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossBADataCollection.FillArrayWithWavelengths(ref wavelengths);
            
            foreach (double wavelength in wavelengths)
            {
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;
                double lossTc2TxToTc2RxTransmittance = double.NaN;

                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    lossTc2TxToTc2RxTransmittance = lossTc1TxToTc1RxTransmittance;
                    results.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(connectionLossData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    results.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }
                double lossTc1TxToTc1RxTc2TransmittanceThroughTc3 = 1.0;
                AcquisitionResults tc3LossData = tc3LossDataCollection.FindByWavelength(wavelength);

                if (tc3LossData != null)
                {
                    double loopbackTc1Tc3Tc2LossInitialPower;
                    double loopbackTc1Tc3Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(tc3LossData.DetectorPairResultsCollection, out loopbackTc1Tc3Tc2LossInitialPower, out loopbackTc1Tc3Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc3Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxTc2TransmittanceThroughTc3 = loopbackTc1Tc3Tc2LossFinalPower / loopbackTc1Tc3Tc2LossInitialPower;
                    // Connection loss through Tc3, relative to the Tc1Tc2 loop.
                    results.LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxTc2TransmittanceThroughTc3 / lossTc1TxToTc1RxConnectionTransmittance);
                    results.LoopbackTc1Tc3Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxTc2TransmittanceThroughTc3);
                }

                double lossTc2TxToTc2RxConnectionTransmittance = double.NaN;
                AcquisitionResults loopbackTc2LossData = loopbackTc2LossCollection.FindByWavelength(wavelength);

                if (loopbackTc2LossData != null)
                {
                    double loopbackTc2LossInitialPower;
                    double loopbackTc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(loopbackTc2LossData.DetectorPairResultsCollection, out loopbackTc2LossInitialPower, out loopbackTc2LossFinalPower);

                    lossTc2TxToTc2RxConnectionTransmittance = loopbackTc2LossFinalPower / loopbackTc2LossInitialPower;
                    results.LoopbackTc2LossTc2OnEui = -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance);
                }

                AcquisitionResults refLossABData = refLossABDataCollection.FindByWavelength(wavelength);

                if (refLossABData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossABData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossABT = outPower / inPower;
                    results.ReferenceGlobalLossAB = -10 * Math.Log10(refLossABT);
                    results.ReferencePowerAB = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, refLossABData.Wavelength, true);
                    refResults.Transmittance = refLossABT;
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }

                AcquisitionResults refLossBAData = refLossBADataCollection.FindByWavelength(wavelength);

                if (refLossBAData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossBAData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossBAT = outPower / inPower;
                    results.ReferenceGlobalLossBA = -10 * Math.Log10(refLossBAT);
                    results.ReferencePowerBA = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, refLossBAData.Wavelength, true);
                    refResults.Transmittance = refLossBAT;
                    if (double.IsNaN(lossTc2TxToTc2RxConnectionTransmittance))
                    {
                        lossTc2TxToTc2RxConnectionTransmittance = refLossBAT / lossTc1TxToTc1RxTc2TransmittanceThroughTc3;
                    }
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxConnectionTransmittance;
                }
            }
        }

        /// <summary>
        /// One-cord simplex reference. Lengths and loops are handled as in the two-cord case, but
        /// the reference transmittance and power are scaled by the Tc1 loop over the Tc1Tc2 loop;
        /// for example 0.5 × 0.9 / 0.8 = 0.5625.
        /// </summary>
        internal void SimplexOneCordAnalysis(SimplexSideBySideOneCord simplexOneCord)
        {
            ComputeSimplexOneCordPhasors(simplexOneCord);

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexOneCord.LoopbackTc1Length))
            {
                SimplexSideBySideOneCordResults results = GetSimplexOneCordResults(simplexOneCord.Results, acqData.Wavelength, true);
                results.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexOneCord.LoopbackTc1Tc2Length))
            {
                SimplexSideBySideOneCordResults results = GetSimplexOneCordResults(simplexOneCord.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackTc1Tc2LengthTc2 = results.LoopbackTc1Tc2Length - results.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexOneCord.ReferenceLength.AB))
            {
                SimplexSideBySideOneCordResults results = GetSimplexOneCordResults(simplexOneCord.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                refResults.Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexOneCord.ReferenceLength.BA))
            {
                SimplexSideBySideOneCordResults results = GetSimplexOneCordResults(simplexOneCord.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, acqData.Wavelength, true);
                refResults.Length = ComputeLength(acqData);
            }
            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(simplexOneCord.LoopbackTc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(simplexOneCord.LoopbackTc1Tc2Loss);
            AcquisitionResultsCollection loopbackTc2LossCollection = GetAnalysisData(simplexOneCord.LoopbackTc2);
            AcquisitionResultsCollection refLossABDataCollection = GetAnalysisData(simplexOneCord.ReferenceLoss.AB);
            AcquisitionResultsCollection refLossBADataCollection = GetAnalysisData(simplexOneCord.ReferenceLoss.BA);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            loopbackTc2LossCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossABDataCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossBADataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with reference
            foreach (double wavelength in wavelengths)
            {
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;
                double lossTc2TxToTc2RxTransmittance = double.NaN;

                SimplexSideBySideOneCordResults results = GetSimplexOneCordResults(simplexOneCord.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    lossTc2TxToTc2RxTransmittance = lossTc1TxToTc1RxTransmittance;
                    results.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(connectionLossData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    results.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }

                double lossTc2TxToTc2RxConnectionTransmittance = double.NaN;
                AcquisitionResults loopbackTc2LossData = loopbackTc2LossCollection.FindByWavelength(wavelength);

                if (loopbackTc2LossData != null)
                {
                    double loopbackTc2LossInitialPower;
                    double loopbackTc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(loopbackTc2LossData.DetectorPairResultsCollection, out loopbackTc2LossInitialPower, out loopbackTc2LossFinalPower);

                    // The Tc2 loop power level is stored next to its loss.
                    results.LoopbackTc2ReferencePower = 10.0 * Math.Log10(1000.0 * loopbackTc2LossFinalPower);

                    lossTc2TxToTc2RxConnectionTransmittance = loopbackTc2LossFinalPower / loopbackTc2LossInitialPower;
                    results.LoopbackTc2LossTc2OnEui = -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance);
                }

                AcquisitionResults refLossABData = refLossABDataCollection.FindByWavelength(wavelength);

                if (refLossABData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossABData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossABT = outPower / inPower;
                    results.ReferenceGlobalLossAB = -10 * Math.Log10(refLossABT);
                    results.ReferencePowerAB = 10.0 * Math.Log10(1000.0 * outPower * lossTc1TxToTc1RxTransmittance / lossTc1TxToTc1RxConnectionTransmittance);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, refLossABData.Wavelength, true);
                    refResults.Transmittance = refLossABT * lossTc1TxToTc1RxTransmittance / lossTc1TxToTc1RxConnectionTransmittance;
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }

                AcquisitionResults refLossBAData = refLossBADataCollection.FindByWavelength(wavelength);

                if (refLossBAData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossBAData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossBAT = outPower / inPower;
                    results.ReferenceGlobalLossBA = -10 * Math.Log10(refLossBAT);
                    results.ReferencePowerBA = 10.0 * Math.Log10(1000.0 * outPower * lossTc1TxToTc1RxTransmittance / lossTc1TxToTc1RxConnectionTransmittance);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, refLossBAData.Wavelength, true);
                    refResults.Transmittance = refLossBAT * lossTc1TxToTc1RxTransmittance / lossTc1TxToTc1RxConnectionTransmittance;
                    if (double.IsNaN(lossTc2TxToTc2RxConnectionTransmittance))
                    {
                        lossTc2TxToTc2RxConnectionTransmittance = refLossBAT / lossTc1TxToTc1RxConnectionTransmittance;
                    }
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxConnectionTransmittance;
                }
            }
        }

        /// <summary>
        /// Two-cord simplex reference: the same steps as the 930 two-cord analysis, plus the Tc2
        /// loop power level.
        /// </summary>
        internal void SimplexTwoCordsAnalysis(SimplexSideBySideTwoCords simplexTwoCords)
        {
            ComputeSimplexTwoCordsPhasors(simplexTwoCords);

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.LoopbackTc1Length))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.LoopbackTc1Tc2Length))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackTc1Tc2LengthTc2 = results.LoopbackTc1Tc2Length - results.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.ReferenceLength.AB))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                refResults.Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexTwoCords.ReferenceLength.BA))
            {
                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, acqData.Wavelength, true);
                refResults.Length = ComputeLength(acqData);
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(simplexTwoCords.LoopbackTc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(simplexTwoCords.LoopbackTc1Tc2Loss);
            AcquisitionResultsCollection loopbackTc2LossCollection = GetAnalysisData(simplexTwoCords.LoopbackTc2);
            AcquisitionResultsCollection refLossABDataCollection = GetAnalysisData(simplexTwoCords.ReferenceLoss.AB);
            AcquisitionResultsCollection refLossBADataCollection = GetAnalysisData(simplexTwoCords.ReferenceLoss.BA);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            loopbackTc2LossCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossABDataCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossBADataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with reference
            foreach (double wavelength in wavelengths)
            {
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;
                double lossTc2TxToTc2RxTransmittance = double.NaN;

                SimplexSideBySideTwoCordsResults results = GetSimplexTwoCordsResults(simplexTwoCords.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    lossTc2TxToTc2RxTransmittance = lossTc1TxToTc1RxTransmittance;
                    results.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(connectionLossData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    results.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }

                double lossTc2TxToTc2RxConnectionTransmittance = double.NaN;
                AcquisitionResults loopbackTc2LossData = loopbackTc2LossCollection.FindByWavelength(wavelength);

                if (loopbackTc2LossData != null)
                {
                    double loopbackTc2LossInitialPower;
                    double loopbackTc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(loopbackTc2LossData.DetectorPairResultsCollection, out loopbackTc2LossInitialPower, out loopbackTc2LossFinalPower);

                    results.LoopbackTc2ReferencePower = 10.0 * Math.Log10(1000.0 * loopbackTc2LossFinalPower);

                    lossTc2TxToTc2RxConnectionTransmittance = loopbackTc2LossFinalPower / loopbackTc2LossInitialPower;
                    results.LoopbackTc2LossTc2OnEui = -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance);
                }

                AcquisitionResults refLossABData = refLossABDataCollection.FindByWavelength(wavelength);

                if (refLossABData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossABData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossABT = outPower / inPower;
                    results.ReferenceGlobalLossAB = -10 * Math.Log10(refLossABT);
                    results.ReferencePowerAB = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, refLossABData.Wavelength, true);
                    refResults.Transmittance = refLossABT;
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }

                AcquisitionResults refLossBAData = refLossBADataCollection.FindByWavelength(wavelength);

                if (refLossBAData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossBAData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossBAT = outPower / inPower;
                    results.ReferenceGlobalLossBA = -10 * Math.Log10(refLossBAT);
                    results.ReferencePowerBA = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, refLossBAData.Wavelength, true);
                    refResults.Transmittance = refLossBAT;
                    if (double.IsNaN(lossTc2TxToTc2RxConnectionTransmittance))
                    {
                        lossTc2TxToTc2RxConnectionTransmittance = refLossBAT / lossTc1TxToTc1RxConnectionTransmittance;
                    }
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxConnectionTransmittance;
                }
            }
        }

        /// <summary>
        /// Three-cord simplex reference: the same steps as the 930 three-cord analysis, plus the
        /// Tc2 loop power level.
        /// </summary>
        internal void SimplexThreeCordsAnalysis(SimplexSideBySideThreeCords simplexThreeCords)
        {
            ComputeSimplexThreeCordsPhasors(simplexThreeCords);

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.LoopbackTc1Length))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.LoopbackTc1Tc2Length))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc2Length = ComputeLength(acqData);
                results.LoopbackTc1Tc2LengthTc2 = results.LoopbackTc1Tc2Length - results.LoopbackTc1Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.LoopbackTc1Tc3Tc2Length))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                results.LoopbackTc1Tc3Tc2Length = ComputeLength(acqData);
                // Tc3's length is the Tc1Tc3Tc2 loop minus the Tc1Tc2 loop.
                results.LoopbackTc1Tc3Tc2LengthTc3 = results.LoopbackTc1Tc3Tc2Length - results.LoopbackTc1Tc2Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.ReferenceLength.AB))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                double tc3Length = 0.0;
                if (!double.IsNaN(results.LoopbackTc1Tc3Tc2LengthTc3))
                {
                    tc3Length = results.LoopbackTc1Tc3Tc2LengthTc3;
                }
                else if (!double.IsNaN(simplexThreeCords.UserTc3Length))
                {
                    tc3Length = simplexThreeCords.UserTc3Length;
                }
                refResults.Length = ComputeLength(acqData) - tc3Length;
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(simplexThreeCords.ReferenceLength.BA))
            {
                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, acqData.Wavelength, true);
                double tc3Length = 0.0;
                if (!double.IsNaN(results.LoopbackTc1Tc3Tc2LengthTc3))
                {
                    tc3Length = results.LoopbackTc1Tc3Tc2LengthTc3;
                }
                else if (!double.IsNaN(simplexThreeCords.UserTc3Length))
                {
                    tc3Length = simplexThreeCords.UserTc3Length;
                }
                refResults.Length = ComputeLength(acqData) - tc3Length;
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(simplexThreeCords.LoopbackTc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(simplexThreeCords.LoopbackTc1Tc2Loss);
            AcquisitionResultsCollection tc3LossDataCollection = GetAnalysisData(simplexThreeCords.LoopbackTc1Tc3Tc2Loss);
            AcquisitionResultsCollection loopbackTc2LossCollection = GetAnalysisData(simplexThreeCords.LoopbackTc2);
            AcquisitionResultsCollection refLossABDataCollection = GetAnalysisData(simplexThreeCords.ReferenceLoss.AB);
            AcquisitionResultsCollection refLossBADataCollection = GetAnalysisData(simplexThreeCords.ReferenceLoss.BA);
            
            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            loopbackTc2LossCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossABDataCollection.FillArrayWithWavelengths(ref wavelengths);
            refLossBADataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with reference
            foreach (double wavelength in wavelengths)
            {
                double lossTc1TxToTc1RxTransmittance = 1.0;
                double lossTc1TxToTc1RxConnectionTransmittance = 1.0;
                double lossTc2TxToTc2RxTransmittance = double.NaN;

                SimplexSideBySideThreeCordsResults results = GetSimplexThreeCordsResults(simplexThreeCords.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double loopbackTc1LossInitialPower;
                    double loopbackTc1LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out loopbackTc1LossInitialPower, out loopbackTc1LossFinalPower);

                    results.InitialPowerReference =
                        10.0 * Math.Log10(1000.0 * loopbackTc1LossFinalPower);

                    lossTc1TxToTc1RxTransmittance = loopbackTc1LossFinalPower / loopbackTc1LossInitialPower;
                    lossTc2TxToTc2RxTransmittance = lossTc1TxToTc1RxTransmittance;
                    results.LoopbackTc1LossTc1OnEui = -10.0 * Math.Log10(lossTc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double loopbackTc1Tc2LossInitialPower;
                    double loopbackTc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(connectionLossData.DetectorPairResultsCollection, out loopbackTc1Tc2LossInitialPower, out loopbackTc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxConnectionTransmittance = loopbackTc1Tc2LossFinalPower / loopbackTc1Tc2LossInitialPower;
                    results.LoopbackTc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance / lossTc1TxToTc1RxTransmittance);
                    results.LoopbackTc1Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxConnectionTransmittance);
                }
                double lossTc1TxToTc1RxTc2TransmittanceThroughTc3 = 1.0;
                AcquisitionResults tc3LossData = tc3LossDataCollection.FindByWavelength(wavelength);

                if (tc3LossData != null)
                {
                    double loopbackTc1Tc3Tc2LossInitialPower;
                    double loopbackTc1Tc3Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(tc3LossData.DetectorPairResultsCollection, out loopbackTc1Tc3Tc2LossInitialPower, out loopbackTc1Tc3Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * loopbackTc1Tc3Tc2LossFinalPower);
                    }

                    lossTc1TxToTc1RxTc2TransmittanceThroughTc3 = loopbackTc1Tc3Tc2LossFinalPower / loopbackTc1Tc3Tc2LossInitialPower;
                    results.LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 =
                        -10.0 * Math.Log10(lossTc1TxToTc1RxTc2TransmittanceThroughTc3 / lossTc1TxToTc1RxConnectionTransmittance);
                    results.LoopbackTc1Tc3Tc2Loss = -10.0 * Math.Log10(lossTc1TxToTc1RxTc2TransmittanceThroughTc3);
                }

                double lossTc2TxToTc2RxConnectionTransmittance = double.NaN;
                AcquisitionResults loopbackTc2LossData = loopbackTc2LossCollection.FindByWavelength(wavelength);

                if (loopbackTc2LossData != null)
                {
                    double loopbackTc2LossInitialPower;
                    double loopbackTc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(loopbackTc2LossData.DetectorPairResultsCollection, out loopbackTc2LossInitialPower, out loopbackTc2LossFinalPower);

                    results.LoopbackTc2ReferencePower = 10.0 * Math.Log10(1000.0 * loopbackTc2LossFinalPower);

                    lossTc2TxToTc2RxConnectionTransmittance = loopbackTc2LossFinalPower / loopbackTc2LossInitialPower;
                    results.LoopbackTc2LossTc2OnEui = -10.0 * Math.Log10(lossTc2TxToTc2RxConnectionTransmittance);
                }

                AcquisitionResults refLossABData = refLossABDataCollection.FindByWavelength(wavelength);

                if (refLossABData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossABData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossABT = outPower / inPower;
                    results.ReferenceGlobalLossAB = -10 * Math.Log10(refLossABT);
                    results.ReferencePowerAB = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, refLossABData.Wavelength, true);
                    refResults.Transmittance = refLossABT;
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxTransmittance;
                }

                AcquisitionResults refLossBAData = refLossBADataCollection.FindByWavelength(wavelength);

                if (refLossBAData != null)
                {
                    double inPower;
                    double outPower;

                    phasorAnalysis.ComputeMeanMagnitudes(refLossBAData.DetectorPairResultsCollection, out inPower, out outPower);

                    double refLossBAT = outPower / inPower;
                    results.ReferenceGlobalLossBA = -10 * Math.Log10(refLossBAT);
                    results.ReferencePowerBA = 10.0 * Math.Log10(1000.0 * outPower);

                    ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.BAResults, refLossBAData.Wavelength, true);
                    refResults.Transmittance = refLossBAT;
                    if (double.IsNaN(lossTc2TxToTc2RxConnectionTransmittance))
                    {
                        lossTc2TxToTc2RxConnectionTransmittance = refLossBAT / lossTc1TxToTc1RxTc2TransmittanceThroughTc3;
                    }
                    refResults.TransmittanceAtSourceConnector = lossTc2TxToTc2RxConnectionTransmittance;
                }
            }
        }

        /// <summary>
        /// Unidir one-cord reference, AB only. The reference length is Tc1's length plus Tc2's, and
        /// the reference transmittance is the Tc1 loop transmittance, which is 1 when there is no
        /// Tc1 loss data.
        /// </summary>
        internal void UnidirOneCordAnalysis(UnidirSideBySideOneCord unidirOneCord)
        {
            ComputeUnidirOneCordPhasors(unidirOneCord);

            AcquisitionResultsCollection tc1LengthCollection = GetAnalysisData(unidirOneCord.Tc1Length);

            foreach (AcquisitionResults acqData in tc1LengthCollection)
            {
                UnidirSideBySideOneCordResults results = GetUnidirOneCordResults(unidirOneCord.Results, acqData.Wavelength, true);
                results.Tc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(unidirOneCord.Tc1Tc2Length))
            {
                UnidirSideBySideOneCordResults results = GetUnidirOneCordResults(unidirOneCord.Results, acqData.Wavelength, true);
                results.Tc1Tc2Length = ComputeLength(acqData);
                results.Tc1Tc2LengthTc2 = results.Tc1Tc2Length - results.Tc1Length;
            }

            // The Tc1 length collection is reused here, after the Tc1Tc2 block has set Tc2's
            // length.
            foreach (AcquisitionResults acqData in tc1LengthCollection)
            {
                UnidirSideBySideOneCordResults results = GetUnidirOneCordResults(unidirOneCord.Results, acqData.Wavelength, true);
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                double tc2Length = 0.0;
                if (!double.IsNaN(results.Tc1Tc2LengthTc2))
                {
                    tc2Length = results.Tc1Tc2LengthTc2;
                }
                else if (!double.IsNaN(unidirOneCord.UserTc2Length))
                {
                    tc2Length = unidirOneCord.UserTc2Length;
                }
                // Tc2 length is the measured difference, else the user value, else 0; for example
                // 2.0 + 3.0 = 5.0.
                refResults.Length = results.Tc1Length + tc2Length;
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(unidirOneCord.Tc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection =
                GetAnalysisData(unidirOneCord.Tc1Tc2Loss);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with reference
            foreach (double wavelength in wavelengths)
            {
                double tc1TxToTc1RxTransmittance = 1.0;
                double tc1TxToTc1RxConnectionTransmittance = 1.0;

                UnidirSideBySideOneCordResults results = GetUnidirOneCordResults(unidirOneCord.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double initialPowerReference;
                    double refLossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out initialPowerReference, out refLossFinalPower);

                    results.InitialPowerReference = 10.0 * Math.Log10(1000.0 * refLossFinalPower);
                    // The reference power equals the initial power reference here, since both come
                    // from the Tc1 loop.
                    results.ReferencePower = 10.0 * Math.Log10(1000.0 * refLossFinalPower);

                    tc1TxToTc1RxTransmittance = refLossFinalPower / initialPowerReference;
                    results.Tc1LossTc1OnEui = -10.0 * Math.Log10(tc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double tc1Tc2LossInitialPower;
                    double tc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (connectionLossData.DetectorPairResultsCollection, out tc1Tc2LossInitialPower, out tc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * tc1Tc2LossFinalPower);
                    }

                    tc1TxToTc1RxConnectionTransmittance = tc1Tc2LossFinalPower / tc1Tc2LossInitialPower;
                    results.Tc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(tc1TxToTc1RxConnectionTransmittance / tc1TxToTc1RxTransmittance);
                    results.Tc1Tc2Loss = -10.0 * Math.Log10(tc1TxToTc1RxConnectionTransmittance);
                }

                // Written for every wavelength of the loss collections, even one without Tc1 loss
                // data, which then gets a transmittance of 1.
                ReferenceResults referenceResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, wavelength, true);
                referenceResults.Transmittance = tc1TxToTc1RxTransmittance;
            }
        }

        /// <summary>
        /// Unidir two-cord reference, AB only. The reference length is the Tc1Tc2 loop length, and
        /// the reference transmittance is the Tc1Tc2 connection transmittance.
        /// </summary>
        internal void UnidirTwoCordsAnalysis(UnidirSideBySideTwoCords unidirTwoCords)
        {
            ComputeUnidirTwoCordsPhasors(unidirTwoCords);

            foreach (AcquisitionResults acqData in GetAnalysisData(unidirTwoCords.Tc1Length))
            {
                UnidirSideBySideTwoCordsResults results = GetUnidirTwoCordsResults(unidirTwoCords.Results, acqData.Wavelength, true);
                results.Tc1Length = ComputeLength(acqData);
            }

            foreach (AcquisitionResults acqData in GetAnalysisData(unidirTwoCords.Tc1Tc2Length))
            {
                UnidirSideBySideTwoCordsResults results = GetUnidirTwoCordsResults(unidirTwoCords.Results, acqData.Wavelength, true);
                results.Tc1Tc2Length = ComputeLength(acqData);
                results.Tc1Tc2LengthTc2 = results.Tc1Tc2Length - results.Tc1Length;
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                refResults.Length = results.Tc1Tc2Length;
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(unidirTwoCords.Tc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(unidirTwoCords.Tc1Tc2Loss);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);

            // Simplex - EUI offset - reds user with reference
            foreach (double wavelength in wavelengths)
            {
                double tc1TxToTc1RxTransmittance = 1.0;
                double tc1TxToTc1RxConnectionTransmittance = 1.0;

                UnidirSideBySideTwoCordsResults results = GetUnidirTwoCordsResults(unidirTwoCords.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double initialPowerReference;
                    double refLossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out initialPowerReference, out refLossFinalPower);

                    results.InitialPowerReference = 10.0 * Math.Log10(1000.0 * refLossFinalPower);

                    tc1TxToTc1RxTransmittance = refLossFinalPower / initialPowerReference;
                    results.Tc1LossTc1OnEui = -10.0 * Math.Log10(tc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double tc1Tc2LossInitialPower;
                    double tc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes(connectionLossData.DetectorPairResultsCollection, out tc1Tc2LossInitialPower, out tc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * tc1Tc2LossFinalPower);
                    }

                    // The reference power comes from the Tc1Tc2 loop, not from the Tc1 loop.
                    results.ReferencePower = 10.0 * Math.Log10(1000.0 * tc1Tc2LossFinalPower);

                    tc1TxToTc1RxConnectionTransmittance = tc1Tc2LossFinalPower / tc1Tc2LossInitialPower;
                    results.Tc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(tc1TxToTc1RxConnectionTransmittance / tc1TxToTc1RxTransmittance);
                    results.Tc1Tc2Loss = -10.0 * Math.Log10(tc1TxToTc1RxConnectionTransmittance);
                }

                ReferenceResults referenceResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, wavelength, true);
                referenceResults.Transmittance = tc1TxToTc1RxConnectionTransmittance;
            }
        }

        /// <summary>
        /// Unidir three-cord reference, AB only. The reference length is the Tc1Tc3Tc2 length minus
        /// Tc3's, and the reference transmittance is the transmittance through Tc3, which is 1
        /// without that acquisition.
        /// </summary>
        internal void UnidirThreeCordsAnalysis(UnidirSideBySideThreeCords unidirThreeCords)
        {
            ComputeUnidirThreeCordsPhasors(unidirThreeCords);

            // Compute Tc1
            foreach (AcquisitionResults acqData in GetAnalysisData(unidirThreeCords.Tc1Length))
            {
                UnidirSideBySideThreeCordsResults results = GetUnidirThreeCordsResults(unidirThreeCords.Results, acqData.Wavelength, true);
                results.Tc1Length = ComputeLength(acqData);
            }

            // Compute Tc1Tc2
            foreach (AcquisitionResults acqData in GetAnalysisData(unidirThreeCords.Tc1Tc2Length))
            {
                UnidirSideBySideThreeCordsResults results = GetUnidirThreeCordsResults(unidirThreeCords.Results, acqData.Wavelength, true);
                results.Tc1Tc2Length = ComputeLength(acqData);
                results.Tc1Tc2LengthTc2 = results.Tc1Tc2Length - results.Tc1Length;
            }

            // Compute Tc1Tc3Tc2
            foreach (AcquisitionResults acqData in GetAnalysisData(unidirThreeCords.Tc1Tc3Tc2Length))
            {
                UnidirSideBySideThreeCordsResults results = GetUnidirThreeCordsResults(unidirThreeCords.Results, acqData.Wavelength, true);
                results.Tc1Tc3Tc2Length = ComputeLength(acqData);
                results.Tc1Tc3Tc2LengthTc3 = results.Tc1Tc3Tc2Length - results.Tc1Tc2Length;
                double tc3Length = 0.0;
                
                if (!double.IsNaN(results.Tc1Tc3Tc2LengthTc3))
                {
                    tc3Length = results.Tc1Tc3Tc2LengthTc3;
                }
                else if (!double.IsNaN(unidirThreeCords.UserTc3Length))
                {
                    tc3Length = unidirThreeCords.UserTc3Length;
                }
                
                ReferenceResults refResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, acqData.Wavelength, true);
                refResults.Length = results.Tc1Tc3Tc2Length - tc3Length;
            }

            oltsMeasurement.Reference.Length = GetRefBidirLength(oltsMeasurement.Reference);

            // Compute power reference using loss data
            AcquisitionResultsCollection lossDataCollection = GetAnalysisData(unidirThreeCords.Tc1Loss);
            AcquisitionResultsCollection connectionLossDataCollection = GetAnalysisData(unidirThreeCords.Tc1Tc2Loss);
            AcquisitionResultsCollection tc3LossDataCollection = GetAnalysisData(unidirThreeCords.Tc1Tc3Tc2Loss);

            double[] wavelengths = new double[0];
            lossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            connectionLossDataCollection.FillArrayWithWavelengths(ref wavelengths);
            tc3LossDataCollection.FillArrayWithWavelengths(ref wavelengths);

            foreach (double wavelength in wavelengths)
            {
                double tc1TxToTc1RxTransmittance = 1.0;
                double tc1TxToTc1RxConnectionTransmittance = 1.0;
                double tc1TxTc2TxToTc2RxTc1RxTransmittance = 1.0;

                UnidirSideBySideThreeCordsResults results = GetUnidirThreeCordsResults(unidirThreeCords.Results, wavelength, true);
                results.InitialPowerReference = double.NaN;

                AcquisitionResults lossData = lossDataCollection.FindByWavelength(wavelength);

                if (lossData != null)
                {
                    double initialPowerReference;
                    double refLossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (lossData.DetectorPairResultsCollection, out initialPowerReference, out refLossFinalPower);

                    results.InitialPowerReference = 10.0 * Math.Log10(1000.0 * refLossFinalPower);

                    tc1TxToTc1RxTransmittance = refLossFinalPower / initialPowerReference;
                    results.Tc1LossTc1OnEui = -10.0 * Math.Log10(tc1TxToTc1RxTransmittance);
                }

                AcquisitionResults connectionLossData = connectionLossDataCollection.FindByWavelength(wavelength);

                if (connectionLossData != null)
                {
                    double tc1Tc2LossInitialPower;
                    double tc1Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (connectionLossData.DetectorPairResultsCollection, out tc1Tc2LossInitialPower, out tc1Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * tc1Tc2LossFinalPower);
                    }

                    tc1TxToTc1RxConnectionTransmittance = tc1Tc2LossFinalPower / tc1Tc2LossInitialPower;
                    results.Tc1Tc2ConnectionLossTc1Tc2 =
                        -10.0 * Math.Log10(tc1TxToTc1RxConnectionTransmittance / tc1TxToTc1RxTransmittance);
                    results.Tc1Tc2Loss = -10.0 * Math.Log10(tc1TxToTc1RxConnectionTransmittance);
                }

                AcquisitionResults tc3LossData = tc3LossDataCollection.FindByWavelength(wavelength);

                if (tc3LossData != null)
                {
                    double tc1Tc3Tc2LossInitialPower;
                    double tc1Tc3Tc2LossFinalPower;

                    phasorAnalysis.ComputeMeanMagnitudes
                        (tc3LossData.DetectorPairResultsCollection, out tc1Tc3Tc2LossInitialPower, out tc1Tc3Tc2LossFinalPower);

                    if (double.IsNaN(results.InitialPowerReference))
                    {
                        results.InitialPowerReference =
                            10.0 * Math.Log10(1000.0 * tc1Tc3Tc2LossFinalPower);
                    }

                    // The reference power comes from the loop through Tc3.
                    results.ReferencePower = 10.0 * Math.Log10(1000.0 * tc1Tc3Tc2LossFinalPower);
                    tc1TxTc2TxToTc2RxTc1RxTransmittance = tc1Tc3Tc2LossFinalPower / tc1Tc3Tc2LossInitialPower;
                    results.Tc1Tc3Tc2ConnectionLossTc1Tc3Tc2 =
                        -10.0 * Math.Log10(tc1TxTc2TxToTc2RxTc1RxTransmittance / tc1TxToTc1RxConnectionTransmittance);
                    results.Tc1Tc3Tc2Loss = -10.0 * Math.Log10(tc1TxTc2TxToTc2RxTc1RxTransmittance);
                }

                ReferenceResults referenceResults = GetReferenceResults(oltsMeasurement.Reference.ABResults, wavelength, true);
                referenceResults.Transmittance = tc1TxTc2TxToTc2RxTc1RxTransmittance;
            }
        }

        /// <summary>
        /// Computes every loopback phasor of both units with the raw-to-corrected copy, so no
        /// frequency correction applies.
        /// </summary>
        internal void ComputeSimplexLoopbackPhasors(SimplexLoopback simplexLoopback)
        {
            //Strictly speaking the computation must be applied with a ref to the other fiber
            //On A since no ref
            ComputeAllPhasors(simplexLoopback.UnitA.Tc1Length, true);

            //On TC1 Tx to B
            ComputeAllPhasors(simplexLoopback.UnitA.Tc1Loss, true);

            //On TC1 to TC2
            ComputeAllPhasors(simplexLoopback.UnitA.Tc1Tc2Length, true);

            // On B Tx to TC2
            ComputeAllPhasors(simplexLoopback.UnitA.Tc1Tc2Loss, true);

            //On B
            ComputeAllPhasors(simplexLoopback.UnitB.Tc1Length, true);

            //On TC1 Rx to A
            ComputeAllPhasors(simplexLoopback.UnitB.Tc1Loss, true);

            //On TC1 to TC2
            ComputeAllPhasors(simplexLoopback.UnitB.Tc1Tc2Length, true);

            // On A Rx to TC2
            ComputeAllPhasors(simplexLoopback.UnitB.Tc1Tc2Loss, true);
        }

        /// <summary>
        /// 930 overload: only unit A's four acquisitions.
        /// </summary>
        internal void ComputeSimplexLoopbackPhasors(Pritalia930SimplexLoopback pritalia930simplexLoopback)
        {
            //Strictly speaking the computation must be applied with a ref to the other fiber
            //On A since no ref
            ComputeAllPhasors(pritalia930simplexLoopback.UnitA.Tc1Length, true);

            //On TC1 Tx to B
            ComputeAllPhasors(pritalia930simplexLoopback.UnitA.Tc1Loss, true);

            //On TC1 to TC2
            ComputeAllPhasors(pritalia930simplexLoopback.UnitA.Tc1Tc2Length, true);

            // On B Tx to TC2
            ComputeAllPhasors(pritalia930simplexLoopback.UnitA.Tc1Tc2Loss, true);
        }

        /// <summary>
        /// Loopbacks use the raw-to-corrected copy. The reference length and loss pairs are
        /// computed without it and then corrected AB against BA, each correction only after both of
        /// its collections exist.
        /// </summary>
        internal void ComputeSimplexOneCordPhasors(SimplexSideBySideOneCord simplexOneCord)
        {
            // Loopback.
            ComputeAllPhasors(simplexOneCord.LoopbackTc1Length, true);
            ComputeAllPhasors(simplexOneCord.LoopbackTc1Tc2Length, true);
            // Reference length.
            ComputeAllPhasors(simplexOneCord.ReferenceLength.AB);
            ComputeAllPhasors(simplexOneCord.ReferenceLength.BA);
            ApplyFrequencyShiftCorrection(simplexOneCord.ReferenceLength.AB, simplexOneCord.ReferenceLength.BA);
            // Loopback.
            ComputeAllPhasors(simplexOneCord.LoopbackTc1Loss, true);
            ComputeAllPhasors(simplexOneCord.LoopbackTc1Tc2Loss, true);
            // Reference loss.
            ComputeAllPhasors(simplexOneCord.ReferenceLoss.AB);
            ComputeAllPhasors(simplexOneCord.ReferenceLoss.BA);
            ApplyFrequencyShiftCorrection(simplexOneCord.ReferenceLoss.AB, simplexOneCord.ReferenceLoss.BA);
            // Loopback.
            ComputeAllPhasors(simplexOneCord.LoopbackTc2, true);
        }

        /// <summary>
        /// Same order as the one-cord method, on the two-cord acquisitions.
        /// </summary>
        internal void ComputeSimplexTwoCordsPhasors(SimplexSideBySideTwoCords simplexTwoCords)
        {
            // Loopback.
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Length, true);
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Tc2Length, true);
            // Reference.
            ComputeAllPhasors(simplexTwoCords.ReferenceLength.AB);
            ComputeAllPhasors(simplexTwoCords.ReferenceLength.BA);
            ApplyFrequencyShiftCorrection(simplexTwoCords.ReferenceLength.AB, simplexTwoCords.ReferenceLength.BA);
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Loss, true);
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Tc2Loss, true);
            // Reference.
            ComputeAllPhasors(simplexTwoCords.ReferenceLoss.AB);
            ComputeAllPhasors(simplexTwoCords.ReferenceLoss.BA);
            ApplyFrequencyShiftCorrection(simplexTwoCords.ReferenceLoss.AB, simplexTwoCords.ReferenceLoss.BA);
            // Loopback.
            ComputeAllPhasors(simplexTwoCords.LoopbackTc2, true);
        }

        /// <summary>
        /// Same order as ComputeSimplexTwoCordsPhasors, for the 930 type.
        /// </summary>
        internal void ComputePritalia930SimplexTwoCordsPhasors(Pritalia930SimplexSideBySideTwoCords simplexTwoCords)
        {
            // Loopback.
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Length, true);
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Tc2Length, true);
            // Reference.
            ComputeAllPhasors(simplexTwoCords.ReferenceLength.AB);
            ComputeAllPhasors(simplexTwoCords.ReferenceLength.BA);
            ApplyFrequencyShiftCorrection(simplexTwoCords.ReferenceLength.AB, simplexTwoCords.ReferenceLength.BA);
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Loss, true);
            ComputeAllPhasors(simplexTwoCords.LoopbackTc1Tc2Loss, true);
            // Reference.
            ComputeAllPhasors(simplexTwoCords.ReferenceLoss.AB);
            ComputeAllPhasors(simplexTwoCords.ReferenceLoss.BA);
            ApplyFrequencyShiftCorrection(simplexTwoCords.ReferenceLoss.AB, simplexTwoCords.ReferenceLoss.BA);
            // Loopback.
            ComputeAllPhasors(simplexTwoCords.LoopbackTc2, true);
        }

        /// <summary>
        /// Two-cord order with the Tc1Tc3Tc2 loops added.
        /// </summary>
        internal void ComputeSimplexThreeCordsPhasors(SimplexSideBySideThreeCords simplexThreeCords)
        {
            // Loopback.
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Length, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc2Length, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc3Tc2Length, true);
            // Reference.
            ComputeAllPhasors(simplexThreeCords.ReferenceLength.AB);
            ComputeAllPhasors(simplexThreeCords.ReferenceLength.BA);
            ApplyFrequencyShiftCorrection(simplexThreeCords.ReferenceLength.AB, simplexThreeCords.ReferenceLength.BA);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Loss, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc2Loss, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc3Tc2Loss, true);
            // Reference.
            ComputeAllPhasors(simplexThreeCords.ReferenceLoss.AB);
            ComputeAllPhasors(simplexThreeCords.ReferenceLoss.BA);
            ApplyFrequencyShiftCorrection(simplexThreeCords.ReferenceLoss.AB, simplexThreeCords.ReferenceLoss.BA);
            // Loopback.
            ComputeAllPhasors(simplexThreeCords.LoopbackTc2, true);
        }

        /// <summary>
        /// Same order as ComputeSimplexThreeCordsPhasors, for the 930 type.
        /// </summary>
        internal void ComputePritalia930SimplexThreeCordsPhasors(Pritalia930SimplexSideBySideThreeCords simplexThreeCords)
        {
            // Loopback.
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Length, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc2Length, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc3Tc2Length, true);
            // Reference.
            ComputeAllPhasors(simplexThreeCords.ReferenceLength.AB);
            ComputeAllPhasors(simplexThreeCords.ReferenceLength.BA);
            ApplyFrequencyShiftCorrection(simplexThreeCords.ReferenceLength.AB, simplexThreeCords.ReferenceLength.BA);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Loss, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc2Loss, true);
            ComputeAllPhasors(simplexThreeCords.LoopbackTc1Tc3Tc2Loss, true);
            // Reference.
            ComputeAllPhasors(simplexThreeCords.ReferenceLoss.AB);
            ComputeAllPhasors(simplexThreeCords.ReferenceLoss.BA);
            ApplyFrequencyShiftCorrection(simplexThreeCords.ReferenceLoss.AB, simplexThreeCords.ReferenceLoss.BA);
            // Loopback.
            ComputeAllPhasors(simplexThreeCords.LoopbackTc2, true);
        }

        /// <summary>
        /// Computes each unidir one-cord acquisition. During duplex analysis it also corrects that
        /// acquisition against the same acquisition on the other fiber; on its own, no correction
        /// is applied here.
        /// </summary>
        internal void ComputeUnidirOneCordPhasors(UnidirSideBySideOneCord unidirOneCord)
        {
            UnidirSideBySideOneCord otherUnidirOneCord = null;

            if (oltsMeasurementOtherFiber != null)
            {
                otherUnidirOneCord = oltsMeasurementOtherFiber.Reference as UnidirSideBySideOneCord;
            }

            // Compute Tc1
            ComputeAllPhasors(unidirOneCord.Tc1Length);
            if (otherUnidirOneCord != null)
            {
                ApplyFrequencyShiftCorrection(unidirOneCord.Tc1Length, otherUnidirOneCord.Tc1Length);
            }

            // Compute Tc1Tc2
            ComputeAllPhasors(unidirOneCord.Tc1Tc2Length);
            if (otherUnidirOneCord != null)
            {
                ApplyFrequencyShiftCorrection(unidirOneCord.Tc1Tc2Length, otherUnidirOneCord.Tc1Tc2Length);
            }

            // Compute Loss Tc1
            ComputeAllPhasors(unidirOneCord.Tc1Loss);
            if (otherUnidirOneCord != null)
            {
                ApplyFrequencyShiftCorrection(unidirOneCord.Tc1Loss, otherUnidirOneCord.Tc1Loss);
            }

            // Compute Loss Tc1Tc2
            ComputeAllPhasors(unidirOneCord.Tc1Tc2Loss);
            if (otherUnidirOneCord != null)
            {
                ApplyFrequencyShiftCorrection(unidirOneCord.Tc1Tc2Loss, otherUnidirOneCord.Tc1Tc2Loss);
            }
        }

        /// <summary>
        /// Two-cord version of the per-acquisition compute and cross-fiber correction.
        /// </summary>
        internal void ComputeUnidirTwoCordsPhasors(UnidirSideBySideTwoCords unidirTwoCords)
        {
            UnidirSideBySideTwoCords otherUnidirTwoCords = null;

            if (oltsMeasurementOtherFiber != null)
            {
                otherUnidirTwoCords = oltsMeasurementOtherFiber.Reference as UnidirSideBySideTwoCords;
            }

            // Compute Tc1
            ComputeAllPhasors(unidirTwoCords.Tc1Length);
            if (otherUnidirTwoCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirTwoCords.Tc1Length, otherUnidirTwoCords.Tc1Length);
            }

            // Compute Tc1Tc2
            ComputeAllPhasors(unidirTwoCords.Tc1Tc2Length);
            if (otherUnidirTwoCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirTwoCords.Tc1Tc2Length, otherUnidirTwoCords.Tc1Tc2Length);
            }

            // Compute Loss Tc1
            ComputeAllPhasors(unidirTwoCords.Tc1Loss);
            if (otherUnidirTwoCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirTwoCords.Tc1Loss, otherUnidirTwoCords.Tc1Loss);
            }

            // Compute Loss Tc1Tc2
            ComputeAllPhasors(unidirTwoCords.Tc1Tc2Loss);
            if (otherUnidirTwoCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirTwoCords.Tc1Tc2Loss, otherUnidirTwoCords.Tc1Tc2Loss);
            }
        }

        /// <summary>
        /// Three-cord version of the per-acquisition compute and cross-fiber correction, adding the
        /// Tc1Tc3Tc2 length and loss.
        /// </summary>
        internal void ComputeUnidirThreeCordsPhasors(UnidirSideBySideThreeCords unidirThreeCords)
        {
            UnidirSideBySideThreeCords otherUnidirThreeCords = null;

            if (oltsMeasurementOtherFiber != null)
            {
                otherUnidirThreeCords = oltsMeasurementOtherFiber.Reference as UnidirSideBySideThreeCords;
            }

            // Compute Tc1
            ComputeAllPhasors(unidirThreeCords.Tc1Length);
            if (otherUnidirThreeCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirThreeCords.Tc1Length, otherUnidirThreeCords.Tc1Length);
            }

            // Compute Tc1Tc2
            ComputeAllPhasors(unidirThreeCords.Tc1Tc2Length);
            if (otherUnidirThreeCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirThreeCords.Tc1Tc2Length, otherUnidirThreeCords.Tc1Tc2Length);
            }

            // Compute Tc1Tc3Tc2
            ComputeAllPhasors(unidirThreeCords.Tc1Tc3Tc2Length);
            if (otherUnidirThreeCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirThreeCords.Tc1Tc3Tc2Length, otherUnidirThreeCords.Tc1Tc3Tc2Length);
            }

            // Compute Loss Tc1
            ComputeAllPhasors(unidirThreeCords.Tc1Loss);
            if (otherUnidirThreeCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirThreeCords.Tc1Loss, otherUnidirThreeCords.Tc1Loss);
            }

            // Compute Loss Tc1Tc2
            ComputeAllPhasors(unidirThreeCords.Tc1Tc2Loss);
            if (otherUnidirThreeCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirThreeCords.Tc1Tc2Loss, otherUnidirThreeCords.Tc1Tc2Loss);
            }

            // Compute Loss Tc1Tc3Tc2
            ComputeAllPhasors(unidirThreeCords.Tc1Tc3Tc2Loss);
            if (otherUnidirThreeCords != null)
            {
                ApplyFrequencyShiftCorrection(unidirThreeCords.Tc1Tc3Tc2Loss, otherUnidirThreeCords.Tc1Tc3Tc2Loss);
            }
        }

        /// <summary>
        /// Find-or-add by wavelength with the same rules as GetResults: first match within
        /// wavelengthEpsilon, and null when nothing matches and add is false.
        /// </summary>
        public static SimplexLoopbackResults GetSimplexLoopbackResults(SimplexLoopbackResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            SimplexLoopbackResults results = null;
            foreach (SimplexLoopbackResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new SimplexLoopbackResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add for one-cord simplex results, using the same rules.
        /// </summary>
        public static SimplexSideBySideOneCordResults GetSimplexOneCordResults(SimplexSideBySideOneCordResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            SimplexSideBySideOneCordResults results = null;
            foreach (SimplexSideBySideOneCordResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new SimplexSideBySideOneCordResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add for two-cord simplex results, using the same rules.
        /// </summary>
        public static SimplexSideBySideTwoCordsResults GetSimplexTwoCordsResults(SimplexSideBySideTwoCordsResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            SimplexSideBySideTwoCordsResults results = null;
            foreach (SimplexSideBySideTwoCordsResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new SimplexSideBySideTwoCordsResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add for three-cord simplex results, using the same rules.
        /// </summary>
        public static SimplexSideBySideThreeCordsResults GetSimplexThreeCordsResults(SimplexSideBySideThreeCordsResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            SimplexSideBySideThreeCordsResults results = null;
            foreach (SimplexSideBySideThreeCordsResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new SimplexSideBySideThreeCordsResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add for unidir one-cord results, using the same rules.
        /// </summary>
        public static UnidirSideBySideOneCordResults GetUnidirOneCordResults(UnidirSideBySideOneCordResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            UnidirSideBySideOneCordResults results = null;
            foreach (UnidirSideBySideOneCordResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new UnidirSideBySideOneCordResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add for unidir two-cord results, using the same rules.
        /// </summary>
        public static UnidirSideBySideTwoCordsResults GetUnidirTwoCordsResults(UnidirSideBySideTwoCordsResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            UnidirSideBySideTwoCordsResults results = null;
            foreach (UnidirSideBySideTwoCordsResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new UnidirSideBySideTwoCordsResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add for unidir three-cord results, using the same rules.
        /// </summary>
        public static UnidirSideBySideThreeCordsResults GetUnidirThreeCordsResults(UnidirSideBySideThreeCordsResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            UnidirSideBySideThreeCordsResults results = null;
            foreach (UnidirSideBySideThreeCordsResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new UnidirSideBySideThreeCordsResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// Find-or-add in a reference collection. ApplyReference calls it with add false, so
        /// applying a reference never creates reference entries.
        /// </summary>
        public static ReferenceResults GetReferenceResults(ReferenceResultsCollection resultsCollection, double wavelength, bool addResults)
        {
            ReferenceResults results = null;
            foreach (ReferenceResults r in resultsCollection)
            {
                if (Math.Abs(r.Wavelength - wavelength) < wavelengthEpsilon)
                {
                    results = r;
                    break;
                }
            }

            if (results == null & addResults)
            {
                results = new ReferenceResults();
                results.Wavelength = wavelength;
                resultsCollection.Add(results);
            }

            return results;
        }

        /// <summary>
        /// First non-NaN length in collection order, or NaN if there is none.
        /// </summary>
        private double FindReferenceLength(ReferenceResultsCollection resultsCollection)
        {
            double length = double.NaN;

            foreach (ReferenceResults referenceResults in resultsCollection)
            {
                if (!double.IsNaN(referenceResults.Length))
                {
                    length = referenceResults.Length;
                    break;
                }
            }

            return length;
        }

        /// <summary>
        /// Reference length from wavelengths that have a length in both AB and BA. It is the mean
        /// of the two lengths at the lowest summed loss, or the average of those means when no loss
        /// sum is known, and NaN when no such wavelength exists.
        /// </summary>
        private double GetRefBidirLength(Reference reference)
        {
            double minLoss = double.MaxValue;
            double lengthAtMinLoss = double.NaN;
            double meanOfStd = 0;
            int positiveLossLength = 0;

            foreach (ReferenceResults referenceABResults in reference.ABResults)
            {
                if (!double.IsNaN(referenceABResults.Length))
                {
                    ReferenceResults referenceBAResults = reference.BAResults.FindByWavelength(referenceABResults.Wavelength);
                    if (referenceBAResults != null && !double.IsNaN(referenceBAResults.Length))
                    {
                        double totalLoss = referenceABResults.Loss + referenceBAResults.Loss;
                        if (!double.IsNaN(totalLoss))
                        {
                            if (totalLoss < minLoss)
                            {
                                lengthAtMinLoss = (referenceABResults.Length + referenceBAResults.Length) / 2;
                                minLoss = totalLoss;
                            }
                        }
                        else
                        {
                            meanOfStd = meanOfStd + (referenceABResults.Length + referenceBAResults.Length) / 2;
                            positiveLossLength++;
                        }
                    }
                }
            }

            if (double.IsNaN(lengthAtMinLoss) && positiveLossLength > 0)
            {
                lengthAtMinLoss = meanOfStd / positiveLossLength;
            }
            return lengthAtMinLoss;
        }

        #endregion Reference Methods

    }
}
