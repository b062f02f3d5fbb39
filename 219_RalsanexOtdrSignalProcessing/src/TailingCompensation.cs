/*
 * Removes saturation-induced tailing from a backscatter trace by comparing a main and an auxiliary
 * acquisition of the same trace, taken at different gains, and using an excitation trace.
 * ComputeDiffGainTrace runs TailingSelection, which does four things: it estimates the measured
 * tailing from the main/aux difference (ComputeTailing); it builds a pole-based model from the
 * stitched excitation current (UpdateTailingModel); it finds tailing zones and fits the model per
 * zone (ComputeModelToTailingAdjustement); and it merges model and measurement into
 * CombinedTailingAcqData. TraceCompensation then subtracts that result from the main trace into
 * DiffGainAcqData. GenerateLocalErrors reads the zone list and residual from those steps to emit
 * per-zone local errors, which MergeLocalErrors places into a trace. All steps share state through
 * the public AcquisitionData properties and the TailingZoneList array, so they must run in that
 * order.
 */
namespace Ralsanex.Otdr.SignalProcessing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// Implements the filtering algorithm of the backs scatter trace to remove the tailing due to saturation in the front end
    /// </summary>
    /// <remarks>
    /// Requires all input and output to be instances of the <see cref="Acquisition.AcquisitionData"/> class
    /// <para>
    /// The algorithm supports a main ("high" return power) and an auxiliary ("lower" return power) input trace, as well as an excitation
    /// trace; all traces must have the same length and sample spacing; the excitation trace represents the ideal
    /// excitation waveform which is applied to the receiver (front end) input in order to characterize and compensate for
    /// saturation-induced tailing.
    /// </para>
    /// </remarks>
    /// <seealso cref="Acquisition.AcquisitionData"/>
    public class TailingCompensation
    {
        #region [--- Public properties ---]
       /// <summary>
        /// Gets or sets the main acquisition data (the "high" SNR trace, with "high" photons level on the far end, corresponding to the Main photodiode reading)
        /// </summary>
        /// <value>
        /// The main acquisition data.
        /// </value>
        public AcquisitionData MainAcqData { get; set; }

        /// <summary>
        /// Gets or sets the aux acquisition data (the "low" SNR trace, with "high" photons level on the far end, corresponding to the Auxiliary photodiode reading)
        /// </summary>
        /// <value>
        /// The aux acquisition data.
        /// </value>
        public AcquisitionData AuxAcqData { get; set; }

        /// <summary>
        /// Gets or sets the electrical tailing acquisition data.
        /// </summary>
        /// <value>
        /// The tailing acquisition data.
        /// </value>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData TailingAcqData { get; set; }

        /// <summary>
        /// Gets or sets the acquisition data for the raw optical tailing.
        /// </summary>
        /// <remarks>
        ///  <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData RawTailingAcqData { get; set; }

        /// <summary>
        /// Gets or sets the electrical excitation acquisition data.
        /// </summary>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData ExcitationAcqData { get; set; }

        /// <summary>
        /// Gets or sets the optical excitation acquisition data.
        /// </summary>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData ExcitationCurrentAcqData { get; set; }

        /// <summary>
        /// Gets or sets the opticla tailing model acquisition data.
        /// </summary>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData TailingModelAcqData { get; set; }

        /// <summary>
        /// Gets or sets the combined tailing acquisition data.
        /// </summary>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData CombinedTailingAcqData { get; set; }

        /// <summary>
        /// Gets or sets the diff gain acquisition data.
        /// </summary>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData DiffGainAcqData { get; set; }

        /// <summary>
        /// Gets or sets the residual tailing acquisition data.
        /// </summary>
        /// <remarks>
        /// <note type="note"><inheritdoc cref="MainAcqData"/></note>
        /// </remarks>
        public AcquisitionData ResidualTailingAcqData { get; set; }

        /// <summary>
        /// Gets or sets the tailing zone list detected by the tailing compensation alogorithm
        /// </summary>
        public TailingZone[] TailingZoneList { get; set; }

        /// <summary>
        /// Enable/disable Tailing model adjustment, set to <code>true</code> by default
        /// </summary>
        public bool EnableModelAdj { get; set; }

        /// <summary>
        /// Gets the computed gain error.
        /// </summary>
        /// <value>
        /// The gain error.
        /// </value>
        public float GainError { get; private set; }

        /// <summary>
        /// Set the tolerance for the diff gain avaraging.
        /// </summary>
        public float GainErrorTol { get; set; }

        /// <summary>
        /// Gets the slope of the trace.
        /// </summary>
        /// <value>
        /// The slope.
        /// </value>
        public double[] MainTraceSlope { get; private set; }
        #endregion

        #region [--- Constructor(s) ---]

        /// <summary>
        /// Initializes a new instance of the <see cref="TailingCompensation"/> class.
        /// </summary>
        /// <param name="mainAcqData">"High" SNR AcquisitionData instance (main photodiode).</param>
        /// <param name="auxAcqData">"Low" SNR AcquisitionData instance (auxiliary photodiode).</param>
        /// <param name="excitationAcqData">The excitation acquisition data.</param>
        public TailingCompensation(AcquisitionData mainAcqData, AcquisitionData auxAcqData, AcquisitionData excitationAcqData)
        {
            // The properties hold the Clone() results of the arguments rather than the argument
            // references. DiffGainAcqData starts as another clone of the main data, so it carries
            // the main metadata when TraceCompensation later replaces only its sample arrays and
            // noise fields.
            this.MainAcqData = (AcquisitionData)mainAcqData.Clone();
            this.AuxAcqData = (AcquisitionData)auxAcqData.Clone();
            this.DiffGainAcqData = (AcquisitionData)mainAcqData.Clone();
            this.ExcitationAcqData = (AcquisitionData)excitationAcqData.Clone();

            // Derived traces start empty and are filled by the pipeline. A null TailingZoneList is
            // turned into an empty array by TailingSelection, and ExcitationCurrentAcqData stays
            // null until UpdateTailingModel runs.
            this.ExcitationCurrentAcqData = null;
            this.CombinedTailingAcqData = null;
            this.TailingAcqData = null;
            this.TailingModelAcqData = null;
            this.TailingZoneList = null;
            // GainError stays NaN until ComputeTailing stores a median gain ratio. A tolerance of
            // 0.08 keeps only main/aux ratios between 0.92 and 1.08 in EstimateGainError; for
            // example, 1.05 is kept and 1.10 is dropped.
            this.EnableModelAdj = true;
            this.GainError = float.NaN;
            this.GainErrorTol = 0.08f;
        }
        #endregion

        #region [--- Public methods ---]

        /// <summary>
        /// Gets the local errors generated by the tailing compensation algorithm.
        /// </summary>
        /// <value>
        /// The local error acq data.
        /// </value>
        public AcquisitionDataCollection LocalErrorAcqDatas
        {
            // This returns the same collection instance each time; GenerateLocalErrors appends to
            // it.
            get { return this.localErrorAcqDatas; }
        }

        /// <summary>
        /// Generates local errors from the tailing compensation algorithm.
        /// </summary>
        /// <returns>Collection of local errors.</returns>
        public AcquisitionDataCollection GenerateLocalErrors()
        {
            // The residual is rebuilt first because each zone's mask end below is tested against
            // ResidualTailingAcqData. Entries are appended to the shared collection on every call,
            // and nothing here clears it, so repeated calls add more entries.
            EstimateResidualTailing();
            int pulseWidthSamples = (int)Math.Round(this.MainAcqData.NominalPulseWidth / this.MainAcqData.DeltaT);

            // Zones are visited in the MaxRampIdx order set by FindTailingZones. The mask starts
            // at the zone's compensation end and may be pushed further right.
            for (int i = 0; i < this.TailingZoneList.Length; i++)
            {
                TailingZone zone = this.TailingZoneList[i];
                zone.EndMaskZone = zone.EndCompensationIdx;

                int nextZoneStartIdx;
                if (i < this.TailingZoneList.Length - 1)
                {
                    // The forward search for the mask end may not enter the next zone, so it stops
                    // one sample before that zone's StartIdx. For the last zone it stops at the
                    // trace's last sample.
                    nextZoneStartIdx = this.TailingZoneList[i + 1].StartIdx - 1;
                }
                else
                {
                    nextZoneStartIdx = this.ResidualTailingAcqData.SummedSamples.Length - 1;
                }

                // Each zone gets its own clone because RangeStart and RangeEnd are written on it
                // before TrimAcqData cuts it down to the zone.
                AcquisitionData tzAcqData = (AcquisitionData)this.ResidualTailingAcqData.Clone();
                // make mask zone end where gain is folded by 10 from previous
                if (this.DiffGainAcqData.SummedSamples[zone.EndCompensationIdx] / tzAcqData.SummedSamples[zone.EndCompensationIdx] < 10)
                {
                    // The mask is extended only while the compensated trace is less than ten times
                    // the residual. For example, a DiffGain sample of 50 over a residual of 10
                    // gives ratio 5, so the walk continues. It stops when the residual falls to 3×
                    // DiffGain rms noise or below, when the ratio reaches 10, or at the trace end
                    // or the next zone.
                    int j = zone.EndCompensationIdx + 1;
                    while (j<this.ResidualTailingAcqData.SummedSamples.Length-1 && j < nextZoneStartIdx && tzAcqData.SummedSamples[j] > 3 * DiffGainAcqData.UnfilteredRawDataRmsNoise 
                        && this.DiffGainAcqData.SummedSamples[j] / tzAcqData.SummedSamples[j] < 10)
                    {                        
                        j++;
                    }
                    // Without the extension, the mask ends exactly at EndCompensationIdx.
                    zone.EndMaskZone = j;
                }
                // The local error covers the samples from the steepest-fall index MaxRampIdx to
                // the mask end. Both indexes are converted to trace time because TrimAcqData takes
                // time bounds.
                tzAcqData.RangeStart = tzAcqData.ConvertSampleIndexToTraceTime((zone.MaxRampIdx));
                tzAcqData.RangeEnd = tzAcqData.ConvertSampleIndexToTraceTime(zone.EndMaskZone);
                AcquisitionData localErr = AcquisitionDataTools.TrimAcqData(tzAcqData, tzAcqData.RangeStart, tzAcqData.RangeEnd);
                // MergeLocalErrors recognizes earlier entries of this kind by this
                // RemovedTailingError tag.
                localErr.LocalErrorType = AcquisitionDataLocalErrorType.RemovedTailingError;

                this.localErrorAcqDatas.Add(localErr);
            }
            return this.localErrorAcqDatas;
        }

        /// <summary>
        /// Estimates the residual tailing.
        /// </summary>
        public void EstimateResidualTailing()
        {
            // Without zones or a stitched excitation current there is nothing to model, so
            // ResidualTailingAcqData keeps whatever it held before (null on a fresh instance).
            if (this.TailingZoneList.Length == 0 || this.ExcitationCurrentAcqData == null)
            {
                return;
            }

            // The residual gets its metadata from the tailing model; its samples come from
            // ApplyPoles below.
            this.ResidualTailingAcqData = TailingModelAcqData.CloneWithoutSamples();
            ApdModelling ApdModel = new ApdModelling();
            float[] samples = null;
            float[] offsetSamples = null;

            // Filter out tailing PonTailingCorrections
            PonTailingCorrectionCollection tailingPonCorrList = new PonTailingCorrectionCollection();
            // Only PostInt-stage corrections of the main trace feed the residual, whereas
            // GenerateTailingModel uses the Dac-stage entries.
            foreach (var item in this.MainAcqData.PonTailingCorrectionList)
            {
                if (item.RxStage == RxStage.PostInt)
                {
                    tailingPonCorrList.Add(item);
                }
            }
            // ApplyPoles fills samples and offsetSamples through the ref arguments, with the main
            // data passed as both source and target.
            ApdModel.ApplyPoles(this.MainAcqData, this.MainAcqData, tailingPonCorrList, ref samples, ref offsetSamples, 1);
            this.ResidualTailingAcqData.SummedSamples = samples;
            this.ResidualTailingAcqData.SummedOffsetSamples = offsetSamples;

            // TailingTzAcqData keeps a Clone() of the pole-only residual, taken before the
            // per-zone model terms are added below.
            this.TailingTzAcqData = (AcquisitionData)this.ResidualTailingAcqData.Clone();

            // Find index for differential model gain change in each tailing zone and zero out for factors != 1. Needed to exclude gain jumps from residual calculations
            for (int i = 0; i < this.TailingZoneList.Length; i++)
            {
                // The residual needs the part of the model that the combined tailing left out in
                // each zone, so the difference between the initial fit factor and the final factor
                // is computed here.
                TailingZone zone = this.TailingZoneList[i];
                double zoneAdjust = 0;

                // ComputeModelToTailingAdjustement caps InitialAdjustFactor at 6. A value above
                // that is replaced by the zone's final AdjustFactor on this local zone value.
                if (zone.InitialAdjustFactor > 6)
                {
                    zone.InitialAdjustFactor = zone.AdjustFactor;
                }

                // Example: with InitialAdjustFactor 2 and AdjustFactor 1.5, the residual gains 0.5
                // × model. With InitialAdjustFactor 0.5, the other branch uses 1 − AdjustFactor
                // instead.
                if (zone.InitialAdjustFactor < 1)
                {
                    zoneAdjust = 1 - zone.AdjustFactor;
                }
                else
                {
                    zoneAdjust = (zone.InitialAdjustFactor - zone.AdjustFactor);
                }

                // Each IsCompensated code gets different treatment. Code 1 (scaled model used)
                // adds zoneAdjust × model from MaxRampIdx up to but excluding EndCompensationIdx.
                // Code 0 (tailing zeroed) adds the full model. Code −1 (measured tailing used)
                // adds nothing.
                if (zone.IsCompensated == 1)
                {
                    for (int j = zone.MaxRampIdx; j < zone.EndCompensationIdx; j++)
                    {
                        this.ResidualTailingAcqData.SummedSamples[j] += (float)(zoneAdjust * this.TailingModelAcqData.SummedSamples[j]);
                    }
                }
                else if (zone.IsCompensated == 0)
                {
                    for (int j = zone.MaxRampIdx; j < zone.EndCompensationIdx; j++)
                    {
                        this.ResidualTailingAcqData.SummedSamples[j] += this.TailingModelAcqData.SummedSamples[j];
                    }
                }                
            }
        }

        /// <summary>
        /// Merges the local errors.
        /// </summary>
        /// <param name="localErrorsCompensated">The local errors compensated.</param>
        /// <param name="trace">The trace.</param>
        public void MergeLocalErrors(AcquisitionDataCollection localErrorsCompensated, ref SinglePulseTrace trace)
        {
            int pulseWidthSamples = (int)Math.Ceiling(this.MainAcqData.NominalPulseWidth / this.MainAcqData.DeltaT);

            // The loop walks a Clone of the trace's list from the back. Removing index i from
            // trace.TraceLocalErrors then does not shift the lower indexes still to be visited, so
            // the two lists stay aligned.
            AcquisitionDataCollection localErrors = (AcquisitionDataCollection)trace.TraceLocalErrors.Clone();
            
            int[] overlapsIdx = new int[localErrorsCompensated.Count]; // indexes for the overlapping zone between current zone and removedTailingZone

            // Remove tailing error previously detected in CompensateTraces
            for (int i = localErrors.Count - 1; i >= 0; i--)
            {
                AcquisitionData localErrorAcqData = localErrors[i];
                if (localErrorAcqData.LocalErrorType == AcquisitionDataLocalErrorType.RemovedTailingError)
                {
                    for (int j = localErrorsCompensated.Count - 1; j >= 0; j--)
                    {
                        AcquisitionData localErrorCompensated = localErrorsCompensated[j];
                        // An earlier removed-tailing entry is replaced when a new entry starts
                        // within 1e-5 of it in trace time and the two ranges overlap. For example,
                        // [2.00000, 3.0] matches [2.000004, 2.5], while an entry starting at 2.1
                        // does not.
                        if (Math.Abs(localErrorCompensated.RangeStart - localErrorAcqData.RangeStart) < 1e-5 &&
                            localErrorCompensated.RangeStart < localErrorAcqData.RangeEnd &&
                            localErrorCompensated.RangeEnd > localErrorAcqData.RangeStart)
                        {
                            // At most one removal happens per old entry because of the break.
                            trace.TraceLocalErrors.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            // New entries are appended after the removals, at the end of the trace's list.
            for (int i = 0; i < localErrorsCompensated.Count; i++)
            {
                trace.TraceLocalErrors.Add(localErrorsCompensated[i]);
            }
        }

        /// <summary>
        /// Computes the diff gain trace from main and aux traces.
        /// </summary>
        public void ComputeDiffGainTrace()
        {
            AcquisitionData insExcitationCurrent = (AcquisitionData)this.ExcitationAcqData.Clone();

            // TailingSelection fills CombinedTailingAcqData. The subtraction runs only when that
            // trace has samples.
            this.TailingSelection();
            if (CombinedTailingAcqData.SummedSamples != null)
            {
                this.TraceCompensation();
            }
        }

        /// <summary>
        /// Computes the optical tailing, the model tailing and selects the tailing to be computed as well as tailing zones.
        /// </summary>
        /// <returns></returns>
        public AcquisitionData TailingSelection()
        {
            // Compute main and aux (remove photodiode gain)
            // Compute diff gain (divide main by aux compensate for photodiode gain bias)
            // Use diff gain trace and excitation current to compute model and electrical tailing
            // Decide which to use or combine
            this.ComputeTailing();
            // UpdateTailingModel sets ExcitationCurrentAcqData and sets TailingModelAcqData to
            // null when the main trace has no Dac-stage pole correction.
            this.UpdateTailingModel();
            // Without a model the measured tailing stands in for it, and no zone search runs,
            // because FindTailingZones is only called from ComputeModelToTailingAdjustement.
            if (this.TailingModelAcqData == null)
            {
                this.TailingModelAcqData = (AcquisitionData)this.TailingAcqData.Clone();
            }
            else
            {
                // This step finds the zones, flags their saturation and fits the model to the
                // measured tailing in each zone.
                this.ComputeModelToTailingAdjustement();
            }

            if (this.TailingZoneList == null)
            {
                // An empty array lets the later zone loops run with no iterations instead of
                // failing on null.
                this.TailingZoneList = new TailingZone[0];
            }

            // This sets TzSaturation per zone from the raw excitation trace;
            // CombineTailingWithModel zeroes zones that have it set.
            this.CheckTZ1Saturation();
            // The combined tailing starts as the full model, and only zone ranges are overwritten
            // below.
            this.CombinedTailingAcqData = (AcquisitionData)this.TailingModelAcqData.Clone();

            // combine tailing with model
            if (this.TailingZoneList.Length != 0)
            {
                // When there are zones, the model is scaled, zeroed or replaced by the measured
                // tailing per zone, and the IsCompensated codes are set that the two later steps
                // read.
                this.CombineTailingWithModel();
            }
            // in some cases (e.g. 65km fiber/0.5us pw) post-PW there is an undershoot at the 1.1um/1.5um borders
            this.CorrectUnderShootDistortion();
            // This zeroes the stretch after each zone with IsCompensated 0, up to the next zone.
            this.CheckTailingOutsideZone();

            // The tag marks the returned trace as the model of the tailing.
            this.CombinedTailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.TailingModel;
            return this.CombinedTailingAcqData;
        }
        #endregion

        #region [--- Private methods ---]

        /// <summary>
        /// Computes diff gain trace
        /// </summary>
        private void TraceCompensation()
        {
            // The saturation level is scaled to summed-sample units. For example, a linear level
            // of 1000 with 64 averages and 4 added samples gives 256000.
            float[] compTrace = new float[this.MainAcqData.SummedSamples.Length];
            float[] compTraceOffsets = new float[this.MainAcqData.SummedOffsetSamples.Length];
            // This is the same full-scale product used throughout the class, so that it compares
            // directly with SummedSamples.
            float mainSaturationLevel = (float)this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation;

            for (int i = 0; i < this.MainAcqData.SummedSamples.Length; i++)
            {                
                // Samples at or above saturation pass through unchanged, because the tailing
                // estimate is not subtracted where the main trace is clipped.
                if (this.MainAcqData.SummedSamples[i] < mainSaturationLevel)
                {
                    compTrace[i] = (float)(this.MainAcqData.SummedSamples[i] - this.CombinedTailingAcqData.SummedSamples[i]);
                }
                else
                {
                    compTrace[i] = this.MainAcqData.SummedSamples[i];
                }
            }

            // Offsets are corrected with the model's offset samples, not the combined tailing's,
            // since CombineTailingWithModel only rewrites SummedSamples.
            for (int i = 0; i < this.MainAcqData.SummedOffsetSamples.Length; i++)
            {
                if (this.MainAcqData.SummedOffsetSamples[i] < mainSaturationLevel)
                {
                    compTraceOffsets[i] = (float)(this.MainAcqData.SummedOffsetSamples[i] - this.TailingModelAcqData.SummedOffsetSamples[i]);
                }
                else
                {
                    compTraceOffsets[i] = this.MainAcqData.SummedOffsetSamples[i];
                }
            }

            this.DiffGainAcqData.SummedOffsetSamples = compTraceOffsets;
            this.DiffGainAcqData.SummedSamples = compTrace;
            // The noise floor of the result is the larger of the corrected offset spread and the
            // main trace's own noise, and it is copied into both filtered noise fields.
            this.DiffGainAcqData.UnfilteredRawDataRmsNoise = Math.Max(DspTools.StandardDeviation(compTraceOffsets), this.MainAcqData.UnfilteredRawDataRmsNoise);
            this.DiffGainAcqData.HighBandwidthFilteredRawDataRmsNoise = this.DiffGainAcqData.UnfilteredRawDataRmsNoise;
            this.DiffGainAcqData.LowBandwidthFilteredRawDataRmsNoise = this.DiffGainAcqData.UnfilteredRawDataRmsNoise;
            this.DiffGainAcqData.LocalErrorType = AcquisitionDataLocalErrorType.IsTailingError;
        }

        /// <summary>
        /// Computes the optical tailing from main and aux traces.
        /// </summary>
        private void ComputeTailing()
        {
            // The averaging window is half of min(pulse width, 100 ns) in samples, with a minimum
            // of 2. Example: for a 1 µs pulse with DeltaT of 10 ns, windowSize is 10, avgWindow is
            // 5, convolEnd is rounded up to the even 6, and convolBeggining is 3.
            int windowSize = (int)(Math.Min(this.MainAcqData.NominalPulseWidth, 1e-7) / this.MainAcqData.DeltaT);
            int avgWindow = Math.Max(windowSize / 2, 2);
            // convolEnd must be even so that the two mirrored pads of convolBeggining samples fill
            // the padded buffer exactly.
            int convolEnd = (avgWindow % 2 == 0) ? (avgWindow) : (avgWindow + 1);
            int convolBeggining = convolEnd / 2;
            int[] gainIndices;
            double botLimit, topLimit;

            // Eliminate tailing zone artifact
            this.GainError = this.EstimateGainError(this.GainErrorTol, out gainIndices, out topLimit, out botLimit);
            // A missing estimate falls back to 1, which leaves the main electrical gain
            // uncorrected.
            this.GainError = double.IsNaN(this.GainError) ? 1.0f : this.GainError;

            // Each gain term is 10^(gain/5). For example, a TypicalApdGain of 10 gives 100. Only
            // the main electrical gain is multiplied by the measured GainError.
            float mainElectricalGain = (float)(Math.Pow(10, this.MainAcqData.TypicalApdGain / 5.0) * this.GainError);
            float auxElectricalGain = (float)Math.Pow(10, this.AuxAcqData.TypicalApdGain / 5.0);
            // The optical gains also include averages and added samples, so that they match the
            // summed-sample scale.
            float mainOpticalGain = (float)Math.Pow(10, this.MainAcqData.TypicalAnalogGain / 5.0) *
                                        this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation;
            float auxOpticalGain = (float)Math.Pow(10, this.AuxAcqData.TypicalAnalogGain / 5.0) *
                                        this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation;

            // compGainTrace holds the running mean of the offset residual; its spread is used as
            // the noise estimate.
            float[] compGainTrace = new float[this.MainAcqData.SummedOffsetSamples.Length];            
            float[] residualTraceOffset = new float[this.MainAcqData.SummedOffsetSamples.Length];
            float offsetSum = 0;
            // The running sum starts at index 0. The i < avgWindow branch averages the partial
            // prefix until the window is full.
            for (int i = 0; i < compGainTrace.Length; i++)
            {                
                float tempresidualTraceOffset;
                // Each offset sample is (Gmo·Gme·aux − Gao·Gae·main) / (Gao·(Gme − Gae)), where
                // Gmo and Gme are the main optical and electrical gains and Gao and Gae the aux
                // ones. This cancels the part common to both readings. The division requires the
                // main and aux electrical gains to differ.
                tempresidualTraceOffset = mainOpticalGain * mainElectricalGain * this.AuxAcqData.SummedOffsetSamples[i] - auxOpticalGain * auxElectricalGain * this.MainAcqData.SummedOffsetSamples[i];
                tempresidualTraceOffset /= auxOpticalGain * (mainElectricalGain - auxElectricalGain);
                residualTraceOffset[i] = tempresidualTraceOffset;
                offsetSum += tempresidualTraceOffset;

                // The first avgWindow samples of compGainTrace hold averages of the partial
                // prefix, and they count in the standard deviation taken below.
                if (i < avgWindow)
                {
                    // Example: with avgWindow 5, sample 2 holds the mean of offsets 0 to 2.
                    compGainTrace[i] = offsetSum / (i + 1);
                }
                else
                {
                    // The offset avgWindow samples back is recomputed, not stored, and taken out
                    // of the running sum so that it spans exactly avgWindow values.
                    tempresidualTraceOffset = mainOpticalGain * mainElectricalGain * this.AuxAcqData.SummedOffsetSamples[i - avgWindow] - auxOpticalGain * auxElectricalGain * this.MainAcqData.SummedOffsetSamples[i - avgWindow];
                    tempresidualTraceOffset /= auxOpticalGain * (mainElectricalGain - auxElectricalGain);
                    offsetSum -= tempresidualTraceOffset;
                    compGainTrace[i] = offsetSum / avgWindow;
                }
            }

            // rmsnoise and rmser are both the standard deviation of the smoothed offset residual.
            double rmsnoise = DspTools.StandardDeviation(compGainTrace);            
            double rmser = DspTools.StandardDeviation(compGainTrace);
            int mainTracesLength = this.MainAcqData.SummedSamples.Length;

            float[] tempMainTraceCorrected = new float[mainTracesLength];
            float[] traceOut = new float[mainTracesLength];

            // The loop runs from the last sample to the first. A saturated sample therefore takes
            // the corrected value of the nearest unsaturated sample later in the trace. Saturated
            // samples before any unsaturated one has been seen keep NaN.
            float robustMaximum = float.NaN;
            // Corrected values are clamped from below at −6 σ of the smoothed offset.
            float maxUndershoot = (float)(6 * rmser);
            // A sample counts as saturated at half of its full-scale level, so readings near
            // clipping are excluded as well.
            float saturationDivisor = 2f;
            
            for (int i = mainTracesLength -1; i >= 0; i--)
            {                
                float tempMainTraceCorrect;
                tempMainTraceCorrect = mainOpticalGain * mainElectricalGain * this.AuxAcqData.SummedSamples[i] - 
                                    auxOpticalGain * auxElectricalGain * this.MainAcqData.SummedSamples[i];
                tempMainTraceCorrected[i] = tempMainTraceCorrect / (auxOpticalGain * (mainElectricalGain - auxElectricalGain));

                // Saturation in either the main or the aux reading excludes the sample, because
                // both enter the difference.
                if ((this.MainAcqData.SummedSamples[i] >= (this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation) / saturationDivisor) ||
                    (this.AuxAcqData.SummedSamples[i] >= (this.AuxAcqData.SaturationLevelLinear * this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation) / saturationDivisor))
                {
                    // Remove tailing error to be replaced by robust mean
                    traceOut[i] = robustMaximum;                    
                }
                else
                {
                    // Only unsaturated samples update the replacement value, so the replacement
                    // value is an unclamped corrected value.
                    traceOut[i] = Math.Max(tempMainTraceCorrected[i], -maxUndershoot);
                    // The stored value is the unclamped correction, not the clamped traceOut
                    // value.
                    robustMaximum = tempMainTraceCorrected[i];
                }
            }

            // come back only on zones to remove from diff gain
            float[] valuesToRemoveFinitePed = new float[traceOut.Length + convolEnd];
            // The padded buffers hold N + convolEnd samples so that the moving average has
            // mirrored data at both edges.
            float[] valuesToRemove = new float[traceOut.Length + convolEnd];
            float[] results = new float[tempMainTraceCorrected.Length];

            // The trace is copied in after convolBeggining pad slots.
            Array.Copy(traceOut, 0, valuesToRemoveFinitePed, convolBeggining, mainTracesLength);
            // The head pad gets the first convolBeggining samples, and the Reverse below mirrors
            // them. With a pad of 3, the buffer begins t2, t1, t0, t0, t1, ….
            Array.Copy(traceOut, 0, valuesToRemoveFinitePed, 0, convolBeggining);
            // The tail pad gets the last convolBeggining samples, and the Reverse below mirrors
            // them, so the buffer ends …, tN−1, tN−1, tN−2, tN−3.
            Array.Copy(traceOut, mainTracesLength - convolBeggining, valuesToRemoveFinitePed, mainTracesLength + convolBeggining, convolBeggining);

            // Reversing the pads in place turns them into mirror images about the trace edges.
            Array.Reverse(valuesToRemoveFinitePed, 0, convolBeggining);
            Array.Reverse(valuesToRemoveFinitePed, (valuesToRemoveFinitePed.Length - convolBeggining), convolBeggining);

            float tempSum = 0;
            // The same running-mean scheme as for the offsets runs over the padded buffer.
            for (int j = 0; j < valuesToRemoveFinitePed.Length; j++)
            {
                tempSum += valuesToRemoveFinitePed[j];
                if (j < avgWindow)
                {
                    valuesToRemove[j] = tempSum / (j + 1);
                }
                else
                {
                    tempSum -= valuesToRemoveFinitePed[j - avgWindow];
                    valuesToRemove[j] = tempSum / avgWindow;
                }
            }

            // results[i] is the mean of padded[i..i+avgWindow−1]. With a pad of 3 and a window of
            // 5, that is the original samples i−3 to i+1.
            Array.Copy(valuesToRemove, (avgWindow - 1), results, 0, mainTracesLength);

            // store excitation
            this.TailingAcqData = this.MainAcqData.CloneWithoutSamples();
            this.TailingAcqData.SummedOffsetSamples = residualTraceOffset;
            this.TailingAcqData.SummedSamples = results;
            // The max with the main noise keeps the estimate from claiming a lower noise than the
            // main trace.
            this.TailingAcqData.UnfilteredRawDataRmsNoise = Math.Max(rmsnoise, this.MainAcqData.UnfilteredRawDataRmsNoise); // diffvar is only reliable in shotnoise limit
            this.TailingAcqData.HighBandwidthFilteredRawDataRmsNoise = Math.Max(rmsnoise, this.MainAcqData.HighBandwidthFilteredRawDataRmsNoise);
            this.TailingAcqData.LowBandwidthFilteredRawDataRmsNoise = Math.Max(rmsnoise, this.MainAcqData.LowBandwidthFilteredRawDataRmsNoise);
            this.TailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ElectricalTailing;

            // RawTailingAcqData keeps the unsmoothed correction, without the clamp or the
            // saturation replacement.
            this.RawTailingAcqData = this.TailingAcqData.CloneWithoutSamples();
            this.RawTailingAcqData.SummedSamples = tempMainTraceCorrected;
        }
        
        /// <summary>
        /// Estimates the gain error.
        /// </summary>
        /// <param name="gainErrorTol">The tolerance applied to limit gain error.</param>
        /// <param name="indices">Returns the valid indices.</param>
        /// <param name="topLimit">Returns the top limit.</param>
        /// <param name="botLimit">Returns the bottom limit.</param>
        /// <returns>The estimated gain error.</returns>
        private float EstimateGainError(float gainErrorTol, out int[] indices, out double topLimit, out double botLimit)
        {
            // normFactor converts aux readings to the main trace's scale, so that equal optical
            // input gives a ratio near 1.
            double normFactor = NormalizationGainWattToScale(this.MainAcqData) / NormalizationGainWattToScale(this.AuxAcqData);
            // topLimit is the lower of the two full-scale levels expressed in main units, so that
            // neither reading may be clipped.
            topLimit = Math.Min(this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation, this.AuxAcqData.SaturationLevelLinear * this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation * normFactor);
            // botLimit keeps only samples at 20 times the larger noise or more, where the ratio is
            // not dominated by noise.
            botLimit = 20 * Math.Max(this.AuxAcqData.UnfilteredRmsNoise, this.MainAcqData.UnfilteredRmsNoise);

            List<double> returnValues = new List<double>();
            List<int> returnIdx = new List<int>();
            for (int i = 0; i < this.MainAcqData.SummedSamples.Length; i++)
            {                
                // if traces are saturted, don't use 
                double maxReading = Math.Max((double)this.MainAcqData.SummedSamples[i], this.AuxAcqData.SummedSamples[i] * normFactor);
                double minReading = Math.Min((double)this.MainAcqData.SummedSamples[i], this.AuxAcqData.SummedSamples[i] * normFactor);
                // Both readings must lie strictly between the limits. Otherwise the sample is
                // skipped.
                if (maxReading < topLimit && minReading > botLimit)
                {
                    double valueToAppend = this.MainAcqData.SummedSamples[i] / (this.AuxAcqData.SummedSamples[i] * normFactor);

                    // Ratios farther than gainErrorTol from 1 are rejected as tailing or artifacts
                    // rather than gain error.
                    if (Math.Abs(valueToAppend - 1) < gainErrorTol)
                    {
                        returnValues.Add(valueToAppend);
                        returnIdx.Add(i);
                    }
                }
            }

            // The indices of the kept samples are returned even when the list is empty.
            indices = returnIdx.ToArray();

            // Returns NaN when no sample qualifies; ComputeTailing then uses 1.
            if (returnValues.Count == 0)
            {
                return float.NaN;
            }
            double[] values = returnValues.ToArray();
            // The median makes the gain estimate resistant to remaining outliers.
            return (float)DspTools.Median(values, 0, values.Length - 1);
        }
        
        /// <summary>
        /// Normalizations the gain watt to scale.
        /// </summary>
        /// <param name="acqData">The acq data.</param>
        /// <returns></returns>
        private static double NormalizationGainWattToScale(AcquisitionData acqData)
        {
            // The factor is 10^((APD gain + analog gain)/5) times added samples times averages.
            // For example, gains of 10 and 5 with 4 added samples and 64 averages give 10^3 · 256
            // = 256000.
            return Math.Pow(10, (acqData.TypicalApdGain + acqData.TypicalAnalogGain) / 5.0) * acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages;
        }

        /// <summary>
        /// Finds the tailing zones in the diff gain trace.
        /// </summary>
        private void FindTailingZones()
        {
            //
            // Find an approximative start for the tailing zones, where the slope is positive in the main trace
            //
            double credibilityThreshold = this.ExcitationCurrentAcqData.SaturationLevelLinear * this.ExcitationCurrentAcqData.NumberOfAverages * this.ExcitationCurrentAcqData.NumberOfAddedSamplesDecimation;
            // Excitation samples at the excitation full-scale level or above are treated as not
            // credible, and main samples at the main full-scale level or above as saturated.
            double mainSaturationLevel = this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation;
        
            // Zone lengths, end tests and offsets below are measured in pulse widths. For example,
            // a 1 µs pulse with DeltaT of 10 ns gives 100 samples.
            int pwSamples = (int)Math.Round(this.TailingAcqData.NominalPulseWidth / this.TailingAcqData.DeltaT);
            // Slopes and ratios compare against lookAheadSamples back: 4 for pulses of 101 ns or
            // more, and 8 for shorter ones.
            int lookAheadSamples = this.TailingAcqData.NominalPulseWidth >= 1.01e-7 ? 4 : 8;
            int length = this.MainAcqData.SummedSamples.Length;
            // The saturation counter is capped at two pulse widths, so that a long saturated run
            // is forgotten after a bounded number of clear samples.
            int maxSaturationLength = 2 * pwSamples;
            int saturationLength = 0;

            int consecutiveGoodSNRSamples = 0;
            
            // The slope array is longer than the trace, but only indexes up to length − 1 are
            // written.
            this.MainTraceSlope = new double[this.MainAcqData.SummedSamples.Length + lookAheadSamples];
            float[] tempCombinedRatioTrace = new float[this.TailingAcqData.SummedSamples.Length + lookAheadSamples];
            float[] combinedRatioTrace = new float[this.TailingAcqData.SummedSamples.Length];
            List<TailingZone> tailingZones = new List<TailingZone>();
            List<TailingZone> missedZones = new List<TailingZone>();

            TailingZone tempTailingZone = new TailingZone();
            
            bool isStarted = false;
            bool isZoneEnded = false;
            for (int i = 0; i < length; i++)
            {
                // The slope is 5·log10(main[i+L]/main[i])/(L·DeltaT), stored at index i+L, where L
                // is lookAheadSamples. Near the end all values land on the last slot. Slots 0 to
                // L−1 are never written and stay 0.
                this.MainTraceSlope[Math.Min(i + lookAheadSamples, length - 1)] = 5 * Math.Log10((double)(this.MainAcqData.SummedSamples[Math.Min(i + lookAheadSamples, length - 1)] / this.MainAcqData.SummedSamples[i])) / (lookAheadSamples * this.MainAcqData.DeltaT);
                // A zero or negative main reading gives a NaN or infinite slope, which is
                // normalized to NaN.
                if (double.IsNaN(this.MainTraceSlope[i]) || double.IsInfinity(this.MainTraceSlope[i]))
                {
                    this.MainTraceSlope[i] = double.NaN;
                }

                // The counter is leaky: +1 when the excitation is at a tenth of full scale or
                // more, −1 otherwise, clamped to 0..2 pulse widths. Three high samples followed by
                // two low ones leave 1, which still marks an open zone as saturated.
                saturationLength += (this.ExcitationCurrentAcqData.SummedSamples[i] >= credibilityThreshold / 10.0) ? 1 : -1;
                if (saturationLength < 0)
                {
                    saturationLength = 0;
                }
                else if (saturationLength > maxSaturationLength)
                {
                    saturationLength = maxSaturationLength;
                }

                // This flags the current zone object. A zone started below is a new object and
                // does not carry this flag.
                if (this.ExcitationCurrentAcqData.SummedSamples[i] >= credibilityThreshold)
                {
                    tempTailingZone.IsSaturated = true;
                }

                // The growth ratio compares the model with its value L samples back (at index 0
                // near the start). The level ratio compares the model with the excitation current.
                tempCombinedRatioTrace[i] = this.TailingModelAcqData.SummedSamples[i] / this.TailingModelAcqData.SummedSamples[Math.Max(i - lookAheadSamples, 0)];
                combinedRatioTrace[i] = this.TailingModelAcqData.SummedSamples[i] / this.ExcitationCurrentAcqData.SummedSamples[i];

                // Onset and restart need the model to be above its own noise, so that noise bumps
                // do not open zones.
                bool tailingModelSNR = this.TailingModelAcqData.SummedSamples[i] > this.TailingModelAcqData.UnfilteredRawDataRmsNoise;

                // Onset requires the model to grow more than 5% over L samples and faster than L
                // samples earlier. For example, a model at 100 and then 110 gives 1.10 > 1.05.
                bool zoneOnsetCondition = ((tempCombinedRatioTrace[i] > 1.05) && (tempCombinedRatioTrace[i] > tempCombinedRatioTrace[Math.Max(i - lookAheadSamples, 0)]));

                // Zone detection has three states: idle, started (rising), and ended (waiting for
                // the tail to finish or a new onset). A zone opens only from idle.
                if (!isStarted && zoneOnsetCondition && tailingModelSNR && !isZoneEnded)
                {
                    // if the ratio is higher than 1.05 and still increasing, start zone increasing
                    isStarted = true;
                    tempTailingZone = new TailingZone();
                    tempTailingZone.MaxRampIdx = i;
                    tempTailingZone.StartIdx = i;

                }
                else
                {
                    if (isStarted)
                    {
                        // Recent high excitation, tracked by the leaky counter, marks the open
                        // zone as saturated.
                        if (saturationLength > 0)
                        {
                            tempTailingZone.IsSaturated = true;
                        }

                        // Track max slope
                        if (this.MainTraceSlope[i] < this.MainTraceSlope[tempTailingZone.MaxRampIdx] && (combinedRatioTrace[i] > 0.001))
                        {
                            // MaxRampIdx follows the most negative main-trace slope, counted only
                            // where the model is more than 0.001 of the excitation current.
                            tempTailingZone.MaxRampIdx = i;
                        }

                        // if the current ratio is lower than 1 and lower than the zone start ratio, half-saturation
                        if (tempCombinedRatioTrace[i] < 1 && (tempCombinedRatioTrace[i] < tempCombinedRatioTrace[Math.Max(i - lookAheadSamples, 0)]))
                        {
                            // A growth ratio below 1 that is still falling ends the rise. The
                            // continue skips the end-of-tail checks for this sample.
                            isZoneEnded = true;
                            isStarted = false;
                            continue;
                        }
                    }

                    // In the ended state, either a new onset closes this zone and opens the next,
                    // or the code looks for where the tail has died out.
                    if (isZoneEnded)
                    {
                        // if the trace is starting to increase, new zone
                        if (zoneOnsetCondition && tailingModelSNR)
                        {
                            // A new onset closes the previous zone at the current sample and
                            // appends it, even if its tail end was not found.
                            tempTailingZone.EndIdx = i;
                            tailingZones.Add(tempTailingZone);

                            isStarted = true;
                            isZoneEnded = false;

                            tempTailingZone = new TailingZone();
                            tempTailingZone.MaxRampIdx = i;
                            tempTailingZone.StartIdx = i;
                        }
                        else
                        {
                            // Find zone end after threshold detection
                            double nearUnityThreshold = 0.0001;
                            bool doCorrectGain = false;

                            // Adjust noise counter
                            consecutiveGoodSNRSamples = Math.Abs(this.TailingAcqData.SummedSamples[i]) < this.TailingAcqData.UnfilteredRawDataRmsNoise ? consecutiveGoodSNRSamples + 1 : 0;

                            // The zone counts as ended by ratio when the growth ratio is within
                            // 1e-4 of 1.
                            bool isWithinNoiseOfUnity = (Math.Abs(tempCombinedRatioTrace[i] - 1) <= nearUnityThreshold);
                            bool hasZoneElapsedForZoneClean = (consecutiveGoodSNRSamples >= pwSamples);
                            // This is true while i is at most a quarter pulse width past the
                            // zone's StartIdx; the end test below rejects such early samples.
                            bool hasZoneElapsedForEnoughContent = (i <= pwSamples / 4 + tempTailingZone.StartIdx);
                            // A reading at electrical saturation in either trace blocks closing
                            // the zone at this sample.
                            bool isRightGainForCorrection = (this.MainAcqData.SummedSamples[i] >= this.MainAcqData.ElectricalSaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation ||
                                                            this.AuxAcqData.SummedSamples[i] >= this.AuxAcqData.ElectricalSaturationLevelLinear * this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation);

                            // An end candidate is found when the ratio is near unity, after a full
                            // pulse width of consecutive samples whose measured tailing is under
                            // its noise, or at the last sample. It is accepted only if the sample
                            // is more than a quarter pulse width past StartIdx, neither trace is
                            // at electrical saturation, the excitation is below full scale, and at
                            // least one of main or aux is below optical saturation.
                            if (isWithinNoiseOfUnity || hasZoneElapsedForZoneClean || i == this.MainAcqData.SummedSamples.Length - 1)
                            {
                                if (!hasZoneElapsedForEnoughContent && !isRightGainForCorrection && this.ExcitationCurrentAcqData.SummedSamples[i] < credibilityThreshold && 
                                    (this.MainAcqData.SummedSamples[i] < this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation ||
                                    this.AuxAcqData.SummedSamples[i] < this.AuxAcqData.SaturationLevelLinear * this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation))
                                {
                                    doCorrectGain = true;
                                    tempTailingZone.EndIdx = i;
                                    tempTailingZone.EndCompensationIdx = i;
                                }
                            }

                            if (doCorrectGain)
                            {
                                // The zone is appended only once the model has decayed to 1% of
                                // the main trace or less (for example, 5 against 1000), or at the
                                // last sample. Until then EndIdx keeps moving forward. A zone
                                // still open when the loop finishes is not appended.
                                if (this.TailingModelAcqData.SummedSamples[i] <= .01 * this.MainAcqData.SummedSamples[i] || 
                                    i >= this.MainAcqData.SummedSamples.Length - 1)
                                {
                                    isStarted = false;
                                    isZoneEnded = false;

                                    tempTailingZone.EndCompensationIdx = i;
                                    tailingZones.Add(tempTailingZone);
                                }
                            }
                        }
                    }
                }
            }

            // The next stage builds the gaps between detected zones, so that tailing missed by the
            // onset test can be searched there.
            TailingZone[] zonesTemp;
            if (tailingZones.Count > 0)
            {
                // There is one slot more than the number of zones, for a leading gap before the
                // first zone.
                zonesTemp = new TailingZone[tailingZones.Count + 1];

                int k;
                for (int i = tailingZones.Count - 1; i >= 0; i--)
                {
                    k = i;
                    // check for starting tailing zone tailing
                    if (tailingZones[0].StartIdx > pwSamples)
                    {
                        zonesTemp[0].EndIdx = tailingZones[0].StartIdx;
                        zonesTemp[0].MaxRampIdx = 0;
                        zonesTemp[0].StartIdx = 0;
                        k = i + 1;
                    }

                    // Example: zones [100..200] and [400..500] with a pulse width of 20 give the
                    // gaps 0–100, 200–400 and 500–(N−1).
                    if (i == tailingZones.Count - 1) // when reaches last zone, add zone from end of zone to end of the trace
                    {
                        zonesTemp[k].EndIdx = this.TailingAcqData.SummedSamples.Length - 1;
                        zonesTemp[k].MaxRampIdx = tailingZones[i].EndIdx;
                        zonesTemp[k].StartIdx = tailingZones[i].EndIdx;
                    }
                    else
                    {
                        // A middle gap runs from a zone's EndIdx to the next zone's StartIdx.
                        zonesTemp[k].EndIdx = tailingZones[i + 1].StartIdx;
                        zonesTemp[k].MaxRampIdx = tailingZones[i].EndIdx;
                        zonesTemp[k].StartIdx = tailingZones[i].EndIdx;
                    }
                }
            }
            else // if no zone detected, add new one from pw + postPW (for tailingmodel) to end of pulse
            {
                // With no detection, a single gap runs from one pulse width to the end of the
                // trace.
                zonesTemp = new TailingZone[1];
                zonesTemp[0].StartIdx = pwSamples;
                zonesTemp[0].MaxRampIdx = pwSamples;
                zonesTemp[0].EndIdx = this.TailingAcqData.SummedSamples.Length - 1;
            }
            
            //
            // Now generate new zones starting from after pw to end or new zone detection
            // using excitation current as reference
            //
            double minTailingToModelRatio = 0.5;
            // A gap sample counts as valid when excitation/model lies in [0.5, 20], the excitation
            // is below full scale and above its noise, and the main trace is unsaturated. Counting
            // stops once a new zone has started.
            double maxTailingToModelRatio = 20;
            for (int i = 0; i < zonesTemp.Length; i++)
            {
                int validSamplesCounter = 0;
                bool hasNewZoneStarted = false;
                TailingZone zone = zonesTemp[i];

                bool zoneEndingFound = false;
                for (int j = zone.MaxRampIdx; j < zone.EndIdx; j++)
                {
                    // The ratio test checks that the model tracks the excitation current to within
                    // these bounds.
                    if (this.ExcitationCurrentAcqData.SummedSamples[j] / this.TailingModelAcqData.SummedSamples[j] >= minTailingToModelRatio && 
                        this.ExcitationCurrentAcqData.SummedSamples[j] / this.TailingModelAcqData.SummedSamples[j] <= maxTailingToModelRatio &&
                        this.ExcitationCurrentAcqData.SummedSamples[j] < credibilityThreshold  && this.MainAcqData.SummedSamples[j] < mainSaturationLevel && this.ExcitationCurrentAcqData.SummedSamples[j] > this.ExcitationCurrentAcqData.UnfilteredRawDataRmsNoise 
                        && !hasNewZoneStarted)
                    {
                        validSamplesCounter++;
                    }

                    // A new zone starts once valid samples reach half a pulse width or half the
                    // gap, whichever comes first.
                    if ((validSamplesCounter >= pwSamples / 2 || validSamplesCounter >= (zone.EndIdx - zone.MaxRampIdx)/2))
                    {
                        if (!hasNewZoneStarted)
                        {
                            hasNewZoneStarted = true;
                            // MaxRampIdx is set to where the valid run began, but not before the
                            // gap start. StartIdx is the later of one pulse width after the gap
                            // start and two pulse widths before j.
                            zonesTemp[i].MaxRampIdx = Math.Max(j - validSamplesCounter, zone.MaxRampIdx);
                            zonesTemp[i].StartIdx = Math.Max(zone.MaxRampIdx + pwSamples, j - (2 * pwSamples));
                        }
                    }

                    if (hasNewZoneStarted)
                    {
                        // EndIdx is moved to j + 3 pulse widths, capped at the gap end, on every
                        // sample where the model is under 10 times the excitation noise, and on
                        // the gap's last sample if no end was found.
                        if (this.TailingModelAcqData.SummedSamples[j] < 10 * this.ExcitationCurrentAcqData.UnfilteredRawDataRmsNoise || (j == zone.EndIdx - 1 && !zoneEndingFound))
                        {
                            zonesTemp[i].EndIdx = Math.Min(j + (3 * pwSamples), zone.EndIdx);
                            zonesTemp[i].IsNewZone = true;
                            zoneEndingFound = true;
                        }

                        // Once the model falls to the excitation noise or below, or at the gap
                        // end, the compensation end is set and the zone is recorded as missed. For
                        // example, with j = 300, a pulse width of 20 and the gap ending at 310,
                        // the end is 310.
                        if (this.TailingModelAcqData.SummedSamples[j] <= this.ExcitationCurrentAcqData.UnfilteredRawDataRmsNoise || j == zone.EndIdx - 1)
                        {
                            zonesTemp[i].EndCompensationIdx = Math.Min(j + (3 * pwSamples), zone.EndIdx);
                            zonesTemp[i].IsNewZone = true;

                            if (!zoneEndingFound)
                            {
                                zonesTemp[i].EndIdx = Math.Min(j + (3 * pwSamples), zone.EndIdx); // if we are reaching ending but never found ending, use compensation end
                            }
                            // The zone is recorded with its updated fields, and the scan of this
                            // gap ends.
                            missedZones.Add(zonesTemp[i]);
                            zoneEndingFound = true;
                            break;
                        }
                    }
                }
            }
            
            // remove missed zone that have been found and recover missed zone otherwise/merge
            for (int j = missedZones.Count - 1; j >= 0; j--)
            {
                // The backward loop lets RemoveAt drop entries without disturbing the indexes
                // still to be checked.
                TailingZone missedZone = missedZones[j];
                bool zoneHasBeenDetected = false;
                
                for (int i = 0; i < tailingZones.Count; i++)
                {
                    // A missed zone is discarded when its MaxRampIdx lies between a detected
                    // zone's MaxRampIdx and EndIdx, inclusive. Positions before or after that span
                    // move on to the next detected zone.
                    if (missedZone.MaxRampIdx < tailingZones[i].EndIdx)
                    {
                        if (missedZone.MaxRampIdx < tailingZones[i].MaxRampIdx)
                        {
                            continue;
                        }
                    }

                    if (missedZone.MaxRampIdx > tailingZones[i].EndIdx)
                    {
                        if (missedZone.MaxRampIdx > tailingZones[i].MaxRampIdx && !zoneHasBeenDetected)
                        {
                            continue;
                        }
                    }
                    
                    // Discarded entries are duplicates of zones the onset detector already found.
                    missedZones.RemoveAt(j);
                    zoneHasBeenDetected = true;
                    break;
                }
            }

            // The remaining missed zones join the detected ones. Each zone's MaxRampIdx is then
            // moved to the first sample from StartIdx where the excitation/model ratio lies in the
            // wider [0.125, 80] band and the main slope jumps by more than 5000 to the next
            // sample.
            tailingZones.AddRange(missedZones);
            for (int i = 0; i < tailingZones.Count; i++)
            {
                TailingZone tempTailingZones = tailingZones[i];
                int newMaxRamIdxWithMaxError = tempTailingZones.MaxRampIdx;
                for (int j = tempTailingZones.StartIdx; j < tempTailingZones.EndIdx; j++)
                {
                    bool coarseDetectionOk = (this.ExcitationCurrentAcqData.SummedSamples[j] / this.TailingModelAcqData.SummedSamples[j] >= (minTailingToModelRatio / 4)) &&
                                             (this.ExcitationCurrentAcqData.SummedSamples[j] / this.TailingModelAcqData.SummedSamples[j] <= (maxTailingToModelRatio * 4));
                    // The slope jump marks a sharp change in the main trace's decay. If none is
                    // found, MaxRampIdx keeps its value.
                    if (coarseDetectionOk && this.MainTraceSlope[j + 1] - this.MainTraceSlope[j] > 5000)
                    {
                        tempTailingZones.MaxRampIdx = j;
                        break;
                    }
                }

                // StartIdx is pulled back to at least one pulse width before MaxRampIdx, and not
                // below 0. For example, MaxRampIdx 150, a pulse width of 20 and StartIdx 140 give
                // 130.
                tempTailingZones.StartIdx = Math.Min(Math.Max(tempTailingZones.MaxRampIdx - pwSamples, 0), tempTailingZones.StartIdx);
                // The edited zone is assigned back so that the list holds the changes.
                tailingZones[i] = tempTailingZones;
            }

            // Sorting by MaxRampIdx puts zones in trace order, which GenerateLocalErrors and
            // CheckTailingOutsideZone rely on when they pair each zone with the next.
            tailingZones.Sort(delegate(TailingZone z1, TailingZone z2)
            {              
                    return z1.MaxRampIdx.CompareTo(z2.MaxRampIdx);                
            });
            
            // The zone list here replaces any earlier list; CheckTZSaturation updates its
            // saturation flags next.
            this.TailingZoneList = tailingZones.ToArray();
        }

        /// <summary>
        /// Generates the tailing model.
        /// </summary>
        /// <param name="excitationcurrent">The excitationcurrent.</param>
        /// <param name="targetAcqData">The target acq data.</param>
        private AcquisitionData GenerateTailingModel(AcquisitionData excitationcurrent, AcquisitionData targetAcqData)
        {
            // The model is driven by the excitation current when one is given, and by the target
            // trace otherwise. Its pole set always comes from the target's correction list.
            AcquisitionData modelPostInt = new AcquisitionData();
            AcquisitionData returnValue = new AcquisitionData();
            ApdModelling ApdModel = new ApdModelling();
            bool hasPosi = false;
            bool hasDac = false;
            bool hasDiff = false;
            bool useDiff = false;

            // The null check only selects the source trace; the noise fields at the end are still
            // read from excitationcurrent.
            if (excitationcurrent == null)
            {
                modelPostInt = targetAcqData;
            }
            else
            {
                modelPostInt = excitationcurrent;
            }

            // Only a Dac-stage correction on the target lets a model be built.
            foreach (var pon in targetAcqData.PonTailingCorrectionList)
            {
                hasPosi = hasPosi || (pon.RxStage == RxStage.PostInt);
                hasDac = hasDac || (pon.RxStage == RxStage.Dac);
                useDiff = useDiff || (pon.RxStage == RxStage.Dac);
                hasDiff |= pon.RxStage == RxStage.Diff;
            }

            // Returns null without Dac-stage poles. TailingSelection then uses the measured
            // tailing as the model.
            if (!useDiff)
            {
                return null;
            }

            bool isRecomputeNeeded = true;
            float[] samples = null;
            float[] offsetSamples = null;

            // isRecomputeNeeded is true here, so the result always starts as the source's metadata
            // with no samples.
            if (returnValue == null || isRecomputeNeeded)
            {
                returnValue = modelPostInt.CloneWithoutSamples();
            }
            else
            {
                samples = returnValue.SummedSamples;
                offsetSamples = returnValue.SummedOffsetSamples;
            }

            // Filter out tailing PonTailingCorrections
            PonTailingCorrectionCollection tailingPonCorrList = new PonTailingCorrectionCollection();
            // Only Dac-stage poles shape the model; PostInt poles are used by
            // EstimateResidualTailing.
            foreach (var item in targetAcqData.PonTailingCorrectionList)
            {
                if (item.RxStage == RxStage.Dac)
                {
                    tailingPonCorrList.Add(item);
                }
            }

            // ApplyPoles writes the model samples and offsets through the ref arguments.
            ApdModel.ApplyPoles(modelPostInt, targetAcqData, tailingPonCorrList, ref samples, ref offsetSamples, 1);

            returnValue.LocalErrorType = AcquisitionDataLocalErrorType.RemovedTailingError;
            returnValue.SummedSamples = samples;
            returnValue.SummedOffsetSamples = offsetSamples;
            // The model's noise fields all take the excitation current's raw rms noise.
            returnValue.UnfilteredRawDataRmsNoise = excitationcurrent.UnfilteredRawDataRmsNoise;
            returnValue.HighBandwidthFilteredRawDataRmsNoise = returnValue.UnfilteredRawDataRmsNoise;
            returnValue.LowBandwidthFilteredRawDataRmsNoise = returnValue.UnfilteredRawDataRmsNoise;
            returnValue.LocalErrorType = AcquisitionDataLocalErrorType.RemovedTailingError;
            return returnValue;
        }

        /// <summary>
        /// Updates the tailing model.
        /// </summary>
        public void UpdateTailingModel()        
        {
            // The stitched excitation is built from a clone, so ExcitationAcqData itself is not
            // passed to the stitching call.
            ApdModelling ApdModel = new ApdModelling();
            AcquisitionData insTemp = (AcquisitionData)this.ExcitationAcqData.Clone();
            AcquisitionData insIdeal = this.ExcitationAcqData;

            // The call takes insTemp by ref, and its result becomes the excitation current used by
            // every later step.
            bool stitchingApplied = ApdModel.StitchApdCurrentWithMainTrace(ref insTemp, this.MainAcqData);

            this.ExcitationCurrentAcqData = insTemp;
            
            // The model is generated against the main trace's pole list, so poles added by
            // UpdatePoles take effect here.
            this.TailingModelAcqData = this.GenerateTailingModel(this.ExcitationCurrentAcqData, this.MainAcqData);
        }

        /// <summary>
        /// Computes the model to tailing adjustement.
        /// </summary>
        private void ComputeModelToTailingAdjustement()
        {
            // The short local names are aliases for the shared traces; main_trace refers to the
            // aux acquisition.
            AcquisitionData ins = this.ExcitationCurrentAcqData;
            AcquisitionData diff_tails = this.TailingAcqData;
            AcquisitionData main_trace = this.AuxAcqData;
            AcquisitionData model = this.TailingModelAcqData;

            double credibilityThreshold = ins.SaturationLevelLinear * ins.NumberOfAverages * ins.NumberOfAddedSamplesDecimation;
            double ratio;
            // minSnrRatioForTailingModel is passed into TailingCorrectionError's
            // gainErrorTolerence parameter.
            double minSnrRatioForTailingModel = 0.1;
            double minAcceptableTailingModelAdjustFactor = 6;
            double maxAcceptableTailingModelAdjustFactor = 4;
            // This is the receiver RC time constant in samples: 1/(2π·Bandwidth)/DeltaT. For
            // example, 10 MHz and DeltaT of 10 ns give 1.59 samples, and six of those rounded give
            // 10.
            double bandwidthSamples = 1 / (2 * Math.PI * diff_tails.Bandwidth) / diff_tails.DeltaT;
            // Adding 0.49 before truncation rounds 9.55 up to 10 but leaves 9.4 at 9.
            int monoResidualTailLength = (int)(6 * bandwidthSamples + .49);

            double mainTraceNoise = this.MainAcqData.UnfilteredRawDataRmsNoise;
            int maskZoneEndDelay = monoResidualTailLength * 3;

            // The zone search runs here, so zones exist only when a model was built.
            // CheckTZSaturation then overwrites each zone's IsSaturated from electrical
            // saturation, when that level is set.
            this.FindTailingZones();
            this.CheckTZSaturation();
            // No zones leaves factors unset, and TailingSelection skips combining.
            if (this.TailingZoneList == null || this.TailingZoneList.Length == 0)
            {
                return;
            }

            for (int i = 0; i < this.TailingZoneList.Length; i++)
            {
                
                /* DO NOT USE min(EndPulse+postPW, EndIdx) as the end of the comparison window
                 * tailing comparisons may spill over into the decreasing  portion of a tailing zone
                 * cut off comparison window at 6 bandwidth length "behind" tailing zone end */
                
                int nSamples;
                // The comparison window starts one residual-tail length after MaxRampIdx and spans
                // half of the remaining zone. For example, MaxRampIdx 100, EndIdx 300 and a tail
                // length of 10 give 95 samples from 110.
                int zonelength = Math.Abs((this.TailingZoneList[i].EndIdx - this.TailingZoneList[i].MaxRampIdx) - monoResidualTailLength) / 2;
                int idxOffset = monoResidualTailLength;

                float[] diffGain = new float[zonelength];
                float[] modelTailing = new float[zonelength];

                // Window copies let the model be rescaled without touching TailingModelAcqData.
                Array.Copy(diff_tails.SummedSamples, this.TailingZoneList[i].MaxRampIdx + idxOffset, diffGain, 0, zonelength);
                Array.Copy(model.SummedSamples, this.TailingZoneList[i].MaxRampIdx + idxOffset, modelTailing, 0, zonelength);
                double zoneerror = PowerRootMeanSquareError(modelTailing, diffGain, 0, zonelength, out nSamples, mainTraceNoise);

                // Compute TailingModel to diff gain ratio.
                ratio = TailingCorrectionError(diffGain, 
                                            modelTailing, 
                                            this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation,
                                            ins.UnfilteredRawDataRmsNoise, 
                                            1, 
                                            minSnrRatioForTailingModel, 
                                            mainTraceNoise);
                                
                /* Adjust Tailing Model if TailingModelToDiffTailing ratio is between thresholds */
                if (double.IsNaN(ratio))
                {
                    // The ratio is the median of measured/(model + main noise) over window samples
                    // between the excitation noise and main saturation. With no such sample it is
                    // NaN, set here to −1. In every branch below that yields AdjustFactor −1,
                    // which makes CombineTailingWithModel zero the zone.
                    ratio = -1;
                }

                // Unsaturated zones are fitted from the ratio; saturated zones use the minimum
                // tailing/model ratio below.
                if (!this.TailingZoneList[i].IsSaturated)
                {
                    // Below the cap, and with adjustment enabled, the window model is scaled by
                    // the ratio and judged by its error against the measured tailing.
                    if (ratio < minAcceptableTailingModelAdjustFactor && this.EnableModelAdj)
                    {
                        // Every window sample is scaled before the error below.
                        for (int j = 0; j < zonelength; j++)
                        {
                            modelTailing[j] = (float)(modelTailing[j] * ratio);
                        }

                        // For example, a ratio of 1.3 scales each window model sample by 1.3
                        // before the error is taken.
                        this.TailingZoneList[i].AdjustFactor = ratio;
                        this.TailingZoneList[i].TailingToModelErms = PowerRootMeanSquareError(modelTailing, diffGain, 0, zonelength, out nSamples, mainTraceNoise);
                        // A scaled fit with error under 4 makes the zone a valid model zone. A NaN
                        // error, when no sample was usable, compares false and leaves it invalid.
                        if (this.TailingZoneList[i].TailingToModelErms < maxAcceptableTailingModelAdjustFactor)
                        {
                            this.TailingZoneList[i].IsModelZoneValid = true;
                        }
                        else
                        {
                            this.TailingZoneList[i].IsModelZoneValid = false;
                        }
                    }
                    else
                    {
                        // Without adjustment, the error is taken over the whole zone from
                        // MaxRampIdx to two tail lengths before EndIdx.
                        this.TailingZoneList[i].TailingToModelErms = PowerRootMeanSquareError(model.SummedSamples, diff_tails.SummedSamples, 
                                                                                            this.TailingZoneList[i].MaxRampIdx, 
                                                                                            this.TailingZoneList[i].EndIdx - (2 * monoResidualTailLength), out nSamples, mainTraceNoise);

                        // A ratio above 6 keeps the model unscaled (factor 1) and counts it as
                        // valid. Otherwise the ratio becomes the factor and the zone is not a
                        // valid model zone.
                        if (ratio > minAcceptableTailingModelAdjustFactor)
                        {
                            this.TailingZoneList[i].IsModelZoneValid = true;
                            this.TailingZoneList[i].AdjustFactor = 1;
                        }
                        else
                        {
                            if (!double.IsNaN(ratio))
                            {
                                this.TailingZoneList[i].AdjustFactor = ratio;
                            }
                            else
                            {
                                this.TailingZoneList[i].AdjustFactor = -1;
                            }
                            this.TailingZoneList[i].IsModelZoneValid = false;
                        }
                    }
                }
                else
                {
                    // Saturated zones are always treated as valid model zones.
                    this.TailingZoneList[i].IsModelZoneValid = true;

                    if (ratio > 1)
                    {
                        // Example: a minimum tailing/model ratio of 1.0 gives 1.0/1.2589 ≈ 0.794.
                        // A minimum of 1.2589 or more, including +∞ when no sample qualifies,
                        // gives 1.
                        double minTailingToModelRatio = TailingToModelMinRatio(this.TailingZoneList[i]);
                        this.TailingZoneList[i].AdjustFactor = (minTailingToModelRatio >= 1.2589) ? 1 : minTailingToModelRatio / 1.2589;
                    }
                    else
                    {
                        this.TailingZoneList[i].AdjustFactor = ratio;
                    }
                }

                // InitialAdjustFactor keeps the raw ratio capped at 6; EstimateResidualTailing
                // compares it with the final AdjustFactor.
                if (ratio > minAcceptableTailingModelAdjustFactor)
                {
                    this.TailingZoneList[i].InitialAdjustFactor = minAcceptableTailingModelAdjustFactor;
                }
                else
                {
                    this.TailingZoneList[i].InitialAdjustFactor = ratio;
                }
            }
        }
        
        /// <summary>
        /// Tailings to model minimum ratio.
        /// </summary>
        /// <param name="zone">The zone.</param>
        private double TailingToModelMinRatio(TailingZone zone)
        {
            // Starts at +∞, which is returned unchanged when no sample has both traces above their
            // noise.
            double ratio = double.PositiveInfinity;

            // The scan covers MaxRampIdx up to but excluding EndIdx.
            for (int i = zone.MaxRampIdx; i < zone.EndIdx; i++)
            {
                if (this.TailingModelAcqData.SummedSamples[i] > this.TailingModelAcqData.UnfilteredRawDataRmsNoise && this.TailingAcqData.SummedSamples[i] > this.TailingAcqData.UnfilteredRawDataRmsNoise)
                {
                    ratio = (ratio > (this.TailingAcqData.SummedSamples[i] / this.TailingModelAcqData.SummedSamples[i])) ? this.TailingAcqData.SummedSamples[i] / this.TailingModelAcqData.SummedSamples[i] : ratio;
                }
            }

            // The smallest measured/model ratio bounds how far the model can be scaled before it
            // exceeds the measured tailing somewhere.
            return ratio;
        }

        /// <summary>
        /// Combines the tailing with model.
        /// </summary>
        private void CombineTailingWithModel()
        {
            // Outside zone ranges the combined tailing equals the model.
            float[] combinedTailing = new float[this.TailingAcqData.SummedSamples.Length];
            double mainSaturationLevel = this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation;
            double auxSaturationLevel = this.AuxAcqData.SaturationLevelLinear * this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation;
            
            // The model is copied into a fresh array, so TailingModelAcqData keeps its samples
            // while zone ranges are rewritten.
            this.TailingModelAcqData.SummedSamples.CopyTo(combinedTailing, 0); 

            double rcAsSamples = 1 / (2 * Math.PI * this.TailingAcqData.Bandwidth) / this.TailingAcqData.DeltaT;
            int pwSamples = (int)Math.Round(this.TailingAcqData.NominalPulseWidth / this.TailingAcqData.DeltaT);
            // The residual tail used for the last-zone end search is one pulse width long.
            int monoResidualTailLength = pwSamples;
            // This threshold is twice the main trace's raw noise.
            double tenTondeBandwidthSamples = 2 * MainAcqData.UnfilteredRawDataRmsNoise; 

            for (int i = 0; i < this.TailingZoneList.Length; i++)
            {
                int maxEndCompIdx = this.TailingZoneList[i].EndIdx;
                int nextMaxRampIdx;

                // For the last zone that is valid or newly found, the compensation end is searched
                // where the main trace meets the noise.
                if (i == this.TailingZoneList.Length - 1 && (this.TailingZoneList[i].IsModelZoneValid || this.TailingZoneList[i].IsNewZone))
                {
                    int j = this.TailingZoneList[i].EndIdx;
                    // The walk goes forward from EndIdx while the main trace stays above the 2σ
                    // threshold, stopping two samples before the end.
                    while (j < MainAcqData.SummedSamples.Length - 2 && MainAcqData.SummedSamples[j] > tenTondeBandwidthSamples)
                    {
                        j++;
                    }
                    int k = 1;
                    int count = 0;
                    // If at least half of the next pulse width of samples are below the threshold,
                    // compensation ends one pulse width past the crossing. For example, a crossing
                    // at 850 with a pulse width of 20 and 12 quiet samples gives 870.
                    if (j < MainAcqData.SummedSamples.Length - monoResidualTailLength)
                    {
                        k = j;
                        while (k < (j + monoResidualTailLength))
                        {
                            if (MainAcqData.SummedSamples[k] < tenTondeBandwidthSamples)
                            {
                                count++;
                            }
                            k++;
                        }

                        // Fewer quiet samples leave the end at EndIdx.
                        if (count >= monoResidualTailLength / 2)
                        {
                            maxEndCompIdx = j + monoResidualTailLength;
                        }
                    }
                    else 
                    {
                        // A crossing too close to the trace end makes compensation run to the last
                        // sample.
                        maxEndCompIdx = TailingModelAcqData.SummedSamples.Length - 1;
                    }
                    
                    monoResidualTailLength = TailingModelAcqData.SummedSamples.Length - this.TailingZoneList[i].EndIdx;
                    this.TailingZoneList[i].EndCompensationIdx = maxEndCompIdx;
                }
                else
                {
                    // Other zones compensate through at least EndIdx, or further if the
                    // compensation end was already later.
                    this.TailingZoneList[i].EndCompensationIdx = Math.Max(maxEndCompIdx, this.TailingZoneList[i].EndCompensationIdx);
                }

                nextMaxRampIdx = (this.TailingZoneList[i].MaxRampIdx > pwSamples) ? this.TailingZoneList[i].MaxRampIdx : pwSamples;

                
                // Zones with a saturated excitation, or no usable fit (factor −1), have their
                // combined tailing zeroed over MaxRampIdx..EndCompensationIdx.
                if (this.TailingZoneList[i].TzSaturation || this.TailingZoneList[i].AdjustFactor == -1) // remove tailing at end of pulse if not enough data to do the tailing zone
                {
                    // remove tailing after detection to replace by new model.
                    for (int j = this.TailingZoneList[i].MaxRampIdx; j < this.TailingZoneList[i].EndCompensationIdx; j++)
                    {
                        combinedTailing[j] = 0;
                    }
                    this.TailingZoneList[i].IsCompensated = 0;
                }
                else if (this.TailingZoneList[i].IsModelZoneValid)
                {
                    // use model when existing from max trace
                    for (int j = this.TailingZoneList[i].MaxRampIdx; j < maxEndCompIdx; j++)
                    {
                        // The scaled model is written from MaxRampIdx up to maxEndCompIdx, which
                        // is EndIdx for zones other than the last. Samples where main or aux is
                        // saturated keep the unscaled model.
                        if (this.MainAcqData.SummedSamples[j] < mainSaturationLevel && this.AuxAcqData.SummedSamples[j] < auxSaturationLevel)
                        {
                            combinedTailing[j] = (float)(TailingModelAcqData.SummedSamples[j] * this.TailingZoneList[i].AdjustFactor);
                        }
                    }
                    this.TailingZoneList[i].IsCompensated = 1;
                }
                else
                {
                    // use snr zone when existing from max trace
                    for (int j = this.TailingZoneList[i].MaxRampIdx; j < maxEndCompIdx; j++)
                    {
                        // For an invalid model, the measured tailing is used where the main trace
                        // is unsaturated and above 2σ. Elsewhere the model value stays.
                        if (this.MainAcqData.SummedSamples[j] < mainSaturationLevel &&
                            this.AuxAcqData.SummedSamples[j] < auxSaturationLevel)
                        {
                            if (this.MainAcqData.SummedSamples[j] > 2 * MainAcqData.UnfilteredRawDataRmsNoise)
                            {
                                combinedTailing[j] = this.TailingAcqData.SummedSamples[j];
                            }
                        }
                    }
                   
                    // IsCompensated codes: 1 for the scaled model, 0 for zeroed, −1 for the
                    // measured tailing. EstimateResidualTailing and CheckTailingOutsideZone branch
                    // on them.
                    this.TailingZoneList[i].IsCompensated = -1;
                }
            }
            
            this.CombinedTailingAcqData.SummedSamples = combinedTailing;
        }

        /// <summary>
        /// Checks the status of the TailingZone saturation.
        /// </summary>
        private void CheckTZSaturation()
        {                        
            // The flags are recomputed only when a positive electrical saturation level is set for
            // the main trace. Otherwise IsSaturated keeps the value from FindTailingZones.
            float mainElectricalSaturation = (float)(this.MainAcqData.ElectricalSaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation);
            float auxElectricalSaturation = (float)(this.AuxAcqData.ElectricalSaturationLevelLinear * this.AuxAcqData.NumberOfAverages * this.AuxAcqData.NumberOfAddedSamplesDecimation);
            // The gate tests only the main level; the aux level is used inside the loop as given.
            bool isUsingNonDefaultElectricalSaturationValue = mainElectricalSaturation > 0;

            if (isUsingNonDefaultElectricalSaturationValue)
            {
                for (int j = 0; j < this.TailingZoneList.Length; j++)
                {
                    bool tzSat = false;
                    TailingZone tz = this.TailingZoneList[j];

                    // The first sample from StartIdx to EndIdx where either trace reaches
                    // electrical saturation marks the zone.
                    for (int i = tz.StartIdx; !tzSat && i < tz.EndIdx; i++)
                    {
                        if (this.AuxAcqData.SummedSamples[i] >= auxElectricalSaturation || this.MainAcqData.SummedSamples[i] >= mainElectricalSaturation)
                        {
                            tzSat = true;
                            break;
                        }
                    }
                    // A zone without such a sample is reset to unsaturated even if
                    // FindTailingZones flagged it.
                    this.TailingZoneList[j].IsSaturated = tzSat;
                }
            }
        }

        /// <summary>
        /// Checks the status of the TailingZone saturation with the if_current (not the model)
        /// </summary>
        private void CheckTZ1Saturation()
        {                        
            // This check uses the raw excitation trace, not the stitched excitation current the
            // model was built from.
            AcquisitionData excitationAcqData = this.ExcitationAcqData;
            AcquisitionData auxAcqData = this.AuxAcqData;
            float ifCurrentSaturation = (float)excitationAcqData.SaturationLevelLinear * excitationAcqData.NumberOfAverages;
            float mainElectricalSaturation = (float)(this.MainAcqData.ElectricalSaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation);
            float auxElectricalSaturation = (float)(auxAcqData.ElectricalSaturationLevelLinear * auxAcqData.NumberOfAverages * auxAcqData.NumberOfAddedSamplesDecimation);
            float ifCurrentElectricalSaturation = (float)(excitationAcqData.ElectricalSaturationLevelLinear * excitationAcqData.NumberOfAverages * excitationAcqData.NumberOfAddedSamplesDecimation);
            bool isUsingNonDefaultElectricalSaturationValue = mainElectricalSaturation > 0;

            if (isUsingNonDefaultElectricalSaturationValue)
            {
                for (int j = 0; j < this.TailingZoneList.Length; j++)
                {
                    bool tzSat = false;
                    TailingZone tz = this.TailingZoneList[j];

                    // A zone is flagged when any excitation sample from StartIdx to EndIdx reaches
                    // the excitation's electrical saturation level.
                    for (int i = tz.StartIdx; !tzSat && i < tz.EndIdx; i++)
                    {
                        if (excitationAcqData.SummedSamples[i] >= ifCurrentElectricalSaturation)
                        {
                            tzSat = true;
                            break;
                        }
                    }
                    // TzSaturation is separate from IsSaturated. CombineTailingWithModel zeroes
                    // zones where it is set.
                    this.TailingZoneList[j].TzSaturation = tzSat;
                }
            }
        }

        /// <summary>
        /// Powers the root mean square error between 2 arrays.
        /// </summary>
        /// <param name="a">The trace.</param>
        /// <param name="b">The model.</param>
        /// <param name="startIdx">The start idx.</param>
        /// <param name="endIdx">The end idx.</param>
        /// <param name="nSamples">Returns the samples number.</param>
        /// <returns>The power root mean square error.</returns>
        private static float PowerRootMeanSquareError(float[] a, float[] b, int startIdx, int endIdx, out int nSamples, double noise)
        {
            // The result is sqrt(5 · mean of log10((a + noise)/b)²). For example, if a + noise is
            // twice b everywhere, the result is sqrt(5 · 0.0906) ≈ 0.673.
            nSamples = 0;
            double err = 0;
                
            for (int i = startIdx; i < endIdx; i++)
            {
                // Samples with a non-positive numerator or denominator are skipped, so the
                // logarithm stays defined.
                if (!(a[i] + noise <= 0) && !(b[i] <= 0))
                {
                    double r = Math.Log10((a[i]+noise) / b[i]);
                    err += r * r;
                    nSamples++;
                }
            }
            // With no counted samples the double division 0/0 gives NaN, which the float cast
            // keeps.
            return (float)Math.Sqrt(5 * err / nSamples);
        }
        
        /// <summary>
        /// Tailings the correction error.
        /// </summary>
        /// <param name="highTrace">The high trace.</param>
        /// <param name="lowTrace">The low trace.</param>
        /// <param name="topLimit">The top limit.</param>
        /// <param name="botLimit">The bot limit.</param>
        /// <param name="highToLowRatio">The high to low ratio.</param>
        /// <param name="gainErrorTolerence">The gain error tolerence.</param>
        /// <returns></returns>
        private static double TailingCorrectionError(float[] highTrace, float[] lowTrace, double topLimit, double botLimit, double highToLowRatio, double gainErrorTolerence, double rmsNoise)
        {                        
            // With highToLowRatio 1, each value is high/(low + noise), so the model is offset by
            // the noise before the ratio is taken.
            double newGainValue = highToLowRatio;
            List<double> returnValues = new List<double>();
            List<double> returnIdx = new List<double>();

            for (int i = 0; i < highTrace.Length; i++)
            {                                
                // if traces are saturted, don't use 
                double maxReading = Math.Max((double)highTrace[i], (lowTrace[i]+rmsNoise) * newGainValue);
                double minReading = Math.Min((double)highTrace[i], (lowTrace[i]+rmsNoise) * newGainValue);

                // A sample is used when both readings lie strictly between the limits, the high
                // value is a nonzero number, and the denominator is nonzero.
                if (maxReading < topLimit && minReading > botLimit && !double.IsNaN(highTrace[i]) && highTrace[i]!=0 && (lowTrace[i]+rmsNoise)!=0)
                {
                    double valueToAppend = highTrace[i] / ((lowTrace[i] + rmsNoise) * newGainValue);                    
                    returnValues.Add(valueToAppend);
                    returnIdx.Add((double)i);
                }
            }

            // Returns NaN when no sample qualifies; the caller maps it to −1.
            if (returnValues.Count == 0)
            {
                return double.NaN;
            }
            else
            {
                double[] values = returnValues.ToArray();
                // The median keeps isolated outliers from moving the fit.
                return DspTools.Median(values, 0, values.Length - 1);
            }
        }

        /// <summary>
        /// Corrects the under shoot distortion.
        /// </summary>
        private void CorrectUnderShootDistortion()
        {
            // Zones are sorted into zones to taper and zones to re-fit, and the parallel arrays
            // below record where each re-fit zone was found.
            List<TailingZone> dontCorrectZone = new List<TailingZone>();
            List<TailingZone> correctZone = new List<TailingZone>();
            float mainSaturationLevel = (float)this.MainAcqData.SaturationLevelLinear * this.MainAcqData.NumberOfAverages * this.MainAcqData.NumberOfAddedSamplesDecimation;
            // This uses the same six-time-constant length as ComputeModelToTailingAdjustement,
            // computed from the main trace's bandwidth.
            double bandwidthSamples = 1 / (2 * Math.PI * this.MainAcqData.Bandwidth) / this.MainAcqData.DeltaT;
            int lowPassModelSamples = (int)(6 * bandwidthSamples + .49);
            int undershootLenght = lowPassModelSamples;
            // undershootCompensation is reset to 1.5 for each zone inside the loop. A new
            // unsaturated zone uses 1.1.
            double undershootCompensation = 1.5;
            int maxNoiseSamples = lowPassModelSamples;
            int[] indices = new int[this.TailingZoneList.Length];
            int[] values = new int[this.TailingZoneList.Length];
            int counter = 0;
            
            // parse zone to test for undershoot and model zone removing
            for (int i = 0; i < this.TailingZoneList.Length; i++)
            {
                TailingZone tempTailingZone = this.TailingZoneList[i];
                // The factor is reset for each zone. A new unsaturated zone uses 1.1, and all
                // others use 1.5.
                undershootCompensation = 1.5;

                // New zones come from the gap search in FindTailingZones.
                if (tempTailingZone.IsNewZone && !tempTailingZone.IsSaturated)
                {
                    undershootCompensation = 1.1;
                }

                bool monoExponEndFound = false;
                int consecutiveSamples = 0;
                bool atNoiseFloor = false;

                // The first two noise lengths from MaxRampIdx (capped at EndIdx) are checked for
                // combined tailing at noise level. This is a count, not a run of consecutive
                // samples.
                for (int j = tempTailingZone.MaxRampIdx; j < Math.Min(tempTailingZone.MaxRampIdx + 2 * maxNoiseSamples, tempTailingZone.EndIdx); j++)
                {
                    if (Math.Abs(this.CombinedTailingAcqData.SummedSamples[j]) <= Math.Max(this.CombinedTailingAcqData.UnfilteredRawDataRmsNoise, MainAcqData.UnfilteredRawDataRmsNoise * Math.Sqrt(2)))
                    {
                        consecutiveSamples++;
                    }
                }

                // More quiet samples than one noise length marks the zone as already at the noise
                // floor.
                if (consecutiveSamples > maxNoiseSamples)
                {
                    atNoiseFloor = true;
                }

                // The scan goes backward from EndIdx for the last sample where the main trace is
                // at most the factor times the combined tailing, unsaturated and above 2σ. For
                // example, main 140 against combined 100 with factor 1.5 is a hit. At the noise
                // floor the first sample hits.
                for (int j = tempTailingZone.EndIdx; j >= tempTailingZone.MaxRampIdx; j--)
                {
                    if ((this.MainAcqData.SummedSamples[j] <= undershootCompensation * this.CombinedTailingAcqData.SummedSamples[j] && this.MainAcqData.SummedSamples[j] < mainSaturationLevel && this.MainAcqData.SummedSamples[j] > 2 * MainAcqData.UnfilteredRawDataRmsNoise) || atNoiseFloor)
                    {
                        // A hit within one undershoot length of MaxRampIdx, when not at the noise
                        // floor, sends the zone to tapering instead of re-fitting.
                        if (j < tempTailingZone.MaxRampIdx + undershootLenght && !monoExponEndFound && !atNoiseFloor)
                        {
                            // Undershoot occurring right after tailing Zone, draw tailing down a bit
                            dontCorrectZone.Add(tempTailingZone);
                            monoExponEndFound = true;
                            break;
                        }
                        else
                        {
                            // The sample index and zone index are stored at the same counter
                            // position as the zone in correctZone.
                            correctZone.Add(tempTailingZone);
                            indices[counter] = j;
                            values[counter] = i;
                            counter++;
                            break;
                        }
                    }
                }
            }

            //if zone to dontcorrect
            foreach (TailingZone atz in dontCorrectZone)
            {
                // The taper multiplies the first L−1 samples by 0, 1/L, 2/L, …, (L−2)/L. With L =
                // 10 the factors run 0, 0.1 up to 0.8, and samples from MaxRampIdx + L − 1 on stay
                // unchanged.
                float tempValue = 0;

                for (int j = atz.MaxRampIdx; j < atz.MaxRampIdx + undershootLenght - 1; j++)
                {
                    this.CombinedTailingAcqData.SummedSamples[j] *= tempValue;
                    // Casting 1 to float keeps the step fractional instead of integer 0.
                    tempValue += (float)1 / undershootLenght;
                }
            }

            // The counter is reset so that it walks indices and values in the same order as
            // correctZone was filled.
            counter = 0;
            foreach (TailingZone atz in correctZone)
            {
                int end = atz.EndCompensationIdx;

                // When the recorded sample lies within the zone, the zone is re-fitted with a
                // reduced factor by RemoveUndershoot, using its position in TailingZoneList.
                if (indices[counter] >= atz.MaxRampIdx && indices[counter] <= atz.EndIdx)
                {
                    int index = values[counter];
                    RemoveUndershoot(atz, index, end);
                }
                else
                {
                    // if removed tailing but saturation undershoot remains because tail completely in saturation or edge of trace           
                    for (int j = atz.MaxRampIdx; j < end; j++)
                    {
                        // Otherwise the zone's combined tailing up to EndCompensationIdx is
                        // cleared and the zone is marked as zeroed.
                        this.CombinedTailingAcqData.SummedSamples[j] = 0;
                    }
                    // The flag is written through the stored position, since atz is the value
                    // taken from the list.
                    this.TailingZoneList[values[counter]].IsCompensated = 0;
                }
                counter++;
            }
        }

        /// <summary>
        /// Removes the under shoot.
        /// </summary>
        /// <param name="zone">The zone.</param>
        /// <param name="zoneIdx">The zone idx.</param>
        /// <param name="endIdx">The end idx.</param>
        private void RemoveUndershoot(TailingZone zone, int zoneIdx, int endIdx)
        {
            // The target factor is the zone's AdjustFactor divided by 1.5, or by 1.1 for new
            // zones. For example, 1.5 becomes 1.0 for a detected zone and about 1.364 for a new
            // one.
            double undershootObjective = zone.AdjustFactor / 1.5;

            // New zones get a noise-following model; detected zones get a plain rescale or are
            // cleared.
            if (zone.IsNewZone)
            {
                double lpf = 0;
                undershootObjective = zone.AdjustFactor / 1.1;
                // Unsaturated new zones with a factor other than 1 are rescaled; others are
                // cleared.
                if (!zone.IsSaturated && zone.AdjustFactor != 1)
                {
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        double temp = this.MainAcqData.SummedSamples[j] - (this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                        // While the main trace minus the scaled model stays under 6σ, lpf smooths
                        // the main trace. Above that, lpf jumps to the main value.
                        if (temp < this.MainAcqData.UnfilteredRawDataRmsNoise * 6)
                        {
                            // lpf keeps 15% of its previous value and takes 85% of the current
                            // main sample.
                            lpf = 0.15 * lpf + 0.85 * this.MainAcqData.SummedSamples[j]; // randomwalk
                        }
                        else
                        {
                            lpf = this.MainAcqData.SummedSamples[j]; // begginning of exp aka PW tail - follow main trace  
                        }
                        // Near the noise floor (main under 3σ), the combined tailing is capped by
                        // the smoothed main minus σ. For example, σ 10, lpf 25 and a scaled model
                        // of 30 give 15.
                        if (this.MainAcqData.SummedSamples[j] < this.MainAcqData.UnfilteredRawDataRmsNoise * 3) 
                        {
                            // The max with 0 keeps this cap from going negative.
                            double noisemodel = Math.Max(0, lpf - this.MainAcqData.UnfilteredRawDataRmsNoise);
                            this.CombinedTailingAcqData.SummedSamples[j] = (float)Math.Min(noisemodel, this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                        }
                        else
                        {
                            this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                        }
                        
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 1;
                }
                else
                {
                    // Saturated new zones, or zones with a factor of exactly 1, are cleared over
                    // the re-fit range.
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = 0;
                    }

                    this.TailingZoneList[zoneIdx].IsCompensated = 0;
                }
            }
            else
            {
                // Detected zones with a valid model are rescaled by the target factor over the
                // same range.
                if (zone.IsModelZoneValid)
                {
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 1;
                }
                else // Tail right above zero but maybe some gain issue
                {
                    // Detected zones without a valid model are cleared and marked 0.
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {                        
                        this.CombinedTailingAcqData.SummedSamples[j] = 0;
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 0;
                }
            }
            // AdjustFactor takes the target value in every branch, including the ones that clear
            // the zone.
            this.TailingZoneList[zoneIdx].AdjustFactor = undershootObjective;
        }

        private void RemoveUndershootWithDiffTailing(TailingZone zone, int zoneIdx, int endIdx)
        {
            // This uses the same target factors as RemoveUndershoot, but falls back to the
            // measured tailing divided by 1.2 instead of clearing.
            double undershootObjective = zone.AdjustFactor / 1.5;
            
            if (zone.IsNewZone)
            {
                undershootObjective = zone.AdjustFactor / 1.1;

                // For unsaturated new zones, all three factor branches write the scaled model and
                // mark the zone 1.
                if (zone.AdjustFactor > 1.1 && !zone.IsSaturated)
                {
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 1;
                }
                else if (zone.AdjustFactor < 0.8 && !zone.IsSaturated)
                {                   
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 1;
                }
                else if (!zone.IsSaturated)
                {
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated =1;
                }
                else
                {
                    // Saturated new zones take the measured tailing divided by 1.2 and are marked
                    // −1.
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingAcqData.SummedSamples[j] / 1.2);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = -1;
                }
            }
            else
            {
                // Detected zones are rescaled when the model is valid and the factor lies outside
                // [0.8, 1.1], or when the model is invalid, the factor is above 1.1 and the zone
                // is unsaturated.
                if (zone.IsModelZoneValid && (zone.AdjustFactor > 1.1 || zone.AdjustFactor < 0.8))
                {
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 1;
                }
                else if (!zone.IsModelZoneValid && zone.AdjustFactor > 1.1 && !zone.IsSaturated)
                {
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingModelAcqData.SummedSamples[j] * undershootObjective);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = 1;
                }
                else // Tail right above zero but maybe some gain issue
                {
                    // All remaining detected zones fall back to the measured tailing divided by
                    // 1.2.
                    for (int j = zone.MaxRampIdx; j < endIdx; j++)
                    {
                        this.CombinedTailingAcqData.SummedSamples[j] = (float)(this.TailingAcqData.SummedSamples[j] / 1.2);
                    }
                    this.TailingZoneList[zoneIdx].IsCompensated = -1;
                }
            }
            // The target factor replaces AdjustFactor here as well.
            this.TailingZoneList[zoneIdx].AdjustFactor = undershootObjective;
        }


        private void CheckTailingOutsideZone()
        {
            // Only zones marked 0 (zeroed) have the stretch after them cleared, so that model
            // tailing left past their end does not remain.
            for (int i = 0; i < this.TailingZoneList.Length; i++)
            {
                TailingZone zone = this.TailingZoneList[i];
                // The cleared stretch runs from EndIdx up to the next zone's MaxRampIdx, or to the
                // trace end for the last zone.
                int nextZoneMaxRampIdx = (i == this.TailingZoneList.Length - 1) ? this.CombinedTailingAcqData.SummedSamples.Length : this.TailingZoneList[i+1].MaxRampIdx;
                
                // Codes 1 and −1, and any other value, skip to the next zone. Only code 0 reaches
                // the clearing loop.
                switch (zone.IsCompensated)
                {
                    // remove tailing after tailing model end
                    case 1:
                        continue;
                    case 0:
                        break;
                    case -1:
                        continue;
                    default:
                        continue;
                }

                // For example, a zeroed zone ending at 500 with the next zone's MaxRampIdx at 620
                // clears samples 500–619.
                for (int j = zone.EndIdx; j < nextZoneMaxRampIdx; j++)
                {
                    this.CombinedTailingAcqData.SummedSamples[j] = 0;
                }
            }
        }
        #endregion

        #region [--- Local variables ---]
        /// <summary>
        /// This single collection is created with the instance and receives every entry
        /// GenerateLocalErrors produces.
        /// </summary>
        private AcquisitionDataCollection localErrorAcqDatas = new AcquisitionDataCollection();

        /// <summary>
        /// EstimateResidualTailing assigns this a Clone() of the pole-only residual.
        /// </summary>
        public AcquisitionData TailingTzAcqData = new AcquisitionData();
        #endregion

        public static void UpdatePoles(AcquisitionData mainAcqData)
        {
            // The base gain factor is 85 / 10^(APD gain/5). For example, an APD gain of 10 gives
            // 0.85.
            double factor = 85 / Math.Pow(10, mainAcqData.TypicalApdGain / 5);
            float[] ponposicoeff = new float[] { 1, 1, 1 };
            // Wavelengths of 1.6 µm or more scale by 1.5, so 1.65 µm also gets this. Exactly 1.31
            // µm, within 1e-13, halves the factor.
            if (mainAcqData.NominalWavelength >= 1.6e-6)
                factor *= 1.5;
            if (Math.Abs(mainAcqData.NominalWavelength - 1.31e-6) <= 1e-13)
                factor *= 0.5;
            // At 1.65 µm the first two Dac gains get extra coefficients of 5 and 1.5. With an APD
            // gain of 10, the first Dac gain is 3e-5 · 1.275 · 5 ≈ 1.91e-4.
            if (Math.Abs(mainAcqData.NominalWavelength - 1.65e-6) <= 1e-13)
            {
                ponposicoeff[0] = 5;
                ponposicoeff[1] = 1.5F;
            }
            double ponposi = factor;
            PonTailingCorrection resonancePeak = null;
            // Only ApdId 300–399 changes the list; other IDs leave PonTailingCorrectionList as it
            // was.
            if (mainAcqData.ApdId >= 300 && mainAcqData.ApdId <= 399)
            {
                // Existing Dac and PostInt entries are removed first, walking backward so that
                // RemoveAt does not skip entries, so that repeated calls do not stack poles.
                for (int i = mainAcqData.PonTailingCorrectionList.Count - 1; i >= 0; i--)
                {
                    // Remove Tailing Peaks
                    PonTailingCorrection ponTailingCorrection = mainAcqData.PonTailingCorrectionList[i];
                    if (ponTailingCorrection.RxStage == RxStage.Dac || ponTailingCorrection.RxStage == RxStage.PostInt)
                        mainAcqData.PonTailingCorrectionList.RemoveAt(i);
                }
                PonTailingCorrection tailingpoles = new PonTailingCorrection();
                PonTailingCorrection tailingpoles1 = new PonTailingCorrection();
                // Each TzCode case adds its own fixed PostInt poles, which EstimateResidualTailing
                // reads. Other codes add none.
                switch (mainAcqData.TzCode)
                {
                    case 0x11:
                        tailingpoles.Gain = 0.0005;
                        tailingpoles.Pole = 175e3;
                        tailingpoles.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles);
                        tailingpoles1.Gain = 0.0001;
                        tailingpoles1.Pole = 500e3;
                        tailingpoles1.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles1);
                        break;
                    case 0x21:
                        tailingpoles.Gain = 0.0001;
                        tailingpoles.Pole = 400e3;
                        tailingpoles.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles);
                        break;
                    case 0x31:
                        PonTailingCorrection tailingpoles2 = new PonTailingCorrection();
                        PonTailingCorrection tailingpoles3 = new PonTailingCorrection();
                        tailingpoles.Gain = 8e-6;
                        tailingpoles.Pole = 5e3;
                        tailingpoles.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles);
                        tailingpoles1.Gain = 4e-5;
                        tailingpoles1.Pole = 20e3;
                        tailingpoles1.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles1);
                        tailingpoles2.Gain = 8e-5;
                        tailingpoles2.Pole = 30e3;
                        tailingpoles2.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles2);
                        tailingpoles3.Gain = 4e-4;
                        tailingpoles3.Pole = 100e3;
                        tailingpoles3.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles3);
                        break;
                    case 0x41:
                        tailingpoles.Gain = 1e-4;
                        tailingpoles.Pole = 1e3;
                        tailingpoles.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles);
                        tailingpoles1.Gain = 1e-3;
                        tailingpoles1.Pole = 15e3;
                        tailingpoles1.RxStage = RxStage.PostInt;
                        mainAcqData.PonTailingCorrectionList.Add(tailingpoles1);
                        break;
                    default:
                        break;
                }
                // Add New/Other
                resonancePeak = new PonTailingCorrection();
                // Four Dac poles are added whatever the TzCode; GenerateTailingModel builds the
                // model from them.
                resonancePeak.Pole = 130e3;
                resonancePeak.Gain = 3e-5 * ponposi * ponposicoeff[0];
                resonancePeak.RxStage = RxStage.Dac;
                mainAcqData.PonTailingCorrectionList.Add(resonancePeak);

                resonancePeak = new PonTailingCorrection();
                resonancePeak.Pole = 250e3;
                resonancePeak.Gain = 1.29e-4 * ponposi * ponposicoeff[1];
                resonancePeak.RxStage = RxStage.Dac;
                mainAcqData.PonTailingCorrectionList.Add(resonancePeak);


                resonancePeak = new PonTailingCorrection();
                resonancePeak.Pole = 350e3;
                resonancePeak.Gain = -3.33e-4 * ponposi * ponposicoeff[2];
                resonancePeak.RxStage = RxStage.Dac;
                mainAcqData.PonTailingCorrectionList.Add(resonancePeak);

                // The last Dac gain uses the wavelength factor without a coefficient.
                resonancePeak = new PonTailingCorrection();
                resonancePeak.Pole = 420e3;
                resonancePeak.Gain = 3.69e-4 * ponposi;
                resonancePeak.RxStage = RxStage.Dac;
                mainAcqData.PonTailingCorrectionList.Add(resonancePeak);
            }
        }

        /// <summary>
        /// Update poles  correction depending on the nominal wavelength and real Apd gain
        /// </summary>
        private void UpdatePoles(double factor)
        {
            // The caller supplies the base factor, and the same wavelength scaling as the static
            // overload is applied to it.
            float[] ponposicoeff = new float[]{1,1,1};
            if (MainAcqData.NominalWavelength >= 1.6e-6)
                factor *= 1.5;
            if (Math.Abs(MainAcqData.NominalWavelength - 1.31e-6) <= 1e-13)
                factor *= 0.5;
            if (Math.Abs(MainAcqData.NominalWavelength - 1.65e-6) <= 1e-13){
                ponposicoeff[0]=5;
                ponposicoeff[1]=1.5F;
            }
            double ponposi = factor;
            PonTailingCorrection ponPosi = null;
            // The poles here use the ExpIntPost stage and are appended to the main trace's list
            // without removing earlier entries, so each call adds another set.
            if (MainAcqData.ApdId >= 300 && MainAcqData.ApdId <= 399)
            {
                // These are the same pole frequencies and gain scaling as the static overload's
                // Dac entries.
                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 130e3;
                ponPosi.Gain = 3e-5 * ponposi * ponposicoeff[0];
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);

                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 250e3;
                ponPosi.Gain = 1.29e-4 * ponposi * ponposicoeff[1];
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);


                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 350e3;
                ponPosi.Gain = -3.33e-4 * ponposi * ponposicoeff[2];
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);

                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 420e3;
                ponPosi.Gain = 3.69e-4 * ponposi;
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);
            }
            else if (MainAcqData.ApdId >= 800 && MainAcqData.ApdId <= 899)
            {
                // For ApdId 800–899, the base becomes factor · 0.3e-3. Four poles follow, with
                // gains 1.5, 2.32, 1.1 and 5.3 times that base.
                ponposi = factor * 0.3e-3;

                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 80e3;
                ponPosi.Gain = 1.5 * ponposi;
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);

                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 100e3;
                ponPosi.Gain = 2.32 * ponposi;
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);

                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 380e3;
                ponPosi.Gain = 1.1 * ponposi;
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);

                ponPosi = new PonTailingCorrection();
                ponPosi.Pole = 490e3;
                ponPosi.Gain = 5.3 * ponposi;
                ponPosi.RxStage = RxStage.ExpIntPost;
                this.MainAcqData.PonTailingCorrectionList.Add(ponPosi);
            }
        }
    }
}
