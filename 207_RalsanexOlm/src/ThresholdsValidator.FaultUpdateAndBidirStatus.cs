/*
 * Grades a new measurement's deviations against the monitoring thresholds and a previous
 * measurement in fault, sets states on each link element, each link result and the whole
 * measurement, then locates the fault. UpdateFault walks each link element's physical events and
 * derives fail margins from the thresholds. It grades each of the four deviation states (loss,
 * reflectance, previous fiber section loss, cumulative loss) that is still None, and folds them
 * into element and global fail or warning flags. It then grades link-level loss per wavelength,
 * combines everything into one DeviationState, and only after that asks the line to locate the
 * fault. Kept matching elements of the previous measurement must already carry culture-dependent
 * deviation data, or an exception is thrown. BidirStatus keeps per-direction states in two
 * dictionaries, one for display and one for the global verdict, which the ApplyOrNotAllBidirFlag
 * methods clear selectively.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Olm;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.Olm.Threshold;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Calc and apply the thresholds on a measurment
	/// </summary>
	public partial class ThresholdsValidator
	{

		/// <summary>
		/// Pairs a wavelength with fiber type flags so WavelengthComparer can match entries on both
		/// together.
		/// </summary>
		private class WavelengthFiberTypes
		{
			/// <summary>Wave length of the link element </summary>
			public double Wavelength;
			/// <summary>Fiber type condition</summary>
			public FiberTypes FiberTypes;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="wavelength">To comment</param>
			/// <param name="fiberTypes">To comment</param>
			public WavelengthFiberTypes(double wavelength, FiberTypes fiberTypes)
			{
				Wavelength = wavelength;
				FiberTypes = fiberTypes;
			}
		}

		/// <summary>
		/// Two entries are equal when their wavelengths differ by less than 1e-13 and their fiber
		/// types are either both zero or share a bit within the low six bits of y; for example 0x05
		/// against 0x44 masks y to 0x04, and 0x05 &amp; 0x04 is nonzero, so they match, while 0
		/// against any nonzero value does not.
		/// </summary>
		private class WavelengthComparer : IEqualityComparer<WavelengthFiberTypes>
		{
			public bool Equals(WavelengthFiberTypes x, WavelengthFiberTypes y)
			{
				if ((Math.Abs(x.Wavelength - y.Wavelength) < 0.0000000000001))
				{ // Use this math.abs because there is a bug with floating numbers. The "Equals" return false for similar numbers                    
					if (x.FiberTypes == 0 && y.FiberTypes == 0) { return true; }
					return (((int)x.FiberTypes & ((int)y.FiberTypes & 0x3F)) != 0);
				}
				return false;
			}

			/// <summary>
			/// A constant hash puts every entry in one bucket, so hash-based collections fall back
			/// to Equals for each candidate, which a tolerance match needs because equal entries
			/// can hold different exact wavelengths.
			/// </summary>
			public int GetHashCode(WavelengthFiberTypes obj)
			{
				return 0;
			}
		}

		/// <summary>
		/// To comment
		/// </summary>
		/// <param name="newMeasure"></param>
		/// <param name="previousMeasureInFault"></param>
		public static void UpdateFault(OlmMeasurement newMeasure, OlmMeasurement previousMeasureInFault)
		{
			// previousMeasureInFault may be null, in which case every newly graded state becomes
			// Warning instead of being copied from a previous fault. States that are already set
			// (not None) are never regraded, so results written by earlier passes are kept.
			if (newMeasure == null) { throw new ArgumentNullException("measurement"); }
			LinkElementCollection elements = newMeasure.LinkElements;
			MeasureState currentState;
			FailedValues failState = FailedValues.None;
			bool globalHasFailure = false;
			bool globalHasWarning = false;
			// Any completion status other than Completed counts as cut-only; this flag later turns
			// a global Warning into None, and a single-element link can also set it below.
			bool MeasurementIsOnlyCut = newMeasure.CompletionStatus != CompletionStatus.Completed;

            for (int i = 0; i < newMeasure.LinkElements.Count; i++)
			{
				// These flags are declared per link element, so they accumulate across all of its
				// physical events, and the state written for the element after each event reflects
				// every event seen so far.
				bool elementHasFailure = false;
				bool elementHasWarning = false;
				LinkElementCollection previousMatches = new LinkElementCollection();
				LinkElement linkElement = elements[i];

				foreach (var physicalEvent in linkElement.PhysicalEvents)
				{
					OlmPhysicalDeviation deviation = physicalEvent.Deviation;
					// CTU-2284 v3.2.2 check for exception
					if (deviation == null) { continue; }

					double lossFail = 0;
					double reflectanceFail = 0;
					double section = 0;
					double cumulativeFail = 0;

					// A validator is built per event and narrowed to the event's wavelength, so
					// each event is judged by its own wavelength's thresholds; without monitoring
					// thresholds all four margins stay 0, and any nonzero deviation lies outside
					// them.
					ThresholdsValidator thresholdsValidator = ThresholdsValidator.Create(newMeasure);
					thresholdsValidator = thresholdsValidator.GetValidator(physicalEvent.Wavelength);
					if ((thresholdsValidator.Threshold != null) && (thresholdsValidator.Threshold.Monitoring != null))
					{
						MonitoringThreshold thresholds = thresholdsValidator.Threshold.Monitoring;
						if (thresholds != null)
						{
							OtdrFormatter formatter = thresholdsValidator.OtdrFormatter;
							// Each threshold and error value is written to text with the formatter
							// and parsed back, so comparisons use the value as that formatter
							// writes it rather than the raw double.
							double lossDeviationFail = (double)Loss.Parse(new Loss(thresholds.LossDeviation.Fail).ToString(formatter.Loss), formatter.Loss);
							reflectanceFail = (double)Loss.Parse(new Loss(thresholds.ReflectanceDeviation.Fail).ToString(formatter.Reflectance), formatter.Reflectance);
							double linkLossFail = (double)Loss.Parse(new Loss(thresholds.LinkLossDeviation.Fail).ToString(formatter.Loss), formatter.Loss);
							double newLossError = (double)Loss.Parse(new Loss(deviation.LossError).ToString(formatter.Loss), formatter.Loss);
							double newCumulativeLossError = (double)Loss.Parse(new Loss(deviation.CumulativeLossError).ToString(formatter.Loss), formatter.Loss);
							// With the fixed 0.6, a loss fail threshold of 1.0 gives a loss margin
							// of max(0.6, 0.4) = 0.6.
							if(linkElement.Hrd !=null)
							{
								newLossError = 0.6; // According to the engineering this must be constant and the below's value
							}
							double minReflectanceError = 2;
							double newTrackError = (double)Loss.Parse(new Loss(deviation.PreviousFiberSectionLossError).ToString(formatter.Loss), formatter.Loss);
							
							// Apply the minimum in the calculs
							lossFail = Math.Max(newLossError, lossDeviationFail - newLossError);
							// Each margin is the larger of the error and the fail threshold minus
							// that error: a loss fail of 0.5 with an error of 0.1 gives max(0.1,
							// 0.4) = 0.4, and an error of 0.3 gives 0.3; reflectance uses a fixed
							// error of 2, so a fail of 5 gives 3 and a fail of 3 gives 2.
							reflectanceFail = Math.Max(minReflectanceError, reflectanceFail - minReflectanceError);
							// The fiber section margin reuses the loss deviation fail threshold,
							// while the cumulative margin on the next line uses the link loss
							// deviation fail threshold.
							section = Math.Max(newTrackError, (lossDeviationFail - newTrackError));
							cumulativeFail = Math.Max(newCumulativeLossError, (linkLossFail - newCumulativeLossError));							
						}
					}

					// failState is reset for each event, so the FailedValues bits tested further
					// down describe only this event's fiber section and cumulative states.
					failState = FailedValues.None;
					List<string> elementIds = linkElement.GetAllAssociatedIds();
					if (previousMeasureInFault != null)
					{
						// Matching uses every id associated with the element, so one element can
						// match several elements of the previous fault or none of them.
						previousMatches = LinkElementCollection.GetAllLinkElementsAssociatedWithIdList(
								elementIds,
								previousMeasureInFault.LinkElements);
					}
					List<BaseLinkElement> theListOfPreviousThresholdingError = new List<BaseLinkElement>();
					// Find the linkElement from the found measurement that has a thresholding on it.									
					if (linkElement.CultureDependent != null)
					{
						// Each flag becomes true when any event of a kept previous element has
						// Fail for that quantity; only then can an uncertified value outside its
						// margin be graded, and without it only a Certified value is graded.
						bool lossThresholdsHysteresisNotDefined = false;
						bool refThresholdsHysteresisNotDefined = false;
						bool fiberAttenuationThresholdsHysteresisNotDefined = false;
						bool cumulativeLossThresholdsHysteresisNotDefined = false;

						foreach (var element in previousMatches)
						{
							// Only previous elements whose id does not start with "new" (ignoring
							// case) and that have at least one deviation are kept as sources of
							// previous Fail states.
							var isNewId = element.ID.StartsWith("new", StringComparison.OrdinalIgnoreCase);
							bool hasDeviation = false;
							// Detect if the maching element has a deviation thresholding. If not, do nothing with the hysteresis
							foreach (var phEvents in element.PhysicalEvents)
							{
								if (phEvents.Deviation != null)
								{
									hasDeviation = true;
									break;
								}
							}

							if (!isNewId && hasDeviation)
							{
								theListOfPreviousThresholdingError.Add(element);
							}

						}
						// Detect if there is a hysteresis error on the previous fault. Check only if the previous link element is valid
						// If the deviation is null, look further
						if (theListOfPreviousThresholdingError.Count >= 1)
						{
							foreach (var element in theListOfPreviousThresholdingError)
							{
								foreach (var phEvents in element.PhysicalEvents)
								{
									if (phEvents.Deviation == null || phEvents.Deviation.CultureDependent == null)
									{
										throw new Exception("Empty Deviation or CultureDependent data for the deviation on previousFault. Make sure the previous fault has had the threshold and hysteresis applied first.");
									}
									if (phEvents.Deviation.CultureDependent.LossState == MeasureState.Fail)
									{
										lossThresholdsHysteresisNotDefined = true;
									}
									if (phEvents.Deviation.CultureDependent.ReflectanceState == MeasureState.Fail)
									{
										refThresholdsHysteresisNotDefined = true;
									}
									if (phEvents.Deviation.CultureDependent.PreviousFiberSectionLossState == MeasureState.Fail)
									{
										fiberAttenuationThresholdsHysteresisNotDefined = true;
									}
									if (phEvents.Deviation.CultureDependent.CumulativeLossState == MeasureState.Fail)
									{
										cumulativeLossThresholdsHysteresisNotDefined = true;
									}
								}
							}
						}

						// loss1 covers a positive deviation above the margin with NotCertified
						// accuracy, loss2 a negative one below minus the margin with CertTimeout,
						// and both also need the previous Fail flag; with a margin of 0.4, a
						// deviation of 0.5 can pass the first test and -0.5 the second, while 0.3
						// passes neither.
						bool loss1 = (deviation.Loss > 0) && (deviation.Loss > lossFail) && (deviation.LossAccuracy == (ValueAccuracy)ValueCertainty.NotCertified) && (lossThresholdsHysteresisNotDefined);
						bool loss2 = (deviation.Loss < 0) && (deviation.Loss < -lossFail) && (deviation.LossAccuracy == ValueAccuracy.CertTimeout) && (lossThresholdsHysteresisNotDefined);

						// The state is graded only while it is still None and the deviation is a
						// number; Certified accuracy alone is enough to grade it.
						if ((deviation.CultureDependent.LossState == MeasureState.None) && (!double.IsNaN(deviation.Loss)))
						{
							if ((deviation.LossAccuracy == ValueAccuracy.Certified) || (loss1 || loss2))
							{
								// With no previous fault, an element whose only id is "new", or no
								// matching previous element, there is nothing to inherit, so the
								// state becomes Warning.
								if (previousMeasureInFault == null || (elementIds.Count == 1 && elementIds[0] == "new") || previousMatches.Count == 0)
								{
									deviation.CultureDependent.LossState = MeasureState.Warning;
									elementHasWarning = true;
								}
								//not last measure
								else
								{
									// With several matches the state is Warning and becomes Fail
									// when any event of a kept previous element had a Fail loss
									// state; the break leaves only the inner loop, and later
									// elements can set Fail again but cannot undo it.
									if (previousMatches.Count > 1)
									{
										deviation.CultureDependent.LossState = MeasureState.Warning;
										foreach (var element in theListOfPreviousThresholdingError)
										{
											foreach (var phEvents in element.PhysicalEvents)
											{
												if (phEvents.Deviation.CultureDependent.LossState == MeasureState.Fail)
												{
													deviation.CultureDependent.LossState = MeasureState.Fail;
													break;
												}
											}
										}
									}
									else
									{
										// With exactly one match the state is copied from its
										// events in order, so the last event decides, and an event
										// without deviation data gives Warning; elementHasWarning
										// is not set here, but a copied loss Warning is picked up
										// once all four quantities are graded.
										foreach (var phEvents in previousMatches[0].PhysicalEvents)
										{
											if (phEvents.Deviation != null && phEvents.Deviation.CultureDependent != null)
											{
												deviation.CultureDependent.LossState = phEvents.Deviation.CultureDependent.LossState;
											}
											else
											{
												deviation.CultureDependent.LossState = MeasureState.Warning;
											}
										}
									}
								}
							}
						}
						// Reflectance goes through the same steps as loss, using the reflectance
						// margin and the previous reflectance Fail flag.
						bool reflectance1 = (deviation.Reflectance > 0) && (deviation.Reflectance > reflectanceFail) && (deviation.ReflectanceAccuracy == (ValueAccuracy)ValueCertainty.NotCertified) && (refThresholdsHysteresisNotDefined);
						bool reflectance2 = (deviation.Reflectance < 0) && (deviation.Reflectance < -reflectanceFail) && (deviation.ReflectanceAccuracy == ValueAccuracy.CertTimeout) && (refThresholdsHysteresisNotDefined);
						if ((deviation.CultureDependent.ReflectanceState == MeasureState.None) && (!double.IsNaN(deviation.Reflectance)))
						{
							if ((deviation.ReflectanceAccuracy == ValueAccuracy.Certified) || (reflectance1 || reflectance2))
							{
								if (previousMeasureInFault == null || (elementIds.Count == 1 && elementIds[0] == "new") || previousMatches.Count == 0)
								{
									deviation.CultureDependent.ReflectanceState = MeasureState.Warning;
									elementHasWarning = true;
								}
								//not last measure
								else
								{
									if (previousMatches.Count > 1)
									{
										deviation.CultureDependent.ReflectanceState = MeasureState.Warning;
										foreach (var element in theListOfPreviousThresholdingError)
										{
											foreach (var phEvents in element.PhysicalEvents)
											{
												if (phEvents.Deviation.CultureDependent.ReflectanceState == MeasureState.Fail)
												{
													deviation.CultureDependent.ReflectanceState = MeasureState.Fail;
													break;
												}
											}
										}
									}
									else
									{
										foreach (var phEvents in previousMatches[0].PhysicalEvents)
										{
											if (phEvents.Deviation != null && phEvents.Deviation.CultureDependent != null)
											{
												deviation.CultureDependent.ReflectanceState = phEvents.Deviation.CultureDependent.ReflectanceState;
											}
											else
											{
												deviation.CultureDependent.ReflectanceState = MeasureState.Warning;
											}
										}
									}
								}
							}
						}
						// Unlike loss and reflectance, both directions of the fiber section test
						// require CertTimeout accuracy.
						bool previousFiber1 = (deviation.PreviousFiberSectionLoss > 0) && (deviation.PreviousFiberSectionLoss > (section)) && (deviation.PreviousSectionLossAccuracy == ValueAccuracy.CertTimeout) && (fiberAttenuationThresholdsHysteresisNotDefined);
						bool previousFiber2 = (deviation.PreviousFiberSectionLoss < 0) && (deviation.PreviousFiberSectionLoss < -(section)) && (deviation.PreviousSectionLossAccuracy == ValueAccuracy.CertTimeout) && (fiberAttenuationThresholdsHysteresisNotDefined);
						if ((deviation.CultureDependent.PreviousFiberSectionLossState == MeasureState.None) && (!double.IsNaN(deviation.PreviousFiberSectionLoss)))
						{
							if ((deviation.PreviousSectionLossAccuracy == ValueAccuracy.Certified) || (previousFiber1 || previousFiber2))
							{
								if (previousMeasureInFault == null || (elementIds.Count == 1 && elementIds[0] == "new") || previousMatches.Count == 0)
								{
									deviation.CultureDependent.PreviousFiberSectionLossState = MeasureState.Warning;
									elementHasWarning = true;
								}
								//not last measure
								else
								{
									if (previousMatches.Count > 1)
									{
										deviation.CultureDependent.PreviousFiberSectionLossState = MeasureState.Warning;
										foreach (var element in theListOfPreviousThresholdingError)
										{
											foreach (var phEvents in element.PhysicalEvents)
											{
												if (phEvents.Deviation.CultureDependent.PreviousFiberSectionLossState == MeasureState.Fail)
												{
													deviation.CultureDependent.PreviousFiberSectionLossState = MeasureState.Fail;
													break;
												}
											}
										}
									}
									else
									{
										foreach (var phEvents in previousMatches[0].PhysicalEvents)
										{
											if (phEvents.Deviation != null && phEvents.Deviation.CultureDependent != null)
											{
												deviation.CultureDependent.PreviousFiberSectionLossState = phEvents.Deviation.CultureDependent.PreviousFiberSectionLossState;
											}
											else
											{
												deviation.CultureDependent.PreviousFiberSectionLossState = MeasureState.Warning;
											}
										}
									}
								}
							}
						}
						// Cumulative loss goes through the same steps, and both of its directions
						// also require CertTimeout accuracy.
						bool cumulativeFiber1 = (deviation.CumulativeLoss > 0) && (deviation.CumulativeLoss > cumulativeFail) && (deviation.CumulativeLossAccuracy == ValueAccuracy.CertTimeout) && (cumulativeLossThresholdsHysteresisNotDefined);
						bool cumulativeFiber2 = (deviation.CumulativeLoss < 0) && (deviation.CumulativeLoss < -(cumulativeFail)) && (deviation.CumulativeLossAccuracy == ValueAccuracy.CertTimeout) && (cumulativeLossThresholdsHysteresisNotDefined);
						if ((deviation.CultureDependent.CumulativeLossState == MeasureState.None) && (!double.IsNaN(deviation.CumulativeLoss)))
						{
							if ((deviation.CumulativeLossAccuracy == ValueAccuracy.Certified) || (cumulativeFiber1 || cumulativeFiber2))
							{
								if (previousMeasureInFault == null || (elementIds.Count == 1 && elementIds[0] == "new") || previousMatches.Count == 0)
								{
									deviation.CultureDependent.CumulativeLossState = MeasureState.Warning;
									elementHasWarning = true;
								}
								//not last measure
								else
								{
									if (previousMatches.Count > 1)
									{
										deviation.CultureDependent.CumulativeLossState = MeasureState.Warning;
										foreach (var element in theListOfPreviousThresholdingError)
										{
											foreach (var phEvents in element.PhysicalEvents)
											{
												if (phEvents.Deviation.CultureDependent.CumulativeLossState == MeasureState.Fail)
												{
													deviation.CultureDependent.CumulativeLossState = MeasureState.Fail;
													break;
												}
											}
										}
									}
									else
									{
										foreach (var phEvents in previousMatches[0].PhysicalEvents)
										{
											if (phEvents.Deviation != null && phEvents.Deviation.CultureDependent != null)
											{
												deviation.CultureDependent.CumulativeLossState = phEvents.Deviation.CultureDependent.CumulativeLossState;
											}
											else
											{
												deviation.CultureDependent.CumulativeLossState = MeasureState.Warning;
											}
										}
									}
								}
							}
						}
						
						// Only the loss and reflectance states decide the element's own state; the
						// fiber section and cumulative states travel as FailedValues bits and
						// reach the element and global flags through the blocks further down.
						if (deviation.CultureDependent.LossState == MeasureState.Fail || deviation.CultureDependent.ReflectanceState == MeasureState.Fail)
						{
							elementHasFailure = true;
						}
						if (deviation.CultureDependent.LossState == MeasureState.Warning || deviation.CultureDependent.ReflectanceState == MeasureState.Warning)
						{
							elementHasWarning = true;
						}
						// The Validated bit records that the state was graded at all, so a Warning
						// can be set below even when no Fail bit is present.
						if (deviation.CultureDependent.PreviousFiberSectionLossState != MeasureState.None)
						{
							failState |= FailedValues.FiberAttenuationValidated;
						}
						if (deviation.CultureDependent.PreviousFiberSectionLossState == MeasureState.Fail)
						{
							failState |= FailedValues.FiberAttenuation;
						}
						if (deviation.CultureDependent.CumulativeLossState != MeasureState.None)
						{
							failState |= FailedValues.CumulativeLossValidated;
						}
						if (deviation.CultureDependent.CumulativeLossState == MeasureState.Fail)
						{
							failState |= FailedValues.CumulativeLoss;
						}
						// For example, an event with a Warning loss followed by an event with a
						// Fail reflectance on the same element leaves both flags true, which gives
						// Fail.
						currentState = MeasureState.None;
						if (elementHasFailure)
						{
							currentState = MeasureState.Fail;
						}
						else if (elementHasWarning)
						{
							currentState = MeasureState.Warning;
						}

						// Clear hysteresis flag
						if (linkElement.CultureDependent != null)
						{
							// Masking with the complement of Hysteresis strips any Hysteresis bits
							// from the state stored on the element.
							linkElement.CultureDependent.DeviationState = currentState & (~MeasureState.Hysteresis);
						}

						// Element results are folded into the global flags, which are never
						// cleared once set.
						if (currentState == MeasureState.Fail || currentState == MeasureState.HysteresisFail)
						{
							globalHasFailure = true;
						}
						else if (currentState == MeasureState.Warning || currentState == MeasureState.HysteresisWarning)
						{
							globalHasWarning = true;
						}
						
						// apply attenuation (fibrescale and CL) thresholds to the main status
						if ((failState & FailedValues.FiberAttenuationValidated) == FailedValues.FiberAttenuationValidated)
						{
							if (linkElement.CultureDependent != null)
							{
								if ((failState & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
								{//set state of fiberscale as Fail
									linkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.Fail;
								}
								else
								{//set state of fiberscale as Warning
									linkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.Warning;
								}
							}
							if ((failState & FailedValues.FiberAttenuation) == FailedValues.FiberAttenuation)
							{//set Global state as Fail
								globalHasFailure = true;
							}
							else
							{//set Global state as Warning
								globalHasWarning = true;
							}
						}
						// The cumulative block writes the same element field and runs second, so
						// when both are graded its value replaces the fiber section one; a fiber
						// section Fail followed by a cumulative Warning leaves Warning.
						if ((failState & FailedValues.CumulativeLossValidated) == FailedValues.CumulativeLossValidated)
						{
							if (linkElement.CultureDependent != null)
							{
								if ((failState & FailedValues.CumulativeLoss) == FailedValues.CumulativeLoss)
								{//set state of cumul as Fail
									linkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.Fail;
								}
								else
								{//set state of cumul as Warning
									linkElement.CultureDependent.PreviousFiberSectionDeviationState = MeasureState.Warning;
								}
							}
							if ((failState & FailedValues.CumulativeLoss) == FailedValues.CumulativeLoss)
							{//set Global state as Fail
								globalHasFailure = true;
							}
							else
							{//set Global state as Warning
								globalHasWarning = true;
							}
						}

						//apply fault
						if (newMeasure.LinkElements.Count == 1)
						{
							LinkElement singleLink = newMeasure.LinkElements[0];
							const LinkElementStatus linkStartEndNotOnLink = LinkElementStatus.OtdrConnectorFail | LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd | LinkElementStatus.NotOnLink;
							if (singleLink.SubLinkElements.Count == 0 && ((singleLink.Status & linkStartEndNotOnLink) == linkStartEndNotOnLink))
							{
								MeasurementIsOnlyCut = true;
							}
						}
					}
				}
			}
			// The link result pass starts again from an empty FailedValues set.
			failState = FailedValues.None;
			foreach (var linkResult in newMeasure.LinkResults)
			{
				var linkResultdDeviation = linkResult.Deviation;
				var wavel = linkResult.Wavelength;
				bool ifPreviousMeasureHasANoneLossState = false;
				// The previous measurement is looked up at the same wavelength, and the flag is
				// true only when that previous link result's loss state is Fail.
				if (previousMeasureInFault != null && previousMeasureInFault.LinkResults.FindByWavelength(wavel) != null && previousMeasureInFault.LinkResults.FindByWavelength(wavel).Deviation != null && previousMeasureInFault.LinkResults.FindByWavelength(wavel).Deviation.CultureDependent != null)
				{
					ifPreviousMeasureHasANoneLossState = (previousMeasureInFault.LinkResults.FindByWavelength(wavel).Deviation.CultureDependent.LossState == MeasureState.Fail);
				}

				if (linkResultdDeviation != null && linkResultdDeviation.CultureDependent != null)
				{
					double lossFail = 0;

					ThresholdsValidator thresholdsValidator = ThresholdsValidator.Create(newMeasure);
					thresholdsValidator = thresholdsValidator.GetValidator(linkResult.Wavelength);
					if ((thresholdsValidator.Threshold != null) && (thresholdsValidator.Threshold.Monitoring != null))
					{
						MonitoringThreshold thresholds = thresholdsValidator.Threshold.Monitoring;
						if (thresholds != null)
						{
							OtdrFormatter formatter = thresholdsValidator.OtdrFormatter;
							double section = (double)Loss.Parse(new Loss(thresholds.LinkLossDeviation.Fail).ToString(formatter.Loss), formatter.Loss);
							double newLossError = (double)Loss.Parse(new Loss(linkResultdDeviation.LossError).ToString(formatter.Loss), formatter.Loss);
							// The link loss margin uses the same max formula with the link loss
							// deviation fail threshold: a fail of 1.0 and an error of 0.2 give
							// max(0.2, 0.8) = 0.8.
							lossFail = Math.Max(newLossError, (section - newLossError));
						}
					}

					MeasureState linkResultLossState = linkResultdDeviation.CultureDependent.LossState;
					MeasureState inj = linkResultdDeviation.CultureDependent.InjectionLossState;
					bool loss1 = (linkResultdDeviation.Loss > 0) && (linkResultdDeviation.Loss > lossFail) && (linkResultdDeviation.LossAccuracy == (ValueAccuracy)ValueCertainty.NotCertified) && (ifPreviousMeasureHasANoneLossState);
					bool loss2 = (linkResultdDeviation.Loss < 0) && (linkResultdDeviation.Loss < -lossFail) && (linkResultdDeviation.LossAccuracy == ValueAccuracy.CertTimeout) && (ifPreviousMeasureHasANoneLossState);
					// Grading happens only while the state is still None and the loss is a number;
					// since the flag is true only for a previous Fail, the copied state is Fail,
					// and otherwise it is Warning.
					if (linkResultLossState == MeasureState.None && (!double.IsNaN(linkResultdDeviation.Loss)) && ((linkResultdDeviation.LossAccuracy == ValueAccuracy.Certified) || loss1 || loss2))
					{
						if (ifPreviousMeasureHasANoneLossState)
						{
							linkResultdDeviation.CultureDependent.LossState = previousMeasureInFault.LinkResults.FindByWavelength(wavel).Deviation.CultureDependent.LossState;
						}
						else { linkResultdDeviation.CultureDependent.LossState = MeasureState.Warning; }
					}

					linkResultLossState = linkResultdDeviation.CultureDependent.LossState;
					// The injection loss state counts as well, read before grading, and hysteresis
					// variants count the same as plain Fail or Warning.
					if (linkResultLossState == MeasureState.Fail || linkResultLossState == MeasureState.HysteresisFail || inj == MeasureState.Fail || inj == MeasureState.HysteresisFail)
					{
						failState |= FailedValues.Loss;
						globalHasFailure = true;
					}
					else if (linkResultLossState == MeasureState.Warning || linkResultLossState == MeasureState.HysteresisWarning
						|| inj == MeasureState.Warning || inj == MeasureState.HysteresisWarning)
					{
						globalHasWarning = true;
					}
				}
			}
			// Apply Global pass fail state according to the Engineering
			currentState = MeasureState.None;
			if (globalHasFailure)
			{
				currentState = MeasureState.Fail;
			}
			else if (globalHasWarning)
			{
				currentState = MeasureState.Warning;
			}
			// if Measurement type is not compatible with a global pass/fail overwrite it by an unavailable state
			if (((currentState == MeasureState.Warning) || (currentState == MeasureState.HysteresisWarning)) && MeasurementIsOnlyCut)
			{
				currentState = MeasureState.None;
			}
				
			// This can be applied because we always need a fault finding after our threshold have occured
			// Because even if threshold failed, a fault is needed to display the location of the failure.
			if (newMeasure.CultureDependent != null)
			{
				newMeasure.CultureDependent.DeviationState = currentState;
			}
			if (newMeasure.Line != null)
			{
				// LocateFault runs only when the measurement has a line, and the optical fault's
				// culture data is rebuilt only when a fault was found.
				newMeasure.Line.LocateFault(newMeasure);
				if (newMeasure.Line.OpticalFault != null)
				{
					// The static CurrentFormatter is swapped for an invariant-culture formatter
					// with no group separator and distances in metres while the fault's culture
					// data is built, and the finally block restores the previous formatter even if
					// building it throws.
					OtdrFormatter currentFormatter = OtdrFormatter.CurrentFormatter;
					try
					{
						CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
						culture.NumberFormat.NumberGroupSeparator = string.Empty;
						OtdrFormatter formatter = new OtdrFormatter(culture, culture, true);
						formatter.DistanceUnit = Unit.m;
						OtdrFormatter.CurrentFormatter = formatter;
						newMeasure.Line.OpticalFault.CultureDependent = new OpticalFault.CultureDependentData(newMeasure.Line.OpticalFault);
					}
					finally
					{
						OtdrFormatter.CurrentFormatter = currentFormatter;
					}
				}
			}
		}

		#region Bias
		/// <summary>
		/// Status class that can hold a BA test value or a BIDIR value
		/// </summary>
		public partial class BidirStatus
		{
			/// <summary>
			/// Per-direction states used for display and returned by States.
			/// </summary>
			private Dictionary<BidirMeasurementDirection, MeasureState> bidirDisplayState;
			/// <summary>
			/// Per-direction states used for the global verdict; the Apply methods can clear a
			/// direction here while leaving its display state, or the reverse.
			/// </summary>
			private Dictionary<BidirMeasurementDirection, MeasureState> bidirForGlobalState;
			/// <summary>
			/// Chooses which dictionary State reduces: true uses the global-verdict states, false
			/// the display states.
			/// </summary>
			private bool ignoreUnidirElements;

			/// <summary>
			/// Default constructor
			/// </summary>
			public BidirStatus()
			{
				bidirDisplayState = new Dictionary<BidirMeasurementDirection, MeasureState>();
				bidirForGlobalState = new Dictionary<BidirMeasurementDirection, MeasureState>();
			}

			/// <summary>
			/// Get directional resuls
			/// </summary>
			public Dictionary<BidirMeasurementDirection, MeasureState> States => bidirDisplayState;

			/// <summary>
			/// Get the final resuls 
			/// </summary>
			public MeasureState State
			{
				// The chosen dictionary is reduced to one state through
				// ConvertListOfStatusInSingleStatus.
				get 
				{ 
					if(ignoreUnidirElements)
					{
						return ConvertListOfStatusInSingleStatus(bidirForGlobalState);
					}
					return ConvertListOfStatusInSingleStatus(bidirDisplayState); 
				}
			}

			/// <summary>
			/// To comment
			/// </summary>
			/// <param name="state"></param>
			internal void AddAB(MeasureState state)
			{
				// Dictionary.Add throws when the direction is already present, so each Add method
				// can succeed only once per instance; the state goes into both dictionaries.
				bidirDisplayState.Add(BidirMeasurementDirection.AB, state);
				bidirForGlobalState.Add(BidirMeasurementDirection.AB, state);
			}

			/// <summary>
			/// To comment
			/// </summary>
			/// <param name="state"></param>
			internal void AddBA(MeasureState state)
			{
				bidirDisplayState.Add(BidirMeasurementDirection.BA, state);
				bidirForGlobalState.Add(BidirMeasurementDirection.BA, state);
			}

			/// <summary>
			/// To comment
			/// </summary>
			/// <param name="state"></param>
			internal void AddBidir(MeasureState state)
			{
				bidirDisplayState.Add(BidirMeasurementDirection.BIDIR, state);
				bidirForGlobalState.Add(BidirMeasurementDirection.BIDIR, state);
			}

			/// <summary>
			/// Clears AB and BA in both dictionaries, adding the keys if absent; when the event at
			/// the wavelength is unidirectional AB or BA it also clears BIDIR in both and sets
			/// globalPassNotAllowed, which is only ever set to true, so the caller's value
			/// accumulates over calls.
			/// </summary>
			internal void ApplyOrNotAllBidirFlagCaseA(Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				bidirDisplayState[BidirMeasurementDirection.AB]	= MeasureState.None;
				bidirDisplayState[BidirMeasurementDirection.BA]	= MeasureState.None;	
				bidirForGlobalState[BidirMeasurementDirection.AB] = MeasureState.None;
				bidirForGlobalState[BidirMeasurementDirection.BA] = MeasureState.None;

				switch (GetBidirectionalLossType(linkElement.PhysicalEvents.FindByWavelength(wavelength)))
				{
					case ThresholdsBidirectionalLossType.UnidirectionalAB:
						bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						bidirForGlobalState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						globalPassNotAllowed = true;
						break;
					case ThresholdsBidirectionalLossType.UnidirectionalBA:
						bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						bidirForGlobalState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						globalPassNotAllowed = true;
						break;
				}
			}

			/// <summary>
			/// Resets AB and BA as case A does, but a unidirectional event clears BIDIR only for
			/// display, so the global BIDIR state stays and globalPassNotAllowed is left unchanged.
			/// </summary>
			internal void ApplyOrNotAllBidirFlagCaseB(Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				bidirDisplayState[BidirMeasurementDirection.AB] = MeasureState.None;
				bidirDisplayState[BidirMeasurementDirection.BA] = MeasureState.None;	
				bidirForGlobalState[BidirMeasurementDirection.AB] = MeasureState.None;
				bidirForGlobalState[BidirMeasurementDirection.BA] = MeasureState.None;

				switch (GetBidirectionalLossType(linkElement.PhysicalEvents.FindByWavelength(wavelength)))
				{
					case ThresholdsBidirectionalLossType.UnidirectionalAB:
						bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						break;
					case ThresholdsBidirectionalLossType.UnidirectionalBA:
						bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						break;
				}
			}

			/// <summary>
			/// Leaves the display AB and BA states alone; a bidirectional average clears AB and BA
			/// only for the global verdict, so they still show, a unidirectional event clears BIDIR
			/// in both and sets globalPassNotAllowed, and any other loss type changes nothing.
			/// </summary>
			internal void ApplyOrNotAllBidirFlagCaseC(Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				switch (GetBidirectionalLossType(linkElement.PhysicalEvents.FindByWavelength(wavelength)))
				{
					case ThresholdsBidirectionalLossType.BidirectionalAverage:
						bidirForGlobalState[BidirMeasurementDirection.AB] = MeasureState.None;
						bidirForGlobalState[BidirMeasurementDirection.BA] = MeasureState.None;
						break;
					case ThresholdsBidirectionalLossType.UnidirectionalAB:
						bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						bidirForGlobalState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						globalPassNotAllowed = true;
						break;
					case ThresholdsBidirectionalLossType.UnidirectionalBA:
						bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						bidirForGlobalState[BidirMeasurementDirection.BIDIR] = MeasureState.None;
						globalPassNotAllowed = true;
						break;
				}
			}
		}
		#endregion
	}
}
