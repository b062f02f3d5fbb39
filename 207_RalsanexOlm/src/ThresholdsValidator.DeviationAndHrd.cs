/*
 * Judges how far measured fiber-link values have moved from their reference values, using the
 * monitoring thresholds of the validator for each wavelength. ValidateLinkElementDeviation and
 * ValidateLinkResultDeviation sort each deviation into Fail, AboveMax, or an undecided band, and
 * write the per-value state into the CultureDependent objects when those exist. The HRD methods
 * reuse the same skip rules and the nearest-wavelength validator lookup. Uncertain data sets
 * passNotAllowed and the caller's ref globalPassNotAllowed, which turns an AboveMax result into
 * Pass but never changes a Fail.
 */
namespace Ralsanex.Olm {
	using Ralsanex.Kernos;
	using Ralsanex.Otdr;
	using Ralsanex.Otdr.Value;

	public partial class ThresholdsValidator {

		/// <summary>
		/// Returns Fail when any checked entry value fails, and AboveMax when one only reaches
		/// AboveMax. passNotAllowed is a by-value copy, so raising it changes only this call's
		/// result, while globalPassNotAllowed also reaches the caller. failedValues collects flags
		/// for every check, including the exit checks, which add flags but never change the
		/// returned state.
		/// </summary>
		internal MeasureState ValidateLinkElementDeviation(BaseLinkElement linkElement, bool passNotAllowed, ref bool globalPassNotAllowed, out FailedValues failedValues) {

			failedValues = FailedValues.None;

			if (linkElement == null) {
				return MeasureState.Pass;
			}

			// entryStatusPass enables the loss and reflectance checks, and exitStatusPass enables
			// the fiber-section and cumulative loss checks. A NotOnLink element loses its entry
			// checks and keeps its exit checks only when it is also flagged LinkEnd.
			bool entryStatusPass = true;
			bool exitStatusPass = true;
			if ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink) {
				entryStatusPass = false;
				if ((linkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd) {
					exitStatusPass = false;
				}
			}

			bool afterSplitter = false;

			// Finds the first splitter in enumeration order. If that splitter is a sub element,
			// the most recent group before it stands in for it, and that group is null if no group
			// came first.
			LinkElement splitter = null;
			LinkElement lastGroup = null;

			foreach (BaseLinkElement linkElementCandidate in this.Measurement.LinkElements.GetLinkElementsEnumerator()) {
				if (BaseLinkElement.IsGroup(linkElementCandidate)) {
					lastGroup = linkElementCandidate as LinkElement;
				}
				else if (linkElementCandidate.Type == LinkElementType.Splitter) {
					splitter = linkElementCandidate as LinkElement;
					// Only the first splitter counts, because the loop breaks as soon as it has
					// handled one.
					if (BaseLinkElement.IsSub(linkElementCandidate)) {
						splitter = lastGroup;
					}
					break;
				}
			}

			// Walks the elements in the same order. afterSplitter becomes true from the splitter's
			// own entry onward, so the splitter itself counts as after the splitter.
			foreach (BaseLinkElement linkElementCandidate in this.Measurement.LinkElements.GetLinkElementsEnumerator()) {
				if (splitter != null && linkElementCandidate.ID == splitter.ID) {
					afterSplitter = true;
				}
				if (linkElementCandidate.ID == linkElement.ID) {
					// Elements before the splitter, or any element with an HRD, keep the
					// status-based flags unchanged.
					if (!afterSplitter || linkElement.Hrd != null) {
						break;
					}
					else {

						// An element without an HRD after the splitter loses its entry checks. A
						// splitter-type element keeps its exit checks, and any other type loses
						// both, which skips the whole check block below and returns Pass.
						entryStatusPass = false;

						if (linkElement.Type == LinkElementType.Splitter) {
							break;
						}
						else {
							exitStatusPass = false;
							break;
						}
					}
				}
			}

			bool fail = false;
			bool warning = false;

			// When both flags are false, no check runs, fail and warning stay false, and the
			// method returns Pass with FailedValues.None.
			if (entryStatusPass || exitStatusPass) { // "normal" link element

			// Events without a Deviation are skipped, and each remaining event is judged against
			// the thresholds of the validator for its own wavelength.
			foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents) {
				OlmPhysicalDeviation physicalDeviation = physicalEvent.Deviation;
				if (physicalDeviation != null) {
					ThresholdsValidator validator = this.GetValidator(physicalEvent.Wavelength);
					if (validator.Threshold != null && validator.Threshold.Monitoring != null) {
						Ralsanex.Olm.Threshold.MonitoringThreshold monitoringThreshold = validator.Threshold.Monitoring;

						if (monitoringThreshold != null) {

							OtdrFormatter otdrFormatter = validator.OtdrFormatter;

							// lossState is reused for each of the four values and reset to Pass
							// before each one, so every CultureDependent state reflects only its
							// own value.
							MeasureState lossState = MeasureState.Pass;

							if (entryStatusPass) {
								// The value goes through the formatter to a string and back, so
								// the comparisons use it at display precision. An empty string, or
								// a threshold that IsApplicable rejects, leaves the state at Pass.
								string normalizedDeviation = new Loss(physicalDeviation.Loss).ToString(otdrFormatter.Loss);

								if (!string.IsNullOrEmpty(normalizedDeviation) && IsApplicable(monitoringThreshold.LossDeviation)) {
									double deviation = (double)Loss.Parse(normalizedDeviation, otdrFormatter.Loss);
									if (!double.IsNaN(deviation)) {

										// The Fail threshold and the measurement error are also
										// rounded through the formatter, so all three numbers
										// share one precision.
										double deviationThreshold = (double)Loss.Parse(new Loss(monitoringThreshold.LossDeviation.Fail).ToString(otdrFormatter.Loss), otdrFormatter.Loss);
										double error = (double)Loss.Parse(new Loss(physicalDeviation.LossError).ToString(otdrFormatter.Loss), otdrFormatter.Loss);

										// Worked example with threshold 0.5 and error 0.1: the
										// clear band is below max(0.1, 0.4) = 0.4 and the fail
										// band is above max(0.2, 0.6) = 0.6. A deviation of 0.3
										// gives AboveMax, 0.7 gives Fail, and 0.5 falls between,
										// so it only raises passNotAllowed.
										if (deviation > 0) {
											// AboveMax is given only for Certain accuracy. Any
											// other accuracy turns the clear-band case into a
											// pass-not-allowed marker instead.
											if (deviation < System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.LossAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation > System.Math.Max(2 * error, deviationThreshold + error)) {
												// A positive deviation beyond the upper bound fails
												// unless its accuracy is Uncertain.
												if (physicalDeviation.LossAccuracy != ValueAccuracy.Uncertain) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}
										else {
											// The negative side mirrors the positive one on
											// magnitude, and a deviation of exactly 0 also lands
											// here. With error 0.1 and threshold 0.5, a value of
											// -0.3 gives AboveMax when Certain.
											if (deviation > -System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.LossAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation < -System.Math.Max(2 * error, deviationThreshold + error)) {
												// On the negative side, Fail is held back only when
												// the accuracy is Unknown.
												if (physicalDeviation.LossAccuracy != ValueAccuracy.Unknown) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}

									}
									else {
										// A deviation that parses to NaN leaves the state at Pass.
										// It raises the pass-not-allowed flags unless the accuracy
										// is Certain.
										if (physicalDeviation.LossAccuracy != ValueAccuracy.Certain) {
											globalPassNotAllowed = true;
											passNotAllowed = true;
										}
									}
								}

								if (physicalDeviation.CultureDependent != null) {
									physicalDeviation.CultureDependent.LossState = lossState;
								}

								// Only the entry checks set fail or warning, so they alone decide
								// the returned state.
								if (lossState == MeasureState.Warning || lossState == MeasureState.Fail) {
									failedValues |= FailedValues.Loss;
									fail = true;
								}
								if (lossState == MeasureState.AboveMax || lossState == MeasureState.BelowMin) {
									warning = true;
								}

								// Resets to Pass so the reflectance check starts clean instead of
								// inheriting the loss outcome.
								lossState = MeasureState.Pass;

								// The reflectance deviation follows the same band rules as loss,
								// but uses the ReflectanceDeviation threshold, the reflectance
								// error, and ReflectanceAccuracy.
								string normalizedDeviation2 = new Reflectance(physicalDeviation.Reflectance).ToString(otdrFormatter.Reflectance);
								if (!string.IsNullOrEmpty(normalizedDeviation2) && IsApplicable(monitoringThreshold.ReflectanceDeviation)) {
									double deviation = (double)Loss.Parse(normalizedDeviation2, otdrFormatter.Reflectance);
									if (!double.IsNaN(deviation)) {

										double deviationThreshold = (double)Reflectance.Parse(new Reflectance(monitoringThreshold.ReflectanceDeviation.Fail).ToString(otdrFormatter.Reflectance), otdrFormatter.Reflectance);
										double error = (double)Loss.Parse(new Loss(physicalDeviation.ReflectanceError).ToString(otdrFormatter.Reflectance), otdrFormatter.Reflectance);

										if (deviation > 0) {
											if (deviation < System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.ReflectanceAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation > System.Math.Max(2 * error, deviationThreshold + error)) {
												if (physicalDeviation.ReflectanceAccuracy != ValueAccuracy.Uncertain) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}
										else {
											if (deviation > -System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.ReflectanceAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation < -System.Math.Max(2 * error, deviationThreshold + error)) {
												if (physicalDeviation.ReflectanceAccuracy != ValueAccuracy.Unknown) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}

									}
									else {
										if (physicalDeviation.ReflectanceAccuracy != ValueAccuracy.Certain) {
											globalPassNotAllowed = true;
											passNotAllowed = true;
										}
									}
								}

								if (physicalDeviation.CultureDependent != null) {
									physicalDeviation.CultureDependent.ReflectanceState = lossState;
								}

								if (lossState == MeasureState.Warning || lossState == MeasureState.Fail) {
									failedValues |= FailedValues.Reflectance;
									fail = true;
								}
								if (lossState == MeasureState.AboveMax || lossState == MeasureState.BelowMin) {
									warning = true;
								}
							}

							// The exit checks cover the fiber section before the element and the
							// cumulative loss. Their states are written out and flagged in
							// failedValues, but they leave fail and warning untouched.
							if (exitStatusPass) {

								lossState = MeasureState.Pass;
								string normalizedDeviation = new Loss(physicalDeviation.PreviousFiberSectionLoss).ToString(otdrFormatter.Loss);

								if (!string.IsNullOrEmpty(normalizedDeviation) && IsApplicable(monitoringThreshold.LossDeviation)) {
									// Here the comparisons run on Loss values with casts, using
									// the same bounds as the double-based checks.
									Loss deviation = Loss.Parse(normalizedDeviation, otdrFormatter.Loss);
									if (!double.IsNaN((double)deviation)) {

										double deviationThreshold = (double)Loss.Parse(new Loss(monitoringThreshold.LossDeviation.Fail).ToString(otdrFormatter.Loss), otdrFormatter.Loss);
										double error = (double)Loss.Parse(new Loss(physicalDeviation.PreviousFiberSectionLossError).ToString(otdrFormatter.Loss), otdrFormatter.Loss);

										if (deviation > (Loss)0d) {
											if (deviation < (Loss)System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.PreviousSectionLossAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation > (Loss)System.Math.Max(2 * error, deviationThreshold + error)) {
												if (physicalDeviation.PreviousSectionLossAccuracy != ValueAccuracy.Uncertain) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}
										else {
											if (deviation > (Loss)(-System.Math.Max(error, deviationThreshold - error))) {
												if (physicalDeviation.PreviousSectionLossAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation < (Loss)(-System.Math.Max(2 * error, deviationThreshold + error))) {
												if (physicalDeviation.PreviousSectionLossAccuracy != ValueAccuracy.Unknown) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}

									}
									else {
										if (physicalDeviation.PreviousSectionLossAccuracy != ValueAccuracy.Certain) {
											globalPassNotAllowed = true;
											passNotAllowed = true;
										}
									}
								}

								// The Validated flag marks that a decision was reached (AboveMax
								// or Fail). FiberAttenuation, below, is added only for Warning or
								// Fail.
								if (lossState != MeasureState.Pass) {
									failedValues |= FailedValues.FiberAttenuationValidated;
								}

								if (physicalDeviation.CultureDependent != null) {
									physicalDeviation.CultureDependent.PreviousFiberSectionLossState = lossState;
								}

								if (lossState == MeasureState.Warning || lossState == MeasureState.Fail) {
									failedValues |= FailedValues.FiberAttenuation;
								}

								lossState = MeasureState.Pass;
								string normalizedDeviation2 = new Loss(physicalDeviation.CumulativeLoss).ToString(otdrFormatter.Loss);

								// The cumulative loss is measured against LinkLossDeviation rather
								// than the per-event LossDeviation threshold.
								if (!string.IsNullOrEmpty(normalizedDeviation2) && IsApplicable(monitoringThreshold.LinkLossDeviation)) {
									double deviation = (double)Loss.Parse(normalizedDeviation2, otdrFormatter.Loss);
									if (!double.IsNaN(deviation)) {

										double deviationThreshold = (double)Loss.Parse(new Loss(monitoringThreshold.LinkLossDeviation.Fail).ToString(otdrFormatter.Loss), otdrFormatter.Loss);
										double error = (double)Loss.Parse(new Loss(physicalDeviation.CumulativeLossError).ToString(otdrFormatter.Loss), otdrFormatter.Loss);

										if (deviation > 0) {

											if (deviation < System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.CumulativeLossAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation > System.Math.Max(2 * error, deviationThreshold + error)) {
												if (physicalDeviation.CumulativeLossAccuracy != ValueAccuracy.Uncertain) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}
										else {
											if (deviation > -System.Math.Max(error, deviationThreshold - error)) {
												if (physicalDeviation.CumulativeLossAccuracy == ValueAccuracy.Certain) {
													lossState = MeasureState.AboveMax;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else if (deviation < -System.Math.Max(2 * error, deviationThreshold + error)) {
												if (physicalDeviation.CumulativeLossAccuracy != ValueAccuracy.Unknown) {
													lossState = MeasureState.Fail;
												}
												else {
													globalPassNotAllowed = true;
													passNotAllowed = true;
												}
											}
											else {
												globalPassNotAllowed = true;
												passNotAllowed = true;
											}
										}

									}
									else {
										if (physicalDeviation.CumulativeLossAccuracy != ValueAccuracy.Certain) {
											globalPassNotAllowed = true;
											passNotAllowed = true;
										}
									}
								}

								if (lossState != MeasureState.Pass) {
									failedValues |= FailedValues.CumulativeLossValidated;
								}

								if (physicalDeviation.CultureDependent != null) {
									physicalDeviation.CultureDependent.CumulativeLossState = lossState;
								}

								if (lossState == MeasureState.Warning || lossState == MeasureState.Fail) {
									failedValues |= FailedValues.CumulativeLoss;
								}
							}
						}
					}
				}
			}

			// The HRD deviation check is nested inside the entry-or-exit block, so a fully skipped
			// element never gets one.
			LinkElement le = linkElement as LinkElement;
			if (le != null && linkElement.Hrd != null) {

				MeasureState linkLossDeviationState = MeasureState.Pass;
				// passNotAllowed goes in by ref and may already be true from the event checks. In
				// that case a Certain AboveMax HRD deviation comes back as Pass.
				linkLossDeviationState = ValidateLinkLossDeviation(le, null, linkElement.Hrd, ref passNotAllowed, ref globalPassNotAllowed);
				if (linkElement.Hrd.CultureDependent != null) {
					linkElement.Hrd.CultureDependent.LinkLossDeviationState = linkLossDeviationState;
				}

				if (linkLossDeviationState == MeasureState.Warning || linkLossDeviationState == MeasureState.Fail) {
					failedValues |= FailedValues.Loss;
					fail = true;
				}
				if (linkLossDeviationState == MeasureState.AboveMax || linkLossDeviationState == MeasureState.BelowMin) {
					warning = true;
				}
			}

			} // END "normal" link element

			// Fail outranks warning. An AboveMax result becomes Pass whenever any check in this
			// call raised passNotAllowed.
			MeasureState result = MeasureState.Pass;
			if (fail) {
				result = MeasureState.Fail;
			}
			else if (warning) {
				result = MeasureState.AboveMax;
			}
			if ((result == MeasureState.AboveMax || result == MeasureState.BelowMin) && passNotAllowed) {
				result = MeasureState.Pass;
			}
			return result;
		}

		/// <summary>
		/// Judges the whole-link loss and injection-loss deviations of a link result. It returns
		/// Pass at once for a null result or a missing deviation, with failedValues left as None.
		/// </summary>
		internal MeasureState ValidateLinkResultDeviation(LinkResult linkResult, bool passNotAllowed, ref bool globalPassNotAllowed, out FailedValues failedValues) {

			failedValues = FailedValues.None;

			if (linkResult == null) {
				return MeasureState.Pass;
			}

			LinkResultDeviation linkResultDeviation = linkResult.Deviation;

			if (linkResultDeviation == null) {
				return MeasureState.Pass;
			}

			bool fail = false;
			bool warning = false;

			// The validator is chosen by the link result's wavelength. Without monitoring
			// thresholds, no check runs and the result is Pass.
			ThresholdsValidator validator = this.GetValidator(linkResult.Wavelength);
			if (validator.Threshold != null && validator.Threshold.Monitoring != null) {
				Ralsanex.Olm.Threshold.MonitoringThreshold monitoringThreshold = validator.Threshold.Monitoring;

				if (monitoringThreshold != null) {

					OtdrFormatter otdrFormatter = validator.OtdrFormatter;

					MeasureState lossState = MeasureState.Pass;
					string normalizedDeviation = new Loss(linkResultDeviation.Loss).ToString(otdrFormatter.Loss);

					// The loss deviation uses the same error-widened bands as
					// ValidateLinkElementDeviation, against the LinkLossDeviation Fail threshold
					// and LossAccuracy.
					if (!string.IsNullOrEmpty(normalizedDeviation) && IsApplicable(monitoringThreshold.LinkLossDeviation)) {
						double deviation = (double)Loss.Parse(normalizedDeviation, otdrFormatter.Loss);
						if (!double.IsNaN(deviation)) {

							double deviationThreshold = (double)Loss.Parse(new Loss(monitoringThreshold.LinkLossDeviation.Fail).ToString(otdrFormatter.Loss), otdrFormatter.Loss);
							double error = (double)Loss.Parse(new Loss(linkResultDeviation.LossError).ToString(otdrFormatter.Loss), otdrFormatter.Loss);

							if (deviation > 0) {

								if (deviation < System.Math.Max(error, deviationThreshold - error)) {
									if (linkResultDeviation.LossAccuracy == ValueAccuracy.Certain) {
										lossState = MeasureState.AboveMax;
									}
									else {
										globalPassNotAllowed = true;
										passNotAllowed = true;
									}
								}
								else if (deviation > System.Math.Max(2 * error, deviationThreshold + error)) {
									if (linkResultDeviation.LossAccuracy != ValueAccuracy.Uncertain) {
										lossState = MeasureState.Fail;
									}
									else {
										globalPassNotAllowed = true;
										passNotAllowed = true;
									}
								}
								else {
									globalPassNotAllowed = true;
									passNotAllowed = true;
								}

							}
							else {

								if (deviation > -System.Math.Max(error, deviationThreshold - error)) {
									if (linkResultDeviation.LossAccuracy == ValueAccuracy.Certain) {
										lossState = MeasureState.AboveMax;
									}
									else {
										globalPassNotAllowed = true;
										passNotAllowed = true;
									}
								}
								else if (deviation < -System.Math.Max(2 * error, deviationThreshold + error)) {
									if (linkResultDeviation.LossAccuracy != ValueAccuracy.Unknown) {
										lossState = MeasureState.Fail;
									}
									else {
										globalPassNotAllowed = true;
										passNotAllowed = true;
									}
								}
								else {
									globalPassNotAllowed = true;
									passNotAllowed = true;
								}
							}

						}
						else {
							if (linkResultDeviation.LossAccuracy != ValueAccuracy.Certain) {
								globalPassNotAllowed = true;
								passNotAllowed = true;
							}
						}
					}

					if (linkResultDeviation.CultureDependent != null) {
						linkResultDeviation.CultureDependent.LossState = lossState;
					}

					// Injection loss uses no error and no accuracy: the absolute value is compared
					// with the threshold. With threshold 1.0, both -1.2 and 1.2 fail, while 0.4
					// gives AboveMax. A NaN value or an empty string leaves it at Pass.
					MeasureState injectionLossState = MeasureState.Pass;
					string normalizedInjectionLossDeviation = new Loss(linkResultDeviation.InjectionLoss).ToString(otdrFormatter.Loss);
					if (!string.IsNullOrEmpty(normalizedInjectionLossDeviation) && IsApplicable(monitoringThreshold.InjectionDeviation)) {
						double deviation = (double)Loss.Parse(normalizedInjectionLossDeviation, otdrFormatter.Loss);
						if (!double.IsNaN(deviation)) {
							double deviationThreshold = (double)Loss.Parse(new Loss(monitoringThreshold.InjectionDeviation.Fail).ToString(otdrFormatter.Loss), otdrFormatter.Loss);
							if (System.Math.Abs(deviation) > deviationThreshold) {
								injectionLossState = MeasureState.Fail;
							}
							else {
								injectionLossState = MeasureState.AboveMax;
							}
						}
					}

					if (linkResultDeviation.CultureDependent != null) {
						linkResultDeviation.CultureDependent.InjectionLossState = injectionLossState;
					}

					// Both states feed one FailedValues.Loss flag, so callers cannot tell from
					// failedValues which of the two failed.
					if (lossState == MeasureState.Warning || lossState == MeasureState.Fail || injectionLossState == MeasureState.Warning || injectionLossState == MeasureState.Fail) {
						failedValues |= FailedValues.Loss;
						fail = true;
					}
					if (lossState == MeasureState.AboveMax || lossState == MeasureState.BelowMin || injectionLossState == MeasureState.AboveMax || injectionLossState == MeasureState.BelowMin) {
						warning = true;
					}

				}
			}

			MeasureState result = MeasureState.Pass;
			if (fail) {
				result = MeasureState.Fail;
			}
			else if (warning) {
				result = MeasureState.AboveMax;
			}
			if ((result == MeasureState.AboveMax || result == MeasureState.BelowMin) && passNotAllowed) {
				result = MeasureState.Pass;
			}
			return result;
		}

		/// <summary>
		/// Checks an HRD's link loss, length and loss budget. The skip rules match those of
		/// ValidateLinkLoss and ValidateLinkLossDeviation.
		/// </summary>
		public MeasureState ValidateHrd(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd) {

			if (hrd == null) {
				return MeasureState.Pass;
			}
			// An element that is NotOnLink, an HRD whose status is neither Active nor New, or a
			// hidden element when hiddenSupported counts as Pass. LossBudgetState is not reset on
			// this path.
			if ((linkElement != null && (linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink) || (hrd.Status != HrdStatus.Active && hrd.Status != HrdStatus.New) || (this.hiddenSupported && linkElement != null && linkElement.Hidden)) {
				if (hrd.CultureDependent != null) {
					hrd.CultureDependent.LinkLossState = MeasureState.Pass;
					hrd.CultureDependent.LinkLossDeviationState = MeasureState.Pass;
					hrd.CultureDependent.LinkLengthState = MeasureState.Pass;
				}
				return MeasureState.Pass;
			}

			MeasureState result = MeasureState.Pass;
			bool passNotAllowed = false;
			bool globalPassNotAllowed = false;

			// With CultureDependent present, every state is stored on the HRD.
			// LinkLossDeviationState is only read here, so it holds whatever an earlier call, such
			// as ValidateLinkElementDeviation, left there.
			if (hrd.CultureDependent != null) {

				// Link loss is judged by the validator for the element's event nearest to the
				// HRD's reflective wavelength, while length and budget use this validator.
				ThresholdsValidator validator = this.GetValidatorForHrdLoss(linkElement, hrd);
				hrd.CultureDependent.LinkLossState = validator.ValidateLinkLoss(new Loss(hrd.Loss, hrd.LossAccuracy), passNotAllowed, ref globalPassNotAllowed);
				// Needed to omit the 0.05 analysis threshold in the limit - use a worse threshold that is never triggered instead (e.g.: 1 dB)
				this.UsedThresholdValues.MaximumLinkLoss = validator.UsedThresholdValues.MaximumLinkLoss;
				hrd.CultureDependent.LinkLengthState = this.ValidateLinkLength(hrd.Position);
				hrd.CultureDependent.LossBudgetState = this.ValidateLossBudget(linkElement, subLinkElement, hrd);
				hrd.CultureDependent.LossLimit = new Loss(this.UsedThresholdValues.GetLossLimit(hrd), ValueAccuracy.Certain).ToString();

				// Any Fail among the four states gives Fail, and otherwise any AboveMax gives
				// AboveMax.
				if ((hrd.CultureDependent.LinkLossState == MeasureState.Fail) || (hrd.CultureDependent.LinkLossDeviationState == MeasureState.Fail) || (hrd.CultureDependent.LinkLengthState == MeasureState.Fail) || (hrd.CultureDependent.LossBudgetState == MeasureState.Fail)) {
					result = MeasureState.Fail;
				}
				else if ((hrd.CultureDependent.LinkLossState == MeasureState.AboveMax) || (hrd.CultureDependent.LinkLossDeviationState == MeasureState.AboveMax) || (hrd.CultureDependent.LinkLengthState == MeasureState.AboveMax) || (hrd.CultureDependent.LossBudgetState == MeasureState.AboveMax)) {
					result = MeasureState.AboveMax;
				}

				// Only the global flag can demote AboveMax here, because the local passNotAllowed
				// stays false in this method.
				if (result == MeasureState.AboveMax && globalPassNotAllowed) {
					result = MeasureState.Pass;
				}

				return result;
			}

			// Without CultureDependent, link loss is judged by this validator rather than the
			// wavelength-matched one. The first Fail returns at once, skipping the remaining
			// checks.
			MeasureState loss = ValidateLinkLoss(new Loss(hrd.Loss, hrd.LossAccuracy), passNotAllowed, ref globalPassNotAllowed);
			if (loss == MeasureState.Fail) {
				return MeasureState.Fail;
			}
			else if (loss == MeasureState.AboveMax) {
				result = MeasureState.AboveMax;
			}

			MeasureState length = this.ValidateLinkLength(hrd.Position);
			if (length == MeasureState.Fail) {
				return MeasureState.Fail;
			}
			if (length == MeasureState.AboveMax) {
				result = MeasureState.AboveMax;
			}

			MeasureState budget = this.ValidateLossBudget(linkElement, subLinkElement, hrd);
			if (budget == MeasureState.Fail) {
				return MeasureState.Fail;
			}
			if (budget == MeasureState.AboveMax) {
				result = MeasureState.AboveMax;
			}

			if (result == MeasureState.AboveMax && globalPassNotAllowed) {
				result = MeasureState.Pass;
			}

			return result;
		}

		/// <summary>
		/// Returns only the link-loss state, using the wavelength-matched validator and the same
		/// skip rules. Unlike ValidateHrd, it stores nothing on the HRD.
		/// </summary>
		public MeasureState ValidateLinkLoss(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd)
		{
			if (hrd == null) {
				return MeasureState.Pass;
			}
			if ((linkElement != null && (linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink) || (hrd.Status != HrdStatus.Active && hrd.Status != HrdStatus.New) || (this.hiddenSupported && linkElement != null && linkElement.Hidden)) {
				return MeasureState.Pass;
			}

			// The pass-not-allowed flags are local, so any uncertainty raised during the check is
			// dropped once the state is returned.
			ThresholdsValidator validator = this.GetValidatorForHrdLoss(linkElement, hrd);

			bool passNotAllowed = false;
			bool globalPassNotAllowed = false;

			MeasureState linkLossState = validator.ValidateLinkLoss(new Loss(hrd.Loss, hrd.LossAccuracy), passNotAllowed, ref globalPassNotAllowed);

			return linkLossState;
		}

		/// <summary>
		/// Picks the physical event whose wavelength is closest to the HRD's reflective wavelength,
		/// and returns null when the element has no events. With events at 1310 and 1550 and a
		/// reflective wavelength of 1625, the differences are 315 and 75, so 1550 wins. A tie keeps
		/// the earlier event because the comparison is strict.
		/// </summary>
		private static OlmPhysicalEvent GetCorrespondingPhysicalEvent(LinkElement linkElement, Hrd hrd) {

			double diff = double.MaxValue;
			OlmPhysicalEvent oufEvent = null;

			foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents) {
				double currentDiff = System.Math.Abs(physicalEvent.Wavelength - hrd.ReflectiveWavelength);
				if (currentDiff < diff) {
					oufEvent = physicalEvent;
					diff = currentDiff;
				}
			}

			return oufEvent;
		}

		/// <summary>
		/// Falls back to this validator when there is no element or no matching event.
		/// </summary>
		private ThresholdsValidator GetValidatorForHrdLoss(LinkElement linkElement, Hrd hrd) {

			ThresholdsValidator validator = this;

			OlmPhysicalEvent physicalEvent = linkElement != null ? GetCorrespondingPhysicalEvent(linkElement, hrd) : null;
			if (physicalEvent != null) {
				validator = this.GetValidator(physicalEvent.Wavelength);
			}

			return validator;
		}

		/// <summary>
		/// Runs the deviation check with fresh flags and discards them, so only the state reaches
		/// the caller.
		/// </summary>
		public MeasureState ValidateLinkLossDeviation(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd) {

			bool passNotAllowed = false;
			bool globalPassNotAllowed = false;
			return ValidateLinkLossDeviation(linkElement, subLinkElement, hrd, ref passNotAllowed, ref globalPassNotAllowed);
		}

		/// <summary>
		/// Compares HRD loss minus reference loss with the LinkLossDeviation Fail threshold.
		/// Because the ref flags come from the caller, earlier uncertainty can demote AboveMax to
		/// Pass.
		/// </summary>
		internal MeasureState ValidateLinkLossDeviation(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd, ref bool passNotAllowed, ref bool globalPassNotAllowed) {

			if (hrd == null) {
				return MeasureState.Pass;
			}
			if ((linkElement != null && (linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink) || (hrd.Status != HrdStatus.Active && hrd.Status != HrdStatus.New) || (this.hiddenSupported && linkElement != null && linkElement.Hidden)) {
				return MeasureState.Pass;
			}

			MeasureState result = MeasureState.Pass;

			// This uses this validator's own thresholds and formatter, not a wavelength-matched
			// validator. Without an applicable threshold, the result is Pass.
			if (this.olmThresholds != null && this.olmThresholds.Monitoring != null && IsApplicable(this.olmThresholds.Monitoring.LinkLossDeviation)) {
				// Example: a loss of 3.2 against a reference of 2.5 gives 0.7, which fails a 0.5
				// threshold. Only a rise is tested, so a large negative difference still gives
				// AboveMax.
				Loss deviation = Loss.Parse(new Loss(hrd.Loss - hrd.ReferenceLoss).ToString(this.OtdrFormatter.Loss), this.OtdrFormatter.Loss);
				if (!double.IsNaN((double)deviation)) {
					Loss deviationThreshold = Loss.Parse(new Loss(this.olmThresholds.Monitoring.LinkLossDeviation.Fail).ToString(this.OtdrFormatter.Loss), this.OtdrFormatter.Loss);
					result = deviation > deviationThreshold ? MeasureState.Fail : MeasureState.AboveMax;
				}
				// Uncertain loss or reference loss raises both flags even when the difference
				// parsed to NaN and the result stayed Pass.
				if (hrd.LossAccuracy != ValueAccuracy.Certain || hrd.ReferenceLossAccuracy != ValueAccuracy.Certain) {
					passNotAllowed = true;
					globalPassNotAllowed = true;
				}
			}

			// A Fail result is never demoted, and only AboveMax or BelowMin become Pass when pass
			// is not allowed.
			if ((result == MeasureState.AboveMax || result == MeasureState.BelowMin) && passNotAllowed) {
				result = MeasureState.Pass;
			}
			return result;
		}
	}
}
