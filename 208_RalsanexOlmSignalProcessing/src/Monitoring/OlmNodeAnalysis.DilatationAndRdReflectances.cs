using System;
using System.Collections.Generic;
using System.Diagnostics;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.SignalProcessing.Monitoring;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;

#region Namespace Ralsanex.Olm.SignalProcessing.Monitoring
namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
	/// <summary>
	/// Used to analyse link elements results from Olm measurements
	/// </summary>
	public partial class OlmNodeAnalysis
	{
		/// <summary>
		/// Copies into vector, at offset startVector, the samples of every valid peak event whose
		/// cursor A lies in [start, stop] and whose position is at least 20. Only the part of the
		/// peak that stays above threshold + threshOffset is copied. Entries not covered by a
		/// copied region keep their earlier values, so the caller can treat them as
		/// low-information.
		/// </summary>
		static void CopyHighInformationSamples(double[] vector, SinglePulseTrace trace, double threshold, int start, int stop, int startVector)
		{
			double threshOffset = 0.5;
            double sampleOffset = 1;
			foreach (PhysicalEvent evt in trace.PhysicalEvents)
			{
				
				if ((evt.Status & EventStatus.HasLaunchLevelProblem) != EventStatus.HasLaunchLevelProblem
          && evt.Type == EventType.Reflection
					&& evt.CursorAIndex >= start && evt.CursorAIndex <= stop && evt.Position >= 20)
				{
					{
						double threshPeak = DspTools.Max(trace.Samples, evt.CursorAIndex, evt.CursorBIndex);

						// Events whose highest sample does not clear threshold + threshOffset
						// contribute nothing, even if some of their sub-events would.
						if (threshPeak >= threshold + threshOffset)
						{
                            // With several sub-events, each sub-event peak is cut out on its own.
                            // Its window runs from its own position to the next sub-event's peak,
                            // or to cursor B for the last one.
                            if (evt.SubEvents.Count > 1)
                            {
                                for (int i = 0; i < evt.SubEvents.Count; i++)
                                {
                                    double threshPeakSub = trace.Samples[evt.SubEvents[i].PeakPositionIndex];

                                    if (threshPeakSub >= threshold + threshOffset)
                                    {
                                        int indexStart = evt.SubEvents[i].PositionIndex;
                                        int indexStop = evt.CursorBIndex;
                                        if (i < evt.SubEvents.Count - 1)
                                        {
                                            indexStop = Math.Min(indexStop, evt.SubEvents[i + 1].PeakPositionIndex);
                                        }

                                        // The cut level is at least threshold + 0.5 and at most 1
                                        // below the peak. It is then raised to the lowest sample
                                        // on either side, so the region stops before the valley
                                        // that separates it from a neighbour. Example: threshold
                                        // 10, peak 15, minBefore 12, minAfter 14.5 gives max(10.5,
                                        // 14, 12, 14.5) = 14.5.
                                        double dThreshPeak = Math.Max(threshold + threshOffset, threshPeakSub - sampleOffset);
                                        double minBefore = DspTools.Min(trace.Samples, indexStart, evt.SubEvents[i].PeakPositionIndex);
                                        dThreshPeak = Math.Max(dThreshPeak, minBefore);
                                        double minAfter = DspTools.Min(trace.Samples, evt.SubEvents[i].PeakPositionIndex, indexStop);
                                        dThreshPeak = Math.Max(dThreshPeak, minAfter);

                                        int start2 = evt.SubEvents[i].PeakPositionIndex;
                                        // Walks left from the peak and keeps the first sample at
                                        // or above the cut level. If no sample down to indexStart
                                        // drops below it, start2 stays at the peak index.
                                        for (int j = start2; j >= indexStart; j--)
                                        {
                                            if (trace.Samples[j] < dThreshPeak)
                                            {
                                                start2 = j + 1;
                                                break;
                                            }
                                        }
                                        int stop2 = evt.SubEvents[i].PeakPositionIndex;
                                        // Walks right from the peak, stopping before indexStop. If
                                        // no sample drops below the cut level, stop2 stays at the
                                        // peak index.
                                        for (int j = stop2; j < indexStop; j++)
                                        {
                                            if (trace.Samples[j] < dThreshPeak)
                                            {
                                                stop2 = j - 1;
                                                break;
                                            }
                                        }

                                        // Clamps to the caller's range so the copy never reaches
                                        // outside [start, stop].
                                        start2 = Math.Max(start2, start);
                                        stop2 = Math.Min(stop2, stop);

                                        // Regions of a single sample (stop2 == start2) are not
                                        // copied.
                                        if (stop2 > start2)
                                        {
                                            // The destination index is start2 - startVector, so
                                            // vector must cover every index from startVector up to
                                            // stop.
                                            Array.Copy(trace.Samples, start2, vector, start2 - startVector, stop2 - start2 + 1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                int indexStart = evt.CursorAIndex;
                                int indexStop = evt.CursorBIndex;
								
								// With at most one sub-event, the whole cursor A to cursor B span
								// is treated as a single peak.
								int indexPeak = DspTools.MaxIndex(trace.Samples, indexStart, indexStop);
								
                                // Same cut-level rule as the sub-event branch: at least threshold
                                // + 0.5, at most 1 below the peak, raised to the lowest sample on
                                // either side.
                                double dThreshPeak = Math.Max(threshold + threshOffset, threshPeak - sampleOffset);
                                double minBef = DspTools.Min(trace.Samples, indexStart, indexPeak);
                                dThreshPeak = Math.Max(dThreshPeak, minBef);
                                double minAft = DspTools.Min(trace.Samples, indexPeak, indexStop);
                                dThreshPeak = Math.Max(dThreshPeak, minAft);
                            
                                int start2 = indexPeak;
                                for (int i = start2; i >= indexStart; i--)
                                {
                                    if (trace.Samples[i] < dThreshPeak)
                                    {
                                        start2 = i + 1;
                                        break;
                                    }
                                }
                                int stop2 = indexPeak;
                                for (int i = stop2; i < indexStop; i++)
                                {
                                    if (trace.Samples[i] < dThreshPeak)
                                    {
                                        stop2 = i - 1;
                                        break;
                                    }
                                }

                                start2 = Math.Max(start2, start);
                                stop2 = Math.Min(stop2, stop);

                                if (stop2 > start2)
                                {
                                    Array.Copy(trace.Samples, start2, vector, start2 - startVector, stop2 - start2 + 1);
                                }
						}
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns both vectors into 0/1 masks and scores every shift in [-idxSpanToSearch,
		/// idxSpanToSearch] by region overlap. Returns all shifts that reach the best score. If no
		/// shift overlaps at all, the result is empty, because lowBound is at least 1.
		/// </summary>
		static int[] FindProbableMatchingSolutions(double[] sourceVector, double[] currentVector, int idxSpanToSearch)
		{
			// Extract high information samples from the source/reference trace
			double[] x = new double[sourceVector.Length];
			for (int i = 0; i < sourceVector.Length; i++)
			{
				// Any positive sample counts as high information. Zero and negative samples stay
				// 0.
				if (sourceVector[i] > 0)
				{
					x[i] = 1;
				}
			}

			// Extract high information samples from the current trace
			double[] y = new double[currentVector.Length];
			for (int i = 0; i < currentVector.Length; i++)
			{
				if (currentVector[i] > 0)
				{
					y[i] = 1;
				}
			}

			// This call does all the real work
			int[] trial = EstimateRegionMatchesOverSpan(x, y, idxSpanToSearch);

			// We search for solutions in the highest overlap region
			// however, we do not consider trials with 0 overlap
			int counterMax = DspTools.Max(trial);
			List<int> possibleIdx = new List<int>();
			int lowBound = Math.Max(1, counterMax);
			for (int i = 0; i < trial.Length; i++)
			{
				if (trial[i] >= lowBound)
				{
					// Converts the trial index back to a signed shift. For example, with a span of
					// 3, trial index 0 becomes shift -3.
					possibleIdx.Add(i - idxSpanToSearch); // We first account for current idx offsetting!
				}
			}

			return possibleIdx.ToArray();
		}

		/// <summary>
		/// Returns every index whose value equals the maximum of its sliding window and exceeds
		/// threshold. A flat top several samples wide yields several indices.
		/// </summary>
		static int[] FindPeaksSliding(double[] vector, int window, double threshold)
		{
			List<int> possibleIdx = new List<int>();
			double[] maxVect = DspTools.MaxSliding(vector, window);

			// Locate smaller segments
			for (int i = 0; i < maxVect.Length; i++)
			{
				if (vector[i] == maxVect[i] && vector[i] > threshold)
				{
					possibleIdx.Add(i);
				}
			}
			return possibleIdx.ToArray();
		}

		/// <summary>
		/// Entry i + shiftSpan holds the overlap for shift i. A span of 3 gives 7 entries, for
		/// shifts -3 through 3.
		/// </summary>
		static int[] EstimateRegionMatchesOverSpan(double[] x, double[] y, int shiftSpan)
		{
			int[] trials = new int[2 * shiftSpan + 1];
			for (int i = -shiftSpan; i <= shiftSpan; i++)
			{
				trials[i + shiftSpan] = ComputeRegionOverlap(x, y, i);
			}
			return trials;
		}

		/// <summary>
		/// Counts overlapping regions, not samples. x[i] is paired with y[i - shift]. Both vectors
		/// must have the same length, otherwise an ArgumentException is thrown.
		/// </summary>
		static int ComputeRegionOverlap(double[] x, double[] y, int shift)
		{
			int r = 0;
			if (x.Length != y.Length)
			{
				throw new ArgumentException("Region overlap not implemented for vectors of different sizes");
			}
			// These bounds keep i - shift inside y. For length 10, shift 2 scans i = 2..9, and
			// shift -2 scans i = 0..7.
			int startIdx = Math.Max(0, shift);
			int stopIdx = Math.Min(x.Length, x.Length + shift);
			for (int i = startIdx; i < stopIdx; i++)
			{
				if (x[i] > 0 && y[i - shift] > 0)
				{
					r++;

					// Impose that regions must be bounded by low info samples
					while (i < stopIdx)
					{
						if (x[i] < 1 && y[i - shift] < 1)
						{
							break;
						}
						i++;
					}
				}
			}
			return r;
		}

		/// <summary>
		/// Returns null for an empty list. The list is sorted in place, in ascending order of
		/// DistanceToIdealCorr.
		/// </summary>
		static CorrelationPeak SelectBestCorrelationPeak(List<CorrelationPeak> correlationPeaks)
		{
			CorrelationPeak retVal = null;
			if (correlationPeaks.Count > 0)
			{
				// Return best correlation peak -- prioritize peaks with highest correlation, then the one with lowest pos offset
				correlationPeaks.Sort(delegate(CorrelationPeak peak1, CorrelationPeak peak2) { return peak1.DistanceToIdealCorr.CompareTo(peak2.DistanceToIdealCorr); });
				retVal = correlationPeaks[0];
				for (int j = 1; j < correlationPeaks.Count; j++)
				{
					// A peak within 0.05 of the best correlation distance and closer to zero
					// offset replaces the current choice. The comparison is always against the
					// sorted first entry, so the last qualifying peak in sorted order wins.
					if (Math.Abs(correlationPeaks[0].DistanceToIdealCorr - correlationPeaks[j].DistanceToIdealCorr) < 0.05 &&
						Math.Abs(correlationPeaks[j].PeakIndex) < Math.Abs(correlationPeaks[0].PeakIndex)) // Triaging by order
					{
						retVal = correlationPeaks[j];
					}
				}
			}
			return retVal;
		}

      /// <summary>
      /// Adusts the positions of F1 elements only for the given factor.
      /// </summary>
      /// <param name="olmMes">The olm mes.</param>
      /// <param name="referencePosition">The reference position.</param>
      /// <param name="offset">The offset.</param>
      public static void CompensateF1ElementsForDilatation(OlmMeasurement olmMes, double referencePosition, double offset)
      {
          List<BaseLinkElement> affectedElements = new List<BaseLinkElement>();

          // A NaN reference position or an offset of double.MaxValue means there is no result to
          // apply, and nothing is changed.
          if (olmMes != null && !double.IsNaN(referencePosition) && offset != double.MaxValue)
          {
              // Example: referencePosition 1000 and offset 5 give a factor of 1.005, so an element
              // at 500 moves to 497.51.
              double factor = (1 + offset / referencePosition);

              foreach (BaseLinkElement linkElement in olmMes.LinkElements.GetLinkElementsEnumerator(true))
              {
                  // Only elements strictly before referencePosition are scaled.
                  if (linkElement.Position < referencePosition)
                  {
                      affectedElements.Add(linkElement);
                  }
              }

              ApplyFactorToPositions(affectedElements, factor);
          }
      }

      /// <summary>
      /// Adusts the positions of link elements for the given y=mx + b factors.
      /// </summary>
      /// <param name="linkElements">The link elements.</param>
      /// <param name="referencePosition">The reference position at which offset (b) is applied.</param>
      /// <param name="slope">The slope (m).</param>
      /// <param name="offset">The offset (b).</param>
      /// <remarks>Moves elements closer and closer</remarks>
      public static void CompensateForDilatation(List<BaseLinkElement> linkElements, double referencePosition, double slope, double offset)
		{
         OlmLinePositionCompensation.Line compensationLine = new OlmLinePositionCompensation.Line(slope, offset);

			// Each element's position and its events' position and cursors are all mapped through
			// the same line, so they stay consistent with one another.
			foreach (BaseLinkElement linkElement in linkElements)
			{
				linkElement.Position = compensationLine.ReversedValue(linkElement.Position, referencePosition);

				foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
				{
					olmEvent.PhysicalEvent.Position = compensationLine.ReversedValue(olmEvent.PhysicalEvent.Position, referencePosition);
					olmEvent.PhysicalEvent.CursorA = compensationLine.ReversedValue(olmEvent.PhysicalEvent.CursorA, referencePosition);
					olmEvent.PhysicalEvent.CursorB = compensationLine.ReversedValue(olmEvent.PhysicalEvent.CursorB, referencePosition);
				}
			}
		}

      /// <summary>
      /// Adusts the positions of link elements by the given factor.
      /// </summary>
      /// <param name="linkElements">The link elements.</param>
      /// <param name="factor">The factor.</param>
      public static void ApplyFactorToPositions(List<BaseLinkElement> linkElements, double factor)
      {
          foreach (BaseLinkElement linkElement in linkElements)
          {
              // Element and event positions are divided by the same factor, so cursors stay in
              // step with the event position.
              linkElement.Position = linkElement.Position / factor;

              foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
              {
                  olmEvent.PhysicalEvent.Position = olmEvent.PhysicalEvent.Position / factor;
                  olmEvent.PhysicalEvent.CursorA = olmEvent.PhysicalEvent.CursorA / factor;
                  olmEvent.PhysicalEvent.CursorB = olmEvent.PhysicalEvent.CursorB / factor;
              }
          }
      }

      /// <summary>
      /// Gets the elements used for position compensation.
      /// </summary>
      /// <param name="olmMes">The olm mes.</param>
      /// <param name="wavelength">The wavelength.</param>
      /// <param name="minSnr">The min SNR.</param>
      /// <returns></returns>
      public static List<BaseLinkElement> GetElementsUsedForPositionCompensation(OlmMeasurement olmMes, double wavelength, double minSnr)
      {
          List<BaseLinkElement> elements = new List<BaseLinkElement>();
          bool firstSplitterFound = false;

          // Extract list of evaluation trace elements (i.e. grab all elements that succeed first found splitter element in link)
          foreach (BaseLinkElement linkElement in olmMes.LinkElements.GetLinkElementsEnumerator(false))
          {
              // This check comes before the type check, so the first splitter itself is left out
              // and only elements after it are collected. Later splitters are included.
              if (firstSplitterFound)
              {
                  elements.Add(linkElement);
              }

              if (linkElement.Type == LinkElementType.Splitter)
              {
                  firstSplitterFound = true;
              }
          }

          // If no splitter was found try using first detection peaks esstablished by means of double desaturation (default OLN Reference data)
          if (!firstSplitterFound)
          {
              // Fallback: takes every element that has an HRD detection or desaturation trace. The
              // break adds each element only once.
              foreach (BaseLinkElement linkElement in olmMes.LinkElements.GetLinkElementsEnumerator(false))
              {
                  foreach (OlmPhysicalEvent physEvent in linkElement.PhysicalEvents)
                  {
                      if (physEvent.MultiPulseData != null && physEvent.MultiPulseData.DetectionTrace != null)
                      {
                          if (OlmMeasurement.IsTraceHrdDetection(physEvent.MultiPulseData.DetectionTrace) || OlmMeasurement.IsTraceHrdDesaturation(physEvent.MultiPulseData.DetectionTrace))
                          {
                              elements.Add(linkElement);
                              break;
                          }
                      }
                  }
              }
          }

          // A NaN minSnr turns the SNR filter off.
          if (!double.IsNaN(minSnr))
          {
              elements = elements.FindAll(linkElement => OlmPhysicalEventAboveSnr(linkElement, wavelength, minSnr));
          }

          return elements;
      }

      static bool OlmPhysicalEventAboveSnr(BaseLinkElement linkElement, double wavelength, double minSnr)
      {
          OlmPhysicalEvent foundOlmPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);

          // FindByWavelength must return an event here, because its PhysicalEvent is read before
          // the null checks below.
          bool suppressSNRcheck = (foundOlmPhysicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem; //profoundly saturated

          // The operator | binds tighter than &&, so a FatalError status skips only the SNR
          // threshold. The event and its MultiPulseData must still be present.
          return null != linkElement.PhysicalEvents.FindByWavelength(wavelength) && null != linkElement.PhysicalEvents.FindByWavelength(wavelength).MultiPulseData &&
              linkElement.PhysicalEvents.FindByWavelength(wavelength).MultiPulseData.PeakSnr > minSnr | suppressSNRcheck;
      }

		/// <summary>
		/// Resamples the injection acquisition samples in place about the trace-time-zero index,
		/// and returns the elapsed milliseconds. A NaN slope leaves the samples untouched and
		/// returns 0.
		/// </summary>
		public static double AdjustTraceSamplesForDilatation(SinglePulseTrace trace, double slope)
		{
			Stopwatch chrono = Stopwatch.StartNew();
			// Adjust pos of all elements to reflect dilatation factors
			AcquisitionData acquisitionData = trace.AcquisitionDataAtInjection;
			if (double.IsNaN(slope))
			{
				return 0;
			}
			// Since ref was hiher than measured, we have to rescale things using the dilation factor
			double dilationFactor = 1.0 / slope;
			double[] x = new double[acquisitionData.SummedSamples.Length];
			double[] xNew = new double[x.Length];
			double initialIndexPos = acquisitionData.ConvertTraceTimeToSampleIndex(0);

			for (int i = 0; i < x.Length; i++)
			{
				x[i] =  i - initialIndexPos;
				// Sample i takes the old value at distance x / slope from time zero. With slope
				// 1.01, the sample 101 indices from zero takes the value that was at 100.
				xNew[i] = x[i] * dilationFactor;
			}
			float[] zerofactor = acquisitionData.SummedSamples;
			
			// New IDS basically is where should a vector be afterwards, as if dilation applied backwards
			float[] f1 = DspTools.LinearInterpolation(x, zerofactor, xNew);
   

			acquisitionData.SummedSamples = f1;

			chrono.Stop();
			return chrono.ElapsedMilliseconds;
		}

		
		static void AdjustF2LinkElementsPositions(LinkElementCollection knownF2LinkElements, SinglePulseTraceCollection singlePulseTraces, SinglePulseTraceCollection inputNullingSinglePulseTraces)
		{
		}

		static void AdjustReflectancesF2(OlmMeasurement measure, double injectionLoss, SinglePulseTrace peakTrace)
		{
			//Used in F1 tuned! Be carefull if changing f2!
			foreach (BaseLinkElement linkElement in measure.LinkElements.GetLinkElementsEnumerator())
			{
				foreach (OlmPhysicalEvent physEvent in linkElement.PhysicalEvents)
				{
					// Only events whose peak trace is an HRD detection or desaturation trace are
					// converted.
					if (physEvent.MultiPulseData != null)
					{
						if (OlmMeasurement.IsTraceHrdDetection(physEvent.MultiPulseData.PeakTrace) || OlmMeasurement.IsTraceHrdDesaturation(physEvent.MultiPulseData.PeakTrace))
						{
							ConvertPeakLevelToReflectanceRelativeToRbs(physEvent, injectionLoss, peakTrace);
						}
					}
				}
			}
		}

		static void ComputeF2ReflectancesRelativeToInjection(OlmMeasurement measure, double injectionLoss, double wavelength)
		{
			ComputeF2ReflectancesRelativeToInjection(measure, injectionLoss, wavelength, false);
		}

		/// <summary>
		/// Converts peak levels to reflectance only from the first splitter onward, in enumerator
		/// order. When includeSplitter is true, the first Static element also starts conversion.
		/// When it is false, the splitter itself is skipped but still starts conversion for the
		/// elements after it. RD losses are then derived from the new reflectances.
		/// </summary>
		static void ComputeF2ReflectancesRelativeToInjection(OlmMeasurement measure, double injectionLoss, double wavelength, bool includeSplitter)
		{
			// Reflectances are computed w.r.t. the Rayleigh Injection
			// 10 * log10( (Trace.RbsInternalModuleFiber + Trace.Pulse) * Power ^ 2 / ExpectedInjection)
			SinglePulseTrace hrdtrace = null;

			// Identify first Hrd level
			foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
			{
				// The first HRD detection trace is used for peaks that have no peak trace of their
				// own. It stays null if there is none, and the noise path then throws.
				if (OlmMeasurement.IsTraceHrdDetection(trace))
				{
					hrdtrace = trace;
					break;
				}
			}

			bool isF1 = false;
			// Convert power to reflectances, zeroing first Hrd level reflectance
			foreach (BaseLinkElement linkElement in measure.LinkElements.GetLinkElementsEnumerator(false, true))
			{
				if (linkElement.Type == LinkElementType.Splitter && includeSplitter == false)
				{
					isF1 = true;
				}
				else
				{
					if (linkElement.Type == LinkElementType.Splitter || linkElement.Type == LinkElementType.Static)
					{
						isF1 = true;
					}

					if (isF1)
					{
						OlmPhysicalEvent physEvt = linkElement.PhysicalEvents.FindByWavelength(wavelength);
						if (physEvt.PhysicalEvent == null)
						{
							//This should not happen for F1 elements, if it does it will return a misleading error as "F2" is used in the code
							throw new UnableToMeasureException("Olm physical event must contain an OTDR physical event to compute a reflectance relative to RBS");
						}
						if (physEvt.PhysicalEvent.Type == EventType.Reflection)
						{
							ConvertPeakLevelToReflectanceRelativeToRbs(physEvt, injectionLoss, hrdtrace);
						}
					}
				}
			}

			// This runs after the conversion, because it reads the reflectance set above.
			SetRdLoss(measure, injectionLoss, wavelength);
		}

		static void ConvertPeakLevelToReflectanceRelativeToRbs(OlmPhysicalEvent olmPhysEvent, double injectionLoss, SinglePulseTrace peakTrace)
		{
			// if The HRD is far enough from the fiber front connected modules and at the bottom of the noise, a valid trace is not available to compute the reflectance, but we must use a RBS based value
			// instead of a default value (15dB)
			if (olmPhysEvent == null || olmPhysEvent.MultiPulseData == null || olmPhysEvent.MultiPulseData.PeakTrace == null)
			{
				// A peak without its own peak trace gets a noise-based reflectance and is always
				// marked low quality for reflectance.
				olmPhysEvent.PhysicalEvent.Reflectance = ComputeReflectanceForPeakInNoise(olmPhysEvent, injectionLoss, peakTrace);
				olmPhysEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
				olmPhysEvent.PhysicalEvent.Status |= EventStatus.LowQualityForReflectance;
				return;
			}

			// Trace corresponding to donwmost peak power
			peakTrace = olmPhysEvent.MultiPulseData.PeakTrace;

			// Just the reflectance of the rest of the system (Peak relative to injection)
			double refl = peakTrace.RbsInternalModuleFiber;
			// Computes signed power by multiply by total pulse energy in di-bits (3 ns is 3 dibits) -- This is independant of the inj power
			double pw = 10 * Math.Log10(peakTrace.Pulse / 1e-9);
			refl = refl + pw;
			// Reflectance is the internal reflectance + pulse width + the amount by which the peak exceeds the 
			// last value of the desaturation is (which lives on the rayleigh level)
			double peakPower = olmPhysEvent.MultiPulseData.PeakPower;
			double fresnelCorrection = peakTrace.AcquisitionDatas[0].FresnelCorrection;
			// Reflectance is the internal reflectance + pulse width + the amount by which the peak exceeds the 
			// last value of the desaturation is (which lives on the rayleigh level)
			double val = refl + 2 * (peakPower - (peakTrace.ExpectedInjection - injectionLoss)) - fresnelCorrection;

			olmPhysEvent.PhysicalEvent.Reflectance = val;

			// Quality flags are cleared only when the peak is more than 4 dB above the RMS noise
			// and below the Fresnel saturation level. Otherwise the existing flags are kept.
			if ((olmPhysEvent.MultiPulseData.PeakPower - peakTrace.RmsNoise) > 4 && olmPhysEvent.MultiPulseData.PeakPower < peakTrace.FresnelSaturationLevel)
			{
				olmPhysEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
				olmPhysEvent.PhysicalEvent.Status &= ~EventStatus.LowQualityForReflectance;
			}
		}

		static double ComputeReflectanceForPeakInNoise(OlmPhysicalEvent olmPhysEvent, double injectionLoss, SinglePulseTrace peakTrace)
		{
			if (peakTrace == null)
			{
				throw new UnableToMeasureException("Peak trace must exist to compute Reflectance value relative to RBS even if peak is in noise");
			}

			// Setup best possible estimated reflectance
			double val;
			if (peakTrace != null)
			{
				// Just the reflectance of the rest of the system (Peak relative to injection)
				double refl = peakTrace.RbsInternalModuleFiber;
				// Computes signed power by multiply by total pulse energy in di-bits (3 ns is 3 dibits) -- This is independant of the inj power
				double pw = 10 * Math.Log10(peakTrace.Pulse / 1e-9);
				refl = refl + pw;
				// Reflectance is the internal reflectance + pulse width + the amount by which the peak exceeds the 
				// last value of the desaturation is (which lives on the rayleigh level)
				double peakPower = peakTrace.RmsNoise;
				double fresnelCorrection = peakTrace.AcquisitionDatas[0].FresnelCorrection;
				double lowestPower = peakTrace.ExpectedInjection - injectionLoss;
				val = refl + 2 * ((peakPower) - (lowestPower)) - fresnelCorrection;
			}
			else
			{
				val = olmPhysEvent.PhysicalEvent.Reflectance - 2 * olmPhysEvent.MultiPulseData.PeakSnr;
			}

			return val;
		}

		/// <summary>
		/// Recomputes the position of short-pulse HRD peaks from the peak shape at fraction 0.8,
		/// and moves the element to that position.
		/// </summary>
		static void AdjustHrdPeaksPositionAndTolerance(OlmMeasurement measurement, double wavelength)
		{
			foreach (BaseLinkElement linkElement in measurement.LinkElements.GetLinkElementsEnumerator())
			{
				bool poorQualityFound = false;
				//Removing peaks with poor status from appreciation, which de facto restrict the measure to peaks with high quality (clean up)
				foreach (OlmPhysicalEvent physEvent in linkElement.PhysicalEvents)
				{
					// The status is compared for exact equality with Invalid, not as a bit test.
					if (physEvent.PhysicalEvent.Type == EventType.Reflection && physEvent.PhysicalEvent.Status != EventStatus.HasLaunchLevelProblem)
					{
						poorQualityFound = true;
						break;
					}
				}

				if (poorQualityFound)
				{
					OlmPhysicalEvent evnt = linkElement.PhysicalEvents.FindByWavelength(wavelength);
					OlmPhysicalEvent evntAlt = new OlmPhysicalEvent();
					OlmPhysicalEvent.MultiPulse mp = evnt.MultiPulseData;
					// Applies only when the detection trace is an HRD detection trace with a pulse
					// shorter than 6 ns.
					if (mp.DetectionTrace != null && OlmMeasurement.IsTraceHrdDetection(mp.DetectionTrace) && mp.DetectionTrace.Pulse < 6e-9)
					{
						PeakDetection.ComputeEventPositionFromPeak(evnt.PhysicalEvent, 0.8);

						linkElement.Position = evnt.PhysicalEvent.Position;

						// The tolerance is tightened to 0.25 only when the peak is more than 7 dB
						// above the noise.
						if (evnt.MultiPulseData.PeakPower - evnt.MultiPulseData.PeakTrace.RmsNoise > 7)//plot showed issues here
						{
							evnt.PositionTolerance = 0.25;
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces current elements that match RD elements with those RD elements, inserts
		/// unmatched RDs by position, and then makes sure a splitter sits at the first RD.
		/// </summary>
		static void InsertOrOverwriteRds(LinkElementCollection rdElements, OlmMeasurement currentMeasure)
		{
			BaseLinkElement oldSplitter = GetSplitterFromMeasure(currentMeasure, true);
			LinkElement savedSplitterElement = null;

			if(oldSplitter != null)
			{
				// A clone keeps the splitter's ratio, name and ID, because the collection is
				// rebuilt below.
				savedSplitterElement = (LinkElement)oldSplitter.Clone();
			}

			LinkElement firstRd = null;
			LinkElementCollection currentElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(currentMeasure, true);
			OlmPhysicalEventCollection currentEvents = LinkElementCollectionTools.ConvertLinkElementCollectionToOlmEventCollection(currentElements, 0, 0);

			if (currentElements.Count < 1)
			{
				return;
			}

			// With no RD elements, only the flattened collection is stored.
			if (rdElements.Count < 1)
			{
				currentMeasure.LinkElements = currentElements;
				return;
			}

			MultiPulseEventMatching matching = new MultiPulseEventMatching();
			LinkElementCollection rdMatchingElements = matching.IdentifyMatchingElements(rdElements, currentEvents);
			for (int i = 0; i < rdMatchingElements.Count; i++)
			{
				LinkElement rdFirmware = rdMatchingElements[i];
				// Matching results are taken as index-aligned with currentElements.
				LinkElement currentRd = currentElements[i];

				// If new measurement contains new events, then we donte update the measurement globally!
				if (rdFirmware != null)
				{
					if (rdElements.Count > 0 && rdFirmware == rdElements[0])
					{
						firstRd = currentRd;
					}

					// The RD takes over the fibre sections of the element it replaces, for the
					// element and for each wavelength.
					rdFirmware.PreviousFiberSection = currentRd.PreviousFiberSection;
					rdFirmware.PreviousFiberSectionShown = currentRd.PreviousFiberSectionShown;

					for (int j = 0; j < currentRd.PhysicalEvents.Count; j++)
					{
						OlmPhysicalEvent currentEvent = currentRd.PhysicalEvents[j];
						OlmPhysicalEvent oldEvent = rdFirmware.PhysicalEvents.FindByWavelength(currentEvent.Wavelength);
						if (oldEvent != null)
						{
							oldEvent.PreviousFiberSection = currentEvent.PreviousFiberSection;
							oldEvent.PreviousFiberSectionShown = currentEvent.PreviousFiberSectionShown;
						}
					}

					currentElements.Remove(currentRd);
					currentElements.Insert(i, rdFirmware);
				}
			}

			// Add rd elements not located above a peak
			for (int i = 0; i < rdElements.Count; i++)
			{
				LinkElement evalLinkElement = rdElements[i];
				if (!rdMatchingElements.Contains(evalLinkElement))
				{
					// Only consider element as new if it does not overlap with a matching event
					LinkElement eL = currentElements[currentElements.Count - 1];
					for (int j = currentElements.Count - 1; j > 0; j--)
					{
						eL = currentElements[j];
						if (eL.Position < evalLinkElement.Position)
						{
							break;
						}
					}
					int idx = currentElements.IndexOf(eL);
					currentElements.Insert(idx + 1, evalLinkElement);
				}
			}
			currentMeasure.LinkElements = currentElements;

			// Add splitter in case new measurement lacks it
			// Idea is to determine whether new RD corresponds to an "old splitter" such that old splitter in new meas is removed, or added new RD corresponds to a new splitter

			oldSplitter = GetSplitterFromMeasure(currentMeasure, true);
			LinkElementCollection rds = GetAllRDWithID(currentMeasure.LinkElements);

			if (savedSplitterElement != null && rds.Count > 0)
			{
				// A splitter is placed on the first RD when the measure has none, or when the
				// existing one lies beyond that RD. The old splitter is then demoted to Reference
				// and its ratio is cleared.
				if (oldSplitter == null || oldSplitter.Position > rds[0].Position)
				{
					if (oldSplitter != null)
					{
						oldSplitter.Type = LinkElementType.Reference;
						oldSplitter.SplitterRatio = 0;
						oldSplitter.Status &= ~LinkElementStatus.None;//removed HRD flag, for just leave the HRDT flag, this one should be kept only to re-insert the leter on the GUI save state
					}
					LinkElement linkElement = firstRd != null ? firstRd : (LinkElement)rds[0].Clone();

					linkElement.Type = LinkElementType.Splitter;
					linkElement.SplitterRatio = savedSplitterElement.SplitterRatio;
					linkElement.CustomElementName = savedSplitterElement.CustomElementName;
					linkElement.ID = savedSplitterElement.ID;
				
					linkElement.Status |= LinkElementStatus.None;
					linkElement.Hrd = null; // It will be retrieved later
					OlmFiberSection old = new OlmFiberSection();
					// The section length is taken before the splitter is moved left below.
					old.Length = rds[0].Position - linkElement.Position;
					rds[0].PreviousFiberSection = old;
					rds[0].PreviousFiberSectionShown = old;

					double width = 0;
					foreach (OlmPhysicalEvent physEvent in linkElement.PhysicalEvents)
					{
						width = Math.Max(physEvent.PositionTolerance, width);
					}
					// Moves the splitter left by the largest position tolerance of its events, so
					// it sorts ahead of the RD.
					linkElement.Position = Math.Min(linkElement.Position - double.Epsilon, linkElement.Position - width);
					foreach (OlmPhysicalEvent oPhysEvent in linkElement.PhysicalEvents)
					{
						oPhysEvent.PhysicalEvent.CursorA = Math.Min(linkElement.Position, oPhysEvent.PhysicalEvent.CursorA);
					}

					// Loss, reflectance and peak attributes are reset so they can be recomputed
					// for the new position.
					OlmAnalysis.ClearLoss(linkElement);
					OlmAnalysis.ClearReflectance(linkElement);
					foreach (OlmPhysicalEvent oPhysEvent in linkElement.PhysicalEvents)
					{
						//to be used during eval based on dark background
						oPhysEvent.PhysicalEvent.Reflectance = double.NaN; //added to ensure RBSLevel, which otherwise leads to NAN f1 refl
						MultiPulseEventAttribute mattr = oPhysEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
						if(mattr != null)
						{
							mattr.PeakPower = double.NaN;
							mattr.PeakTrace = null;
							mattr.PeakPosition = oPhysEvent.PhysicalEvent.CursorA;
							MultiPulseEventCharacterization.UpgradeReflectanceAttributes(oPhysEvent, currentMeasure.SinglePulseTraces, currentEvents);	
						}
					}

					int idx = currentMeasure.LinkElements.IndexOf(rds[0]);
					currentMeasure.LinkElements.Insert(idx, linkElement);

					// Elements before the splitter that lie beyond it are pulled back onto its
					// position, and their measurements are reset in the same way.
					for (int i = 0; i < idx; i++)
					{
						LinkElement bl = currentMeasure.LinkElements[i];
						if (bl.Position > linkElement.Position)
						{
							bl.Position = linkElement.Position;
							OlmAnalysis.ClearLoss(bl);
							OlmAnalysis.ClearReflectance(bl);
							foreach (OlmPhysicalEvent oPhysEvent in bl.PhysicalEvents)
							{
								oPhysEvent.PhysicalEvent.CursorA = bl.Position;
								oPhysEvent.PhysicalEvent.Reflectance = double.NaN; //added to ensure RBSLevel, which otherwise leads to NAN f1 refl
								MultiPulseEventAttribute mattr = oPhysEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
								if (mattr != null)
								{
									mattr.PeakPower = double.NaN;
									mattr.PeakTrace = null;
									mattr.PeakPosition = oPhysEvent.PhysicalEvent.CursorA;
									MultiPulseEventCharacterization.UpgradeReflectanceAttributes(oPhysEvent, currentMeasure.SinglePulseTraces, currentEvents);	
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes an echo-flagged HRD only when its loss exceeds the lowest HRD loss by more than
		/// 7 dB. Iterating backwards keeps the indices valid during removal. With no HRD,
		/// minHrdLoss stays at MaxValue and nothing is removed.
		/// </summary>
		static void RemovePossibleHrdEcho(OlmMeasurement olmMeasure)
		{
			double minHrdLoss = double.MaxValue;
			foreach (LinkElement linkElement in olmMeasure.LinkElements)
			{
				if (linkElement.Hrd != null)
				{
					minHrdLoss = Math.Min(minHrdLoss, linkElement.Hrd.Loss);
				}
			}

			for (int i = olmMeasure.LinkElements.Count - 1; i > -1; i--)
			{
				LinkElement linkElement = olmMeasure.LinkElements[i];
				if (linkElement.Hrd != null)
				{
					if ((linkElement.Hrd.Status & HrdStatus.Echo) == HrdStatus.Echo)
					{
						if (linkElement.Hrd.Loss > minHrdLoss + 7)
						{
							olmMeasure.LinkElements.Remove(linkElement);
						}
					}
				}
			}
		}

		static void SetRdLoss(OlmMeasurement measure, double injectionLoss, double wavelength)
		{
			foreach (LinkElement hrdElement in measure.LinkElements)
			{
				if (hrdElement.Hrd != null)
				{
					Hrd hrd = hrdElement.Hrd;
					OlmPhysicalEvent olmPhysEvent = hrdElement.PhysicalEvents.FindByWavelength(wavelength);
					if (olmPhysEvent != null)
					{

						olmPhysEvent.PhysicalEvent.Status &= ~EventStatus.Estimated;
						// Loss = (nominal on-reflectance − measured reflectance) / 2. Example:
						// nominal −20 and measured −30 give 5 dB, and the total adds the injection
						// loss.
						hrd.Loss = -olmPhysEvent.PhysicalEvent.Reflectance / 2 + hrd.NominalOnReflectance / 2;
						hrd.TotalLoss = hrd.Loss + injectionLoss;
						olmPhysEvent.PhysicalEvent.Loss = hrd.Loss;

						// Low quality takes precedence over FatalError, which takes precedence
						// over Good accuracy.
						if ((olmPhysEvent.PhysicalEvent.Status & EventStatus.LowQualityForReflectance) == EventStatus.LowQualityForReflectance)
						{
							olmPhysEvent.PhysicalEvent.Status |= EventStatus.Estimated;
							hrd.LossAccuracy = ValueAccuracy.Unknown;
						}
						else if ((olmPhysEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
						{
							hrd.LossAccuracy = ValueAccuracy.Uncertain;
							olmPhysEvent.PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
						}
						else
						{
							hrd.LossAccuracy = ValueAccuracy.Normal;
						}
					}
				}
			}
		}
	}
}
#endregion
