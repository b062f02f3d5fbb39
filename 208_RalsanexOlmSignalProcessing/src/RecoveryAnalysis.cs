/*
 * Finds where the trace recovers after each physical event, extends cursor B to that point, and
 * folds events that fall inside the recovery span into the earlier event. Recovery walks the
 * shared event list in trc from last to first. For each event, the static MinDistanceForCursorB
 * measures how far the tailing error stays significant. CheckMinCursorBDistance then extends
 * cursor B, merges overlapped followers as sub-events, and removes negative splices and
 * saturations left inside the span. IdentifyTailingSignature works separately on a single-pulse
 * trace, and CursorBWithMaxLoss moves a reflection's cursor B to a midpoint when that raises the
 * computed loss index.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Kernos.BasicFunctions;


namespace Ralsanex.Olm.SignalProcessing
{
	/// <summary>
	/// Holds the analysis layer, whose event list is edited in place, and the measurement helper
	/// used to score cursor positions.
	/// </summary>
	internal class RecoveryAnalysis
	{

		private readonly TraceLayerForAnalysis trc;
		private readonly TraceMeasurements traceMeasurements;
		
		
		internal RecoveryAnalysis(TraceLayerForAnalysis trc, TraceMeasurements traceMeasurements)
		{
			this.trc = trc;
			this.traceMeasurements = traceMeasurements;
		}


		/// <summary>
		/// Goes backward because merging and splice removal only delete events after the current
		/// index, so the index of every event still to be visited stays valid.
		/// </summary>
		internal void Recovery()
		{

			int count = trc.PhysicalEvents.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				PhysicalEvent ev = trc.PhysicalEvents[i];
				EventParamsForAnalysis evC = (EventParamsForAnalysis)trc.PhysicalEvents[i].Tag;

				double deltaPeakdB = ev.Loss;
				if (ev.Type == EventType.Reflection) deltaPeakdB = GetReflectanceStep(i);
				int minDistForCursorB = MinDistanceForCursorB(i, deltaPeakdB);

				CheckMinCursorBDistance(i, minDistForCursorB);
			}

		}

		/// <summary>
		/// Returns the peak amplitude above floor when loss is positive, otherwise that amplitude
		/// floored at zero. For example, an amplitude of -2 gives -2 with loss 1, but gives 0 with
		/// loss -1 or with NaN loss, since NaN fails the positive test.
		/// </summary>
		private double GetReflectanceStep(int index)
		{
			double deltaPeakdB = 0;
			PhysicalEvent ev = trc.PhysicalEvents[index];
			EventParamsForAnalysis params_analysis = (EventParamsForAnalysis)ev.Tag;
			double sample = params_analysis.AmplitudeMaxFromFloor;
			if (ev.Loss > 0)
			{
				deltaPeakdB += sample;
			}
			else
			{
				deltaPeakdB = Math.Max(deltaPeakdB, sample);
			}

			return deltaPeakdB;
		}



		/// <summary>
		/// Extends cursor B of the event at idxEvent over each following event whose cursor A falls
		/// inside the growing recovery span, and merges each one unless a rule below forbids it.
		/// </summary>
		private void CheckMinCursorBDistance(int idxEvent, int minDistForCursorB)
		{
			PhysicalEvent ev = trc.PhysicalEvents[idxEvent];
			EventParamsForAnalysis evC = (EventParamsForAnalysis)ev.Tag;

			// Non-reflective events on multimode fiber are left untouched: there is no extension,
			// no merge and no splice removal.
			if (ev.Type != EventType.Reflection && trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode) return;

			int aManquer = ev.CursorBIndex - ev.CursorAIndex;
			// maxIndex is the running end of the span. It only grows, from this event's recovery
			// distance and from each overlapped follower's cursor B and recovery distance.
			int maxIndex = ev.CursorAIndex + minDistForCursorB;

			for (int j = idxEvent + 1; j < trc.PhysicalEvents.Count; j++)
			{
				// The first event starting past the span ends the scan, so events are expected in
				// cursor A order.
				if (trc.PhysicalEvents[j].CursorAIndex > maxIndex) break;

				if (trc.PhysicalEvents[j].CursorBIndex > maxIndex)
				{
					maxIndex = trc.PhysicalEvents[j].CursorBIndex;
				}

				minDistForCursorB = MinDistanceForCursorB(j, GetReflectanceStep(j));

				int newIndex = trc.PhysicalEvents[j].CursorAIndex + minDistForCursorB;
				// Clamped so cursor B never passes the last sample.
				newIndex=Math.Min(newIndex, trc.Samples.Length - 1);
				if (maxIndex < newIndex)
				{
					maxIndex = newIndex;
					trc.PhysicalEvents[j].CursorBIndex = newIndex;
				}

				bool merge = true;

				bool fresnelSaturation = false;
				// Saturation is tested at the peak of the current event, not the follower, so the
				// result is the same for every j.
				if (trc.Samples[evC.PositionMax] >= trc.AcquisitionData.FresnelSaturationLevel)
				{
					fresnelSaturation = true;
				}
				if (fresnelSaturation && trc.PhysicalEvents[j].Type == EventType.NegativeSplice)
				{
					merge = false;
				}
				// Together with the saturation test, a negative splice merges only when its loss
				// is at least 5 and the current peak is not saturated; a NaN loss blocks the
				// merge.
				if (trc.PhysicalEvents[j].Type == EventType.NegativeSplice)
				{
					if (double.IsNaN(trc.PhysicalEvents[j].Loss) || trc.PhysicalEvents[j].Loss < 5) merge = false;
				}
				if (trc.PhysicalEvents[j].Type == EventType.Saturation || ev.Type == EventType.Saturation) merge = false;



				if (merge)
				{
					// Before the first merge, the event's own data is stored as its first
					// sub-event, so it is kept alongside the merged ones.
					if (ev.SubEvents.Count == 0)
					{
						SubEvent sub = new SubEvent(); //purement informatif
						sub.PositionIndex = ev.CursorAIndex;
						sub.Position = ev.Position;
						sub.PeakPositionIndex = evC.PositionMax;
						sub.PeakPosition = trc.Trace.ConvertSampleIndexToPosition(sub.PeakPositionIndex);
						sub.Reflectance = ev.Reflectance;
						EventParamsForAnalysis p = new EventParamsForAnalysis();
						p.AmplitudeMaxFromFloor = evC.AmplitudeMaxFromFloor;
						sub.Tag = p;
						sub.Type = ev.Type;
						ev.SubEvents.Add(sub);
					}

					
					// A follower without sub-events contributes one sub-event built from itself;
					// otherwise its sub-events are moved over in order.
					if (trc.PhysicalEvents[j].SubEvents.Count == 0)
					{
						SubEvent sub = new SubEvent(); //purement informatif
						sub.PositionIndex = trc.PhysicalEvents[j].CursorAIndex;
						sub.Position = trc.Trace.ConvertSampleIndexToPosition(sub.PositionIndex);
						EventParamsForAnalysis p1 = (EventParamsForAnalysis)trc.PhysicalEvents[j].Tag;
						sub.PeakPositionIndex = p1.PositionMax;
						sub.PeakPosition = trc.Trace.ConvertSampleIndexToPosition(sub.PeakPositionIndex);
						sub.Reflectance = trc.PhysicalEvents[j].Reflectance;
						EventParamsForAnalysis p2 = new EventParamsForAnalysis();
						p2.AmplitudeMaxFromFloor = p1.AmplitudeMaxFromFloor;
						sub.Tag = p2;
						sub.Type = trc.PhysicalEvents[j].Type;
						ev.SubEvents.Add(sub);

					}
					else
					{
						for (int k = 0; k < trc.PhysicalEvents[j].SubEvents.Count; k++)
						{
							ev.SubEvents.Add(trc.PhysicalEvents[j].SubEvents[k]);
						}
					}
						
					ev.CursorBIndex = trc.PhysicalEvents[j].CursorBIndex;
					// Removing j shifts the next event into slot j, so the decrement keeps it from
					// being skipped.
					trc.PhysicalEvents.RemoveAt(j);
					j--;
				}
			}
			// The final span end replaces the cursor B copied from the last merged event, and
			// maxIndex is never below that value.
			ev.CursorBIndex = maxIndex;

			RemoveSpliceInRecovery(idxEvent);
		}


		/// <summary>
		/// Searches up to the end of the sample array.
		/// </summary>
		private int MinDistanceForCursorB(int idxEvent, double deltaPeakdB)
		{
			int hzAcq = trc.Samples.Length;
			return MinDistanceForCursorB(idxEvent, trc,hzAcq);
			
		}

		/// <summary>
		/// Returns the distance in samples from cursor A to where the tailing error after the event
		/// becomes negligible, never less than the current cursor distance. SummedSamples and
		/// TailingError are indexed by the trace sample index plus indexStartEstimatedNoise.
		/// Without tailing error data, the current cursor distance is returned unchanged.
		/// </summary>
		internal static int MinDistanceForCursorB(int idxEvent, TraceLayerForAnalysis trc, int maxSearchIdx)
		{

			PhysicalEvent ev = trc.PhysicalEvents[idxEvent];
			int initialDistInSamples = ev.CursorBIndex;
			AcquisitionData acq = trc.Trace.FindAcquisitionDataForSampleIndex(initialDistInSamples);
			double deltaTSec = TraceLayerForAnalysis.GetFresnelWidthSec(acq);
			int cAER2 = initialDistInSamples - ev.CursorAIndex;


			double deltaG = Math.Pow(10, (acq.TypicalApdGain + acq.TypicalAnalogGain) / 5);
			double gammaR2 = (acq.NumberOfAverages * acq.NumberOfAddedSamplesDecimation) * deltaG;
			int indexStartEstimatedNoise = acq.ConvertTraceTimeToSampleIndex(acq.RangeStart);
			float[] tailingError = trc.TailingError;			
			// Sets the run length needed to accept a condition. If
			// 1/DeltaT/(2*HighBandwidthFilter) is 11, this gives 10 and then 10/2+1 = 6; the lower
			// bound of 5 gives 3.
			int nPntFresnel = (int)Math.Round(Math.Max(5d, 1 / acq.DeltaT / (2 * acq.HighBandwidthFilter) - 1));
			nPntFresnel = (int)Math.Floor((double)nPntFresnel / 2) + 1;


			bool reflectiveEvent = false;
			
			if (tailingError != null)
			{

				double rmsNoise = acq.HighBandwidthFilteredRawDataRmsNoise;
				bool isShortLink = false;
				// A link counts as short when the summed signal at cursor B is already below 20
				// times the RMS noise; on multimode fiber this triples the run length.
				if (acq.SummedSamples[indexStartEstimatedNoise + initialDistInSamples] < 20d * rmsNoise)
				{
					isShortLink = true;
				}
				

				if (trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode && isShortLink) { nPntFresnel *= 3; }
				int consecutiveCond1 = 0;
				double maxCurve =trc.PhysicalEvents[idxEvent].CurveLevel;
				double minNoiseDb = 0.03;
				double maxNoiseDb = 0.4;
				double saturationRelatedSampleMax = 20;
				
				int consecutiveCond2 = 0;
				double startNonMonotonous =0;
				for (int idxSearch = trc.PhysicalEvents[idxEvent].CursorBIndex; idxSearch < maxSearchIdx; idxSearch++)
				{
					double value = acq.SummedSamples[indexStartEstimatedNoise + idxSearch];
					double tailingErrorCurrent = tailingError[indexStartEstimatedNoise + idxSearch];
					// The allowed tailing in dB rises linearly from 0.03 to 0.4 as the trace
					// sample goes from 0 to 20, so a sample of 10 gives 0.215.
					double maxNoiseAllowed = minNoiseDb + (maxNoiseDb - minNoiseDb) * Math.Max(0,Math.Min(1,trc.Samples[idxSearch] / saturationRelatedSampleMax ));
					double snr = value / rmsNoise;
					// A second allowance, 5*log10(10^(-snr/5)+1) clamped to the same range, grows
					// as the signal nears the noise; the larger of the two allowances is used.
					double maxNoiseAllowedSnr = Math.Min(maxNoiseDb, Math.Max(minNoiseDb,5 * Math.Log10(Math.Pow(10,-snr / 5) + 1)));
					double threshold = Math.Max(maxNoiseAllowed, maxNoiseAllowedSnr);
					// Non-positive summed samples are skipped and reset neither counter.
					if (value > 0 )
					{
							// Once more than nPntFresnel consecutive samples fall below 4 times
							// the noise, this state latches, and later ratios use the RMS noise as
							// the reference instead of the signal.
							if (!reflectiveEvent)
							{
								if (value < 4 * rmsNoise)
								{
									consecutiveCond1++;                            
								}
								else consecutiveCond1 = 0;
							}

							if (consecutiveCond1 > nPntFresnel) reflectiveEvent = true;

							if (reflectiveEvent)
							{
								value = rmsNoise;
							}

							// The result advances with the search and is clamped so that cursor A
							// plus the result never goes past the last sample.
							cAER2 = Math.Max(cAER2, idxSearch - ev.CursorAIndex);
							cAER2 = Math.Min(cAER2, trc.Samples.Length - 1 - ev.CursorAIndex);

							startNonMonotonous += tailingErrorCurrent;
							// A sample passes when the ratio of tailing error to signal is below
							// the linear equivalent of the threshold; for example, 0.2 dB gives
							// 10^0.04 - 1, about 0.096.
							if (tailingErrorCurrent / value < Math.Pow(10, threshold / 5) - 1)
							{
								consecutiveCond2++;
							}
							else consecutiveCond2 = 0;

							// After a long enough run, the result is pulled back to the run's
							// first sample when no tailing error accumulated, on multimode fiber,
							// or when short-link demerging is on. If no run completes, the last
							// searched distance is returned.
							if (consecutiveCond2 > nPntFresnel)
							{
								if ((startNonMonotonous == 0 || trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode) || trc.ShortLinkDemergeReflectance)
								{
									cAER2 -= consecutiveCond2 - 1;
								}
								break;
							}
					}
				}		
			}

			return cAER2;
		}




		/// <summary>
		/// Marks samples of a single-pulse trace that look like receiver tailing. It writes
		/// baseRecoveryZone in place at the same indices, so that array must be at least as long.
		/// Samples are converted to 5*log10 scale and a centered slope over one pulse width is
		/// smoothed. A state machine then follows the slope until the noise floor is reached.
		/// </summary>
		internal static bool[] IdentifyTailingSignature(float[] filteredSamples, SinglePulseTrace singlePulseTrace, bool[] baseRecoveryZone)
		{

			AcquisitionData acq=singlePulseTrace.AcquisitionDatas[0];
			int indexStartEstimatedNoise = acq.ConvertTraceTimeToSampleIndex(acq.RangeStart);

			int pulse = singlePulseTrace.ConvertPositionToSampleIndex(singlePulseTrace.PulseWidth) - singlePulseTrace.ConvertPositionToSampleIndex(0);
			double tau = 1 / (2 * Math.PI * acq.Bandwidth);
			PhysicalFiberCharacteristics d = singlePulseTrace.FirstPhysicalFiberCharacteristics;

			double squareHalfWidth = d.ConvertTimeOfFlightToDistance(tau);
			int pulseBaseTraceFilter = Math.Max(2, singlePulseTrace.ConvertPositionToSampleIndex(squareHalfWidth) - singlePulseTrace.ConvertPositionToSampleIndex(0));
			


			float[] origSamples = new float[filteredSamples.Length - indexStartEstimatedNoise];

			for (int i = 0; i < origSamples.Length; i++)
			{
				// The floor of 1E-10 makes zero or negative samples give a finite -50.
				origSamples[i] = (float)(5d * Math.Log10(Math.Max(1E-10, filteredSamples[i] * acq.NormalizationFactor)));
			}
			filteredSamples = origSamples;

			int halfSquare = Math.Max(1, pulse / 2);
			double halfSquareWidthDb = singlePulseTrace.ConvertSampleIndexToPosition(halfSquare) - singlePulseTrace.ConvertSampleIndexToPosition(-halfSquare);
			double[] deriv1=new double[origSamples.Length];
			for (int i = halfSquare; i < origSamples.Length - halfSquare; i++)
			{
				// Takes the earlier sample minus the later one, so a falling trace gives a
				// positive slope per distance unit; the ends copy the nearest computed value.
				deriv1[i] = (origSamples[i - halfSquare] - origSamples[i + halfSquare]) / halfSquareWidthDb;
			}

			for (int i = 0; i < halfSquare; i++)
			{
				deriv1[i] = deriv1[halfSquare];
				deriv1[i + origSamples.Length - halfSquare] = deriv1[origSamples.Length - halfSquare - 1];
			}


			// Smooths with a mean, a median, then a mean again; pulses of 3 samples or fewer skip
			// the means, and 1 sample or fewer skips all smoothing.
			if (pulse > 3)
			{
				double[] deriv1Filt1 = new double[deriv1.Length];
				DspTools.MeanSlidingCentered(deriv1, 0, deriv1.Length, pulse / 2, deriv1Filt1);
				deriv1 = deriv1Filt1;
			}
			if (pulse > 1)
			{
				double[] deriv1FiltMedian = new double[deriv1.Length];
				DspTools.FastMedianSliding(deriv1, 0, origSamples.Length, pulse, deriv1FiltMedian);
				deriv1 = deriv1FiltMedian;
			}
			if (pulse > 3)
			{
				double[] deriv1Filt2 = new double[deriv1.Length];
				DspTools.MeanSlidingCentered(deriv1, 0, deriv1.Length, pulse / 2, deriv1Filt2);
				deriv1 = deriv1Filt2;
			}


			int countNoise = 0;
			bool atStartEst = false;
			bool[] tailingSignature = new bool[deriv1.Length];

			bool multiMode = MultiPulseEventCharacterization.IsTailingCompensatedMultimodeTrace(singlePulseTrace);
			// This is the slope, in 5*log10 units per distance, of an exponential decay with time
			// constant tau; gain and gainOther are a third and a twentieth of it.
			double slopeMaxForCursorB = 5d / Math.Log(10) / singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(tau);
			double gain = slopeMaxForCursorB / 3;
			double gainOther = slopeMaxForCursorB / 20;

			// Slopes above maxCursor, which is 1.5 times the maximum fiber attenuation, and up to
			// gain form the tailing band; maxCursor2 lowers the band's lower end to 0.9 times.
			double maxCursor = singlePulseTrace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation*1.5;
			double maxCursor2 = singlePulseTrace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation*0.9;
			int idxMin = 0;
			int idxMax = 0;
			bool negativeSinceMax = false;
			bool cvTraceEPDem = false;
			bool saturationTraitee = false;
			double monotony = double.NaN;
			bool continueGain = false;
			bool wasNonMono = false;
			bool wasSatCurrent = false;
			bool wasMono = false;
			// Stops one sample short because the monotony test reads the next slope, so the last
			// flag stays false.
			for (int idx = 0; idx < deriv1.Length-1; idx++)
			{
				// Until the noise floor, idxMax and idxMin follow the latest slope maximum and
				// minimum; cvTraceEPDem then requires being past the maximum.
				if (!atStartEst)
				{
					if (deriv1[idx] >= deriv1[idxMax])
					{
						idxMax = idx;
						negativeSinceMax = false;
					}
					else if (idxMax > idxMin) { idxMin = idx; }


					negativeSinceMax = negativeSinceMax || deriv1[idx] < 0;



					if (deriv1[idx] <= deriv1[idxMin])
					{
						idxMin = idx;
					}
					else if (idxMin > idxMax && deriv1[idx] > 0) { idxMax = idx; }
				}

				// Falling within 1 dB of the noise level latches noise-floor mode for the rest of
				// the trace, starting with this sample.
				if (filteredSamples[idx] < singlePulseTrace.RmsNoise + 1)
				{
					atStartEst = true;
				}

				if (atStartEst)
				{
					// Samples within 3 dB of the noise stay flagged only within 10 pulse widths of
					// the last tailing sample.
					if (filteredSamples[idx] < singlePulseTrace.RmsNoise + 3 && idx - countNoise < 10 * pulse)
					{
						tailingSignature[idx] = true;
						baseRecoveryZone[idx] = true;
					}
					else
					{

						tailingSignature[idx] = false;
						baseRecoveryZone[idx] = false;
					}

				}
				else
				{

					// A slope of at least a twentieth of the decay slope arms detection; multimode
					// traces that are still bridging a gap need only half of that.
					if (deriv1[idx] >= gainOther && !atStartEst) saturationTraitee = true;
					if (multiMode && continueGain && deriv1[idx] >= gainOther / 2 && !atStartEst) saturationTraitee = true;
					double aboveNoise = filteredSamples[idx] - singlePulseTrace.RmsNoise;

					double derivR2 = deriv1[idx];


					// Right after a band sample and within 8 dB of noise, a dip to or below
					// maxCursor is replaced by the highest slope in the next two pulse widths when
					// that slope is above maxCursor.
					if (saturationTraitee && wasSatCurrent && aboveNoise < 8 && derivR2 <= maxCursor)
					{
						double locDeriv1 = derivR2;
						for (int idxProgressif = idx + 1; idxProgressif < Math.Min(deriv1.Length, idx + 2 * pulse); idxProgressif++)
						{
							locDeriv1 = Math.Max(deriv1[idxProgressif], locDeriv1);
						}
						if (locDeriv1 > maxCursor) derivR2 = locDeriv1;
					}

					wasSatCurrent = derivR2 <= gain && derivR2 > maxCursor;
					cvTraceEPDem |= idx > idxMax;

					wasMono = deriv1[idx+1] >= deriv1[idx];

					// Within 12 dB of noise on multimode traces, the band uses the absolute slope
					// and the rising check is turned off.
					if (multiMode && aboveNoise < 12)
					{
						wasMono = false;
						wasSatCurrent = derivR2 <= gain && Math.Abs(derivR2) > maxCursor;
					}

					// Checks a rising slope that follows an earlier non-rising band sample, when
					// the sample is more than 8 dB above noise. Detection is disarmed if, over the
					// next two pulse widths, the slope never drops below the current value, rises
					// by more than 60%, and exceeds a limit that shrinks as the sample rises above
					// noise.
					if (wasSatCurrent && wasNonMono && saturationTraitee &&cvTraceEPDem && wasMono)
					{
						aboveNoise = filteredSamples[idx] - singlePulseTrace.RmsNoise;
						if (aboveNoise > 8)
						{
							double locDeriv1 = deriv1[idx];
							double locDeriv2 = deriv1[idx];
							for (int idxProgressif = idx + 1; idxProgressif < Math.Min(deriv1.Length, idx + 2 * pulse); idxProgressif++)
							{
								locDeriv1 = Math.Min(deriv1[idxProgressif], locDeriv1);
								locDeriv2 = Math.Max(deriv1[idxProgressif], locDeriv2);
							}
							double limitDerivApresPointNonMono = 15 / Math.Log(10) * 2 * Math.Pow(10, singlePulseTrace.RmsNoise / 5) / Math.Pow(10, filteredSamples[idx] / 5);
							if (locDeriv1 >= deriv1[idx] && (locDeriv2 - deriv1[idx]) > 0.6 * deriv1[idx] && locDeriv2 > limitDerivApresPointNonMono)
							{
								saturationTraitee = false;
							}
						}
						wasNonMono = false;
					}

					bool wasSatCurrent2 = (derivR2 <= gain && derivR2 > maxCursor2);
					// Band samples are flagged, and if a gap was still being bridged, every sample
					// since the last flagged one is flagged too. Only the narrower band marks the
					// base recovery zone.
					if ((wasSatCurrent || wasSatCurrent2) && saturationTraitee && cvTraceEPDem)
					{
						if (continueGain)
						{
							if (countNoise > 0)
							{
								for (int idxTailling = countNoise; idxTailling < idx; idxTailling++)
								{
									tailingSignature[idxTailling] = true;
								}
								continueGain = false;
							}
						}
						tailingSignature[idx] = true;
						countNoise = idx;
						monotony = double.NaN;
						wasNonMono |= !wasMono;
						if (wasSatCurrent)
						{
							baseRecoveryZone[idx] = true;
						}
					}
					else
					{
						// The gap allowance is computed once per gap: 3 pulse widths (5 on
						// multimode) plus 0 to 4 more as the sample nears noise. For example, a
						// pulse of 10 at 4 dB above noise gives 30 + 20 = 50 samples.
						if (double.IsNaN(monotony))
						{
							if (multiMode)
							{
								monotony = 5 * pulse + (4.0 - (Math.Min(6, Math.Max(2, aboveNoise)) - 2)) * pulse;
							}
							else
							{
								monotony = 3 * pulse + (4.0 - (Math.Min(6, Math.Max(2, aboveNoise)) - 2)) * pulse;
							}
						}
						// A gap keeps bridging while the slope stays above -0.1 and at most gain,
						// and while the sample is within the allowance.
						continueGain = deriv1[idx] <= gain && deriv1[idx] > -0.1 && idx - countNoise < monotony;
						double deriv1IncreasingFactor = 10;
						double deriv1SoonDecreasing = 0;
						if (multiMode)
						{
							deriv1IncreasingFactor = 12;
							deriv1SoonDecreasing = -0.05;
						}
						// Otherwise detection is disarmed. A sample in the wider band is the
						// exception: it disarms only when it is more than the factor above noise
						// and its slope is below maxCursor2.
						if (!continueGain || deriv1[idx] < deriv1SoonDecreasing || atStartEst || (aboveNoise > deriv1IncreasingFactor && deriv1[idx] < maxCursor))
						{
							if (wasSatCurrent2)
							{
								if (aboveNoise > deriv1IncreasingFactor && deriv1[idx] < maxCursor2)
								{
									saturationTraitee = false;
								}
							}
							else saturationTraitee = false;
						}
						cvTraceEPDem = false;
					}
				}
			}

			return tailingSignature;
		}


		/// <summary>
		/// Deletes negative splices and saturation events after the given event whose cursor A lies
		/// before its new cursor B; walking backward keeps the remaining indices valid.
		/// </summary>
		private void RemoveSpliceInRecovery(int idxEventRecovery)
		{
			int newCursorB = trc.PhysicalEvents[idxEventRecovery].CursorBIndex;
			int lastIdx = trc.PhysicalEvents.Count - 1;
			for (int i = lastIdx; i > idxEventRecovery; i--)
			{
				if (trc.PhysicalEvents[i].CursorAIndex < newCursorB)
				{
					if (trc.PhysicalEvents[i].Type == EventType.NegativeSplice || trc.PhysicalEvents[i].Type == EventType.Saturation)
					{
						trc.PhysicalEvents.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// For reflections whose sub-cursor B lies beyond cursor B, tries a cursor B halfway
		/// between the two (100 and 140 give 120). The midpoint is kept only when the base loss
		/// index is above 1 and the midpoint raises it by more than 1.
		/// </summary>
		internal void CursorBWithMaxLoss()
		{
			int count = trc.PhysicalEvents.Count;
			for (int i=0; i<count; i++)
			{
				PhysicalEvent ev = trc.PhysicalEvents[i];
				AcquisitionData acq = trc.Trace.FindAcquisitionDataForSampleIndex(ev.CursorAIndex);
				if (ev.Type == EventType.Reflection && ev.SubCursorBIndex > ev.CursorBIndex)
				{
					// Attenuation scaled by the sampling period, passed as the slope factor for
					// both loss index evaluations.
					double k = trc.AttenuationSec * trc.Trace.SamplingPeriod;
					double lossIdx = traceMeasurements.ComputeSpliceLossIndexForEventAnalysis(ev.SubCursorAIndex, ev.CursorAIndex, ev.CursorBIndex, ev.SubCursorBIndex, k);
					if (lossIdx > 1)
					{
						int idx2 = (ev.CursorBIndex + ev.SubCursorBIndex) / 2;
						double lossIdx2 = traceMeasurements.ComputeSpliceLossIndexForEventAnalysis(ev.SubCursorAIndex, ev.CursorAIndex, idx2, ev.SubCursorBIndex, k);
						if (lossIdx2 > lossIdx + 1)
						{
							ev.CursorBIndex = idx2;
						}
					}
				}
			}
		}

	}
}
