/*
 * Checks OLM link results (length, loss, cumulated loss, average splice loss, ORL and element
 * loss) against thresholds and returns a MeasureState for each. Most checks turn the value into
 * formatted text and pass it to otdrThresholdsValidator, map its Out/Good answer through
 * LinkState, and return ExceedThresholdFail at once on a fail or not-applicable result. A warning
 * is then lowered to Pass when an acquisition on olmMeasurement is running, or when a
 * pass-not-allowed flag was raised by IsTwoByNSplitterBeforeLastElementOnLink or by a value whose
 * accuracy points away from an applicable limit. Internal overloads take passNotAllowed by value
 * and report globalPassNotAllowed by ref, so a caller running several checks can collect that
 * flag; public overloads start both flags false and discard the ref result. The Measure-based
 * overloads select the result rows for one wavelength and delegate to the value overloads.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Contains prebuild links to validate Olm Thresholds
	/// </summary>
	public partial class ThresholdsValidator
	{
		#region public-methods

		/// <summary>
		/// Validates the length of the link.
		/// </summary>
		/// <param name="linkLength">Length of the link.</param>
		/// <param name="accuracy">The accuracy of the link length.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLength(double linkLength, ValueAccuracy accuracy)
		{
			// The global flag is only a sink for the ref parameter; its value is dropped once the
			// call returns.
			bool passNotAllowedTMP = false;
			bool globalPassNotAllowedTMP = false;

			// A running acquisition on the single measurement, or on either direction (AB or BA)
			// of the bidirectional one, blocks a Pass upgrade so partial data cannot settle as a
			// warning.
			if ((this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				|| (this.olmBidirectionalMeasurement != null && ((this.olmBidirectionalMeasurement.MeasurementAB != null && this.olmBidirectionalMeasurement.MeasurementAB.acquisitionRunning) || (this.olmBidirectionalMeasurement.MeasurementBA != null && this.olmBidirectionalMeasurement.MeasurementBA.acquisitionRunning))))
			{
				passNotAllowedTMP = true;
			}

			// The length is formatted and then reparsed by the string overload, so the accuracy
			// travels inside the text and comes back on the parsed Distance.
			Distance distance = new Distance(linkLength, accuracy);
			string strLinkLength = distance.ToString(OtdrFormatter.Distance);

			return ValidateLinkLength(strLinkLength, passNotAllowedTMP, ref globalPassNotAllowedTMP);
		}


		/// <summary>
		/// Validates the length of the link.
		/// </summary>
		/// <param name="linkLength">Length of the link.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLength(string linkLength)
		{
			// Same as the numeric overload, except the text already carries any accuracy marker.
			bool passNotAllowedTMP = false;
			bool globalPassNotAllowedTMP = false;

			if ((this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				|| (this.olmBidirectionalMeasurement != null && ((this.olmBidirectionalMeasurement.MeasurementAB != null && this.olmBidirectionalMeasurement.MeasurementAB.acquisitionRunning) || (this.olmBidirectionalMeasurement.MeasurementBA != null && this.olmBidirectionalMeasurement.MeasurementBA.acquisitionRunning))))
			{
				passNotAllowedTMP = true;
			}


			return ValidateLinkLength(linkLength, passNotAllowedTMP, ref globalPassNotAllowedTMP);
		}

		/// <summary>
		/// Checks the length against two limits from olmThresholds: fVal is an upper bound and pVal
		/// is a lower bound. An applicable limit that is not crossed gives ExceedThresholdWarning
		/// rather than Pass, and the last step turns that into Pass only when passNotAllowed is
		/// set. If the text is null or empty, if no thresholds exist, or if the parsed length is
		/// NaN, the result stays Pass.
		/// </summary>
		private MeasureState ValidateLinkLength(string linkLength, bool passNotAllowed, ref bool globalPassNotAllowed)
		{
			MeasureState res = MeasureState.Pass;

			if (!String.IsNullOrEmpty(linkLength) && olmThresholds != null)
			{


				Distance actualLength = Distance.Parse(linkLength, OtdrFormatter.Distance);

				if (!double.IsNaN((double)actualLength))
				{
					ThresholdValue pVal, fVal;
					
					// Which limits apply depends on whether the single or the bidirectional
					// measurement is set, so both are passed in and the thresholds object chooses.
					this.olmThresholds.GetUsedLinkLengthThresholds(this.olmMeasurement, this.olmBidirectionalMeasurement, out pVal, out fVal);

					if (IsApplicable(fVal))
					{
						// An under-estimated length may be longer than shown, so it cannot be
						// trusted as within an upper bound, and any resulting warning is barred
						// from becoming Pass.
						if (actualLength.Accuracy == ValueAccuracy.UnderEstimated)
						{
							passNotAllowed = true;
							globalPassNotAllowed = true;
						}
						// The limit goes through the same format-and-parse step as the measured
						// value, so both sides of the comparison use the same representation.
						string failValue = new Distance(fVal.Fail).ToString(OtdrFormatter.Distance);
						Distance failMax = Distance.Parse(failValue, OtdrFormatter.Distance);

						// Once a fail is set, neither later branch can overwrite it; for example,
						// with an upper limit of 10 km, a length of 12 km gives
						// ExceedThresholdFail here and the lower-limit block leaves that result
						// alone.
						if (res != MeasureState.ExceedThresholdFail && actualLength > failMax)
						{
							res = MeasureState.ExceedThresholdFail;
						}
						else if (res != MeasureState.ExceedThresholdFail && actualLength <= failMax)
						{
							res = MeasureState.ExceedThresholdWarning;
						}
					}

					if (IsApplicable(pVal))
					{
						// Mirror of the upper-limit rule: an over-estimated length may be shorter
						// than shown, so it cannot be trusted as above a lower bound.
						if (actualLength.Accuracy == ValueAccuracy.OverEstimated)
						{
							passNotAllowed = true;
							globalPassNotAllowed = true;
						}
						string failValue = new Distance(pVal.Fail).ToString(OtdrFormatter.Distance);
						Distance failMax = Distance.Parse(failValue, OtdrFormatter.Distance);

						// For the lower bound, the comparison is reversed: a length strictly below
						// the limit fails, and one equal to or above it gives a warning.
						if (res != MeasureState.ExceedThresholdFail && actualLength < failMax)
						{
							res = MeasureState.ExceedThresholdFail;
						}
						else if (res != MeasureState.ExceedThresholdFail && actualLength >= failMax)
						{
							res = MeasureState.ExceedThresholdWarning;
						}
					}
				}
				
			}

			// ExceedThresholdPreWarning is also mapped to Pass here, so any result added later
			// that carries that state is treated the same way.
			if ((res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning) && passNotAllowed)
			{
				res = MeasureState.Pass;
			}

			return res;
		}

		/// <summary>
		/// Validates the link loss.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="wavelength">The wavelength.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLoss(Measure measure, double wavelength)
		{
			// Each result row whose wavelength matches exactly overwrites res, so the last
			// matching row decides the result; if no row matches, or if the measure is neither
			// type, the result is Pass.
			MeasureState res = MeasureState.Pass;

			OlmMeasurement olmMeasurement = measure as OlmMeasurement;
			OlmBidirectionalMeasurement olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;

			if (olmMeasurement != null)
			{
				foreach (LinkResult linkResult in olmMeasurement.LinkResults)
				{
					if (linkResult.Wavelength == wavelength)
					{
						Loss value = linkResult.Loss;
						// The under-estimated flag is encoded as EventStatus.Reflective in the
						// formatted text, so the string overload receives the accuracy only
						// through that text.
						res = this.ValidateLinkLoss(Otdr.OtdrFormatter.CurrentFormatter.FormatLoss((double)value, linkResult.UnderEstimatedLoss ? EventStatus.Reflective : EventStatus.None));
					}
				}
			}
			else if (olmBidirectionalMeasurement != null)
			{
				foreach (BidirectionalResult bidirectionalResult in olmBidirectionalMeasurement.BidirectionalResults)
				{
					if (bidirectionalResult.Wavelength == wavelength)
					{
						Loss value = bidirectionalResult.Loss;
						// In the bidirectional case, the flag comes from LossAccuracy instead of a
						// boolean, but it is encoded into the text the same way.
						res = this.ValidateLinkLoss(Otdr.OtdrFormatter.CurrentFormatter.FormatLoss((double)value, bidirectionalResult.LossAccuracy == ValueAccuracy.UnderEstimated ? EventStatus.Reflective : EventStatus.None));
					}
				}
			}


			return res;
		}

		/// <summary>
		/// Validates the average splice loss.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="wavelength">The wavelength.</param>
		/// <returns></returns>
		public MeasureState ValidateAverageSpliceLoss(Measure measure, double wavelength)
		{
			// Same row selection as ValidateLinkLoss; the last row with a matching wavelength
			// wins.
			MeasureState res = MeasureState.Pass;

			OlmMeasurement olmMeasurement = measure as OlmMeasurement;
			OlmBidirectionalMeasurement olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;

			if (olmMeasurement != null)
			{
				foreach (LinkResult linkResult in olmMeasurement.LinkResults)
				{
					if (linkResult.Wavelength == wavelength)
					{
						Loss value = linkResult.AverageSpliceLoss;
						// The Loss object is passed on as it is, keeping its Accuracy for the
						// pass-not-allowed check.
						res = this.ValidateAverageSpliceLoss(value);
					}
				}
			}
			else if (olmBidirectionalMeasurement != null)
			{
				foreach (BidirectionalResult bidirectionalResult in olmBidirectionalMeasurement.BidirectionalResults)
				{
					if (bidirectionalResult.Wavelength == wavelength)
					{
						Loss value = bidirectionalResult.AverageSpliceLoss;
						res = this.ValidateAverageSpliceLoss(value);
					}
				}
			}


			return res;
		}

		/// <summary>
		/// Validates the link cumulated loss.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="wavelength">The wavelength.</param>
		/// <returns></returns>
		public MeasureState ValidateCumulatedLoss(Measure measure, double wavelength)
		{
			// Same row selection as ValidateLinkLoss; the last row with a matching wavelength
			// wins.
			MeasureState res = MeasureState.Pass;

			OlmMeasurement olmMeasurement = measure as OlmMeasurement;
			OlmBidirectionalMeasurement olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;

			if (olmMeasurement != null)
			{
				foreach (LinkResult linkResult in olmMeasurement.LinkResults)
				{
					if (linkResult.Wavelength == wavelength)
					{
						Loss value = linkResult.CumulatedLoss;
						res = this.ValidateCumulatedLoss(value);
					}
				}
			}
			else if (olmBidirectionalMeasurement != null)
			{
				foreach (BidirectionalResult bidirectionalResult in olmBidirectionalMeasurement.BidirectionalResults)
				{
					if (bidirectionalResult.Wavelength == wavelength)
					{
						Loss value = bidirectionalResult.CumulatedLoss;
						res = this.ValidateCumulatedLoss(value);
					}
				}
			}


			return res;
		}

		/// <summary>
		/// The OTDR thresholds validator (216) gives a value past its limit as Out, one within it as Good, and
		/// None when no limit applies or no value was read; the link checks here read the first two as
		/// ExceedThresholdFail and Pass.
		/// </summary>
		private static MeasureState LinkState(MeasureState otdrState)
		{
			// Only the exact values Out and Good are translated; a combination such as Out |
			// Marginal, and every other state, is returned unchanged for the callers' own
			// comparisons.
			switch (otdrState)
			{
				case MeasureState.Out:
					return MeasureState.ExceedThresholdFail;
				case MeasureState.Good:
					return MeasureState.Pass;
				default:
					return otdrState;
			}
		}

		/// <summary>
		/// The element checks here read 216's verdict of an element's loss or reflectance, or of the attenuation of the
		/// fiber section before it (Out past its limit, Good within it, either joined with Marginal within the loss error
		/// of the limit) as Fail, Pass, MarginalFail and MarginalPass.
		/// </summary>
		private static MeasureState ElementState(MeasureState otdrState)
		{
			// Cases match exact flag combinations, so a value that carries Marginal together with
			// any other extra bit falls to the default and is returned unchanged.
			switch (otdrState)
			{
				case MeasureState.Out:
					return MeasureState.Fail;
				case MeasureState.Out | MeasureState.Marginal:
					return MeasureState.MarginalFail;
				case MeasureState.Good:
					return MeasureState.Pass;
				case MeasureState.Good | MeasureState.Marginal:
					return MeasureState.MarginalPass;
				default:
					return otdrState;
			}
		}

		/// <summary>
		/// Validates the link loss.
		/// </summary>
		/// <param name="linkLoss">The link loss.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLoss(double linkLoss)
		{
			// The double is formatted without a status, so the loss is treated as exact.
			return ValidateLinkLoss(OtdrFormatter.FormatLoss(linkLoss));
		}




		/// <summary>
		/// Validates the link loss.
		/// </summary>
		/// <param name="linkLoss">The link loss.</param>
		/// <param name="underEstimated">if set to <c>true</c> [under estimated].</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLoss(double linkLoss, bool underEstimated)
		{
			// The under-estimated flag rides in the text as EventStatus.Reflective, matching the
			// encoding used by the Measure-based overload.
			return ValidateLinkLoss(OtdrFormatter.FormatLoss(linkLoss, underEstimated ? EventStatus.Reflective : EventStatus.None));
		}

		/// <summary>
		/// Validates the link loss.
		/// </summary>
		/// <param name="linkLoss">The link loss.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLoss(Loss linkLoss)
		{
			// The public entry starts with passNotAllowed false; only the splitter check and the
			// accuracy checks inside can raise it.
			bool globalPassNotAllowedTMP = false;
			return ValidateLinkLoss(linkLoss, false, ref globalPassNotAllowedTMP);
		}

		/// <summary>
		/// Checks the maximum span loss first and then the minimum span loss; a fail or
		/// not-applicable result from either check returns ExceedThresholdFail at once. A warning
		/// from either check gives ExceedThresholdWarning, and a later step can lower it to Pass.
		/// </summary>
		internal MeasureState ValidateLinkLoss(Loss linkLoss, bool passNotAllowed, ref bool globalPassNotAllowed)
		{
			MeasureState res = MeasureState.Pass;

			// interdiction de passage en pass si ref en 1*N au dernier element du lien
			if (this.IsTwoByNSplitterBeforeLastElementOnLink())
			{
				// on declare passage en pass impossible
				passNotAllowed = true;
				// The global flag is set through ref so the caller still sees it, because the
				// local passNotAllowed is a copy that ends with this call.
				globalPassNotAllowed = true;
			}

			// The OTDR validator works on text, so the loss is formatted once and reused for both
			// the maximum and the minimum check.
			string strLinkLoss = linkLoss.ToString(OtdrFormatter.Loss);

			// max span loss
			MeasureState localRes = LinkState(this.otdrThresholdsValidator.ValidateMaximumSpanLoss(strLinkLoss));
			// The limit the OTDR validator actually used is recorded as the link limit right after
			// the call, before any early return can skip the copy.
			UsedThresholdValues.MaximumLinkLoss = this.otdrThresholdsValidator.UsedThresholdValues.MaximumSpanLoss;

			if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
			{
				return MeasureState.ExceedThresholdFail;
			}

			if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
			{
				res = MeasureState.ExceedThresholdWarning;
			}

			// An under-estimated loss may be higher than shown, so it cannot be trusted as within
			// an applicable maximum.
			if (this.otdrThresholdsValidator.OtdrThreshold != null && IsApplicable(this.otdrThresholdsValidator.OtdrThreshold.GetMaximumSpanLoss()))
			{
				if (linkLoss.Accuracy == ValueAccuracy.UnderEstimated)
				{
					passNotAllowed = true;
					globalPassNotAllowed = true;
				}
			}

			// min span loss
			localRes = LinkState(this.otdrThresholdsValidator.ValidateMinimumSpanLoss(strLinkLoss));

			if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
			{
				return MeasureState.ExceedThresholdFail;
			}

			if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
			{
				res = MeasureState.ExceedThresholdWarning;
			}

			// An over-estimated loss may be lower than shown, so it cannot be trusted as above an
			// applicable minimum.
			if (this.otdrThresholdsValidator.OtdrThreshold != null && IsApplicable(this.otdrThresholdsValidator.OtdrThreshold.MinimumSpanLoss))
			{
				if (linkLoss.Accuracy == ValueAccuracy.OverEstimated)
				{
					passNotAllowed = true;
					globalPassNotAllowed = true;
				}
			}


			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				// Only the single measurement's acquisition is checked here, unlike the length
				// check, which also looks at both bidirectional directions.
				if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				{
					res = MeasureState.Pass;
				}
			}



			// Runs after every check, so a pass-not-allowed flag raised by either span-loss block
			// still downgrades a warning from the other.
			if ((res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning) && passNotAllowed)
			{
				res = MeasureState.Pass;
			}


			return res;
		}


		/// <summary>
		/// Validates the link loss.
		/// </summary>
		/// <param name="linkLoss">The link loss.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkLoss(string linkLoss)
		{
			// String-based variant: it temporarily tightens the maximum with
			// GetMinimumMaximumSpanLoss, adds a loss-budget check on FirstMostValuableHrd, and
			// applies the splitter rule at the end instead of through a flag.
			MeasureState res = MeasureState.Pass;

			// Starts true; it is cleared when an applicable maximum span loss passed, and while it
			// is false, warnings from the loss budget and the minimum check no longer raise res.
			bool useOlmPreciseLossValTMP = true;

			LinkElementCollection.HrdOpticalPath hop = null;
			Otdr.Threshold.BasicThreshold tempThres = null;
			// Holds the original MaximumSpanLoss reference so it can be put back after the
			// temporary override.
			ThresholdValue thresVal = null;

			double pMaximumSpanLoss = double.NaN;
			tempThres = otdrThresholdsValidator.OtdrThreshold;
			pMaximumSpanLoss = this.GetMinimumMaximumSpanLoss();

			if (tempThres != null)
			{
				thresVal = tempThres.MaximumSpanLoss;
			}

			if (!double.IsNaN(pMaximumSpanLoss))
			{
				if (tempThres.MaximumSpanLoss == null)
				{
					tempThres.MaximumSpanLoss = new ThresholdValue();
				}
				else
				{
					// The clone keeps the shared ThresholdValue, still held in thresVal, from
					// being changed when Fail is overwritten below.
					tempThres.MaximumSpanLoss = tempThres.MaximumSpanLoss.Clone() as ThresholdValue;
				}
				// The override makes the limit applicable, so the validator checks against
				// pMaximumSpanLoss even when the configured threshold was off.
				tempThres.MaximumSpanLoss.Fail = pMaximumSpanLoss;
				tempThres.MaximumSpanLoss.Applicable = true;
			}

			// Read while the override is still in place, so it reflects the overridden limit
			// rather than the configured one.
			bool bMaximumSpanLossApplicable = tempThres != null && IsApplicable(tempThres.MaximumSpanLoss);
			// max span loss
			MeasureState localRes = LinkState(this.otdrThresholdsValidator.ValidateMaximumSpanLoss(linkLoss));
			// Captured before the restore below, so UsedThresholdValues reports the overridden
			// limit.
			UsedThresholdValues.MaximumLinkLoss = this.otdrThresholdsValidator.UsedThresholdValues.MaximumSpanLoss;

			if (tempThres != null)
			{
				// Restores the original reference; every return after this point leaves the shared
				// thresholds as they were before the call.
				tempThres.MaximumSpanLoss = thresVal;
			}

			if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
			{
				return MeasureState.ExceedThresholdFail;
			}

			if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
			{
				res = MeasureState.ExceedThresholdWarning;
			}
			else
				if (localRes == MeasureState.Pass && tempThres != null && bMaximumSpanLossApplicable)
				{
					useOlmPreciseLossValTMP = false;
				}


			// The loss-budget check needs settled link elements, so it is skipped while an
			// acquisition runs and when only a bidirectional measurement is set.
			if (olmMeasurement != null && olmMeasurement.acquisitionRunning == false)
			{
				hop = this.olmMeasurement.LinkElements.FirstMostValuableHrd;

				if (hop != null)
				{
					// A loss-budget fail or not-applicable result ends the check with
					// ExceedThresholdFail even after the maximum passed; only its warnings can be
					// silenced by the flag.
					localRes = ValidateLossBudget(hop.LinkElement, hop.SubLinkElement, hop.Hrd);

					if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
					{
						return MeasureState.ExceedThresholdFail;
					}

					if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
					{
						if (useOlmPreciseLossValTMP)
							res = MeasureState.ExceedThresholdWarning;
					}
				}
			}


			// min span loss
			localRes = LinkState(this.otdrThresholdsValidator.ValidateMinimumSpanLoss(linkLoss));


			if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
			{
				return MeasureState.ExceedThresholdFail;
			}

			if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
			{
				// This check still runs when the flag is off, so a minimum-span-loss fail still
				// returns ExceedThresholdFail.
				if (useOlmPreciseLossValTMP)
					res = MeasureState.ExceedThresholdWarning;
			}



			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				if (olmMeasurement != null && olmMeasurement.acquisitionRunning)
				{
					res = MeasureState.Pass;
				}
			}


			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				// Here the splitter rule lowers a warning directly, which has the same effect as
				// the passNotAllowed flag in the Loss overload.
				if (IsTwoByNSplitterBeforeLastElementOnLink())
				{
					res = MeasureState.Pass;
				}
			}




			return res;
		}




		/// <summary>
		/// Validates the cumulated loss.
		/// </summary>
		/// <param name="cumulatedLoss">The cumulated loss.</param>
		/// <returns></returns>
		public MeasureState ValidateCumulatedLoss(Loss cumulatedLoss)
		{
			// The public entry starts with passNotAllowed false; only the splitter check and the
			// accuracy check can raise it.
			bool globalPassNotAllowedTMP = false;
			return ValidateCumulatedLoss(cumulatedLoss, false, ref globalPassNotAllowedTMP);
		}

		/// <summary>
		/// Follows the same order as the Loss-based link-loss check, but against a single upper
		/// threshold, so only an under-estimated value blocks Pass.
		/// </summary>
		internal MeasureState ValidateCumulatedLoss(Loss cumulatedLoss, bool passNotAllowed, ref bool globalPassNotAllowed)
		{
			MeasureState res = MeasureState.Pass;

			// interdiction de passage en pass si ref en 1*N au dernier element du lien
			if (this.IsTwoByNSplitterBeforeLastElementOnLink())
			{
				// on declare passage en pass impossible
				passNotAllowed = true;
				globalPassNotAllowed = true;
			}

			string strCumulatedLoss = cumulatedLoss.ToString(OtdrFormatter.Loss);


			// cumulated Loss
			MeasureState localRes = LinkState(this.otdrThresholdsValidator.ValidateCumulatedLoss(strCumulatedLoss));

			if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
			{
				return MeasureState.ExceedThresholdFail;
			}

			if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
			{
				res = MeasureState.ExceedThresholdWarning;
			}
			// An under-estimated cumulated loss may exceed what is shown, so a warning against an
			// applicable limit cannot settle as Pass.
			if (this.otdrThresholdsValidator.OtdrThreshold != null && IsApplicable(this.otdrThresholdsValidator.OtdrThreshold.GetCumulatedLoss()))
			{
				if (cumulatedLoss.Accuracy == ValueAccuracy.UnderEstimated)
				{
					passNotAllowed = true;
					globalPassNotAllowed = true;
				}
			}


			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				{
					res = MeasureState.Pass;
				}
			}

			if ((res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning) && passNotAllowed)
			{
				res = MeasureState.Pass;
			}


			return res;
		}



		/// <summary>
		/// Validates the average splice loss.
		/// </summary>
		/// <param name="averageSpliceLoss">The average splice loss.</param>
		/// <returns></returns>
		public MeasureState ValidateAverageSpliceLoss(Loss averageSpliceLoss)
		{
			// The public entry starts with passNotAllowed false; only the splitter check and the
			// accuracy check can raise it.
			bool globalPassNotAllowedTMP = false;
			return ValidateAverageSpliceLoss(averageSpliceLoss, false, ref globalPassNotAllowedTMP);
		}

		/// <summary>
		/// Same shape as the cumulated-loss check, using the average splice loss threshold.
		/// </summary>
		internal MeasureState ValidateAverageSpliceLoss(Loss averageSpliceLoss, bool passNotAllowed, ref bool globalPassNotAllowed)
		{
			MeasureState res = MeasureState.Pass;


			// interdiction de passage en pass si ref en 1*N au dernier element du lien
			if (this.IsTwoByNSplitterBeforeLastElementOnLink())
			{
				// on declare passage en pass impossible
				passNotAllowed = true;
				globalPassNotAllowed = true;
			}

			string strAverageSpliceLoss = averageSpliceLoss.ToString(OtdrFormatter.Loss);


			// AverageSpliceLoss
			MeasureState localRes = LinkState(this.otdrThresholdsValidator.ValidateAverageSpliceLoss(strAverageSpliceLoss));

			if (localRes == MeasureState.ExceedThresholdFail || localRes == MeasureState.ExceedThresholdNotApplicable)
			{
				return MeasureState.ExceedThresholdFail;
			}

			if (localRes == MeasureState.ExceedThresholdWarning || localRes == MeasureState.ExceedThresholdPreWarning)
			{
				res = MeasureState.ExceedThresholdWarning;
			}
			// As for the cumulated loss, only an under-estimated value blocks Pass, because the
			// limit is an upper bound.
			if (this.otdrThresholdsValidator.OtdrThreshold != null && IsApplicable(this.otdrThresholdsValidator.OtdrThreshold.GetAverageSpliceLoss()))
			{
				if (averageSpliceLoss.Accuracy == ValueAccuracy.UnderEstimated)
				{
					passNotAllowed = true;
					globalPassNotAllowed = true;
				}
			}



			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				{
					res = MeasureState.Pass;
				}
			}

			if ((res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning) && passNotAllowed)
			{
				res = MeasureState.Pass;
			}


			return res;
		}



		/// <summary>
		/// Validates the link orl.
		/// </summary>
		/// <param name="linkOrl">The link orl.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkOrl(double linkOrl)
		{
			// The double is formatted through FormatOrl and checked by the string overload, which
			// does not collect the pass-not-allowed flag.
			return ValidateLinkOrl(OtdrFormatter.FormatOrl(linkOrl));
		}

		/// <summary>
		/// Validates the link orl.
		/// </summary>
		/// <param name="linkOrl">The link orl.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkOrl(Orl linkOrl)
		{
			// The global flag is only a sink for the ref parameter; its value is dropped once the
			// call returns.
			bool globalPassNotAllowedTMP = false;
			return ValidateLinkOrl(linkOrl, ref globalPassNotAllowedTMP);
		}


		/// <summary>
		/// Passes globalPassNotAllowed straight into the OTDR validator, which may set it; here,
		/// only a running acquisition lowers a warning.
		/// </summary>
		private MeasureState ValidateLinkOrl(Orl linkOrl, ref bool globalPassNotAllowed)
		{
			// The text is produced by the Orl's own formatting with OtdrFormatter, not by one of
			// the named format patterns the loss checks use.
			MeasureState res = LinkState(this.otdrThresholdsValidator.ValidateSpanOrl(linkOrl.ToString(OtdrFormatter), ref globalPassNotAllowed));


			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				{
					res = MeasureState.Pass;
				}
			}


			return res;
		}

		/// <summary>
		/// Validates the link orl.
		/// </summary>
		/// <param name="linkOrl">The link orl.</param>
		/// <returns></returns>
		public MeasureState ValidateLinkOrl(string linkOrl)
		{
			// This call does not report the pass-not-allowed flag, so callers that need it should
			// use the Orl overload.
			MeasureState res = LinkState(this.otdrThresholdsValidator.ValidateSpanOrl(linkOrl));

			if (res == MeasureState.ExceedThresholdWarning || res == MeasureState.ExceedThresholdPreWarning)
			{
				if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
				{
					res = MeasureState.Pass;
				}
			}

			return res;
		}

		/// <summary>
		/// Validates the loss.
		/// </summary>
		/// <param name="linkElement">The link element.</param>
		/// <param name="loss">The loss.</param>
		/// <returns></returns>
		public MeasureState ValidateLoss(LinkElement linkElement, double loss)
		{
			// The status of the element's physical event at the threshold wavelength goes into the
			// formatted loss, so the downstream check sees, for example, a reflective event.
			EventStatus lossStatus = EventStatus.None;
			if (linkElement != null && this.otdrThresholdsValidator.OtdrThreshold != null)
			{
				// The direct cast throws InvalidCastException when the configured threshold is not
				// an Otdr.Threshold.OtdrThreshold.
				OlmPhysicalEvent olmPE = linkElement.PhysicalEvents.FindByWavelength(((Otdr.Threshold.OtdrThreshold)this.otdrThresholdsValidator.OtdrThreshold).Wavelength);
				if (olmPE != null && olmPE.PhysicalEvent != null)
				{
					lossStatus = olmPE.PhysicalEvent.Status;
				}
			}

			return ValidateLoss(linkElement, OtdrFormatter.FormatLoss(loss, lossStatus));
		}

		/// <summary>
		/// Convenience overload for callers that do not need to know whether the threshold was not
		/// applicable for one sub-element; that flag is discarded.
		/// </summary>
		internal MeasureState ValidateLoss(LinkElement linkElement, double loss, bool passNotAllowed, ref bool globalPassNotAllowed)
		{
			bool thresholdNotApplicableForOneSub = false;
			return ValidateLoss(linkElement, loss, passNotAllowed, ref globalPassNotAllowed, ref thresholdNotApplicableForOneSub);
		}

		/// <summary>
		/// Same status lookup as the public double overload, but the found physical event is also
		/// passed on, so the final check can use it directly.
		/// </summary>
		internal MeasureState ValidateLoss(LinkElement linkElement, double loss, bool passNotAllowed, ref bool globalPassNotAllowed,
			ref bool thresholdNotApplicableForOneSub)
		{
			EventStatus lossStatus = EventStatus.None;
			OlmPhysicalEvent olmPE = null;
			if (linkElement != null && this.otdrThresholdsValidator.OtdrThreshold != null)
			{
				olmPE = linkElement.PhysicalEvents.FindByWavelength(((Otdr.Threshold.OtdrThreshold)this.otdrThresholdsValidator.OtdrThreshold).Wavelength);
				if (olmPE != null && olmPE.PhysicalEvent != null)
				{
					lossStatus = olmPE.PhysicalEvent.Status;
				}
			}

			return ValidateLoss(linkElement, olmPE, OtdrFormatter.FormatLoss(loss, lossStatus), passNotAllowed, ref globalPassNotAllowed, ref thresholdNotApplicableForOneSub);
		}


		/// <summary>
		/// Validates the loss.
		/// </summary>
		/// <param name="linkElement">The link element.</param>
		/// <param name="loss">The loss.</param>
		/// <returns></returns>
		public MeasureState ValidateLoss(LinkElement linkElement, string loss)
		{
			bool passNotAllowedTMP = false;
			bool globalPassNotAllowedTMP = false;

			// Only the single measurement's acquisition blocks Pass here; bidirectional
			// acquisitions are not checked.
			if (this.olmMeasurement != null && this.olmMeasurement.acquisitionRunning)
			{
				passNotAllowedTMP = true;
			}

			bool thresholdNotApplicableForOneSub = false;
			// A null physical event is passed because text input has no event lookup; any status
			// must already be in the loss text.
			MeasureState measureStateTMP = this.ValidateLoss(linkElement, null, loss, passNotAllowedTMP, ref globalPassNotAllowedTMP, ref thresholdNotApplicableForOneSub);

			// This is a flag test, so any state that contains all the ExceedThresholdNotApplicable
			// bits is reported as Pass to public callers.
			if ((measureStateTMP & MeasureState.ExceedThresholdNotApplicable) == MeasureState.ExceedThresholdNotApplicable)
			{
				measureStateTMP = MeasureState.Pass;
			}
			return measureStateTMP;
		}



		#endregion
	}
}
