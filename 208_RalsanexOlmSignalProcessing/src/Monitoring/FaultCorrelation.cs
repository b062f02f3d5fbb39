/*
 * Correlates per-HRDC loss measurements on a PON to count threshold breaches and to decide where a
 * fault sits relative to the first-stage and second-stage splitters. ComputeAllHrdStats resets the
 * counters and compares each HRDC's current loss with its last compliant, initial and expected
 * losses and with an absolute maximum. It records the nearest degraded position and then calls
 * IsolateFault. IsolateFault classifies each splitter through DetermineSplitterStatus, which
 * depends on per-splitter counters that AnalyseFeededHrd leaves in fields. FaultMaxPosition then
 * uses those statuses to narrow the fault position, so PonObject must be set and
 * ComputeAllHrdStats run before either.
 */
using System;
using Ralsanex.Olm;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing.Analysis;


namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public class FaultCorrelation
    {
        /// <summary>
        /// HRDCs with current SNR at or below this are counted as low-SNR fails and are left out of
        /// the even-degradation check.
        /// </summary>
        private const double minimumSnrToMeasureLoss = 5;   //dB
        private Pon ponObject;
        private int numberOfHrdOverCablingThreshold;
        private int numberOfHrdOverNetworkThreshold;
        private int numberOfHrdPassStandards;
        private int numberOfHrdOverLongTermThreshold;
        private int numberOfHrdOverShortTermThreshold;
        private int numberOfHrdPassDegradation;
        private int numberOfHrdPass;
        /// <summary>
        /// Together with numberOfHrdFailLoSnr and numberOfHrdPass, this is overwritten on every
        /// AnalyseFeededHrd call, so it only describes the splitter analysed last.
        /// </summary>
        private int numberOfHrdFailHiSnr;
        private int numberOfHrdFailLoSnr;
        /// <summary>
        /// After ComputeAllHrdStats this is either double.MinValue, meaning no degraded HRDC, or
        /// the smallest calibrated position of a degraded HRDC.
        /// </summary>
        private double positionOfNearestHrdFail;

        public FaultCorrelation()
        {
            // NaN marks that ComputeAllHrdStats has not run yet.
            positionOfNearestHrdFail = double.NaN;
        }

        public Pon PonObject
        {
            get { return ponObject; }
            set { ponObject = value; }
        }

        public int NumberOfHrdOverCablingThreshold
        {
            get { return numberOfHrdOverCablingThreshold; }
        }

        public int NumberOfHrdOverLongTermThreshold
        {
            get { return numberOfHrdOverLongTermThreshold; }
        }

        public int NumberOfHrdOverShortTermThreshold
        {
            get { return numberOfHrdOverShortTermThreshold; }
        }

        public int NumberOfHrdOverNetworkThreshold
        {
            get { return numberOfHrdOverNetworkThreshold; }
        }

        public int NumberOfHrdPassDegradation
        {
            get { return numberOfHrdPassDegradation; }
        }

        public int NumberOfHrdPassStandards
        {
            get { return numberOfHrdPassStandards; }
        }

        /// <summary>
        /// Counts breaches rather than HRDCs, so an HRDC over both the short-term and long-term
        /// thresholds adds two.
        /// </summary>
        public int NumberOfHrdOverDeviationThreshold
        {
            get { return numberOfHrdOverLongTermThreshold + numberOfHrdOverShortTermThreshold; }
        }

        /// <summary>
        /// Counts breaches rather than HRDCs, so an HRDC over both the network and cabling
        /// thresholds adds two.
        /// </summary>
        public int NumberOfHrdOverStandardThreshold
        {
            get { return numberOfHrdOverCablingThreshold + numberOfHrdOverNetworkThreshold; }
        }

        /// <summary>
        /// The -500 guard catches the double.MinValue sentinel, meaning no degraded HRDC. A
        /// splitter position of zero is treated as unmeasured, so the output position is used first
        /// and the input position from RBS is the fallback. Example: the nearest fail is at 3200
        /// and the first stage is FaultBefore with output position 1500, so the result is
        /// Math.Min(1500, 3200) = 1500.
        /// </summary>
        public double FaultMaxPosition()
        {
            if (positionOfNearestHrdFail < -500.0)
                return double.MinValue;

            double maxPos = positionOfNearestHrdFail;

            // The second-stage splitters are only consulted when the first stage is not
            // FaultBefore.
            Splitter splitter = ponObject.FirstStageSplitter;
            if (splitter.LossDeviationStatus == SplitterStatus.FaultBefore)
            {
                if (splitter.MeasuredOutputPosition != 0)
                    maxPos = Math.Min(splitter.MeasuredOutputPosition, maxPos);
                else if (splitter.MeasuredInputPositionFromRbs != 0)
                    maxPos = Math.Min(splitter.MeasuredInputPositionFromRbs, maxPos);
            }
            else if (ponObject.SecondStageSplitters.Count > 0)
            {
                // If several second-stage splitters are FaultBefore, each one can only lower
                // maxPos, so the smallest of their positions wins.
                foreach (Splitter sp in ponObject.SecondStageSplitters)
                {
                    if (sp.LossDeviationStatus == SplitterStatus.FaultBefore)
                    {
                        splitter = sp;
                        if (splitter.MeasuredOutputPosition != 0)
                            maxPos = Math.Min(splitter.MeasuredOutputPosition, maxPos);
                        else if (splitter.MeasuredInputPositionFromRbs != 0)
                            maxPos = Math.Min(splitter.MeasuredInputPositionFromRbs, maxPos);
                    }
                }
            }    

            // Stores the narrowed position on the PON as well as returning it.
            ponObject.MaxFaultPosition = maxPos;

            return maxPos;
        }

        /// <summary>
        /// Classifies the first stage before the second stages, because the adjustment at the end
        /// reads the first stage's status.
        /// </summary>
        public void IsolateFault()
        {
            int nbSplittersWithFaultBefore = 0;
            DetermineSplitterStatus(ponObject.FirstStageSplitter);
            if (ponObject.SecondStageSplitters.Count > 0)
            {
                foreach (Splitter splitter in ponObject.SecondStageSplitters)
                {
                    DetermineSplitterStatus(splitter);
                    if (splitter.LossDeviationStatus == SplitterStatus.FaultBefore)
                        nbSplittersWithFaultBefore ++;
                }
                // The first-stage analysis covers every HRDC, so a single faulty second-stage
                // branch can also explain a first-stage FaultBefore; the first stage is therefore
                // relaxed to FaultBeforeOrAfter.
                if (nbSplittersWithFaultBefore == 1 && ponObject.FirstStageSplitter.LossDeviationStatus == SplitterStatus.FaultBefore)
                    ponObject.FirstStageSplitter.LossDeviationStatus = SplitterStatus.FaultBeforeOrAfter;
            }
        }

        public void ComputeAllHrdStats()
        {
            numberOfHrdOverCablingThreshold = 0;
            numberOfHrdOverShortTermThreshold = 0;
            numberOfHrdOverLongTermThreshold = 0;
            numberOfHrdOverNetworkThreshold = 0;
            numberOfHrdPassDegradation = 0;
            numberOfHrdPassStandards = 0;

            // With no HRDCs the method returns early, so IsolateFault is not called and the
            // splitter statuses and PON fault positions keep their old values.
            if (ponObject.HrdcList.Count == 0)
            {
                positionOfNearestHrdFail = double.MinValue;
                return;
            }

            positionOfNearestHrdFail = double.MaxValue;
            foreach (Hrdc hrdc in ponObject.HrdcList)
            {
                // Removed HRDCs and possible echoes are counted as neither pass nor fail.
                if (hrdc.Status == HrdcStatus.Removed || hrdc.PossibleEcho)
                    continue;

                double loss =           ponObject.ComputeHrdcCurrentLoss(hrdc);
                double lastLoss =       ponObject.ComputeHrdcLastCompliantLoss(hrdc);
                double referenceLoss =  ponObject.ComputeHrdcInitialLoss(hrdc);
                double expectedLoss =   ponObject.ComputeHrdcExpectedLoss(hrdc);
                bool failDegradation = false;
                bool failStandards = false;

                // The four tests are independent. Short-term and long-term breaches mark
                // degradation, and network and cabling breaches mark standards. Example: loss 6.0,
                // last loss 5.2 and threshold 0.5 give a delta of 0.8, which is a short-term
                // breach.
                if (loss - lastLoss > ponObject.HrdDeltaLossVsLastMeasurement)
                {
                    failDegradation = true;
                    numberOfHrdOverShortTermThreshold ++;
                }

                if (loss > ponObject.HrdcAbsoluteMaxLoss)
                {
                    failStandards = true;
                    numberOfHrdOverNetworkThreshold++;
                }
                
                if (loss - referenceLoss > ponObject.HrdDeltaLossVsReference)
                {
                    failDegradation = true;
                    numberOfHrdOverLongTermThreshold++;
                }
                
                if (loss - expectedLoss > ponObject.HrdExcessLoss)
                {
                    failStandards = true;
                    numberOfHrdOverCablingThreshold++;
                }

                if (failDegradation)
                {
                    // The HRDC position is stored relative to the reference, so the calibration
                    // reference position is added to express it on the OTDR trace.
                    double currentPosition = hrdc.RelativeToReferencePosition + ponObject.OnOtdrCalibration.ReferencePositionNormalGain;
                    if (currentPosition < positionOfNearestHrdFail)
                        positionOfNearestHrdFail = currentPosition;
                }
                else
                    numberOfHrdPassDegradation++;

                if (!failStandards)
                    numberOfHrdPassStandards++;
            }

            // A zero here means no HRDC degraded, so both PON fault positions are cleared to the
            // sentinel. Any degradation marks the fiber reference as expired.
            if (NumberOfHrdOverDeviationThreshold == 0)
            {
                ponObject.FaultPosition = double.MinValue;
                ponObject.MaxFaultPosition = double.MinValue;
                positionOfNearestHrdFail = double.MinValue;
            }
            else
                ponObject.FiberReferenceExpired = true;

            // Runs last because DetermineSplitterStatus reads numberOfHrdOverCablingThreshold,
            // which was just recomputed.
            IsolateFault();
        }

        /// <summary>
        /// Counts degradation passes and fails for the HRDCs fed by one splitter, splitting the
        /// fails by SNR.
        /// </summary>
        private void AnalyseFeededHrd(Splitter splitter)
        {
            numberOfHrdFailHiSnr = 0;
            numberOfHrdFailLoSnr = 0;
            numberOfHrdPass = 0;
            if (ponObject.HrdcList.Count == 0)
                return;

            HrdcCollection feededHrdcs = new HrdcCollection();
            foreach (Hrdc hrdc in ponObject.HrdcList)
            {
                // When the splitter is the first stage, the second condition is false, so every
                // HRDC on the PON is analysed.
                if (!string.Equals(hrdc.CorrespondingSplitterID, splitter.ID) &&
                    !string.Equals(ponObject.FirstStageSplitter.ID, splitter.ID))
                    continue;

                if (hrdc.Status == HrdcStatus.Removed || hrdc.PossibleEcho)
                    continue;

                double loss             = ponObject.ComputeHrdcCurrentLoss(hrdc);
                double lastLoss         = ponObject.ComputeHrdcLastCompliantLoss(hrdc);
                double referenceLoss    = ponObject.ComputeHrdcInitialLoss(hrdc);

                if (hrdc.CurrentSnr > minimumSnrToMeasureLoss)
                    feededHrdcs.Add(hrdc.Clone() as Hrdc);

                // Only the short-term and long-term degradation thresholds count here; the
                // absolute and cabling limits do not affect splitter status.
                if (loss - lastLoss > ponObject.HrdDeltaLossVsLastMeasurement || loss - referenceLoss > ponObject.HrdDeltaLossVsReference)
                {
                    if (hrdc.CurrentSnr > minimumSnrToMeasureLoss)
                        numberOfHrdFailHiSnr++;
                    else
                        numberOfHrdFailLoSnr++;
                }
                else
                    numberOfHrdPass++;
            }
        }

        /// <summary>
        /// The checks run in order and the first match decides the status: no eligible HRDC gives
        /// Empty, no fail gives Pass, and a mix of pass and fail gives FaultAfter. When every HRDC
        /// fails, at most one high-SNR fail gives FaultBeforeOrAfter, and otherwise the
        /// even-degradation test chooses between FaultBefore and FaultAfter.
        /// </summary>
        private void DetermineSplitterStatus(Splitter splitter)
        {
            AnalyseFeededHrd(splitter);

            if (numberOfHrdPass + numberOfHrdFailLoSnr + numberOfHrdFailHiSnr == 0)
            {
                // CablingStatus is left unchanged on this path.
                splitter.LossDeviationStatus = SplitterStatus.Empty;
                return;
            }

            // The cabling counter covers the whole PON, so every non-empty splitter gets the same
            // CablingStatus.
            if (numberOfHrdOverCablingThreshold > 0)
                splitter.CablingStatus = SplitterStatus.FaultBeforeOrAfter;
            else
                splitter.CablingStatus = SplitterStatus.Pass;

            if (numberOfHrdFailLoSnr + numberOfHrdFailHiSnr == 0)
            {
                splitter.LossDeviationStatus = SplitterStatus.Pass;
                return;
            }

            // If some fed HRDCs pass while others fail, light still reaches the splitter, so the
            // fault is placed after it.
            if (numberOfHrdPass > 0 && numberOfHrdFailLoSnr + numberOfHrdFailHiSnr > 0) //  regardless of HiSnr or LoSnr
            {
                splitter.LossDeviationStatus = SplitterStatus.FaultAfter;
                return;
            }

            if (numberOfHrdFailHiSnr <= 1)
                splitter.LossDeviationStatus = SplitterStatus.FaultBeforeOrAfter;
            else
            {
                // here we have multiple HRD having HiSnr all falling, we need to discriminate between
                // event due to a breake of fiber before the splitter() and event due to no more light
                // reaching the splitter( power fail at CO).
                if (IsFeededHiSnrHrdEvenlyDegraded(splitter))
                    splitter.LossDeviationStatus = SplitterStatus.FaultBefore;
                else
                    splitter.LossDeviationStatus = SplitterStatus.FaultAfter;
            }
        }

        /// <summary>
        /// This is only reached with at least two high-SNR fails, so the losses array is never
        /// empty. It returns true when the spread of loss changes since the last compliant
        /// measurement is under 0.5 dB. Example: deltas of 3.1, 3.3 and 3.4 give a spread of 0.3,
        /// so the result is true.
        /// </summary>
        private bool IsFeededHiSnrHrdEvenlyDegraded(Splitter splitter)
        {
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

            foreach (Hrdc hrdc in ponObject.HrdcList)
            {
                if (!string.Equals(hrdc.CorrespondingSplitterID, splitter.ID) &&
                    !string.Equals(splitter.ID, ponObject.FirstStageSplitter.ID))
                    continue;
                
                if (hrdc.Status == HrdcStatus.Removed || hrdc.PossibleEcho)
                    continue;
                
                // Low-SNR HRDCs are skipped because their loss is not measured reliably enough to
                // compare.
                if (hrdc.CurrentSnr <= minimumSnrToMeasureLoss)
                    continue;

                double loss             = ponObject.ComputeHrdcCurrentLoss(hrdc);
                double lastLossLoss     = ponObject.ComputeHrdcLastCompliantLoss(hrdc);
                arrayList.Add(loss - lastLossLoss);
            }

            double[] losses = (double[])arrayList.ToArray(typeof(double));
            double maxDelta = 0.5; //dB, maxDelta between multiple feeded HRDs
            double delta = DspTools.Max(losses) - DspTools.Min(losses);
            if (delta < maxDelta)
                return true;
            else
                return false;
        }

    }
}
