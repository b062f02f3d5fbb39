using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Direction = Ralsanex.Olm.SignalProcessing.RangerEndOfFiber.Direction;
using HeadPosition = Ralsanex.Olm.SignalProcessing.RangerEndOfFiber.HeadPosition;
using EndTrigger = Ralsanex.Olm.SignalProcessing.RangerEndOfFiber.EndTrigger;
using SinglePulseTrace = Ralsanex.Otdr.SinglePulseTrace;
using SinglePulseTraceCollection = Ralsanex.Otdr.SinglePulseTraceCollection;
using PhysicalEvent = Ralsanex.Otdr.PhysicalEvent;
using PhysicalEventCollection = Ralsanex.Otdr.PhysicalEventCollection;


namespace Ralsanex.Olm.SignalProcessing
{
	class RangerEndOfFiber
	{
		sealed class TraceWorm
		{
			internal sealed class Config
			{
				public int startIndex;
				public int pointsPerPulse = 1;
				public Double internalReflectance;
				public Double speckleNoise;
				public Double rmsNoise;
				public Double noiseThr;
				public Double minimumSlopePerPoint;
				public Double maximumSlopePerPoint;
				public Double lossThr;
				public Double saturationLevel;
				public Double fresnelSaturationLevel;
				public Double rbs;
				public Double maximumElectronicSlope;
				public Double headUpDnNoiseMarginFactor = 5;
				public Double headLevelNoiseMarginFactor = 1;
			}



			const int length = 5;

			/// <summary> Head to which RBS has been computed </summary>
			int[] ring = new int[length];
			int minStretch = 2;
			int maxHeadStretch;
			int maxHeadDirectionStretch;
			Double noiseThr = Double.NaN;
			bool headInNoise, headInPeak;
			int uncomfortableStretch;
			Direction headDirection;
			HeadPosition headPosition;
			EndTrigger trigger;
			/// <summary> The x dB below which the head rbs in linear magnitude (dB) merge with trace rbs </summary>
			Double rbsDelta;
			/// <summary> The x dB above which the head rbs in linear magnitude (dB) emerge from trace rbs </summary>
			Double rbsDeltaL;

			/// <summary> Run with configuration </summary>
			readonly Config config;

			PhysicalEvent potentialFartherReflectiveEndOFFiber;
			/// <summary> Possible end of fiber strong reflectance peak </summary>
			PhysicalEvent potentialStrongReflectiveEndOfFiber;
			PhysicalEvent echoInThePath;
			Double meanHeadLevel = Double.NaN;
			Double meanTailLevel = Double.NaN;


			public TraceWorm(Config config)
			{
				this.config = config;
			}



			public EndTrigger Trigger
			{
				get { return trigger; }
				set { trigger = value; }
			}

			public PhysicalEvent PotentialFartherReflectiveEndOfFiber
			{
				get { return potentialFartherReflectiveEndOFFiber; }
			}

            public PhysicalEvent ReflectiveEndOfFiber
            {
                get { return (trigger == EndTrigger.HighReflectance) ? potentialStrongReflectiveEndOfFiber : null; }
            }

			public double MeanHeadLevel
			{
				get { return meanHeadLevel; }
			}

			public double MeanTailLevel
			{
				get { return meanTailLevel; }
			}



