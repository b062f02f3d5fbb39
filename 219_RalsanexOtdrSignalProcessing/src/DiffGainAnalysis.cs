/*
 * Drives tailing compensation for acquisitions taken at different gains. Each prefiltered
 * acquisition is stored per gain mode. When a standard-gain acquisition arrives and a usable
 * partner at another gain has been stored, a TailingCompensation run yields a compensated copy and
 * tailing zones. ProcessNewPrefilteredAcquisition is the only public method that changes the
 * stored state; the other instance methods read the compensated set or the zone lists it fills.
 * SinglePulseTrace must be assigned before a processing call gets past the partner search. The
 * static helpers decide which acquisitions may be paired, by TzCode, pulse width, ApdId and gain
 * gap.
 */
using Ralsanex.Otdr.SignalProcessing;
using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    public class DiffGainAnalysis
    {
        #region Fields

        /// <summary>
        /// Set once any diff-gain acquisition is processed and never cleared here. Later standard
        /// acquisitions then skip the TzCode/pulse-width check.
        /// </summary>
        bool diffGainAcquisitionPresent;
        SinglePulseTrace singlePulseTrace;
        
        /// <summary>
        /// Holds at most one compensated result per standard gain mode; a new run removes the
        /// previous one first.
        /// </summary>
        AcquisitionDataCollection compensatedAcquisitionDatas = new AcquisitionDataCollection();
        AcquisitionDataCollection preFilteredAcquisitionDatas = new AcquisitionDataCollection();
        /// <summary>
        /// These four lists are the same instances for the object's lifetime. UpdateTailingZone
        /// clears and refills them in place, so references handed out earlier see the new zones.
        /// </summary>
        ExclusionZoneList normalGainModeTailingZones = new ExclusionZoneList();
        ExclusionZoneList highGainModeTailingZones = new ExclusionZoneList();
        ExclusionZoneList normalGainModeOriginalTailingZones = new ExclusionZoneList();
        ExclusionZoneList highGainModeOriginalTailingZones = new ExclusionZoneList();

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before ProcessNewPrefilteredAcquisition reaches the lookup in its
        /// AcquisitionDatas, or that call dereferences null.
        /// </summary>
        public SinglePulseTrace SinglePulseTrace
        {
            get { return singlePulseTrace; }
            set { singlePulseTrace = value; }
        }

        #endregion

        #region Public Methods

        public void ProcessNewPrefilteredAcquisition(AcquisitionData existingData, float[] correctedData)
        {
            // Storing comes first, so even NoGainMode and diff-gain acquisitions are kept, and
            // later runs can find them as partners or as the tailing-free model.
            UpdatePrefilteredAcquisitionData(existingData, correctedData);

            if ((GainMode)existingData.GainMode == GainMode.NoGainMode)
            {
                return;
            }
            if (((GainMode)existingData.GainMode).IsDiffGainMode())
            {
                this.diffGainAcquisitionPresent = true;
                return;
            }
            // If no diff-gain acquisition has been seen, the standard acquisition itself must meet
            // CheckIfDiffGainIsApplicable. Once one has been seen, only the partner search below
            // filters.
            if (!diffGainAcquisitionPresent && !CheckIfDiffGainIsApplicable(existingData.TzCode, existingData.NominalPulseWidth))
            {
                return;
            }

            // May be null when no NoGainMode acquisition was stored; it is passed on to
            // TailingCompensation as is.
            AcquisitionData standardGainTailingFreeModelAcqData = this.preFilteredAcquisitionDatas.FindAcquisitionDataByGainMode((int)GainMode.NoGainMode);
            // This finds the clone just stored by UpdatePrefilteredAcquisitionData, not
            // existingData itself.
            AcquisitionData standardGainAcqData = this.preFilteredAcquisitionDatas.FindAcquisitionDataByGainMode((int)existingData.GainMode);

            AcquisitionData diffGainAcqData = GetSuitableDiffGainAcquisitionData(standardGainAcqData, this.preFilteredAcquisitionDatas);

            if (diffGainAcqData == null)
            {
                return;
            }

            AcquisitionData existingDiffGainAcqData = this.singlePulseTrace.AcquisitionDatas.FindAcquisitionDataByGainMode((int)diffGainAcqData.GainMode);

            if (existingDiffGainAcqData != null)
            {
                // The matching acquisition in the trace is flagged as not computed before the
                // algorithm runs; nothing in this method resets the flag afterwards.
                existingDiffGainAcqData.LocalErrorType = AcquisitionDataLocalErrorType.DiffGainCouldNotBeComputed;
            }

            TailingCompensation tailingCompensationAlgorithm = new TailingCompensation(standardGainAcqData, diffGainAcqData,
                standardGainTailingFreeModelAcqData);
            tailingCompensationAlgorithm.ComputeDiffGainTrace();

            UpdateTailingZone(tailingCompensationAlgorithm.TailingZoneList, standardGainAcqData);

            AcquisitionData tailingAcqData = tailingCompensationAlgorithm.TailingAcqData;
            AcquisitionData tailingModelAcqData = tailingCompensationAlgorithm.TailingModelAcqData;
            AcquisitionData combinedTailingAcqData = tailingCompensationAlgorithm.CombinedTailingAcqData;
            TailingZone[] tailingZones = tailingCompensationAlgorithm.TailingZoneList;
            AcquisitionData diffGainCompAcqData = tailingCompensationAlgorithm.DiffGainAcqData;

            // The old result is keyed by the standard form of the gain mode and is removed even if
            // this run fails. A failed run therefore leaves no compensated data for that mode.
            AcquisitionData preExistingCompenastedData = this.compensatedAcquisitionDatas.FindAcquisitionDataByGainMode((int)((GainMode)standardGainAcqData.GainMode).ToStandardGainMode());
            if (preExistingCompenastedData != null)
            {
                this.compensatedAcquisitionDatas.Remove(preExistingCompenastedData);
            }

            // A reference comparison. The algorithm's result counts as a success only when it is a
            // different object from the input.
            if (diffGainCompAcqData != standardGainAcqData) //Ok diffgain worked lets add it
            {
                diffGainCompAcqData.LocalErrorType = AcquisitionDataLocalErrorType.AcquisitionDataAddedToAcquisitionList;

                this.compensatedAcquisitionDatas.Add(diffGainCompAcqData);
            }


        }

        public bool IsCompensated(AcquisitionData originalAcqData)
        {
            // NoGainMode acquisitions are never compensated, even if an entry for that mode exists
            // in the collection.
            if ((GainMode)originalAcqData.GainMode == GainMode.NoGainMode)
            {
                return false;
            }

            AcquisitionData compensatedAcqData = this.compensatedAcquisitionDatas.FindAcquisitionDataByGainMode(originalAcqData.GainMode);
            return compensatedAcqData != null;
        }

        public AcquisitionData GetCompensatedAcquisitionData(GainMode gainMode)
        {
            return this.compensatedAcquisitionDatas.FindAcquisitionDataByGainMode((int)gainMode);
        }


        public bool ApplyTailingCompensation(AcquisitionData originalAcqData, float[] preFilteredData)
        {
            if ((GainMode)originalAcqData.GainMode == GainMode.NoGainMode)
            {
                return false;
            }

            AcquisitionData compensatedAcqData = this.compensatedAcquisitionDatas.FindAcquisitionDataByGainMode(originalAcqData.GainMode);
            if (compensatedAcqData == null)
            {
                return false;
            }

            // A length mismatch between stored and caller data throws instead of copying a partial
            // trace.
            if (compensatedAcqData.SummedSamples.Length != preFilteredData.Length)
            {
                throw new UnableToMeasureException("Abnormal tailing compensated data");
            }

            // BlockCopy counts bytes, so the element count is multiplied by sizeof(float). The
            // caller's array is overwritten in place.
            Buffer.BlockCopy(compensatedAcqData.SummedSamples, 0, preFilteredData, 0, preFilteredData.Length * sizeof(float));

            return true;
        }

        public static AcquisitionData GetSuitableDiffGainAcquisitionData(AcquisitionData targetAcqData, AcquisitionDataCollection acquisitionDatas)
        {
            if (targetAcqData == null)
                return null;

            // The diff-gain variant of the target's own mode is preferred and returned without any
            // validity check.
            AcquisitionData diffGainDatas = acquisitionDatas.FindAcquisitionDataByGainMode(((GainMode)targetAcqData.GainMode).ToDiffGainMode());

            if (diffGainDatas == null)
            {
                // Fallback partner: the other standard mode. High is searched when the target is
                // Normal, and Normal for any other target mode.
                GainMode searchGainMode = GainMode.Normal;
                if ((GainMode)targetAcqData.GainMode == GainMode.Normal)
                    searchGainMode = GainMode.High;

                AcquisitionData standardData = acquisitionDatas.FindAcquisitionDataByGainMode(searchGainMode);

                if (standardData != null)
                {
                    if (IsValidAcquisitionSetForDiffGain(targetAcqData, standardData))
                    {
                        diffGainDatas = standardData;
                    }
                }

                AcquisitionData diffGainStandardData = acquisitionDatas.FindAcquisitionDataByGainMode(searchGainMode.ToDiffGainMode());
                if (diffGainStandardData != null)
                {
                    if (IsValidAcquisitionSetForDiffGain(targetAcqData, diffGainStandardData))
                    {
                        // The diff-gain variant of the other mode replaces the standard candidate
                        // only if its TypicalApdGain is above the target's and closer to it. This
                        // comparison uses the raw TypicalApdGain values, not the powers of ten
                        // used by the validity check.
                        if (diffGainDatas == null || (diffGainStandardData.TypicalApdGain > targetAcqData.TypicalApdGain && Math.Abs(diffGainStandardData.TypicalApdGain - targetAcqData.TypicalApdGain) < Math.Abs(diffGainDatas.TypicalApdGain - targetAcqData.TypicalApdGain)))
                        {
                            diffGainDatas = diffGainStandardData;

                        }
                    }
                }
            }

            return diffGainDatas;
        }

        public ExclusionZoneList GetTailingZones(GainMode gainMode)
        {
            if (gainMode == GainMode.Normal)
            {
                return this.normalGainModeTailingZones;
            }
            else if (gainMode == GainMode.High)
            {
                return this.highGainModeTailingZones;
            }

            // Any mode other than Normal or High gets a new empty list each call, so zones added
            // to it are not kept.
            return new ExclusionZoneList();
        }

        public ExclusionZoneList GetOriginalTailingZones(GainMode gainMode)
        {
            if (gainMode == GainMode.Normal)
            {
                return this.normalGainModeOriginalTailingZones;
            }
            else if (gainMode == GainMode.High)
            {
                return this.highGainModeOriginalTailingZones;
            }

            return new ExclusionZoneList();
        }

        public static bool IsValidAcquisitionSetForDiffGain(byte tzCode1, double apdGain, byte tzCode2, double apdGain2, double pulseWidth)
        {
            // The gains are linear values, and their difference must lie strictly between 18 and
            // 43. The pulse width comes from the first acquisition only.
            return tzCode1 == tzCode2 && Math.Abs(apdGain - apdGain2) > 18 && Math.Abs(apdGain - apdGain2) < 43 &&
                CheckIfDiffGainIsApplicable(tzCode1, pulseWidth);
        }

        public static bool UseDiffGainAnalysis(AcquisitionData acquisitionData)
        {
            return CheckApdNeedDiffGainMode(acquisitionData.ApdId);
        }

        public static bool CheckIfDiffGainIsApplicable(byte tzCode, double pulseWidth)
        {
            // Pulse widths are compared in seconds. TzCode 33 accepts widths above 49 ns and below
            // 1.1 µs; TzCode 49 accepts above 99 ns and below 1.1 µs. A 50 ns pulse therefore
            // passes for 33 but not for 49.
            return (tzCode == 33 && pulseWidth > 49e-9 && pulseWidth < 1.1e-6)
                || (tzCode == 49 && pulseWidth > 99e-9 && pulseWidth < 1.1e-6);
        }

        public static bool CheckApdNeedDiffGainMode(int apdId)
        {
            // Both ranges are inclusive: ids 300–399 and 800–899 return true.
            if (apdId >= 300 && apdId <= 399)
            {
                return true;
            }
            if (apdId >= 800 && apdId <= 899)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidAcquisitionSetForDiffGain(AcquisitionData acqData1, AcquisitionData acqData2)
        {
            // TypicalApdGain is converted with 10^(gain/5) before comparing. For example, gains
            // 6.5 and 8 give about 19.95 and 39.81, a gap of about 19.86, which is inside the
            // window. Gains 5 and 10 give 10 and 100, a gap of 90, so that pair is rejected.
            return IsValidAcquisitionSetForDiffGain(acqData1.TzCode,
                Math.Pow(10, acqData1.TypicalApdGain / 5),
                acqData2.TzCode, Math.Pow(10, acqData2.TypicalApdGain / 5),
                acqData1.NominalPulseWidth);
        }

        #endregion

        #region Private Methods

        void UpdatePrefilteredAcquisitionData(AcquisitionData acquisitionData, float[] prefilterdData)
        {
            AcquisitionData existingPrefilterData = this.preFilteredAcquisitionDatas.FindAcquisitionDataByGainMode(acquisitionData.GainMode);
            // Any earlier entry with the same gain mode is replaced, so the collection holds one
            // acquisition per gain mode.
            this.preFilteredAcquisitionDatas.Remove(existingPrefilterData);

            AcquisitionData prefilteredData = acquisitionData.CloneWithoutSamples();
            // The sample arrays are cloned, so later changes to the caller's arrays do not alter
            // the stored copy.
            prefilteredData.SummedSamples = (float[])prefilterdData.Clone();
            prefilteredData.SummedOffsetSamples = (float[])acquisitionData.SummedOffsetSamples.Clone();

            this.preFilteredAcquisitionDatas.Add(prefilteredData);
        }

        void UpdateTailingZone(TailingZone[] tailingZones, AcquisitionData targetData)
        {
            // The unrefined zones run from MaxRampIdx to EndIdx converted to time. For example,
            // indices 200 and 500 with DeltaT 2.5e-9 give 500 ns to 1250 ns.
            ExclusionZoneList exclusionTailingZones = GetOriginalTailingZones((GainMode)targetData.GainMode);
            exclusionTailingZones.Clear();


            for (int i = 0; i < tailingZones.Length; i++)
            {
                TailingZone zone = tailingZones[i];

                ExclusionZone newZone = new ExclusionZone()
                {
                    StartTime = zone.MaxRampIdx * targetData.DeltaT,
                    EndTime = zone.EndIdx * targetData.DeltaT,
                };
                exclusionTailingZones.Add(newZone);
            }


            exclusionTailingZones = GetTailingZones((GainMode)targetData.GainMode);
            exclusionTailingZones.Clear();
                        

            for (int i = 0; i < tailingZones.Length; i++)
            {
                TailingZone zone = tailingZones[i];

                int zoneStart = zone.MaxRampIdx;
                int zoneEnd = zone.EndIdx;

                int localMaxIndex = zone.MaxRampIdx;
                float[] summedSamples = targetData.SummedSamples;

                int localMinIndex = localMaxIndex;
                int localMaxIndex2 = localMaxIndex;
                int saturationIndex = localMaxIndex;
                // Summed samples add NumberOfAverages × NumberOfAddedSamplesDecimation raw
                // samples, so the linear saturation level is scaled by both.
                double saturationValue = targetData.SaturationLevelLinear * targetData.NumberOfAverages * targetData.NumberOfAddedSamplesDecimation;

                // A rebound must exceed the running minimum by six times the raw RMS noise before
                // it counts as a new local maximum.
                double rmsError = 6 * targetData.UnfilteredRawDataRmsNoise;

                for (; localMaxIndex < zone.EndIdx; localMaxIndex++)
                {
                    // A new minimum also resets the local maximum to itself, so only a rise after
                    // the lowest point found so far is tracked.
                    if (summedSamples[localMaxIndex] < summedSamples[localMinIndex])
                    {
                        localMinIndex = localMaxIndex;
                        localMaxIndex2 = localMaxIndex;
                    }
                    else if (summedSamples[localMaxIndex] > summedSamples[localMaxIndex2] && summedSamples[localMaxIndex] > summedSamples[localMinIndex] + rmsError && summedSamples[localMaxIndex] > summedSamples[localMinIndex] * 1.6)
                    {
                        localMaxIndex2 = localMaxIndex;
                    }

                    // saturationIndex advances by one per scan step while all of these hold: its
                    // sample is above saturation, it is more than ten times the current sample, it
                    // lies within one nominal pulse width of the zone start, and no rebound has
                    // been found yet.
                    if (summedSamples[saturationIndex] > saturationValue && summedSamples[saturationIndex] > summedSamples[localMaxIndex] * 10 &&
                        (saturationIndex - zoneStart) * targetData.DeltaT < targetData.NominalPulseWidth && localMinIndex == localMaxIndex2)
                    {
                        saturationIndex++;
                    }
                }

                // The scan stops before EndIdx, while AddExclusionZone reads the sample at EndIdx,
                // so EndIdx must be a valid index into SummedSamples.
                AddExclusionZone(exclusionTailingZones, targetData, zoneStart, zoneEnd, localMinIndex, localMaxIndex2, saturationIndex);
            }
        }

        void AddExclusionZone(ExclusionZoneList exclusionTailingZones, AcquisitionData targetData, int zoneStart, int zoneEnd, int localMinIndex, int localMaxIndex, int saturationPointIndex)
        {
            float[] summedSamples = targetData.SummedSamples;

            // A saturated stretch at the start of the zone is cut off by starting the zone where
            // saturation ended.
            if (saturationPointIndex > zoneStart)
            {
                zoneStart = saturationPointIndex;
            }

            // For example, with a maximum of 100, a minimum of 50 and an end sample of 45: 45 ≥
            // 100/2.5 = 40 and 100 > 80. If the maximum lies within five pulse widths after the
            // minimum, the zone then ends at the minimum.
            if (summedSamples[zoneEnd] >= summedSamples[localMaxIndex] / 2.5 && summedSamples[localMaxIndex] > summedSamples[localMinIndex] * 1.6 &&
                (localMaxIndex - localMinIndex) * targetData.DeltaT < targetData.NominalPulseWidth * 5) //Indicates Non-Tailing Zone
            {
                zoneEnd = localMinIndex;
            }

            ExclusionZone newZone = new ExclusionZone()
            {
                StartTime = zoneStart * targetData.DeltaT,
                EndTime = zoneEnd * targetData.DeltaT,
            };
            exclusionTailingZones.Add(newZone);
        }


        #endregion
    }
}
