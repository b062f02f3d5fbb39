/*
 * Checks and repositions the splice and failure candidates in trc.PhysicalEvents. CursorA calls
 * trc.SubCursors and then PositionSingle to set cursor A of each ReflectiveFailure or
 * NonReflectiveFailure event. Validate runs ValidateSplice on those events from last to first and
 * removes each one it rejects; ValidateSplice may also move cursors of the neighbouring events.
 * CheckUndershootMM drops small multimode reflective failures just before an end of fibre, and
 * UnMergedEvents splits sub-events off into new physical events. The Lsa fields and the two
 * TraceMeasurements objects are shared by all methods, so a fit made by one method can be read by
 * a later one.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
	internal class FindCursorSplice
	{
		#region internal variables

		internal readonly TraceLayerForAnalysis trc;
		internal readonly EventAnalysisSettings eventAnalysisSettings;
		internal readonly TraceMeasurements traceMeasurements;
		/// <summary>
		/// Second measurement object over the same trace, with its attenuation values set to
		/// slopePerPoint in the constructor; ComputeSpliceLoss uses it when the floor at sub-cursor
		/// B is close to the noise.
		/// </summary>
		internal readonly TraceMeasurements traceMeasurementsChangedSlopePerPoint;
		/// <summary>
		/// Expected trace slope per sample, negative for a positive attenuation: AttenuationSec 0.2
		/// with SamplingPeriod 0.01 gives -0.002.
		/// </summary>
		internal readonly double slopePerPoint;

		/// <summary>
		/// Shared fit that ErrorLsa and UnMergedEvents refit; AdjustLevelPosition reads its Slope
		/// and ValueFit as left by the most recent fit.
		/// </summary>
		internal readonly Lsa lsa = new Lsa();
		/// <summary>
		/// Fit of the section from sub-cursor A to cursor A, written by ValidateSplice,
		/// PositionSingle, AdjustLevelPosition and ValidateSpliceAfterStrongEvent.
		/// </summary>
		internal readonly Lsa lsaaA = new Lsa();
		/// <summary>
		/// Fit of the section from cursor B to sub-cursor B; its x origin is cursor B, so negative
		/// arguments to ValueFit reach back into the event.
		/// </summary>
		internal readonly Lsa lsaBb = new Lsa();
		/// <summary>
		/// Fit between cursor A and cursor B, used only to measure the slope inside the event.
		/// </summary>
		internal readonly Lsa lsaAB = new Lsa();

		/// <summary>
		/// slopePerPoint must be set before the second TraceMeasurements is built, because
		/// SetAttenuationValues receives it.
		/// </summary>
		internal FindCursorSplice(TraceLayerForAnalysis trc, TraceMeasurements traceMeasurements)
		{
			this.eventAnalysisSettings = trc.Settings;
			this.trc = trc;
			this.slopePerPoint = -this.trc.AttenuationSec * this.trc.Trace.SamplingPeriod;
			this.traceMeasurements = traceMeasurements;
			this.traceMeasurementsChangedSlopePerPoint = new TraceMeasurements(this.trc.Trace);
			this.traceMeasurementsChangedSlopePerPoint.SetAttenuationValues(this.slopePerPoint, 0.0, 1.0);
		}

		#endregion

		#region internal methods

		/// <summary>
		/// Applies only when the first physical fibre characteristic is multimode. n runs from
		/// Count-2 down to 1, so event n+1 always exists and event 0 is never checked. A reflective
		/// failure right before an end of fibre is removed when the end event rises more than
		/// StrongEventThresholdMM or more than ten times the failure's loss, and the failure is
		/// under 0.3, starts less than a third of a Fresnel width before the end event, and spans
		/// less than 1.5 Fresnel widths. Example: loss 0.04 and a rise of 0.5 pass the second test,
		/// since 0.5 &gt; 0.4.
		/// </summary>
		internal void CheckUndershootMM()
		{
			if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode)
			{
				double bounce = EventAnalysisSettings.StrongEventThresholdMM;
				for (int n = this.trc.PhysicalEvents.Count - 2; n > 0; n--)
				{
					if (this.trc.PhysicalEvents[n].Type == EventType.ReflectiveFailure)
					{
						bool bRemoveEvent = false;

						if (this.trc.PhysicalEvents[n + 1].Type == EventType.EndOfFiber)
						{
							// Rise of the end event: the highest sample between its cursors minus
							// the sample at its cursor A.
							double undershootLoss = DspTools.Max(this.trc.Samples, this.trc.PhysicalEvents[n + 1].CursorAIndex, this.trc.PhysicalEvents[n + 1].CursorBIndex) - this.trc.Samples[this.trc.PhysicalEvents[n + 1].CursorAIndex];
							double strongLoss = this.trc.PhysicalEvents[n].Loss;
							if (double.IsNaN(strongLoss))
							{
								// When no loss is stored, the sample at cursor B minus the sample
								// at cursor A is used instead.
								strongLoss = this.trc.Samples[this.trc.PhysicalEvents[n].CursorBIndex] - this.trc.Samples[this.trc.PhysicalEvents[n].CursorAIndex];
							}
							int fresnelWidth = this.trc.GetNbrSamplesInFresnelForSampleIndex(this.trc.PhysicalEvents[n].CursorAIndex);
							if (undershootLoss > bounce || undershootLoss > strongLoss * 10.0)
							{
								if (strongLoss < 0.3 && this.trc.PhysicalEvents[n + 1].CursorAIndex - this.trc.PhysicalEvents[n].CursorBIndex < fresnelWidth / 3 && this.trc.PhysicalEvents[n].CursorBIndex - this.trc.PhysicalEvents[n].CursorAIndex < fresnelWidth * 1.5)
								{
									bRemoveEvent = true;
								}
							}
						}

						if (bRemoveEvent)
						{
							RemovePhysicalEvent(n);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walking backward keeps the unvisited lower indices valid after RemovePhysicalEvent.
		/// ValidateSplice can also change the previous or next event before the current one is
		/// removed.
		/// </summary>
		internal void Validate()
		{
			for (int n = this.trc.PhysicalEvents.Count - 1; n >= 0; n--)
			{
				if (this.trc.PhysicalEvents[n].Type == EventType.ReflectiveFailure || this.trc.PhysicalEvents[n].Type == EventType.NonReflectiveFailure)
				{
					bool valid = ValidateSplice(n);
					if (!valid)
					{
						RemovePhysicalEvent(n);
					}
				}
			}
		}

		/// <summary>
		/// The only change to trc.PhysicalEvents is the RemoveAt below, so callers must walk the
		/// list backward or adjust their index.
		/// </summary>
		internal void RemovePhysicalEvent(int eventIndex)
		{
            if (eventIndex > 0)
            {
                PhysicalEvent previousEvent = this.trc.PhysicalEvents[eventIndex - 1];
                PhysicalEvent currentEvent = this.trc.PhysicalEvents[eventIndex];

                int prevCursorAToCursorA = currentEvent.CursorAIndex - previousEvent.CursorAIndex;
                AcquisitionData hwParam = trc.Trace.FindAcquisitionDataForSampleIndex(previousEvent.CursorAIndex);
                int fresnel = (int)(TraceLayerForAnalysis.GetFresnelWidthSec(hwParam) / trc.Trace.SamplingPeriod);
            }

			this.trc.PhysicalEvents.RemoveAt(eventIndex);
		}

		/// <summary>
		/// For each failure event, from last to first, the sub-cursor search is bounded by
		/// EndAnalysisPosition plus MaxLSASectionSec in samples, clamped to the last sample.
		/// Example: EndAnalysisPosition 5000 plus 200 samples gives 5200; on a 5100-sample trace
		/// the bound becomes 5099.
		/// </summary>
		internal void CursorA()
		{
			for (int eventIndex = this.trc.PhysicalEvents.Count - 1; eventIndex >= 0; eventIndex--)
			{
				if (this.trc.PhysicalEvents[eventIndex].Type == EventType.ReflectiveFailure || this.trc.PhysicalEvents[eventIndex].Type == EventType.NonReflectiveFailure)
				{
					int idxCBBB = this.trc.EndAnalysisPosition + (int)(this.eventAnalysisSettings.MaxLSASectionSec / this.trc.Trace.SamplingPeriod);
					idxCBBB = Math.Min(idxCBBB, this.trc.Samples.Length - 1);

					this.trc.SubCursors(eventIndex, idxCBBB);

					PositionSingle(this.trc.PhysicalEvents[eventIndex]);
				}
			}
		}

		/// <summary>
		/// Noise threshold for one side section of length samples. Under 5 samples it is
		/// SigmaNoiseRMSSplice times the local noise, plus the speckle term. Otherwise errRms is
		/// divided by the square root of the number of independent samples, length / max(1, (ENBW +
		/// low ENBW) / DeltaT). Example: length 100 and a ratio of 4 give 25 samples, so the
		/// threshold is SigmaNoiseRMSSplice times errRms / 5.
		/// </summary>
		internal double ComputeThreshold(double errRms, int length, int cursorA)
		{
			AcquisitionData acqData = trc.Trace.FindAcquisitionDataForSampleIndex(cursorA);
			double threshold;
			if (length < 5)
			{
				threshold = (eventAnalysisSettings.SigmaNoiseRMSSplice * this.trc.GetNoiseLevelAtIndex(cursorA));
				threshold += this.trc.NoiseSpeckle * this.trc.SpeckelSpliceSensibility;
				return threshold;
			}

			double fENBW = TraceLayerForAnalysis.GetAnalogFilterENBW(acqData);
			double fLowBW = TraceLayerForAnalysis.GetLowBandwidthFilterHzENBW(acqData);
			double nbrOfIndeptForLSA2d = (fENBW + fLowBW) / acqData.DeltaT;
			nbrOfIndeptForLSA2d = Math.Max(1, nbrOfIndeptForLSA2d);
			double effectiveSamples2d = length / nbrOfIndeptForLSA2d;
			threshold = (eventAnalysisSettings.SigmaNoiseRMSSplice * errRms / Math.Sqrt(effectiveSamples2d));
			double speckle2d = 2.0 * this.trc.NoiseSpeckle / Math.Max(1, Math.Sqrt(length / this.trc.GetNbrSamplesInFresnel(acqData)));

			return threshold;
		}

		/// <summary>
		/// Error band of a side section of the event, projected toward the middle of the event.
		/// Under 5 samples no fit is made, so this.lsa keeps whatever fit ran last. Otherwise
		/// this.lsa is fitted over start..end and left in place, and ValidateSplice clones it right
		/// after each call.
		/// </summary>
		internal double ErrorLsa(int start, int end, int cursorA, int projection)
		{
			AcquisitionData p = this.trc.Trace.FindAcquisitionDataForSampleIndex(start);
			double threshold = 0;
			if (end - start < 5)
			{
				threshold = this.trc.GetNoiseLevelAtIndex(cursorA) + this.trc.NoiseSpeckle;
			}
			else
			{
				this.lsa.Fit(start, end, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
				this.lsa.Errors(start, end, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
				int n = end - start;
				double fENBW = TraceLayerForAnalysis.GetAnalogFilterENBW(p);
				double fLowBW = TraceLayerForAnalysis.GetLowBandwidthFilterHzENBW(p);
				double nbrOfIndeptForLSA2d = (fENBW + fLowBW) / p.DeltaT;
				nbrOfIndeptForLSA2d = Math.Max(1, nbrOfIndeptForLSA2d);
				double effectiveSamples = n / nbrOfIndeptForLSA2d;
				// 1 sample at least for the signal itself !
				effectiveSamples = Math.Min(Math.Max(1, this.lsa.NumberOfCrossing), effectiveSamples);
				// Number of Fresnel widths in the section, at least 1, which scales down the
				// speckle term.
				double effectiveSpeckleSamples = Math.Max(1, n / this.trc.GetNbrSamplesInFresnel(p));

				double error = this.lsa.RmsError / Math.Sqrt(effectiveSamples);
				double errorSpeckle = this.trc.NoiseSpeckle / Math.Sqrt(effectiveSpeckleSamples);
				if (effectiveSamples < 20)
				{
					// ajustement limite pour eliminer les doubles splices detectees
					error = Math.Max(error, this.trc.GetNoiseLevelAtIndex(cursorA));
					error *= 3;
					// With zero projection, the slope terms below only reach the middle of the
					// section (n/2).
					projection = 0;
				}

				// n/sqrt(12) is the standard deviation of positions spread evenly over n samples,
				// which turns a level error into a slope error. Example: n 120 gives about 34.6;
				// error 0.01 gives a slope error of about 0.00029, and projection 30 gives a
				// projected error of about 0.00029 × 90 ≈ 0.026.
				double stdRandomSignal = n / Math.Sqrt(12.0);
				double errorSlope = error / stdRandomSignal;
				double errorSlopeSpeckle = errorSpeckle / stdRandomSignal;
				double projError = errorSlope * (projection + n / 2);
				double projErrorSpeckle = errorSlopeSpeckle * (projection + n / 2);
				// The four independent error terms are added in quadrature.
				threshold = Math.Sqrt(error * error + errorSpeckle * errorSpeckle + projError * projError + projErrorSpeckle * projErrorSpeckle);
			}
			return threshold;
		}

		/// <summary>
		/// Returns true to keep the event at index. Along the way it stores Loss and Type on the
		/// event and may extend cursors of the previous or next event. Tests run in this order:
		/// short left section, minimum loss, level above noise, bounce check, far-field check,
		/// weak-slope checks for long pulses, acceptance of wide strong events, tail of a strong
		/// event, and ValidateSpliceAfterStrongEvent.
		/// </summary>
		internal bool ValidateSplice(int index)
		{
			#region computations

			PhysicalEvent physicalEvent = this.trc.PhysicalEvents[index];
			AcquisitionData hwp = this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);
			double T = this.trc.Trace.SamplingPeriod;

			double pulseWidth = hwp.NominalPulseWidth;
			int idxCBBB = this.trc.EndAnalysisPosition + (int)(this.eventAnalysisSettings.MaxLSASectionSec / T);
			idxCBBB = Math.Min(idxCBBB, this.trc.Samples.Length - 1);

			double spliceLoss = ComputeSpliceLoss(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex);
			// Below saturation with at most 2 samples of left section, the event is dropped and
			// the previous event takes over its cursor B.
			if (this.trc.Samples[physicalEvent.CursorAIndex] < this.trc.AcquisitionData.SaturationLevel && physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex <= 2)
			{
				if (index - 1 >= 0)
				{
					this.trc.PhysicalEvents[index - 1].CursorBIndex = physicalEvent.CursorBIndex;
				}
				return false;
			}

			// Loss and Type are written before the remaining tests, so an event rejected later
			// still carries them until it is removed.
			physicalEvent.Loss = spliceLoss;
			if (physicalEvent.Loss > 0)
			{
				physicalEvent.Type = EventType.ReflectiveFailure;
			}
			else
			{
				physicalEvent.Type = EventType.NonReflectiveFailure;
			}

			if (Math.Abs(spliceLoss) < this.eventAnalysisSettings.MinDetectableSpliceDB)
			{
				return false;
			}

			double nubmerOfSigma = 5;
			// 5 × log10(5) ≈ 3.49, so the level at cursor A must be more than about 3.49 above
			// RmsNoiseDbOtdr.
			if (this.trc.Samples[physicalEvent.CursorAIndex] - this.trc.RmsNoiseDbOtdr < 5 * Math.Log10(nubmerOfSigma))
			{
				return false;
			}

			// Upper cap applied to the combined side threshold tmp.
			double nubmerOfSigmaThreshold = this.trc.RmsNoiseDbOtdr + 4;

			int length = physicalEvent.CursorBIndex - physicalEvent.CursorAIndex;
			int fresnel = this.trc.GetNbrSamplesInFresnel(hwp);
			// Width above which an event counts as wide: 2.5 Fresnel widths plus 100 ns in
			// samples. Example: fresnel 20 and T 1e-8 give 50 + 10 = 60.
			int procectionSplice = (int)(2.5 * fresnel + 0.0000001 / T);

			#endregion

			#region Validation du front montant

			int leftSideLength = physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex;
			this.lsaaA.Fit(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			this.lsaaA.Errors(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			double threshold = ComputeThreshold(this.lsaaA.RmsError, leftSideLength, physicalEvent.CursorAIndex);
			// Neither side threshold may be smaller than twice the RMS error of its own fit.
			threshold = Math.Max(threshold, this.lsaaA.RmsError * 2);

			#endregion

			#region Validation du front descendant

			int rigthSideLength = physicalEvent.SubCursorBIndex - physicalEvent.CursorBIndex;
			this.lsaBb.Fit(physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			this.lsaBb.Errors(physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			double threshold2 = ComputeThreshold(this.lsaBb.RmsError, rigthSideLength, physicalEvent.CursorAIndex);
			threshold2 = Math.Max(threshold2, this.lsaBb.RmsError * 2);

			#endregion

			#region Comparaison des deux fronts

			double tmp = Math.Max(threshold, threshold2);
			if (threshold2 - threshold > 2)
			{
				tmp = threshold;
			}

			// Clearly visible losses (over 0.090) are judged against the more lenient, smaller
			// side threshold, and weaker ones against the stricter one; either result is then
			// capped at noise + 4.
			if (Math.Abs(spliceLoss) > 0.090)
			{
				tmp = Math.Min(threshold, threshold2);
			}
			else
			{
				tmp = Math.Max(threshold, threshold2);
			}

			tmp = Math.Min(tmp, nubmerOfSigmaThreshold);
			#endregion

            #region Validation des fronts moyennes ponderees par nbdDataPoints

            // Half the cursor span, so each side error is projected to the middle of the event.
            int projectionSplice = (physicalEvent.CursorBIndex - physicalEvent.CursorAIndex) / 2;

            double errorAlongSlope = ErrorLsa(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, physicalEvent.CursorAIndex, projectionSplice);
            // The clone must be taken before the next ErrorLsa call, which refits this.lsa.
            Lsa validAlongSlope = (Lsa)this.lsa.Clone();
            double errorAgainstSlope = ErrorLsa(physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex, physicalEvent.CursorAIndex, projectionSplice);
            Lsa validAgainstSlope = (Lsa)this.lsa.Clone();

            // plan B - verification du seuil
            double bounceThreshold = this.trc.RmsNoiseDbOtdr + this.trc.NoiseSpeckle + 6;

            #endregion

            #region Somethings wrong?

            // The search window around the event is normally half a Fresnel width. For short
            // events with small Fresnel widths (under 30 samples) it is the smaller of 30 and both
            // side lengths.
            int projectionTrace = fresnel / 2;
            if (projectionSplice < fresnel && fresnel < 30)
            {
                projectionTrace = Math.Min(30, physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex);
                projectionTrace = Math.Min(projectionTrace, physicalEvent.SubCursorBIndex - physicalEvent.CursorBIndex);
            }
            int idxBounce = DspTools.MaxIndex(this.trc.Samples, Math.Max(0, physicalEvent.CursorAIndex - projectionTrace), Math.Min(this.trc.Samples.Length, physicalEvent.CursorBIndex + projectionTrace));
            // When even the highest sample near the event stays below noise + speckle + 6, the
            // event lies close to the noise and must pass the two checks below.
            if (this.trc.Samples[idxBounce] < bounceThreshold)
            {
                // Attention au trace qui finissent a 30dB !
                double medianOtdr = this.trc.RmsNoiseDbOtdr + this.trc.NoiseSpeckle + 6 - 3 + 0.89;
                // Both fits are read at the middle of the event: lsaaA counts from sub-cursor A
                // and lsaBb from cursor B. The event is dropped when both levels are below noise +
                // speckle + 3.89 and their gap is within the sum of the two RMS errors.
                if (lsaaA.ValueFit(physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex + projectionSplice) < medianOtdr
                && lsaBb.ValueFit(-projectionSplice) < medianOtdr
                && lsaaA.ValueFit(physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex + projectionSplice) - lsaBb.ValueFit(-projectionSplice) < lsaaA.RmsError + lsaBb.RmsError)
                {
                    return false;
                }

                double threshold3 = this.trc.GetNoiseLevelAtIndex(physicalEvent.CursorAIndex, 6);
                int idxValley = DspTools.MinIndex(this.trc.Samples, Math.Max(0, physicalEvent.CursorAIndex - projectionTrace), Math.Min(this.trc.Samples.Length, physicalEvent.CursorBIndex + projectionTrace));
                // Peak-to-valley swing, corrected by the left slope over the distance between
                // them, must reach the 6-level noise.
                double softSlope = this.trc.Samples[idxBounce] - this.trc.Samples[idxValley] + this.lsaaA.Slope * (idxValley - idxBounce);
                if (softSlope < threshold3) return false;
            }

            #endregion

			double spliceDifferencePercent;

			#region FAR-FIELD CASE: we still have to confirm wether this is a splice or not.

			// A loss under the combined threshold is always rejected. First, if the two side
			// errors differ by more than the smaller one (for example 0.02 and 0.05 give 1.5), the
			// cursors are handed to a neighbour closer than half a Fresnel width: to the previous
			// event when the left error is larger, or to the next event when the right error is
			// larger.
			if (Math.Abs(spliceLoss) < tmp)
			{
				if (Math.Abs(errorAgainstSlope - errorAlongSlope) / Math.Min(Math.Abs(errorAlongSlope), Math.Abs(errorAgainstSlope)) > 1.0)
				{
                    int lengthBetweenSplieces = int.MaxValue;
                    PhysicalEvent previousEvent = null;
                    if (index > 0)
                    {
                        previousEvent = this.trc.PhysicalEvents[index - 1];
                        lengthBetweenSplieces = (physicalEvent.CursorAIndex - previousEvent.CursorBIndex);
                    }

                    int lengthBetweenSplieces2 = int.MaxValue;
                    PhysicalEvent nextEvent = null;
                    if (index < this.trc.PhysicalEvents.Count - 1)
                    {
                        nextEvent = this.trc.PhysicalEvents[index + 1];
                        lengthBetweenSplieces2 = (nextEvent.CursorAIndex - physicalEvent.CursorBIndex);
                    }

                    if (lengthBetweenSplieces < fresnel / 2 && errorAlongSlope > errorAgainstSlope)
                    {
                        previousEvent.CursorBIndex = physicalEvent.CursorBIndex;
                        previousEvent.SubCursorBIndex = physicalEvent.SubCursorBIndex;
                    }
                    else if (lengthBetweenSplieces2 < fresnel / 2 && errorAgainstSlope > errorAlongSlope)
                    {
                        nextEvent.CursorAIndex = physicalEvent.CursorAIndex;
                        nextEvent.SubCursorAIndex = physicalEvent.SubCursorAIndex;
                    }
                }

				return false;
			}
			double avgSpliceError = Math.Sqrt(errorAgainstSlope * errorAgainstSlope + errorAlongSlope * errorAlongSlope);
			// Example: side errors 0.03 and 0.04 give 0.05, and the smaller of that and tmp
			// becomes the minimum accepted loss.
			double threshold4 = Math.Min(tmp, avgSpliceError);
			if (Math.Abs(spliceLoss) < threshold4)
			{
				return false;
			}

			double noiseLevel = this.trc.GetNoiseLevelAtIndex(physicalEvent.CursorBIndex, 6);
			double attThreshold = 5e-3;
			if (spliceLoss < noiseLevel)
			{
				if ((validAlongSlope.Slope < -attThreshold) || (validAgainstSlope.Slope < -attThreshold))
				{
                    double a = Math.Abs(validAlongSlope.Slope - validAgainstSlope.Slope);
				}
			}

			#endregion

			#region MRV0709
			// Extra check for pulses over 0.3 µs. It covers weak events (under 3 × threshold4)
			// whose left fit is quieter than the local noise. Such an event is rejected when its
			// rise per sample across the cursors is under twice the steeper side slope. It is also
			// rejected when no sample in the Fresnel width after cursor B departs from the
			// extrapolated left fit by 6 RMS errors.
			if (pulseWidth > 0.3E-6)
			{
				if (Math.Abs(spliceLoss) < threshold4 * 3 && (validAlongSlope.RmsError < Math.Min(this.trc.GetNoiseLevelAtIndex(physicalEvent.CursorAIndex, 3), this.trc.GetNoiseLevelAtIndex(physicalEvent.CursorBIndex, 3))))
				{
					double upSlope = Math.Abs(spliceLoss) / (physicalEvent.CursorBIndex - physicalEvent.CursorAIndex);
					if (upSlope < Math.Max(Math.Abs(validAlongSlope.Slope), Math.Abs(validAgainstSlope.Slope)) * 2)
					{
						return false;
					}

					double maxRelativ = 0;
					for (int i = Math.Min(this.trc.Samples.Length - 1, physicalEvent.CursorBIndex + fresnel), j = physicalEvent.CursorBIndex; j < i; j++)
					{
						double diff = Math.Abs(this.trc.Samples[j] - validAlongSlope.ValueFit(j - physicalEvent.CursorAIndex));
						maxRelativ = Math.Max(diff, maxRelativ);
					}

					if (maxRelativ < 6 * validAlongSlope.RmsError)
					{
						return false;
					}
				}
			}
			#endregion

            #region wide and strong event: trust the overall loss estimation.
            // Events wider than procectionSplice, with loss above 6 and above four times the
            // summed side errors, are accepted without further tests.
            if (length > procectionSplice && spliceLoss > 6 && Math.Abs(spliceLoss) > 4 * (errorAlongSlope + errorAgainstSlope))
            {
                return true;
            }
            #endregion

			// Sub-cursors moved halfway toward the cursors give a second loss estimate from
			// shorter side sections.
			int subCursorAIndex = physicalEvent.SubCursorAIndex + (physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex) / 2;
			int subCursorBIndex = physicalEvent.CursorBIndex + (physicalEvent.SubCursorBIndex - physicalEvent.CursorBIndex) / 2;
			double preciseSpliceLoss = ComputeSpliceLoss(subCursorAIndex, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, subCursorBIndex);

			double factor = tmp + Math.Abs(spliceLoss + preciseSpliceLoss) / 2;
			spliceDifferencePercent = Math.Abs(100 * (preciseSpliceLoss - spliceLoss) / spliceLoss);
			// The difference is taken relative to tmp plus half the summed losses. Example: tmp
			// 0.1, loss 0.5 and a second estimate of 0.4 give a factor of 0.55 and 0.1 / 0.55 ≈
			// 18.2 %.
			spliceDifferencePercent = Math.Abs(100 * (preciseSpliceLoss - spliceLoss) / factor);

			#region Verify if this in the tail of a strong event

			PhysicalEvent previousPhysicalEvent = null;
			if (index > 0)
			{
				previousPhysicalEvent = this.trc.PhysicalEvents[index - 1];
			}
			double noiseB = this.trc.TraceFloor[physicalEvent.SubCursorBIndex];
			double relatedNoiseThreshold = this.trc.RmsNoiseDbOtdr + 3;

			// Runs only when a previous event exists, and either the event is wide or the floor at
			// sub-cursor B is under noise + 3. Then the previous event must be an end of fibre, or
			// the floor must be low.
			if ((length > procectionSplice || relatedNoiseThreshold > noiseB) && previousPhysicalEvent != null)
			{
				if (previousPhysicalEvent.Type == EventType.EndOfFiber || relatedNoiseThreshold > noiseB)
				{
					AcquisitionData previousPhysicalEventHwParams = this.trc.Trace.FindAcquisitionDataForSampleIndex(previousPhysicalEvent.CursorAIndex);
					int gain = previousPhysicalEventHwParams.GainMode;
					double subThresholdDistance = leftSideLength * T;
					double minimumDistance = Math.Max(50e-9, TraceLayerForAnalysis.GetFresnelWidthSec(previousPhysicalEventHwParams) / 4);
					// The left section must be longer than 50 ns or a quarter of the previous
					// event's Fresnel width, whichever is larger.
					if (subThresholdDistance > minimumDistance)
					{
						double lslForSeverevent;
						// For a left section longer than 1 µs plus two Fresnel widths, a fitted
						// drop more than 2 above the normal fibre attenuation over that distance
						// marks the section as the tail of the previous event.
						if (subThresholdDistance > 1e-6 + 2 * TraceLayerForAnalysis.GetFresnelWidthSec(previousPhysicalEventHwParams))
						{
							lslForSeverevent = -this.lsaaA.Slope * leftSideLength;
							double lslForTrace = this.trc.AttenuationSec * subThresholdDistance;
							if (lslForSeverevent - lslForTrace > 2)
							{
								return false;
							}
						}

						double separationTolerance = eventAnalysisSettings.FilterSizeForRecoverySec + 2 * TraceLayerForAnalysis.GetFresnelWidthSec(hwp);
						double separation = ((physicalEvent.CursorAIndex - previousPhysicalEvent.CursorBIndex) * T);

						// Close to the previous event, the loss is recomputed with side sections
						// no longer than the left section. A large change (over 1 and over 25 %)
						// gives the span to the previous event. A recovered loss over 3 is
						// rejected when under twice the left-slope drop across the event, and
						// accepted when above 4 × errorAlongSlope + 0.1.
						if (separation < separationTolerance)
						{
							lslForSeverevent = -this.lsaaA.Slope * (physicalEvent.CursorBIndex - physicalEvent.CursorAIndex);
							subCursorAIndex = Math.Max(physicalEvent.CursorAIndex - leftSideLength, physicalEvent.SubCursorAIndex);
							subCursorBIndex = Math.Min(physicalEvent.CursorBIndex + leftSideLength, physicalEvent.SubCursorBIndex);
							double slsForRecovery = ComputeSpliceLoss(subCursorAIndex, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, subCursorBIndex);
							if (Math.Abs(slsForRecovery - spliceLoss) > 1.0 && spliceDifferencePercent > 25.0)
							{
								previousPhysicalEvent.CursorBIndex = physicalEvent.CursorBIndex;
								return false;
							}

							if (slsForRecovery > 3)
							{
								if (slsForRecovery < 2 * lslForSeverevent)
								{
									return false;
								}

								double lossDiffRelative = Math.Abs(100 * (slsForRecovery - spliceLoss) / spliceLoss);
								if (slsForRecovery > 4 * errorAlongSlope + 0.1)
								{
									return true;
								}
							}
						}
					}
				}
			}

			#endregion

			double diffMax = this.eventAnalysisSettings.SpliceDifferenceMaxPercent;

			if (this.trc.IsAggressiveAnalysisSmallPulse())
			{
				diffMax = 30;

				int smallestLsaLength = Math.Min(leftSideLength, rigthSideLength);
				if (smallestLsaLength * T < 100E-9)
				{
					diffMax = 100;
				}
			}

			// Events not decided above are settled by ValidateSpliceAfterStrongEvent.
			return ValidateSpliceAfterStrongEvent(index);
		}

		/// <summary>
		/// Sets cursor A of one failure event and, for small events, widens cursor B.
		/// </summary>
		internal void PositionSingle(PhysicalEvent physicalEvent)
		{
			double delay = EventAnalysis.ComputeEventDelayTolerance(this.trc.AcquisitionData);
			int delayStartSample = -(int)Math.Round(this.trc.AcquisitionData.PulseSamplingDelay / this.trc.AcquisitionData.DeltaT);
			// Snaps cursor A to the pulse start sample and returns early, leaving sub-events and
			// cursor B untouched. Example: PulseSamplingDelay 50 ns and DeltaT 10 ns give -5; a 25
			// ns tolerance allows 3 samples, so cursor A from -8 to -2 snaps to -5.
			if (Math.Abs(physicalEvent.CursorAIndex - delayStartSample) <= Math.Ceiling(delay / this.trc.AcquisitionData.DeltaT))
			{
				physicalEvent.CursorAIndex = delayStartSample;
				return;
			}

			AcquisitionData hw = this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);
			double T = hw.DeltaT;
			int fresnel = this.trc.GetNbrSamplesInFresnel(hw);
			double fresnelSec = fresnel * T;
			double spliceLoss = this.traceMeasurements.ComputeSpliceLossIndexForEventAnalysis(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex, this.slopePerPoint);
			// Fresnel widths up to 1 µs use AdjustLevelPosition. Wider ones move cursor A only
			// when the loss exceeds 0.05 in absolute value.
			if (fresnelSec <= 1e-6)
			{
				AdjustLevelPosition(physicalEvent, spliceLoss);
			}
			else if (Math.Abs(spliceLoss) > 0.05)
			{
				bool maxAFound = false;
				int idxA = physicalEvent.CursorAIndex;
				// Scans back from cursor A to sub-cursor A and takes the first sample above
				// saturation as the new cursor A.
				for (int i = physicalEvent.CursorAIndex; i >= physicalEvent.SubCursorAIndex; --i)
				{
					if (this.trc.Samples[i] > this.trc.AcquisitionData.SaturationLevel)
					{
						idxA = i;
						maxAFound = true;
						break;
					}
				}

				if (maxAFound)
				{
					physicalEvent.CursorAIndex = idxA;
				}
				else
				{
					// lsaExtLeft is the same object as lsaaA, so these fits overwrite lsaaA.
					Lsa lsaExtLeft = this.lsaaA;
					lsaExtLeft.Fit(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
					lsaExtLeft.Errors(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
					// Match tolerance is the largest of 1 % of the loss, 3 RMS errors and 0.01.
					double thresholdLsaExtleft = Math.Max(0.01 * Math.Abs(spliceLoss), 3 * lsaExtLeft.RmsError);
					thresholdLsaExtleft = Math.Max(0.01, thresholdLsaExtleft);

					int idx0 = 0;
					idxA = physicalEvent.CursorAIndex;
					int ls = Math.Max(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex - fresnel / 2);
					int lb = physicalEvent.CursorBIndex - fresnel / 2;
					double offsetError = 0;
					// From half a Fresnel width before cursor B, walks left to the first sample
					// within tolerance of the left fit; idxA stays at cursor A if none matches.
					for (idx0 = lb; idx0 > ls; idx0--)
					{
						offsetError = Math.Abs(lsaExtLeft.ValueFit(idx0 - physicalEvent.SubCursorAIndex) - this.trc.Samples[idx0]);
						if (offsetError < thresholdLsaExtleft)
						{
							idxA = idx0;
							break;
						}
					}

					// When enough section remains, the fit is redone up to a quarter Fresnel width
					// before idxA, and the tolerance becomes the smaller of 0.01 and 3 RMS errors.
					int lssss = idxA - fresnel / 4 - physicalEvent.SubCursorAIndex;
					if (lssss > fresnel / 4)
					{
						lsaExtLeft.Fit(physicalEvent.SubCursorAIndex, idxA - fresnel / 4, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
						lsaExtLeft.Errors(physicalEvent.SubCursorAIndex, idxA - fresnel / 4, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
						thresholdLsaExtleft = Math.Min(0.01, 3 * lsaExtLeft.RmsError);
					}
					else
					{
						thresholdLsaExtleft = Math.Min(0.01, thresholdLsaExtleft); // M1 bellcore fixed threshold
					}

					int le = Math.Max(idxA - fresnel / 4, 10);
					for (idx0 = idxA; idx0 > le; idx0--)
					{
						offsetError = Math.Abs(lsaExtLeft.ValueFit(idx0 - physicalEvent.SubCursorAIndex) - this.trc.Samples[idx0]);
						if (offsetError < thresholdLsaExtleft)
						{
							idxA = idx0;
							break;
						}
					}

					// With no match, idx0 stops at le, which is at most idxA when the loop ran, so
					// cursor A moves to the scan limit.
					physicalEvent.CursorAIndex = Math.Min(idx0, idxA);
				}
			}

			if (physicalEvent.SubEvents.Count > 0)
			{
				// The first sub-event follows cursor A.
				physicalEvent.SubEvents[0].PositionIndex = physicalEvent.CursorAIndex;
			}

			if (Math.Abs(spliceLoss) < 2.0 && this.trc.GetPulseWidthSec(physicalEvent.CursorAIndex) < 275.0E-9) // BUG54540
			{
				PhysicalEvent nextEvent = this.trc.FindNextEvent(physicalEvent.CursorAIndex);
				// Cursor B is pushed to at least one Fresnel width after cursor A, but never past
				// the next event's cursor A.
				physicalEvent.CursorBIndex = Math.Max(physicalEvent.CursorBIndex, physicalEvent.CursorAIndex + fresnel);
				if (nextEvent != null)
				{
					physicalEvent.CursorBIndex = Math.Min(physicalEvent.CursorBIndex, nextEvent.CursorAIndex);
				}
			}
		}

		/// <summary>
		/// Checks whether the event at index is a bounce after a strong previous event. It returns
		/// true for the first event, for a weak previous event, or for a gap over 100 ns plus a
		/// Fresnel width. The previous event's Tag must hold an EventParamsForAnalysis, because the
		/// cast throws otherwise.
		/// </summary>
		internal bool ValidateSpliceAfterStrongEvent(int index)
		{
			if (index < 1)
			{
				return true;
			}

			PhysicalEvent strongEvent = this.trc.PhysicalEvents[index - 1];
			EventParamsForAnalysis tmp = (EventParamsForAnalysis)strongEvent.Tag;
			if ((strongEvent.Type == EventType.EndOfFiber && tmp.AmplitudeMaxFromFloor < 10) ||
				(strongEvent.Type != EventType.EndOfFiber && this.trc.Samples[strongEvent.CursorAIndex] - this.trc.Samples[strongEvent.CursorBIndex] < 5))
			{
				return true;
			}

			PhysicalEvent splice = this.trc.PhysicalEvents[index];
			AcquisitionData hw = this.trc.Trace.FindAcquisitionDataForSampleIndex(splice.CursorAIndex);
			double T = hw.DeltaT;

			int distance = splice.CursorAIndex - strongEvent.CursorBIndex;
			double thresholdBounce = 100.0e-9 + TraceLayerForAnalysis.GetFresnelWidthSec(hw);
			if (distance * T > thresholdBounce)
			{
				return true;
			}

			// 8a - verification du seuil metier.
			// plan B - verification du seuil
			double bounceThreshold = this.trc.RmsNoiseDbOtdr + this.trc.NoiseSpeckle + 6;

			int idxBounce = DspTools.MaxIndex(this.trc.Samples, splice.CursorAIndex, splice.CursorBIndex);
			// An event whose highest sample stays under noise + speckle + 6 right after a strong
			// event is rejected.
			if (DspTools.Max(this.trc.Samples, splice.CursorAIndex, splice.CursorBIndex) < bounceThreshold)
			{
				return false;
			}

			this.lsaaA.Fit(splice.SubCursorAIndex, splice.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			this.lsaAB.Fit(splice.CursorAIndex, splice.CursorBIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			double bouncingSlopeAbsVal = Math.Abs(this.lsaAB.Slope);
			// The inside slope is floored at the fibre attenuation per sample so the ratio below
			// stays finite.
			bouncingSlopeAbsVal = Math.Max(bouncingSlopeAbsVal, this.trc.AttenuationSec * T);
			double bouncingPositive = Math.Abs(this.lsaaA.Slope) / bouncingSlopeAbsVal;
			// Rejected when the left slope is over 0.9 times the inside slope. Example: left -0.01
			// and inside -0.02 give 0.5, so the event is kept.
			if (bouncingPositive > 0.900)
			{
				return false;
			}
			return true;
		}

		internal double ComputeSpliceLoss(int subCursorAIndex, int cursorAIndex, int cursorBIndex, int subCursorBIndex)
		{
			double noiseB = this.trc.TraceFloor[subCursorBIndex];
			double relatedNoiseThreshold = this.trc.RmsNoiseDbOtdr + 6;

			double sl;
			// At or below noise + 6 at sub-cursor B, the measurement object with its own
			// attenuation values is used instead of the event-analysis call.
			if (noiseB <= relatedNoiseThreshold)
			{
				// she slope of the trace which is clean is not the same as for the trace which is now
				// at the noise floor. We have to subtract the slope to gain of one which we won't loss.
				sl = this.traceMeasurementsChangedSlopePerPoint.ComputeSpliceLossIndex(subCursorAIndex, cursorAIndex, cursorBIndex, subCursorBIndex);
			}
			else
			{
				sl = this.traceMeasurements.ComputeSpliceLossIndexForEventAnalysis(subCursorAIndex, cursorAIndex, cursorBIndex, subCursorBIndex, this.slopePerPoint);
			}

			return sl;
		}

		/// <summary>
		/// Fits this.lsa from the position given by GetPositionForLSAAtCursorA up to cursor A. For
		/// each later sub-event that is not an end of fibre, it compares the mean level just before
		/// the sub-event with that fit and with the previous sub-event. When both gaps exceed
		/// MergeTolerance_dB, a new event is split off at the sub-event.
		/// </summary>
		internal void UnMergedEvents(int index)
		{
			PhysicalEvent splice = this.trc.PhysicalEvents[index];

			AcquisitionData hw = this.trc.Trace.FindAcquisitionDataForSampleIndex(splice.CursorAIndex);
			if (splice.SubEvents.Count > 0)
			{
				float[] data = this.trc.Samples;

				int posArtificialZero = DetectEvents.GetPositionForLSAAtCursorA(this.trc, index);
				this.lsa.Fit(posArtificialZero, splice.CursorAIndex, data);
				double attTrace = -this.trc.AttenuationSec * hw.DeltaT;
				double minimumLoss = this.eventAnalysisSettings.MergeTolerance_dB;

				for (int i = 1; i < splice.SubEvents.Count; ++i)
				{
					SubEvent subEvent = splice.SubEvents[i];

					if (subEvent.Type != EventType.EndOfFiber)
					{
						// Averaging window is the larger of MergeDistMinSec in samples (at least
						// 1) and the Fresnel width divided by MergePulseRatio, capped by
						// MergeDistMaxSec. Example: 3, 40/4 = 10 and a cap of 8 give 8.
						int ii = Math.Max(1, (int)(0.5 + (this.eventAnalysisSettings.MergeDistMinSec / hw.DeltaT)));
						ii = Math.Max(ii, (int)(0.5 + this.trc.GetNbrSamplesInFresnel(hw) / eventAnalysisSettings.MergePulseRatio)); // >= 1.0 usec for ACT, OBI, ...
						ii = Math.Min(ii, (int)(0.5 + this.eventAnalysisSettings.MergeDistMaxSec / hw.DeltaT));

						double lslSubSplice = this.lsa.ValueFit(subEvent.PositionIndex - posArtificialZero - ii, attTrace, 20.0);
						double leftAmplitude = DspTools.Mean(data, subEvent.PositionIndex - ii, subEvent.PositionIndex);

						double len = Math.Abs(lslSubSplice - leftAmplitude);
						if (len > minimumLoss)
						{
							//MMR18, BUGS 25735&25738 
							double prevAmplitude = 0;
							if (((SubEvent)splice.SubEvents[i - 1]).Type == EventType.EndOfFiber)
							{
								// After an end-of-fibre sub-event, its peak up to this sub-event
								// serves as the previous level instead of a mean.
								prevAmplitude = DspTools.Max(data, ((SubEvent)splice.SubEvents[i - 1]).PositionIndex, ((SubEvent)splice.SubEvents[i]).PositionIndex);
							}
							else
							{
								prevAmplitude = DspTools.Mean(data, ((SubEvent)splice.SubEvents[i - 1]).PositionIndex - ii, ((SubEvent)splice.SubEvents[i - 1]).PositionIndex);
							}

							double len2 = Math.Abs(prevAmplitude - leftAmplitude);
							if (len2 > minimumLoss)
							{
								PhysicalEvent newEvent = new PhysicalEvent();
								newEvent.CursorAIndex = ((SubEvent)splice.SubEvents[i]).PositionIndex;
								newEvent.CursorBIndex = splice.CursorBIndex;
								newEvent.Type = (EventType)subEvent.Type;
								newEvent.Tag = subEvent.Tag;
								// The original event now ends at the new event's start, or at the
								// previous sub-event's SubSpliceBeginPosition when that is
								// earlier.
								splice.CursorBIndex = newEvent.CursorAIndex;
								EventParamsForAnalysis oep = ((EventParamsForAnalysis)((SubEvent)splice.SubEvents[i - 1]).Tag);
								if (oep != null)
								{
									splice.CursorBIndex = Math.Min(splice.CursorBIndex, oep.SubSpliceBeginPosition);
								}

								this.trc.PhysicalEvents.Insert(index + 1, newEvent);

								// Remove it from the original event to ensure we don't redetect it.
								if (splice.SubEvents.Count > i)
								{
									// Sub-events from i onward move to the new event. This leaves
									// splice.SubEvents with i entries, so the outer loop ends
									// after a split.
									for (int j = 0; j < splice.SubEvents.Count - i; j++)
									{
										newEvent.SubEvents.Insert(j, splice.SubEvents[i + j]);
									}

									// cleaning the empty subEvents!
									if (newEvent.SubEvents.Count == 1)
									{
										newEvent.SubEvents.Clear();
									}

									for (int j = splice.SubEvents.Count - 1; j >= i; j--)
									{
										splice.SubEvents.RemoveAt(j);
									}

									// cleaning the empty subEvents!
									if (splice.SubEvents.Count == 1)
									{
										splice.SubEvents.Clear();
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts at 1. A split inserts at index + 1, so the new event is visited next and can be
		/// split again.
		/// </summary>
		internal void UnMergedEvents()
		{
			for (int index = 1; index < this.trc.PhysicalEvents.Count; ++index)
			{
				UnMergedEvents(index);
			}
		}

		internal void AdjustLevelPosition(PhysicalEvent physicalEvent, double spliceLoss)
		{
			AcquisitionData hw = this.trc.Trace.FindAcquisitionDataForSampleIndex(physicalEvent.CursorAIndex);
			double T = hw.DeltaT;
			int fresnel = this.trc.GetNbrSamplesInFresnel(hw);
			int projecFresnel = fresnel / 3;

			// Needs at least a third of a Fresnel width of left section.
			if (physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex < projecFresnel)
				return;

			this.lsaaA.Fit(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);
			this.lsaaA.Errors(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);

			float[] data = this.trc.Samples;
			// Goes on only when the left fit crosses the data at least twice and its RMS error is
			// within the 2-level noise, and the loss exceeds the 6-level noise, floored at 0.01.
			if (this.lsaaA.NumberOfCrossing >= 2 && this.lsaaA.RmsError <= this.trc.GetNoiseLevelAtIndex(physicalEvent.CursorAIndex, 2))
			{
				double noise = Math.Max(0.01, this.trc.GetNoiseLevelAtIndex(physicalEvent.CursorAIndex, 6));
				if (Math.Abs(spliceLoss) > noise)
				{
					int crossLengthLeftBegin = physicalEvent.SubCursorAIndex;
					int crossLengthLeftEnd = physicalEvent.CursorAIndex;
					int currentBegin = crossLengthLeftBegin;
					int currentEnd = crossLengthLeftEnd;
					int endPos = crossLengthLeftBegin + fresnel / 4;
					int startPos = Math.Max(0, crossLengthLeftBegin - fresnel / 4);
					double previousError = data[startPos] - this.lsa.ValueFit(startPos - crossLengthLeftBegin);
					// hard left
					for (int crossBetterIdxPlus = startPos; crossBetterIdxPlus < endPos; ++crossBetterIdxPlus)
					{
						bool shareSameSign = Math.Sign(previousError) != Math.Sign(data[crossBetterIdxPlus + 1] - this.lsaaA.ValueFit(crossBetterIdxPlus + 1 - crossLengthLeftBegin));
						if (shareSameSign)
						{
							currentBegin = crossBetterIdxPlus;
							break;
						}
					}

					startPos = Math.Max(0, crossLengthLeftEnd - fresnel / 4);

					// search limit for slope.
					endPos = Math.Max(0, physicalEvent.CursorBIndex - fresnel / 4);
					if (physicalEvent.SubEvents.Count > 1)
					{
						endPos = Math.Min(endPos, physicalEvent.SubEvents[1].PositionIndex);
					}

					previousError = data[endPos] - this.lsaaA.ValueFit(endPos - crossLengthLeftBegin);
					double previousErrorAbs = Math.Abs(previousError);
					double errorThresholdMin = Math.Min(this.trc.GetNoiseLevelAtIndex(crossLengthLeftEnd, 1), this.lsaaA.RmsError);
					double errorThresholdMax = Math.Max(this.trc.GetNoiseLevelAtIndex(crossLengthLeftEnd, 1), this.lsaaA.RmsError);
					// Only when the residual there exceeds the larger of noise and RMS error, the
					// end moves left to points with smaller residual. It stops at a sign change,
					// or at a tiny residual when the fit has fewer than 10 crossings. It never
					// comes closer than a third of a Fresnel width to the new start.
					if (Math.Abs(previousError) > errorThresholdMax)
					{
						// hard rigth pulse width
						for (int crossBetterIdxMinus = endPos; crossBetterIdxMinus > startPos && ((crossBetterIdxMinus - currentBegin) > projecFresnel); --crossBetterIdxMinus)
						{
							double value = data[crossBetterIdxMinus] - this.lsaaA.ValueFit(crossBetterIdxMinus - currentBegin);
							bool shareSameSign = (Math.Sign(previousError) != Math.Sign(value)) || (Math.Abs(value) < errorThresholdMin && this.lsaaA.NumberOfCrossing < 10);
							bool isBetterThanPevious = (Math.Abs(value) < (previousErrorAbs));
							if ((shareSameSign || isBetterThanPevious))
							{
								currentEnd = crossBetterIdxMinus;
								if (shareSameSign)
								{
									break;
								}
							}
						}
					}

					// rigth height lsa
					endPos = Math.Min(crossLengthLeftEnd, currentBegin + fresnel / 4);

					// When the level changes by more than the 3-level noise within a quarter
					// Fresnel width, the start moves to the extremum after the slope of this.lsa
					// is removed.
					if (Math.Abs(data[currentBegin] - data[endPos]) > this.trc.GetNoiseLevelAtIndex(crossLengthLeftBegin, 3))
					{
						if (data[currentBegin] > data[endPos])
						{
							currentBegin = DspTools.MinIndexSlopeRemoved(data, currentBegin, endPos + 1, (float)this.lsa.Slope);
						}
						else
						{
							currentBegin = DspTools.MaxIndexSlopeRemoved(data, currentBegin, endPos + 1, (float)this.lsa.Slope);
						}
					}

					// search attenuation slope limits
					endPos = Math.Max(crossLengthLeftBegin, currentEnd - fresnel / 4);
					startPos = currentEnd + fresnel / 4;
					// The end moves to the extremum in the last quarter Fresnel width when it
					// differs from the current end by more than the 3-level noise. For a peak with
					// a deep enough dip before it, the end is pulled back a further quarter
					// Fresnel width.
					if (data[startPos] < data[endPos])
					{
						int tmp = DspTools.MaxIndexSlopeRemoved(data, endPos, currentEnd + 1, (float)this.lsa.Slope);
						if ((data[tmp] - data[currentEnd]) > this.trc.GetNoiseLevelAtIndex(currentBegin, 3))
						{
							int threshold = 0;
							if ((data[tmp] - DspTools.Min(data, Math.Max(crossLengthLeftBegin, currentEnd - fresnel / 2), currentEnd)) > this.trc.GetNoiseLevelAtIndex(currentBegin, 6))
							{
								threshold = fresnel / 4;
							}
							currentEnd = Math.Max(0, tmp - threshold);
						}
					}
					else
					{
						int tmp = DspTools.MinIndexSlopeRemoved(data, endPos, currentEnd + 1, (float)this.lsa.Slope);
						if ((data[currentEnd] - data[tmp]) > this.trc.GetNoiseLevelAtIndex(currentBegin, 3))
						{
							currentEnd = tmp;
						}
					}

					crossLengthLeftBegin = currentBegin;
					crossLengthLeftEnd = currentEnd;
					// Only SubCursorAIndex and CursorAIndex of the event are written.
					physicalEvent.SubCursorAIndex = currentBegin;
					physicalEvent.CursorAIndex = currentEnd;
				}
			}
		}

		/// <summary>
		/// Shrinks idxStart..idxEnd one sample at a time while the RMS error stays below 1.5 times
		/// the first fit's and |slope + expectedSlope| keeps falling. The start is trimmed only
		/// while it is before idxCenter. The loop ends on the first pass where neither trim is
		/// kept, or at minLsaLength.
		/// </summary>
		internal void AdjustFlatLevelLimits(float[] data, ref int idxStart, ref int idxEnd, int idxCenter, int minLsaLength, double expectedSlope)
		{
			int len = idxEnd - idxStart + 1;
			if (len > minLsaLength)
			{
				Lsa lsa = new Lsa();
				lsa.Fit(idxStart, idxEnd, data);
				lsa.Errors(idxStart, idxEnd, data);
				double threshold = lsa.RmsError * 1.5;

				bool doit = true;
				double bestSlope = Math.Abs(this.lsa.Slope + expectedSlope);
				while (len > minLsaLength & doit)
				{
					doit = false;

					lsa.Fit(idxStart + 1, idxEnd, data);
					lsa.Errors(idxStart + 1, idxEnd, data);
					if (lsa.RmsError < threshold && idxStart < idxCenter && Math.Abs(lsa.Slope + expectedSlope) < bestSlope)
					{
						idxStart = idxStart + 1;
						bestSlope = Math.Abs(lsa.Slope + expectedSlope);
						doit = true;
					}

					lsa.Fit(idxStart, idxEnd - 1, data);
					lsa.Errors(idxStart, idxEnd - 1, data);
					if (lsa.RmsError < threshold && Math.Abs(lsa.Slope + expectedSlope) < bestSlope)
					{

						idxEnd = idxEnd - 1;
						bestSlope = Math.Abs(lsa.Slope + expectedSlope);
						doit = true;
					}

					len = idxEnd - idxStart + 1;
				}

				// The last fit's x origin was idxStart or idxStart + 1, so idxTmp approximates it.
				// Each end moves inward while the next sample lies closer to that fit.
				int idxTmp = idxStart;
				while (idxStart <= idxCenter && len > minLsaLength && Math.Abs(lsa.ValueFit(idxStart + 1 - idxTmp) - data[idxStart + 1]) < Math.Abs(lsa.ValueFit(idxStart - idxTmp) - data[idxStart]))
				{
					idxStart += 1;
					--len;
				}

				while (idxEnd > idxCenter && len > minLsaLength && Math.Abs(lsa.ValueFit(idxEnd - 1 - idxTmp) - data[idxEnd - 1]) < Math.Abs(lsa.ValueFit(idxEnd - idxTmp) - data[idxEnd]))
				{
					idxEnd -= 1;
					--len;
				}
			}
		}
		#endregion
	}
}