			/// <summary>
			/// Run from acquisition start to end of fiber 
			/// </summary>
			/// <returns>
			/// End of fiber sample index
			/// </returns>
            public int RunToEndOfFiber(double[] samples, double[] rbsPower, double[] rbsEchoPower, bool[] tailingMask, PhysicalEventCollection peaks)
			{
				int ei = -1;
				Trigger = EndTrigger.None;

				for (int i = 0; i < length; i++)
					ring[i] = config.startIndex;

				// find the peak with the best level, skipping the first one
				PhysicalEvent bestPeak = null;
				bool firstPeak = true;
				foreach (PhysicalEvent peak in peaks)
				{
					if (!firstPeak)
					{
						if (bestPeak == null || peak.PeakLevel > bestPeak.PeakLevel)
						{
							bestPeak = peak;
						}
					}
					firstPeak = false;
				}

				// heuristic length for increase and decrease in the body of the fiber link
				maxHeadStretch = Math.Max(3, config.pointsPerPulse);
				maxHeadDirectionStretch = Math.Max(3, 4 * config.pointsPerPulse);
				uncomfortableStretch = config.pointsPerPulse;
				headDirection = Direction.NOWHERE;
				headPosition = HeadPosition.SAME;

				bool newFresnelLimit = false;
				potentialStrongReflectiveEndOfFiber = null;

				int fresnelIndex = -1;
				int fresnelMinIndex = 0;
				bool lossTriggered = false;
				int fresnelRingIndex = -1;
				double tempLevel = samples[config.startIndex];
				bool fresnelHandled = false;
				bool potentialHighReflection = false;
				double peakStartLevel = 0;
				bool strongReflectionTriggered = false;

				/* ---------------------------------------
                 * Minimum distance is used
                 */
				int minpfe = Math.Max(minStretch, config.pointsPerPulse);
				for (int i = config.startIndex; i < samples.Length; i++)
				{
					ring[length - 1] = i;
					/* ---------------------------------
                     * in meantime out of area of acq head Rbs
                     * (when Rbs starts to diverge) compute next "best"
                     * decision so far tell Fresnel peak
                     */
					Double headRbsFresnelLimit =
						Math.Max
							(
								config.fresnelSaturationLevel - 3
							,	Math.Min(samples[ring[0]], rbsPower[i]) + 3
							);
					/*
					 * When we reach a reflectance exceeding the trace's so far
					 * largest Fresnel reflectance sample and OHR
					 */
					if (samples[i] > headRbsFresnelLimit)
					{
						// A second high reading more than two pulses after the tracked peak and
						// within 5 dB of it closes the first peak; its place is kept in
						// fresnelRingIndex to move the tail back to later.
						if (fresnelIndex >= 0 && i > fresnelIndex + config.pointsPerPulse * 2 && samples[i] > samples[fresnelIndex] - 5)
						{
							fresnelIndex = -1;
							fresnelHandled = true;
							fresnelRingIndex = ring[length - 3];
						}
	
						if (fresnelIndex < 0 || samples[i] > samples[fresnelIndex])
						{
							// new head Rbs limit because of Fresnel saturation
							fresnelIndex = i;
							fresnelMinIndex = i;
							newFresnelLimit = true;
						}
					}
					// after location of Fresnel limitation as RBS level 
					// either revert power slope due to RBS beind crudely defined or 
					// loss reaches RBS level or
					// return to RBS level again after 
					else if (newFresnelLimit)
					{
						// Only a falling head after a saturated Fresnel peak can mark a strong
						// reflective end.
						if (headDirection == Direction.DOWN &&  samples[fresnelIndex] > config.fresnelSaturationLevel)
						{							
							foreach (PhysicalEvent peak in peaks)
							{
								if (i >= peak.CursorAIndex && i <= peak.CursorBIndex)
								{	
									bool nextPeakCloseby = false;
									PhysicalEvent nextPeak = null;
									int ix = peaks.IndexOf(peak);
									if (ix < peaks.Count - 1)
									{
										nextPeak = peaks[ix + 1];
										nextPeakCloseby = nextPeak.CursorAIndex <= i + config.pointsPerPulse * 2;
									}
									if ((peak.Status & EventStatus.Echo) == 0)
									{
										// has to be a real reflectance, even below 100m
                                        if ((peak.Reflectance > -20 || peak.PeakLevel > config.fresnelSaturationLevel))
                                        {
                                            // Picked when the trace three pulses on is still above
                                            // the peak's base or in a tailing zone with no peak
                                            // close after, or when it is the strongest non-first
                                            // peak.
                                            if ((!nextPeakCloseby && i + config.pointsPerPulse * 3 < samples.Length && (samples[i + config.pointsPerPulse * 3] > peak.CurveLevel || tailingMask[i + config.pointsPerPulse * 3])) || peak == bestPeak)
                                            {
                                                potentialStrongReflectiveEndOfFiber = peak;
                                                strongReflectionTriggered = true;
                                            }
                                        }
									}
								}
							}

							if (fresnelHandled)
							{
								potentialHighReflection = true;
								fresnelHandled = false;
							}
						}
						// track the lowest sample shortly after the Fresnel peak
						if (i - fresnelIndex < config.pointsPerPulse * 3 && samples[fresnelMinIndex] > samples[i])
						{
							fresnelMinIndex = i;
						}
					}

					/* ----------------------------------
                     * Tail RBS level 
                     * increase head length with level but not exceeding min stretch
                     * each new sample of original trace with reference to sample RingTail 
                     */
					double rbsHead2TailLen = minStretch + (maxHeadStretch - minStretch) * (1 - Math.Min(1, (rbsPower[ring[length - 2]] - config.rmsNoise) / 15.0));

					if (ring[length - 1] > ring[length - 2] + rbsHead2TailLen)
						ring[length - 2]++;

					// Direction span falls to zero when RBS is 10 dB or more above noise, so
					// ring[2] follows ring[3] closely on strong signal.
					double rbsHeadTailLenForHeadDirection = maxHeadDirectionStretch * (1 - Math.Min(1, (rbsPower[ring[length - 1]] - config.rmsNoise) / 10.0));

					if (ring[length - 3] < ring[length - 2] - rbsHeadTailLenForHeadDirection)
					{
						ring[length - 3]++;
						tempLevel = Math.Min(tempLevel, samples[ring[length - 3]]);
					}
					// rbsDelta is how far the RBS rises once six times the linear noise power is
					// added, plus twice the speckle, floored at 0.01 dB so comparisons keep a
					// margin.
					rbsDelta = 5 * Math.Log10(Math.Pow(10, rbsPower[ring[0]] / 5) + 6 * Math.Pow(10, config.rmsNoise / 5)) - rbsPower[ring[0]];
					rbsDelta += 2 * config.speckleNoise;
					rbsDelta = Math.Max(0.01, rbsDelta);

					// rbsDeltaL is the matching drop with the noise removed; the linear term is
					// floored at 2 so the log stays finite when noise exceeds the signal.
					rbsDeltaL = rbsPower[ring[0]] - 5 * Math.Log10(Math.Max(2, Math.Pow(10, rbsPower[ring[0]] / 5) - 6 * Math.Pow(10, config.rmsNoise / 5)));
					rbsDeltaL += 2 * config.speckleNoise;

					if (ring[length - 1] > ring[length - 2])
					{
						// Averaging n points lowers the noise by 2.5·log10(n), so the threshold
						// drops as the head widens; 5·log10(4) sets it above the single-point
						// noise.
						noiseThr = config.rmsNoise + 5 * Math.Log10(4) - 2.5 * Math.Log10(ring[length - 1] - ring[length - 2] + 1);
						noiseThr += config.speckleNoise;
					}

					/* ----------------------------------
                     * Mean head level (estimate best for PT head)
                     */
					double headMeanLevel = GetMeanLevel(ring[length - 2], ring[length - 1], samples);

					/* ----------------------------------
                     * Head in noise?           
                     */
					headInNoise = headMeanLevel < noiseThr;

					/* ---------------------------------
                     * Compute head-PT jumps 
                     */
					Double noisePower = Math.Pow(10, config.rmsNoise / 5);

					Double fromUpMin = config.minimumSlopePerPoint * (ring[length - 2] - ring[length - 3]);
					Double fromUpMax = config.minimumSlopePerPoint * (ring[length - 1] - ring[length - 3]);
					Double toUpMax = config.maximumSlopePerPoint * (ring[length - 2] - ring[length - 3]);
					Double toUpMin = config.maximumSlopePerPoint * (ring[length - 1] - ring[length - 3]);

					Double marginForUpFactor = 1;
					Double marginForDnFactor = 1;
					// When ring[2] and ring[3] coincide there is no span to carry noise, so the
					// upward margin is dropped.
					if (ring[length - 3] == ring[length - 2])
					{ // drop noise margin if node
						marginForUpFactor = 0;
					}

					Double marginForUpDn = marginForUpFactor * config.headUpDnNoiseMarginFactor;
					Double marginForDnUp = marginForDnFactor * config.headUpDnNoiseMarginFactor;
					Double t2 = samples[ring[length - 3]], t3 = samples[ring[length - 2]], t4 = samples[ring[length - 1]];

					// Each limit compares two ring points after adding or removing the noise
					// margin in linear power and allowing the fibre slope; a non-negative result
					// means the step beats both noise and attenuation.
					Double upRbsLimit = 5 * Math.Log10((Math.Pow(10, t2 / 5) - marginForUpDn * noisePower) / (Math.Pow(10, t3 / 5) + marginForUpDn * noisePower)) - toUpMax;
					Double upRbsLimitL = 5 * Math.Log10((Math.Pow(10, t2 / 5) - marginForDnUp * noisePower) / (Math.Pow(10, t4 / 5) + marginForDnUp * noisePower)) - toUpMin;
					Double dnRbsLimit = 5 * Math.Log10((Math.Pow(10, t3 / 5) - marginForUpDn * noisePower) / (Math.Pow(10, t2 / 5) + marginForUpDn * noisePower)) + fromUpMin;
					Double dnRbsLimitL = 5 * Math.Log10((Math.Pow(10, t4 / 5) - marginForDnUp * noisePower) / (Math.Pow(10, t2 / 5) + marginForDnUp * noisePower)) + fromUpMax;

					/* ---------------------------------
                     * Head level jumps
                     */
					marginForUpDn = marginForUpFactor * config.headLevelNoiseMarginFactor;
					marginForDnUp = marginForDnFactor * config.headLevelNoiseMarginFactor;

					Double upRbsLimitH = 5 * Math.Log10((Math.Pow(10, t2 / 5) - marginForUpDn * noisePower) / (Math.Pow(10, t3 / 5) + marginForUpDn * noisePower)) - toUpMax;
					Double upRbsLimitHL = 5 * Math.Log10((Math.Pow(10, t2 / 5) - marginForDnUp * noisePower) / (Math.Pow(10, t4 / 5) + marginForDnUp * noisePower)) - toUpMin;
					Double dnRbsLimitH = 5 * Math.Log10((Math.Pow(10, t3 / 5) - marginForUpDn * noisePower) / (Math.Pow(10, t2 / 5) + marginForUpDn * noisePower)) + fromUpMin;
					Double dnRbsLimitHL = 5 * Math.Log10((Math.Pow(10, t4 / 5) - marginForDnUp * noisePower) / (Math.Pow(10, t2 / 5) + marginForDnUp * noisePower)) + fromUpMax;

					/* ---------------------------------
                     * Decide head direction            
                     */
					if (headInNoise)
					{
						headDirection = Direction.NOWHERE;
						headPosition = HeadPosition.SAME;
					}
					else
					{
						// UP is tested first, so a head that passes both up and down tests counts
						// as rising.
						if (dnRbsLimit >= 0 && dnRbsLimitL >= 0)
							headDirection = Direction.UP;
						else if (upRbsLimit >= 0 && upRbsLimitL >= 0)
							headDirection = Direction.DOWN;
						else if (upRbsLimitH <= 0 && dnRbsLimitH <= 0 && upRbsLimitHL <= 0 && dnRbsLimitHL <= 0)
							headDirection = Direction.LEVEL;
						else if (upRbsLimit > 0 && dnRbsLimitL > 0)
							headDirection = Direction.REVERT;
						else
							// meaningless information
							headDirection = Direction.NOWHERE;

						/* -----------------------------------------
                         * Decide the position of the better head (dropping the worse)
                         */
						double meanHead2PtLevelDiff = Math.Min(samples[ring[length - 2]], samples[ring[length - 1]]) - Math.Max(samples[ring[0]], samples[ring[1]]);

						if (Math.Abs(meanHead2PtLevelDiff) > 2 * rbsDelta && !headInNoise)
						{
							if (meanHead2PtLevelDiff > 0)
								headPosition = HeadPosition.UPPER;
							else
								headPosition = HeadPosition.LOWER;
						}
					}

					/* ---------------------------------
                     * Is head in Fresnel reflectance peak?
                     */
					if (!headInPeak && headDirection == Direction.UP)
					{
						headInPeak = true;
						// Peak start level is the RBS at ring[2] when the rise began, used to tell
						// when the head has fallen back.
						peakStartLevel = rbsPower[ring[length - 3]];

						echoInThePath = null;
						foreach (PhysicalEvent echoPeak in peaks)
						{
							if ((echoPeak.Status & EventStatus.Echo) != 0 && (ring[length - 1] >= echoPeak.CursorAIndex && ring[length - 1] <= echoPeak.CursorBIndex))
							{
								echoInThePath = echoPeak;
								break;
							}
						}

					}
					else if (headInPeak && ((headDirection == Direction.DOWN && (samples[ring[length - 3]] < rbsPower[ring[length - 3]] + 1 || samples[i] < peakStartLevel - 1)) ||
									((headDirection == Direction.LEVEL || headDirection == Direction.NOWHERE) && samples[ring[length - 3]] < peakStartLevel)) ||
									headDirection == Direction.REVERT)
					{
						headInPeak = false;
					}
					// An echo is forgotten only after ring[2] has passed its right edge and the
					// head is out of a peak.
					if (!headInPeak && echoInThePath != null && ring[length - 3] > echoInThePath.CursorBIndex)
					{
						echoInThePath = null;
					}

					/* -----------------------------------
                     * Check and adjust head separation
                     */
					if ((samples[ring[1] + 1] >= rbsPower[ring[0]] - rbsDeltaL - config.maximumSlopePerPoint * (ring[1] + 1 - ring[0]) &&
						samples[ring[1] + 1] <= rbsPower[ring[1]] + rbsDelta || Double.IsNaN(rbsDelta) || samples[ring[1] + 1] <= config.rmsNoise + 5 * Math.Log10(6)) && 
						ring[1] < ring[length - 2] - minStretch)
					{
						ring[1]++;
					}
					if (headPosition == HeadPosition.UPPER)
						while (ring[1] < ring[length - 2] - minStretch && samples[ring[1] + 1] <= rbsPower[ring[0]] + rbsDelta)
							ring[1]++;

					// ring[0] catches up with ring[1] while the samples stay within the RBS band,
					// keeping minStretch apart.
					while ((samples[ring[0] + 1] <= rbsPower[ring[0] + 1] + rbsDelta || Double.IsNaN(rbsDelta)) && ring[0] < ring[1] - minStretch)
						ring[0]++;

					/* ------------------------------------
                     * Check level determinants
                     */
					int headTailOffset = 4;

					// Level is capped at 60 so a saturated tail cannot make an ordinary loss look
					// like the end.
					bool head2PtLower = headMeanLevel < Math.Min(60, Math.Min(samples[ring[0]], samples[ring[1]])) - config.lossThr;
					bool headRbsLossLevelBelowRbs = headMeanLevel < 5 * Math.Log10(rbsEchoPower[ring[headTailOffset]]);
					bool headRbsLossLevelBelowRbs3dB = headMeanLevel < 5 * Math.Log10(rbsEchoPower[ring[headTailOffset]] + 12 * noisePower) + 1;

					// Reaching the last sample always ends the run, so the loop never falls
					// through with ei still -1 unless the start index is past the end.
					bool acqOutOfMeasuringRange = i == samples.Length - 1;

					// A slope loss found earlier plus a drop under the tail confirms a
					// high-reflection end with loss.
					bool potentialHighReflectionAndLoss = lossTriggered && head2PtLower;
					
					if (headInNoise || head2PtLower || headRbsLossLevelBelowRbs || acqOutOfMeasuringRange || potentialHighReflectionAndLoss)
					{
						// default reflectance end of fiber
						int fi = ring[0];

						// update the tail mean level
						meanTailLevel = GetMeanLevel(ring[0], ring[1], samples);

						// A strong reflection seen earlier wins when this stop comes from a
						// Fresnel limit, echo level, noise, a loss near the peak, or a slope loss
						// after a strong reflection.
						if (potentialStrongReflectiveEndOfFiber != null && ((newFresnelLimit || headRbsLossLevelBelowRbs || headInNoise) || potentialHighReflectionAndLoss || (head2PtLower && Math.Abs(ring[0] - potentialStrongReflectiveEndOfFiber.CursorAIndex) < 6)) || (strongReflectionTriggered && lossTriggered))
						{
							// a potential strong reflectance has been noted earlier in the analysis
							if (potentialStrongReflectiveEndOfFiber != null)
							{
								fi = potentialStrongReflectiveEndOfFiber.CursorAIndex;
							}
							// A slope loss has already placed ring[1] one pulse before the fall,
							// so that place is used.
							if (potentialHighReflectionAndLoss || lossTriggered && (headInNoise || strongReflectionTriggered))
							{
								fi = ring[1];
							}

							if (head2PtLower && potentialStrongReflectiveEndOfFiber != null && ring[length - 3] > potentialStrongReflectiveEndOfFiber.CursorBIndex)
							{
								// A steep head fall over 0.5 dB per point past the peak, with the
								// tail level held up, means the link ends at ring[2] not at the
								// peak.
								if (tempLevel > samples[ring[0]] - 1 && ring[length - 3] > ring[1] + 2 * config.pointsPerPulse)
								{
									// steepness of head
									double slopeHead = (samples[ring[length - 2]] - samples[ring[length - 3]]) / (ring[length - 2] - ring[length - 3]);
									if (slopeHead < -0.5)
									{
										fi = ring[length - 3];
									}
								}
							}
						}
						else
						{
							bool find = true;
							// sample 0 is default start of fiber
							if (fi == config.startIndex)
							{
                                // Stopping within one pulse of the start cannot be searched, so
                                // the start is kept.
                                if (ring[length - 3] < config.startIndex + config.pointsPerPulse)
                                {
                                    find = false;
                                }
                                else if (samples[ring[length - 3]] < samples[ring[0]] && DspTools.Max(samples, ring[0], ring[length - 3]) < rbsPower[ring[0]] + 2)
								{
									int ax = ring[0];
									while (samples[ring[1] + 1] >= rbsPower[ring[0]] - Math.Max(0.05, rbsDelta) && ring[1] < ring[length - 3])
									{
										ring[1]++;
										if (samples[ring[1]] > samples[ax])
										{
											ax = ring[1];
										}
										else if (ring[1] > ax + config.pointsPerPulse)
										{
											ax = ring[1];
										}
										else if (samples[ring[1]] > noiseThr + 3 && samples[ring[1]] >= rbsPower[ring[0]] - rbsDelta / 2 && samples[ring[1]] <= rbsPower[ring[0]] + rbsDelta / 2)
										{
											ax = ring[1];
										}
									}

                                    fi = ax;

									find = false;

								}
							}
							if (find)
							{
								// find the real end of low reflectance fiber
								while (fi <= ring[1] && samples[fi + 1] <= rbsPower[ring[0]] + rbsDelta && samples[fi + 1] >= rbsPower[ring[0]] - rbsDelta - 0.1) fi++;

								// find possible strong reflectance at end of fiber
								// first check that no echo peak is between head ring 1 and head ring 2
								// if so, then the low reflectance fiber end has been found

								bool peakInTheWay = false;
								foreach (PhysicalEvent peak in peaks)
								{
									// An echo between tail and head means the level change is from
									// the echo, so the low-reflectance end stands.
									if ((peak.Status & EventStatus.Echo) != 0 && peak.CursorAIndex >= ring[1] && peak.CursorAIndex <= ring[length - 3])
									{
										peakInTheWay = true;
										break;
									}
								}
								if (!peakInTheWay)
								{
									// find highest sample predecease tengent
									Double highestHeadLevel = samples[ring[1]];
									for (int h = ring[1]; h <= ring[length - 2]; h++)
										highestHeadLevel = Math.Max(highestHeadLevel, samples[h]);

									// linear slope b/t RBS estimated in head and head with plateau at end of fiber
									if (highestHeadLevel > rbsPower[ring[0]] + rbsDelta + 1 && samples[ring[1]] > noiseThr)
									{

										int minSampleIndex = ring[0];
										for (int h = ring[0]; h <= ring[1]; h++)
											if (samples[h] < samples[minSampleIndex])
												minSampleIndex = h;

										{
											int peakSampleIndex = minSampleIndex;
											int minSampleIndex2 = minSampleIndex;
											int maxSampleIndex = minSampleIndex;

											int i2 = minSampleIndex;
											while (i2 < ring[length - 3])
											{
												i2++;
												// Despite their names, maxSampleIndex tracks the
												// lowest and minSampleIndex2 the highest sample from
												// the minimum on.
												if (samples[maxSampleIndex] > samples[i2])
													maxSampleIndex = i2;
												if (samples[minSampleIndex2] < samples[i2])
													minSampleIndex2 = i2;
												if (samples[peakSampleIndex] < samples[i2])
												{
													peakSampleIndex = i2;

													// potential high reflectance at end of fiber and no other peak is the way
													Double fresnelDiff = 2 * (samples[peakSampleIndex] - samples[maxSampleIndex]) + config.rbs;
													bool elevatedFrenselPeak = fresnelDiff > -16 || (samples[peakSampleIndex] > config.fresnelSaturationLevel && fresnelDiff > -35);

													if (elevatedFrenselPeak)
													{
														fi = maxSampleIndex;
														break;
													}
												}
												// if (indicate not fully back at RBS level)
												else if (samples[i2] > rbsPower[ring[0]] + 1 && maxSampleIndex < i2 && samples[i2] > samples[maxSampleIndex] + rbsDelta + 1)
													fi = maxSampleIndex;

												// if (indicate rapid decrease 
												if ((samples[i2] < samples[peakSampleIndex] - 1 && maxSampleIndex < i2)
													||
													// max rbs decrease rate (attenuation per RBS used above by a factor of 3)
													(samples[i2] < samples[peakSampleIndex] - 0.01 && i2 - maxSampleIndex > 1.5 * config.pointsPerPulse && i2 + config.pointsPerPulse < samples.Length && samples[i2 + config.pointsPerPulse] > samples[i2] - 3))
												{
													maxSampleIndex = i2;
												}

												// new attempt to get to the end of fiber peak
												if (samples[i2] > samples[maxSampleIndex] + 1 && peakSampleIndex < i2)
													peakSampleIndex = i2;
											}

											// If the highest sample is more than a pulse beyond
											// the end and 2 dB above it, the end is pulled to one
											// pulse before it.
											if (fi < minSampleIndex2 - config.pointsPerPulse && samples[minSampleIndex2] > samples[fi] + 2)
												// keep distance back to 2* pulse
												fi = minSampleIndex2 - config.pointsPerPulse;


											// check at the end of fiber
											foreach (PhysicalEvent peak in peaks)
											{
												// A detected peak starting within 3 points of the
												// end and holding the highest sample replaces the
												// end.
												if (Math.Abs(peak.CursorAIndex - fi) < 4 && minSampleIndex2 > fi && minSampleIndex2 < peak.CursorBIndex)
												{
													potentialStrongReflectiveEndOfFiber = peak;
													fi = peak.CursorAIndex;
												}
											}
										}
									}
								}

								// try new check before returning the head using full sample support
								// if in elevated level - that could indicate a DSP issue 
								// but no peak has been detected
								// and levels are way above noise level 
								// and there is no potential strong return defined
								// check for maximum head level being in the middle of the fiber
								if (ring[length - 3] > ring[1] + config.pointsPerPulse && 
										samples[ring[length - 3]] > samples[ring[length - 2]] + 2 && 
										samples[ring[length - 3]] > config.rmsNoise + 3 && 
										ring[length - 2] - ring[length - 3] > config.pointsPerPulse / 2 &&
										samples[ring[length - 3]] > samples[ring[1]] - 2 &&
										potentialStrongReflectiveEndOfFiber == null)
								{
									int minSampleIndex3 = ring[length - 3];
									for (int t = Math.Max(ring[1], ring[length - 3] - config.pointsPerPulse / 2); t < ring[length - 3]; t++)
										if (samples[t] < samples[minSampleIndex3])
											minSampleIndex3 = t;

									int maxSampleIndex2 = minSampleIndex3;
									for (int t = ring[length - 3] + 1; t < ring[length - 2]; t++)
										if (samples[t] > samples[maxSampleIndex2])
											maxSampleIndex2 = t;

									// if this criteria is not fulfilled, then algo might be fooled by the curve shape
									if (minSampleIndex3 < ring[length - 3] && 
										(maxSampleIndex2 >= ring[length - 3] - 1 || maxSampleIndex2 == minSampleIndex3) && 
										samples[minSampleIndex3] > samples[ring[length - 2]] + 2 && 
										samples[maxSampleIndex2] < samples[ring[length - 3]] + 0.1)
									{
										fi = minSampleIndex3;
									}
								}
							}


						} // end of: else if there is a potential strong reflection behind the low loss fiber end
						
						// Farther strong peaks are only looked for when the stop was not a plain
						// loss; index 0 is the module peak.
						if (!head2PtLower)
						{
							PhysicalEvent prev = null;
							if (potentialStrongReflectiveEndOfFiber != null)
								prev = potentialStrongReflectiveEndOfFiber;

							for (int ix = 1; ix < peaks.Count; ix++)
							{
								PhysicalEvent peak = peaks[ix];
								if ((peak.Status & EventStatus.Echo) != 0)
								{
									// not a real end of fiber ...
								}
								else if (peak.CursorBIndex < fi)
								{
									// keep track of the highest peak before current end of fiber
									if (prev == null || prev.PeakLevel < peak.PeakLevel)
										prev = peak;
								}
								else if (peak.CursorAIndex > fi + config.pointsPerPulse)
								{
									// if real reflective event after end of fiber
									// keep track of the highest peak before
									Double relativeHeight = peak.CurveLevel + 5;
									if (prev != null)
										relativeHeight = Math.Min(relativeHeight, prev.PeakLevel - 10);
									// set high reflectance if reflectance is strong
									if (peak.Reflectance > -30 || peak.PeakLevel > relativeHeight || peak.PeakLevel > config.fresnelSaturationLevel)
										potentialFartherReflectiveEndOFFiber = peak;
								}
							}
						}

						// set event which triggered end of fiber
						ei = fi;
						if (headInNoise)
						{
							Trigger = EndTrigger.Noise;
						}
						if (headRbsLossLevelBelowRbs)
						{
							Trigger = EndTrigger.RbsEcho;
						}
						if (head2PtLower)
						{
							Trigger = EndTrigger.Loss;
						}
						if (potentialStrongReflectiveEndOfFiber != null && fi == potentialStrongReflectiveEndOfFiber.CursorAIndex)
						{
							Trigger = EndTrigger.HighReflectance;
						}
						if (acqOutOfMeasuringRange)
						{
							Trigger = EndTrigger.EndOfAcq;
						}
						// Noise with the RBS already below the noise threshold means the link
						// outran the range.
						if (Trigger == EndTrigger.Noise && rbsPower[ring[0]] < config.noiseThr)
							Trigger = EndTrigger.OutOfRange;

						break;
					} // end of: condition for head in tail level or noise or loss triggered above RBS level or plateau location
					else
					{
						/* -------------------------------
                         * Tail ahead of head
                         * or 
                         * Tail head flat
                         */

						if (headPosition == HeadPosition.UPPER)
							while (ring[length - 3] < ring[length - 2] - minStretch)
							{
								ring[length - 3]++;
								tempLevel = Math.Min(tempLevel, samples[ring[length - 3]]);
							}


						// When tail and head lie on the RBS or outside a tailing zone, a long tail
						// is pulled up to minStretch behind ring[1].
						if (Math.Max(samples[ring[length - 3]], samples[ring[1]]) <= rbsPower[ring[0]] + rbsDelta || !tailingMask[ring[1]])
						{
							if (ring[1] - ring[0] > uncomfortableStretch)
								ring[0] = ring[1] - minStretch;
						}

						/* ---------------------------------
                         * Potential higher head level part of Fresnel-reflectance peak
                         * ahead - then move tail 
                         */

						Double headRbsLevel = 5 * Math.Log10(Math.Max(2, Math.Pow(10, rbsPower[ring[length - 2]] / 5) + 6 * Math.Pow(10, config.rmsNoise / 5)));
						Double highLevelRbsDelta = headRbsLevel - rbsPower[ring[length - 2]];

						bool headChopped = false;
						if (headMeanLevel > config.rmsNoise + 5 * Math.Log10(4) && !headInPeak)
						{
							// chop off rest of head in peak or above Rbs(-delta)
							if (headDirection == Direction.LEVEL || (headDirection == Direction.UP && rbsPower[ring[0]] > config.saturationLevel))
							{
								// Chops the head only on a flat or saturated rising head whose
								// recent points sit on it, not above the tail, with no echo near.
								if (ring[length - 3] - ring[1] > uncomfortableStretch && Math.Max(samples[ring[length - 2] - 2 * minStretch], samples[ring[length - 2] - minStretch]) < samples[ring[length - 2]] + highLevelRbsDelta + config.maximumSlopePerPoint * minStretch * 2 && samples[ring[length - 2]] < samples[ring[0]] + 1 && !headRbsLossLevelBelowRbs3dB)
								{
									if (!newFresnelLimit || !tailingMask[ring[length - 2]])
									{
										ring[1] = ring[length - 2] - minStretch;
										if (!tailingMask[ring[length - 2]] && potentialStrongReflectiveEndOfFiber != null)
										{
											potentialStrongReflectiveEndOfFiber = null;
										}
										headChopped = true;
									}
								}
							}
						}
						// A falling head below the RBS, out of any peak or echo, is checked for a
						// loss steeper than the electronics allow.
						if (!headChopped && !headInPeak && samples[ring[length - 2]] < rbsPower[ring[length - 3]] && echoInThePath == null && headMeanLevel > config.rmsNoise + 5 * Math.Log10(4) && headDirection == Direction.DOWN && ring[length - 3] - ring[1] > uncomfortableStretch)
						{
							// revert head
							if (potentialStrongReflectiveEndOfFiber != null && ring[length - 3] > potentialStrongReflectiveEndOfFiber.CursorBIndex + minpfe ||
								(potentialStrongReflectiveEndOfFiber == null && ring[length - 3] > ring[1] + 2 * config.pointsPerPulse))
							{
								// check that no echo peak is between head and end of fiber
								foreach (PhysicalEvent echoPeak in peaks)
								{
									if ((echoPeak.Status & EventStatus.Echo) != 0 && (ring[length - 3] >= echoPeak.CursorAIndex && ring[length - 3] <= echoPeak.CursorBIndex))
									{
										echoInThePath = echoPeak;
										break;
									}
								}
								if (echoInThePath == null)
								{
									Double slopeHead = (samples[ring[length - 2]] - Math.Min(rbsPower[ring[length - 3]], samples[ring[length - 3]])) / (ring[length - 2] - ring[length - 3]);
									int mSampleIndex = ring[length - 3];
									// When the drop is over 3 dB, a later start is sought where
									// the fall is steeper while keeping 70% of the drop.
									Double t = Math.Min(samples[ring[0]], samples[ring[length - 3]]) - samples[ring[length - 2]];
									if (t > 3 && samples[mSampleIndex] > rbsPower[mSampleIndex] && !lossTriggered)
									{
										// try find better slope with RBS delta threshold
										while (mSampleIndex < ring[length - 2] - 1 && (samples[mSampleIndex + 1] - samples[ring[length - 2]]) > t * .7 && (samples[ring[length - 2]] - samples[mSampleIndex + 1]) / (ring[length - 2] - mSampleIndex - 1) < slopeHead)
										{
											mSampleIndex++;
											slopeHead = (samples[ring[length - 2]] - samples[mSampleIndex]) / (ring[length - 2] - mSampleIndex);
										}
									}

									// A slope beyond the electronic limit divided by 2.7 is a real
									// loss; the tail goes a pulse before it.
									if (slopeHead < -config.maximumElectronicSlope / 2.7)
									{
										lossTriggered = true;
										ring[1] = ring[length - 3] - config.pointsPerPulse;
									}
								}
							}
						}

						// return the tail to the location of an earlier Fresnel peak
						if (potentialHighReflection && ring[1] < fresnelRingIndex - config.pointsPerPulse && ring[length - 3] > fresnelRingIndex)
						{
							potentialHighReflection = false;
							ring[1] = fresnelRingIndex;
						}
					}

				}
				return ei;
			}

			/// <summary>
			/// Mean linear magnitude for trace range
			/// </summary>
			/// <param name="start">first index</param>
			/// <param name="end">last index (included)</param>
			/// <param name="samples">acquisition samples</param>
			/// <returns></returns>
			private double GetMeanLevel(int start, int end, double[] samples)
			{
				Double level = 0;
				for (int i = start; i <= end; i++)
				{
					level += Math.Pow(10, samples[i] / 5);
				}
				// Averages in linear power on the 5·log10 scale, e.g. 10 and 20 give
				// 5·log10((100+10000)/2) ≈ 17.4, near the higher level.
				level /= (end - start + 1);
				return 5 * Math.Log10(level);
			}

		}

		internal enum Direction { NOWHERE = 0, UP = 1, DOWN = -1, LEVEL = 2, REVERT = 3 };
		internal enum HeadPosition { SAME, UPPER = 1, LOWER = -1 };
		public enum EndTrigger { None, EndOfAcq, Noise, RbsEcho, Loss, HighReflectance, OutOfRange };

		TraceWorm worm;

		double[] rbsPower;
		double[] rbsEchoPower;
		double[] rbsLevel;

		PhysicalEventCollection peaks;

		public EndOfLink EndOfLink
		{
			get { return endOfLink; }
		}

        public double Position 
		{
			get { return endOfLink.Position; }
			protected set { endOfLink.Position = value; }
		}
		/// <summary>
		/// Estimated position uncertainty on the link
		/// </summary>
        public double PositionTolerance 
		{
			get { return endOfLink.PositionTolerance; }
			protected set { endOfLink.PositionTolerance = value; }
		}

		public double[] RbsPower
		{
			get { return rbsPower; }
		}

		public double[] RbsLevel
		{
			get { return rbsLevel; }
		}

		public double[] RbsEchoPower
		{
			get { return rbsEchoPower; }
		}

		public EndTrigger Trigger
		{
			get { return worm == null ? EndTrigger.None : worm.Trigger; }
		}

		SinglePulseTrace singlePulseTrace;

		public SinglePulseTrace SinglePulseTrace
		{
			get { return singlePulseTrace; }
		}

		/// <summary>
		/// Other traces in this scan
		/// </summary>
		SinglePulseTraceCollection singlePulseTraces;

		/// <summary>
		/// Other traces in this scan.
		/// </summary>
		public SinglePulseTraceCollection SinglePulseTraces
		{
			get { return singlePulseTraces; }
			set { singlePulseTraces = value; }
		}
		/// <summary>
		/// Wavelength of this singlePulseTrace
		/// </summary>
		public Double Wavelength
		{
			get { return (singlePulseTrace == null) ? Double.NaN : singlePulseTrace.Wavelength; }
		}

        bool allowLocalErrorGeneration;

        public bool AllowLocalErrorGeneration
        {
            get { return allowLocalErrorGeneration; }
            set { allowLocalErrorGeneration = value; }
        }

        bool strongReflectanceDetectedFartherOnTheLink;

		public bool StrongReflectanceDetectedFartherOnTheLink
		{
			get { return strongReflectanceDetectedFartherOnTheLink; }
		}

		double minimumEndOfFiberDistance = Double.NaN;
		public double MinimumEndOfFiberDistance
		{
			get { return minimumEndOfFiberDistance; }
			set { minimumEndOfFiberDistance = value; }
		}

        public const double lossThreshold = 8;

		public double FindEndOfFiber(SinglePulseTraceCollection traces)
		{
			// An empty worm makes Trigger None and Position NaN, so the first valid trace is
			// always taken.
			worm = new TraceWorm(null);
			foreach (SinglePulseTrace strace in traces)
			{
				if (OlmMeasurement.IsTraceLinkOverview(strace))
					continue;
				RangerEndOfFiber ranger = new RangerEndOfFiber();

				ranger.allowLocalErrorGeneration = allowLocalErrorGeneration;
				ranger.endOfLink.Wavelength = strace.Wavelength;

				ranger.singlePulseTraces = traces;

				ranger.FindEndOfFiber(strace);

				if (!Double.IsNaN(ranger.Position))
				{
					Boolean replace = false;
					Boolean closeCall = false;
					Boolean decidingCall = false;

					if (OlmMeasurement.IsFresnelSaturationTrace(strace))
					{
						// On a saturation trace a farther reflective peak replaces the end only if
						// its tolerance is not over 1.2 times worse and it lies within twice the
						// summed tolerances.
						replace = (Trigger == EndTrigger.HighReflectance || Trigger == EndTrigger.Loss) &&
								ranger.worm.PotentialFartherReflectiveEndOfFiber != null &&
								ranger.PositionTolerance <= PositionTolerance * 1.2 &&
								Math.Abs(Position - ranger.worm.PotentialFartherReflectiveEndOfFiber.CursorA) < (PositionTolerance + ranger.PositionTolerance) * 2;


						if (replace)
						{
							ranger.Position = ranger.worm.PotentialFartherReflectiveEndOfFiber.CursorA;
							ranger.worm.Trigger = Trigger; // same as the previous setting
						}

					}
					else
					{
						// closeCall means positions lie within twice the summed tolerances, e.g.
						// 1000 and 1030 m with 10 m each.
						closeCall = Math.Abs(Position - ranger.Position) < (PositionTolerance + ranger.PositionTolerance) * 2;

						decidingCall =
							Trigger == EndTrigger.HighReflectance && ranger.Trigger == EndTrigger.HighReflectance && closeCall ||
							(Trigger == EndTrigger.Loss || Trigger == EndTrigger.RbsEcho) && (ranger.Trigger == EndTrigger.Loss || ranger.Trigger == EndTrigger.RbsEcho) ||
							closeCall && (
								Trigger == EndTrigger.Noise && ranger.Trigger != EndTrigger.EndOfAcq ||
								ranger.Trigger == EndTrigger.Noise && Trigger != EndTrigger.EndOfAcq ||
								(Position - ranger.Position < PositionTolerance && ranger.Trigger != EndTrigger.OutOfRange));

						// add high reflectance in limited distance convention
						decidingCall |= Trigger == EndTrigger.Loss && ranger.Trigger == EndTrigger.HighReflectance && ranger.Position < 3 * PositionTolerance && Position - PositionTolerance < 3 * (ranger.Position + ranger.PositionTolerance);

						// else if earlier distance decides position and resulting position is bit greater than the other suggestion
						decidingCall |= Trigger == EndTrigger.HighReflectance && ranger.Trigger == EndTrigger.Loss && ranger.Position < Position + 5 * PositionTolerance && ranger.Position > Position && ranger.PositionTolerance * 3 < PositionTolerance;

						// the farther position wins in these cases
						Boolean farthestWins =
							Trigger == EndTrigger.HighReflectance && ranger.Trigger == EndTrigger.HighReflectance && !closeCall ||
							Trigger == EndTrigger.EndOfAcq && (ranger.Trigger == EndTrigger.EndOfAcq || ranger.Trigger == EndTrigger.Noise) ||
							ranger.Trigger == EndTrigger.EndOfAcq && Trigger == EndTrigger.Noise ||
							Trigger == EndTrigger.Noise && ranger.Trigger == EndTrigger.Noise && !decidingCall;

						// Out of range makes the farther end win, except at 1650 nm with a high
						// reflection involved.
						farthestWins |= !decidingCall && (Trigger == EndTrigger.OutOfRange || ranger.Trigger == EndTrigger.OutOfRange) &&
							(Math.Abs(Wavelength - 1650e-9) > 1e-9 || Trigger != EndTrigger.HighReflectance && ranger.Trigger != EndTrigger.HighReflectance);

						if (!closeCall && !farthestWins && !decidingCall)
						{
							if (Trigger == EndTrigger.HighReflectance || ranger.Trigger == EndTrigger.HighReflectance)
							{
								if (Trigger == EndTrigger.Loss || Trigger == EndTrigger.Noise ||
									ranger.Trigger == EndTrigger.Loss || ranger.Trigger == EndTrigger.Noise)
								{
									// One of the two traces has HighReflectance here, though its
									// trigger may have been copied without an event.
									PhysicalEvent potFitr = ranger.worm.ReflectiveEndOfFiber ?? worm.ReflectiveEndOfFiber;
									farthestWins = potFitr != null && potFitr.Reflectance < -30 && potFitr.CursorA < Math.Max(Position, ranger.Position);
								}
							}
						}
						if (!farthestWins && !decidingCall)
						{
							if (Trigger == EndTrigger.Noise || Trigger == EndTrigger.Loss)
							{
								if (ranger.Trigger == EndTrigger.Noise || ranger.Trigger == EndTrigger.Loss)
								{
									// saturated vs. unsatureted decision
									decidingCall = (Position < singlePulseTrace.PulseWidth && ranger.Position > strace.PulseWidth && PositionTolerance > ranger.PositionTolerance);
									decidingCall |= (Position > singlePulseTrace.PulseWidth && ranger.Position < strace.PulseWidth && PositionTolerance < ranger.PositionTolerance);
								}
							}
						}

						replace = Trigger == EndTrigger.None ||
							Trigger == EndTrigger.RbsEcho && ranger.Trigger == EndTrigger.HighReflectance ||
							(!decidingCall && !farthestWins && (Trigger == EndTrigger.EndOfAcq || Trigger == EndTrigger.Noise));

						if (!replace && !decidingCall && !farthestWins)
						{
							replace = Position < 3 * PositionTolerance && PositionTolerance > 2 * ranger.PositionTolerance;
						}

						if (decidingCall)
						{
							// With similar tolerances within 10%, or close calls at 1650 nm within
							// 3, the farther end wins.
							if (Math.Abs(ranger.PositionTolerance - PositionTolerance) < PositionTolerance * 0.1 || (Math.Abs(strace.Wavelength - 1650e-9) < 1e-9 && closeCall && Math.Abs(ranger.PositionTolerance - PositionTolerance) < 3))
								replace = ranger.Position > Position;
							else
								replace = ranger.PositionTolerance < PositionTolerance;


							EndTrigger position_DecisionTrigger = EndTrigger.None;
							if (closeCall)
							{
								position_DecisionTrigger = Trigger;
								// Enum order ranks triggers, so the later trigger name is kept,
								// unless the newcomer is OutOfRange.
								if (ranger.Trigger != EndTrigger.OutOfRange &&
									(ranger.Trigger > Trigger || Trigger == EndTrigger.OutOfRange))
								{
									position_DecisionTrigger = ranger.Trigger;
								}

								worm.Trigger = position_DecisionTrigger;
								ranger.worm.Trigger = position_DecisionTrigger;
							}
						}

						if (farthestWins)
						{
							replace = ranger.Position > Position;
						}

						if (!decidingCall && !farthestWins && Trigger == EndTrigger.OutOfRange && Math.Abs(Wavelength - 1650e-9) < 1e-9 /* OTDR spec only in this region*/)
						{
							replace = ranger.Trigger == EndTrigger.HighReflectance;
						}
					}

					if (replace || Double.IsNaN(Position))
					{
						// A noise end past a pulse width agreeing with a loss end keeps the Loss
						// trigger.
						if (closeCall && decidingCall && ranger.Trigger == EndTrigger.Noise && Trigger == EndTrigger.Loss && ranger.Position > singlePulseTrace.PulseWidth)
						{
							ranger.worm.Trigger = EndTrigger.Loss;
						}

						worm = ranger.worm;
						Position = ranger.Position;
						PositionTolerance = ranger.PositionTolerance;

						singlePulseTrace = ranger.singlePulseTrace;
						endOfLink.Wavelength = ranger.Wavelength;
						endOfLink.RmsNoiseLevel = strace.RmsNoise;
					}
				}
			}

			if (Trigger != EndTrigger.Loss && worm.PotentialFartherReflectiveEndOfFiber != null && worm.PotentialFartherReflectiveEndOfFiber.CursorA > Position)
				strongReflectanceDetectedFartherOnTheLink = true;

			if (Trigger == EndTrigger.OutOfRange || Trigger == EndTrigger.EndOfAcq)
			{
				endOfLink.IsOutOfRange = true;
				endOfLink.EndOfRbsPosition = Position;
			}

			if (!Double.IsNaN(minimumEndOfFiberDistance))
			{
				// The result never comes before the given minimum distance.
				Position = Math.Max(Position, minimumEndOfFiberDistance);
				endOfLink.MinimumEndOfFiberPosition = minimumEndOfFiberDistance;
			}

			return Position;
		}


		/// <summary>
		/// Debugging method on multi-thread
		/// </summary>
		/// <param name="trace"></param>
		public void FindEndOfFiberRunnerForDebug(SinglePulseTrace trace)
		{
			System.Threading.Thread newThread = new System.Threading.Thread(() => this.FindEndOfFiber(trace));
			newThread.Start();
		}

		private EndOfLink endOfLink = new EndOfLink();
		
		/// <summary>
		/// End of fiber
		/// </summary>
		/// <param name="trace"></param>
		/// <returns>
		/// Position in trace
		/// </returns>
		public double FindEndOfFiber(SinglePulseTrace trace)
		{
			Position = Double.NaN;
			PositionTolerance = trace.PulseWidth;
			this.singlePulseTrace = trace;
			PhysicalFiberCharacteristics phys = trace.FirstPhysicalFiberCharacteristics;
			AcquisitionData acqData = trace.AcquisitionDatas[0];

			if (trace.Samples == null)
			{
				OtdrAnalysisBridge.ConvertAcquisitionData(trace, acqData);
			}

			double[] samples = trace.Samples;
			
			TraceWorm.Config config = new TraceWorm.Config();
			// The extra point makes a pulse span both of its edges.
			config.pointsPerPulse = (int)Math.Floor(acqData.NominalPulseWidth / acqData.DeltaT) + 1;

            config.startIndex = 0;
			if (acqData.PulseSamplingDelay < 0)
			{
				config.startIndex = (int)Math.Floor(-acqData.PulseSamplingDelay / acqData.DeltaT);
				int i = config.startIndex;
				// Steps back up to two points while samples stay above injection and noise, to
				// catch the start of the launch pulse.
				for (; i > 0 && i > config.startIndex - 3 && samples[i] > trace.InjectionLevel +1 && samples[i] > trace.RmsNoise+2; i--)
				{
				}
				if (samples[i] < samples[config.startIndex])
					config.startIndex = i;
			}
            // moved fore because of safe guard distance for "good" trace pt
            config.startIndex = Math.Max(config.startIndex, (int)Math.Round(config.pointsPerPulse / 5.0) + 1);

			config.internalReflectance = acqData.InternalModuleReflection;
			config.speckleNoise = 0;
			config.rmsNoise = acqData.UnfilteredRmsNoise;
			config.noiseThr = config.rmsNoise + 5 * Math.Log10(6);

			config.minimumSlopePerPoint = 0.5 * phys.MinimumFiberAttenuation * phys.ConvertTimeOfFlightToDistance(acqData.DeltaT);
			config.maximumSlopePerPoint = 2 * phys.MaximumFiberAttenuation * phys.ConvertTimeOfFlightToDistance(acqData.DeltaT);
			config.lossThr = 8;
			config.saturationLevel = acqData.SaturationLevel;
			config.fresnelSaturationLevel = acqData.FresnelSaturationLevel;

			config.rbs = phys.Rbs + 10 * Math.Log10(trace.Pulse*1e9);
			Double linBW = 1 / (2 * Math.PI * acqData.Bandwidth);
			// Steepest fall per sample the receiver bandwidth allows; 2.17 is a 5·log10(e) style
			// scale factor over the time constant.
			config.maximumElectronicSlope = 2.17 / linBW * acqData.DeltaT;

			worm = new TraceWorm(config);

			peaks = new PhysicalEventCollection();

			// Module reflection entered as the first peak at the connector, before detection adds
			// the rest.
			PhysicalEvent ee = new PhysicalEvent();
			peaks.Add(ee);
			ee.CursorA = -phys.ConvertTimeOfFlightToDistance(acqData.TimeFromLaserToOutputConnector);
			ee.CursorAIndex = trace.ConvertPositionToSampleIndex(ee.CursorA);
			ee.CursorBIndex = ee.CursorAIndex + config.pointsPerPulse;
			ee.CursorB = trace.ConvertSampleIndexToPosition(ee.CursorBIndex);
			ee.Reflectance = acqData.InternalModuleReflection;
			Double rbsLimit = singlePulseTrace.FirstPhysicalFiberCharacteristics.Rbs + 10 * Math.Log10(acqData.CalibratedPulseWidth * 1e9);
			ee.PeakReflectionToRbs = (ee.Reflectance + acqData.FresnelCorrection - rbsLimit) / 2;
			// Peak level is set 60 plus half the reflectance above RBS, on the same scale as the
			// other peaks.
			ee.PeakLevel = ee.PeakReflectionToRbs + 60;

			IdentifyMainPeaks(trace, samples);

			TailingZoneIdentification tzi = new TailingZoneIdentification();
			tzi.Peaks = peaks;
			bool[] tailingMask = tzi.IdentifyTailingZone(trace);

            if (this.allowLocalErrorGeneration)
            {
			    tzi.GenerateDefaultSafeTailingMask(trace, tailingMask);
            }
			rbsPower = tzi.EstimatedRbsLevel;

			ComputeRbsEchoLevel(acqData, samples, config.rbs);

            int ri = worm.RunToEndOfFiber(samples, rbsPower, RbsEchoPower, tailingMask, peaks);

			if (ri >= 0)
			{
				// A stop at the start index is reported as position zero.
				if (ri == config.startIndex)
				{
					Position = 0;
				}
				else
				{
					Position = trace.ConvertSampleIndexToPosition(ri);
				}
				// revert to position definition 
				if (worm.PotentialFartherReflectiveEndOfFiber != null)
					worm.PotentialFartherReflectiveEndOfFiber.CursorA = trace.ConvertSampleIndexToPosition(worm.PotentialFartherReflectiveEndOfFiber.CursorAIndex);
			}
			return Position;
		}

		private SinglePulseTrace GetFresnelTrace()
		{
			foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
				if (OlmMeasurement.IsFresnelSaturationTrace(singlePulseTrace))
					return singlePulseTrace;
			return null;
		}

		private void IdentifyMainPeaks(SinglePulseTrace singlePulseTrace, double[] samples)
		{
			AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

			// pulse search start at level above all noises (head rbs rms + dynamic threshold)
            Double level = 60; // device range, is > best head rbs expected in acqs
            Double deltaThr = 2;
            Double deltaThrMargin = 0.5;

            Double absPeakThr = acqData.LowBandwidthFilteredRmsNoise + 6;

			int sampleCount = samples.Length;
            // Unlike the worm config, this count has no extra point.
            int pointsPerPulse = (int)Math.Floor(acqData.NominalPulseWidth / acqData.DeltaT);
            Double rbsLimit = singlePulseTrace.FirstPhysicalFiberCharacteristics.Rbs + 10 * Math.Log10(acqData.CalibratedPulseWidth * 1e9);
            int j = pointsPerPulse;

			// estimate external head or launching data towards the video polutes
			// the trace with many hot electrons and shot noise effects - solve that by having a 
			// kind of relative elevated difference in stead of full on trigger values

            Double localNoise = 3 * Math.Pow(10, acqData.UnfilteredRmsNoise / 5.0);
            int sw2 = Math.Max(1, (int)Math.Round(acqData.NominalPulseWidth / acqData.DeltaT / 2));

			// peak search
            for (; j < sampleCount; j++)
            {
                // record local high
                Double nx = 5 * Math.Log10(Math.Pow(10, samples[j] / 5) + localNoise);
                if (nx <= level)
                {
                    // Level follows the trace down but never under the noise floor.
                    level = Math.Max(nx, acqData.UnfilteredRmsNoise);
                    continue;
                }
                // keep local high as long as local noise not decreasing
                else if (nx <= level + deltaThrMargin
                            &&
                            samples[j] >= 5 * Math.Log10(Math.Pow(10, level / 5) + localNoise))
                {
                    level = Math.Max(nx, acqData.UnfilteredRmsNoise);
                    continue;
                }
                // noise end of interest location when 2dB above local high and above noise threshold after each delta rbs shift
                else if (nx > level + deltaThr && nx > absPeakThr)
                {
                    // allocate default end of interest
                    PhysicalEvent peak = new PhysicalEvent();
                    int limitAI = 0;
                    if (peaks.Count > 0)
                        limitAI = Math.Max(0, peaks[peaks.Count - 1].CursorBIndex);

                    PhysicalEvent ptt;
                    ptt = peak;

                    ptt.CursorAIndex = j;
                    while (ptt.CursorAIndex > limitAI && samples[ptt.CursorAIndex] > level + 1) ptt.CursorAIndex--;
                    ptt.CursorA = singlePulseTrace.ConvertSampleIndexToPosition(ptt.CursorAIndex);

                    ptt.CurveLevel = level;

                    // end of peak reflectance
                    int k = j;
                    int j_max = j;
                    // The peak spans at least a pulse, and ends when the trace rises 2 dB over the
                    // last low, where a new peak starts.
                    while (j < sampleCount - 1 && (samples[j] > level + deltaThr - 1 || j < ptt.CursorAIndex + pointsPerPulse))
                    {
                        // find: maximum peak
                        if (samples[j] > samples[j_max])
                        {
                            j_max = j;
                            k = j;
                        }
                        else if (samples[j] < samples[k])
                        {
                            k = j;
                        }
                        if (samples[j] > samples[k] + deltaThr)
                        {
                            j = k;
                            break;
                        }
                        j++;
                    }

                    ptt.CursorBIndex = j;
                    ptt.CursorB = singlePulseTrace.ConvertSampleIndexToPosition(j);
                    double peakLevel = DspTools.Max(samples, ptt.CursorAIndex, j + 1);
                    ptt.PeakLevel = peakLevel;

                    ptt.PeakReflectionToRbs = peakLevel - level;
                    // peak subtracting xxx might be different than the peak in the trace due to NR peak moves
                    ptt.Reflectance = 2 * ptt.PeakReflectionToRbs + rbsLimit - acqData.FresnelCorrection;

					bool potFalseReflectance = false;
					// if the peak is too high (saturation or close to) 
					// then recompute to take fro some other measurement
					if (peakLevel > singlePulseTrace.FresnelSaturationLevel)
					{
						bool computeError = true;

						SinglePulseTrace traceFresnel = GetFresnelTrace();
						MultiPulseEventAttribute t = new MultiPulseEventAttribute();

						if (traceFresnel != null)
						{
							computeError = MultiPulseEventCharacterization.BuildPeakAttribute(t, traceFresnel, ptt.CursorA, ptt.CursorB, false);
							if (!Double.IsNaN(t.PeakPower))
							{
								ptt.PeakLevel = t.PeakPower;
								ptt.Tag = t;

								OlmPhysicalEvent tmpEvent = new OlmPhysicalEvent();
								tmpEvent.PhysicalEvent = (PhysicalEvent)ptt.Clone();

                                t.PreviousRbs = new RbsAttribute();
								ptt.Reflectance = MultiPulseEventCharacterization.ComputeEventReflectance(tmpEvent, t, singlePulseTrace.FirstPhysicalFiberCharacteristics);
								Double pw = singlePulseTrace.PulseWidth;
								Double mph = t.PeakPulseWidth;
								Double adj = 5 * Math.Log10(pw / mph);
								// Peak power from the Fresnel trace is scaled by the pulse width
								// ratio before reflectance is recomputed.
								ptt.Reflectance = 2 * (ptt.PeakLevel - adj - ptt.CurveLevel) + rbsLimit - t.FresnelCorrection;
							} // measured peak above sampled level
						}

						if (Double.IsNaN(t.PeakPower) | computeError) // trouble -> predefined end of peak due to OHR
						{
							potFalseReflectance = true;
						}
                        ptt.PeakReflectionToRbs = peakLevel - level;
                        if (computeError)
                        {
                            ptt.Status |= EventStatus.PEAK_POWER_TOO_LOW | EventStatus.Saturated;
                        }
					}

					if (IsPotentialEcho(ptt, peaks, sw2))
					{
						ptt.Status |= EventStatus.Echo;

					}
                    else if (potFalseReflectance)
                    {
                        // Unmeasured saturated peaks get a set -14 dB and a matching peak level.
                        ptt.Reflectance = -14;
                        ptt.PeakLevel = (ptt.Reflectance - rbsLimit) / 2 + ptt.CurveLevel;
                    }

                    peaks.Add(ptt);
                }
            }
		}
        /// <summary>
        /// Ghost or echo peak
        /// </summary>
        /// <param name="peak">Low reflectance peak assumed looks like ghost</param>
        /// <param name="peaks">Peaks detected so far</param>
        /// <param name="tolerance">Sample index tolerance around the expected echo location</param>
        /// <returns>
        /// True if the peak is marked as an echo
        /// </returns>
		private bool IsPotentialEcho( PhysicalEvent peak, PhysicalEventCollection peaks, int tolerance)
		{
			int peaksCount = peaks.Count;
			// Only non-echo peaks may explain an echo, so flagged echoes never spawn more echoes.
			for (int i = 0; i < peaksCount - 1; i++)
			{
				PhysicalEvent p = peaks[i];
				if ((p.Status & EventStatus.Echo) == 0)
				{
					for (int j = i + 1; j < peaksCount; j++)
					{
						PhysicalEvent cmp = peaks[j];
						if ((cmp.Status & EventStatus.Echo) == 0)
						{
							for (int k = j; k < peaksCount; k++)
							{
								PhysicalEvent cmp2 = peaks[k];
								if ((cmp2.Status & EventStatus.Echo) == 0)
								{
									// The expected echo of a reflection between p and cmp2 lies at
									// cmp + cmp2 - p, e.g. p=10, cmp=100, cmp2=150 gives 240; k
									// starts at j so cmp doubles as cmp2.
									int bestGuessEchoAI = cmp.CursorAIndex + cmp2.CursorAIndex - p.CursorAIndex;
									double sixDbBounce = 2.0;
									// The echo must stay below the curve level plus three times
									// the predicted bounce power, linear sum in 5·log10 units,
									// before the peak counts as an echo.
									double adjustStuffUp = 5 * Math.Log10(Math.Pow(10, peak.CurveLevel / 5)  + 3 * Math.Pow(10, ((cmp.PeakLevel + (cmp2.Reflectance + p.Reflectance) / 2.0 + sixDbBounce)) / 5.0));
									if (Math.Abs(peak.CursorAIndex - bestGuessEchoAI) < tolerance)// found some other peak in the middle
										if (peak.PeakLevel < adjustStuffUp)
											{
												peak.Status |= EventStatus.Echo;
												return true;
											}
								}
							}
						}
					}
				}
			}
            return false;
		}

		private void ComputeRbsEchoLevel(AcquisitionData acqData, double[] samples, Double rbs)
		{
			rbsEchoPower = new double[samples.Length];
			Double moduleRefl = acqData.InternalModuleReflection;
			for (int i = 0; i < samples.Length; i++)
			{
				Double rbsNow = RbsPower[i];
				// Samples with no RBS estimate add no echo, so their echo power stays 0.
				if (Double.IsNaN(rbsNow)) continue;
				foreach (PhysicalEvent otherPeak in peaks)
				{
					if (otherPeak.CursorAIndex >= 0)
					{
						// Peaks are taken in index order, so the loop stops at the first peak at
						// or past the last sample.
						if (otherPeak.CursorAIndex >= samples.Length - 1)
							break;

						/* ----------------------------------------
						* At a peak to get attenuation expected from that reflectance
						*/
						int peakIndex = otherPeak.CursorAIndex;
						Double peakUncompensatedLevel = otherPeak.PeakLevel;
						if (i <= peakIndex) // reflectance event near reflectance event
						{
							Double h = Double.NaN;
							if (peakUncompensatedLevel < acqData.FresnelSaturationLevel)
							{
								h = 2 * (peakUncompensatedLevel - RbsPower[peakIndex]) + rbs;
							}
							// A saturated peak has no usable height, so its reflectance is assumed
							// to be -14.
							if (Double.IsNaN(h))
								h = -14;

							// Rbs(n0)-FresnelTrace[n0]+ m = Final[n0] - Final[n0+6] + rbs
							// where n0 is far reflective event, m module reflectance, rbs rbs backscatter coefficient
							// (Final[n0] - Final[n0+6])/m = Rbs(n0)-FresnelTrace(n0) - rbs
							// since the rbs is log of power linear values doubles the power compensation Rbs(n0)-
							// 2*(FresnelTrace(n0) - rbs)
							int mirrorPosEcho = peakIndex + i - 1;
							// Levels are dB on a 5·log10 scale, so 60 minus a level is a loss
							// below the device range; the head term is doubled because power
							// travels to the peak and back.
							Double linHead = 2 * (60 - rbsNow);
							Double linRbs = 60 - RbsPower[peakIndex];
							if (mirrorPosEcho > 0 && mirrorPosEcho < RbsEchoPower.Length)
							{
								Double x = (linRbs * 2 + linHead) / 2;
								Double y = 2 * Math.Pow(10, (h + moduleRefl) / 10);
								RbsEchoPower[mirrorPosEcho] += Math.Pow(10, ((rbsNow + 5 * Math.Log10(y)) - x) / 5);
							}

							// rbs echo of rbs echo when level is high
							mirrorPosEcho = peakIndex + (peakIndex - i);
							if (mirrorPosEcho > 0 && mirrorPosEcho < RbsEchoPower.Length)
							{
								Double relTransferedRbsPower = rbsNow - RbsPower[peakIndex];
								Double x = (linRbs + 3 * relTransferedRbsPower) / 2;
								Double y = Math.Pow(10, h / 5);
								RbsEchoPower[mirrorPosEcho] += Math.Pow(10, ((rbsNow + 5 * Math.Log10(y)) - x) / 5);
							}
						}
					}
				}
			}

			// Echo power under the filtered noise minus 7 dB is set to NaN, so later log
			// comparisons against it come out false and cannot trigger an end.
			Double thr = Math.Pow(10, (acqData.LowBandwidthFilteredRmsNoise - 7) / 5);
			for (int i = 0; i < RbsEchoPower.Length; i++)
			{
				if (RbsEchoPower[i] < thr)
					RbsEchoPower[i] = Double.NaN;
			}
		}
	}
}
