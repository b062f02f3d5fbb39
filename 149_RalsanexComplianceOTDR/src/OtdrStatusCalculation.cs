/*
 * Checks the traces of one OTDR measurement against pass/fail thresholds and returns a
 * ValidatorResults row for each failed check. ValidatePfVerdict chooses which traces to check, and
 * each trace then goes through GetVerdicts. GetVerdicts builds a wavelength label and runs the
 * link checks (span length, span loss, and span ORL for single-pulse traces) before the event
 * checks (connector loss and reflectance, splice loss, fiber section attenuation). Every
 * comparison goes through GetVerdict, which rounds the measured value and tests it against the
 * Fail limit and then the Warning limit. Only Fail verdicts become rows, so warnings and unknown
 * verdicts are dropped. Results are gathered in lists that are returned or passed down, and
 * nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OTDR.Properties;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using static System.Math;

namespace Ralsanex.Compliance.OTDR
{
	/// <summary>
	/// Holds only constants, so every method works solely on its arguments and a call leaves
	/// nothing behind for the next one.
	/// </summary>
	public class OtdrStatusCalculation
	{
		private const int OTDR_MODEL24 = 24;
		private const int OTDR_MODEL30 = 30;
		private const int OTDR_MODEL37 = 37;
		private const int OTDR_MODEL44 = 44;
		private const int OTDR_MODEL55 = 55;
		private const int OTDR_MODEL103 = 103;
		private const int OTDR_MODEL107 = 107;
		private const int OTDR_MODEL108 = 108;
		private const int OTDR_MODEL112 = 112;
		private const int OTDR_MODEL136 = 136;

		/// <summary>
		/// Only the file-name part of the path appears in the results. If the file has no
		/// single-pulse or bidirectional traces, the returned list is empty.
		/// </summary>
		internal List<ValidatorResults> ValidatePfVerdict(OtdrData fileData, string fullfileName, string fileType, Ralsanex.Kernos.Unit distanceUnit)
		{
			var fileName = Path.GetFileName(fullfileName);
			var verdictResults = new List<ValidatorResults>();
			// Single-pulse traces take precedence: if there is at least one, the bidirectional
			// traces are not checked at all.
			if (fileData.SinglePulseTraces.Count > 0)
			{
				foreach (var item in fileData.SinglePulseTraces)
				{
					var verdicts = GetVerdicts(fileName, item, distanceUnit, fileType);
					if (verdicts.Count > 0)
					{
						verdictResults.AddRange(verdicts);
					}
				}
			}
			else
			{
				foreach (var item in fileData.BidirectionalTraces)
				{
					var verdicts = GetVerdicts(fileName, item, distanceUnit, fileType);
					if (verdicts.Count > 0)
					{
						verdictResults.AddRange(verdicts);
					}
				}
			}
			return verdictResults;
		}

		/// <summary>
		/// The label defaults to SelectedWavelength's text. For a tunable source, the exact
		/// wavelength is converted to nano and shown with two decimals plus " nm". Link results
		/// come before event results in the returned list.
		/// </summary>
		private List<ValidatorResults> GetVerdicts(string fileName, SinglePulseTrace singleTrace, Ralsanex.Kernos.Unit applicationUnit, string fileType)
		{
			var verdictResults = new List<ValidatorResults>();
			var wavelengthText = singleTrace.SelectedWavelength.ToString();
			if (singleTrace.TunableWavelength)
			{
				wavelengthText = Kernos.Convert.ToUnit(singleTrace.ExactWavelength, Kernos.Unit.None, Kernos.Unit.Nano).ToString("F2") + " nm";
			}
			verdictResults.AddRange(GetLinkVerdict(fileName, singleTrace, applicationUnit, fileType, wavelengthText));
			verdictResults.AddRange(GetEventVerdict(fileName, singleTrace, fileType, wavelengthText));
			return verdictResults;
		}

		private List<ValidatorResults> GetVerdicts(string fileName, BidirectionalTrace singleTrace, Ralsanex.Kernos.Unit applicationUnit, string fileType)
		{
			var verdictResults = new List<ValidatorResults>();
			var wavelengthText = ((SinglePulseTrace)singleTrace.TraceAB).SelectedWavelength.ToString();
			// For a bidirectional trace, the exact wavelength is used only when both directions
			// are tunable. The label is always taken from the AB trace.
			if (((SinglePulseTrace)singleTrace.TraceAB).TunableWavelength && ((SinglePulseTrace)singleTrace.TraceBA).TunableWavelength)
			{
				wavelengthText = Kernos.Convert.ToUnit(((SinglePulseTrace)singleTrace.TraceAB).ExactWavelength, Kernos.Unit.None, Kernos.Unit.Nano).ToString("F2") + " nm";
			}
			verdictResults.AddRange(GetLinkVerdict(fileName, singleTrace, applicationUnit, fileType, wavelengthText));
			verdictResults.AddRange(GetEventVerdict(fileName, singleTrace, fileType, wavelengthText));
			return verdictResults;
		}

		/// <summary>
		/// The span bounds start at negative and positive infinity, so a missing event table entry
		/// for span start or end leaves that side open. With neither entry, every physical event
		/// counts as inside the span.
		/// </summary>
		private List<ValidatorResults> GetEventVerdict(string fileName, SinglePulseTrace singleTrace, string fileType, string wavelength)
		{
			var verdictResults = new List<ValidatorResults>();
			double spanStartPosition = double.NegativeInfinity;
			double spanEndPosition = double.PositiveInfinity;
			if (singleTrace.EventTable != null && singleTrace.EventTable.SpanStartEvent != null)
			{
				spanStartPosition = singleTrace.EventTable.SpanStartEvent.Position;
			}
			if (singleTrace.EventTable != null && singleTrace.EventTable.SpanEndEvent != null)
			{
				spanEndPosition = singleTrace.EventTable.SpanEndEvent.Position;
			}
			var count = 0;
			foreach (var item in singleTrace.EventTable)
			{
				if (item is PhysicalEvent)
				{
					var physicalEvent = item as PhysicalEvent;
					if (physicalEvent.Position >= spanStartPosition && physicalEvent.Position <= spanEndPosition)
					{
						++count;
						if (GetThresholdsapplicationStatus(singleTrace.IncludeSpanStart, singleTrace.IncludeSpanEnd, physicalEvent))
						{
							if ((physicalEvent.Status & EventStatus.IsAutoGenerated) != EventStatus.IsAutoGenerated)
							{
								EventValidation(fileName, singleTrace.Thresholds, fileType, wavelength, verdictResults, count, physicalEvent);
							}
						}
					}
				}
				else
				{
					// Non-physical entries go here, and SectionValidation ignores anything that is
					// not a FiberSection.
					SectionValidation(fileName, singleTrace.Thresholds, fileType, wavelength, verdictResults, spanStartPosition, spanEndPosition, count, item);
				}
			}
			return verdictResults;
		}

		/// <summary>
		/// The SpanStart flag is tested first, so an event flagged as both start and end follows
		/// includeSpanStart only. Any event that is neither is always checked.
		/// </summary>
		private static bool GetThresholdsapplicationStatus(bool includeSpanStart, bool includeSpanEnd, PhysicalEvent physicalEvent)
		{
			bool isFailLimitApplicable = false;
			if ((physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
			{
				if (includeSpanStart)
				{
					isFailLimitApplicable = true;
				}
			}
			else if ((physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
			{
				if (includeSpanEnd)
				{
					isFailLimitApplicable = true;
				}
			}
			else
			{
				isFailLimitApplicable = true;
			}

			return isFailLimitApplicable;
		}

		/// <summary>
		/// Loss is shown with three decimals, the same precision GetVerdict used for the splice
		/// comparison.
		/// </summary>
		private static ValidatorResults CreateSpliceResult(string fileName, ThresholdValue threshold, string fileType, int count, PhysicalEvent pe, string wavelength)
		{
			var validatorResult = new ValidatorResults();
			validatorResult.Problem = fileName;
			validatorResult.Type = fileType;
			validatorResult.FailedTopic = Resources.PF_EventThresholds;
			validatorResult.Parameter = "Event #" + count + ", " + Resources.SpliceLoss + string.Format(" ({0})", wavelength);
			validatorResult.ActualValue = pe.Loss.ToString("F3") + " dB";
			validatorResult.ExpectedValue = "<= " + threshold.Fail.ToString("F3") + " dB";
			return validatorResult;
		}

		/// <summary>
		/// Same walk as the single-pulse overload, using the bidirectional trace's event table,
		/// thresholds and include flags, so the event numbering matches between the two.
		/// </summary>
		private List<ValidatorResults> GetEventVerdict(string fileName, BidirectionalTrace singleTrace, string fileType, string wavelength)
		{
			var verdictResults = new List<ValidatorResults>();
			double spanStartPosition = double.NegativeInfinity;
			double spanEndPosition = double.PositiveInfinity;
			if (singleTrace.EventTable != null && singleTrace.EventTable.SpanStartEvent != null)
			{
				spanStartPosition = singleTrace.EventTable.SpanStartEvent.Position;
			}
			if (singleTrace.EventTable != null && singleTrace.EventTable.SpanEndEvent != null)
			{
				spanEndPosition = singleTrace.EventTable.SpanEndEvent.Position;
			}

			int count = 0;
			foreach (var item in singleTrace.EventTable)
			{
				if (item is PhysicalEvent)
				{
					var physicalEvent = item as PhysicalEvent;
					if (physicalEvent.Position >= spanStartPosition && physicalEvent.Position <= spanEndPosition)
					{
						++count;
						if (GetThresholdsapplicationStatus(singleTrace.IncludeSpanStart, singleTrace.IncludeSpanEnd, physicalEvent))
						{
							if ((physicalEvent.Status & EventStatus.IsAutoGenerated) != EventStatus.IsAutoGenerated)
							{
								EventValidation(fileName, singleTrace.Thresholds, fileType, wavelength, verdictResults, count, physicalEvent);
							}
						}
					}
				}
				else
				{
					SectionValidation(fileName, singleTrace.Thresholds, fileType, wavelength, verdictResults, spanStartPosition, spanEndPosition, count, item);
				}
			}
			return verdictResults;
		}

		/// <summary>
		/// A section is checked only if three conditions hold. Its Length must exceed
		/// MinimumFiberSectionLength multiplied by 1000. It must end after the span start. Its end,
		/// computed from position and length each rounded to four decimals, must not pass the
		/// rounded span end. The rounding keeps a section that ends on the span end from being
		/// dropped. Example: position 100.00004 and length 899.99997 sum to 1000.00001 raw, but
		/// 100.0000 + 900.0000 = 1000.0000 is accepted against a span end of 1000.
		/// </summary>
		private void SectionValidation(string fileName, BasicThreshold threshold, string fileType, string wavelength, List<ValidatorResults> verdictResults, double spanStartPosition, double spanEndPosition, int count, Event item)
		{
			var fiberSection = item as FiberSection;
			if (fiberSection != null)
			{
				if (fiberSection.Length > threshold.MinimumFiberSectionLength * 1000 && fiberSection.Position + fiberSection.Length > spanStartPosition && Round(fiberSection.Position, 4) + Round(fiberSection.Length, 4) <= Round(spanEndPosition, 4))
				{
					// Attenuation and both limits are multiplied by 1000 and compared at three
					// decimals. Example: attenuation 0.00035 becomes 0.350 and Fail 0.0003 becomes
					// 0.3, so the result is Fail. The unscaled threshold goes to
					// CreateAttenuationResult, which applies the factor of 1000 itself.
					ThresholdValue fiberThreshold = new ThresholdValue();
					fiberThreshold.Fail = threshold.FiberSectionAttenuation.Fail * 1000;
					fiberThreshold.Applicable = threshold.FiberSectionAttenuation.Applicable;
					fiberThreshold.Warning = threshold.FiberSectionAttenuation.Warning * 1000;
					fiberThreshold.Id = threshold.FiberSectionAttenuation.Id;
					fiberThreshold.ThresholdValueType = threshold.FiberSectionAttenuation.ThresholdValueType;
					var verdictResult = GetVerdict(fiberSection.Attenuation * 1000, fiberThreshold, ThresholdComparator.GreaterThen, 3);
					if (verdictResult == Verdict.Fail)
					{
						var validatorResult = CreateAttenuationResult(fileName, threshold.FiberSectionAttenuation, fileType, count, fiberSection, wavelength);
						verdictResults.Add(validatorResult);
					}
				}
			}
		}

		/// <summary>
		/// A connector without sub-events is tested for loss (three decimals) and reflectance (one
		/// decimal) separately, so it can add two rows. A merged connector uses
		/// GetPassFailStatusForMergedEvent for both tests. Any event type other than Connector is
		/// tested against the splice loss limit.
		/// </summary>
		private void EventValidation(string fileName, BasicThreshold threshold, string fileType, string wavelength, List<ValidatorResults> verdictResults, int count, PhysicalEvent physicalEvent)
		{
			if (physicalEvent.Type == EventType.Connector)
			{
				if (physicalEvent.SubEvents.Count == 0)
				{
					if (GetVerdict(physicalEvent.Loss, threshold.ConnectorLoss, ThresholdComparator.GreaterThen, 3) == Verdict.Fail)
					{
						var validatorResult = CreateConnecorResult(fileName, threshold.ConnectorLoss, fileType, count, physicalEvent, wavelength);
						verdictResults.Add(validatorResult);
					}
					if (GetVerdict(physicalEvent.Reflectance, threshold.Reflectance, ThresholdComparator.GreaterThen, 1) == Verdict.Fail)
					{
						var validatorResult = CreateReflectanceResult(fileName, threshold.Reflectance, fileType, count, physicalEvent, wavelength);
						verdictResults.Add(validatorResult);
					}
				}
				else
				{
					ThresholdValue thresholdToUse;
					if (GetPassFailStatusForMergedEvent(physicalEvent, true, threshold, out thresholdToUse) == Verdict.Fail)
					{
						// The expected value shown is the combined threshold built from the
						// sub-events, not the single connector limit.
						var validatorResult = CreateConnecorResult(fileName, thresholdToUse, fileType, count, physicalEvent, wavelength);
						verdictResults.Add(validatorResult);
					}
					if (GetPassFailStatusForMergedEvent(physicalEvent, false, threshold, out thresholdToUse) == Verdict.Fail)
					{
						// Merged reflectance is compared against the plain reflectance limit, so
						// that limit is also the one reported.
						var validatorResult = CreateReflectanceResult(fileName, threshold.Reflectance, fileType, count, physicalEvent, wavelength);
						verdictResults.Add(validatorResult);
					}
				}
			}
			else if (GetVerdict(physicalEvent.Loss, threshold.SpliceLoss, ThresholdComparator.GreaterThen, 3) == Verdict.Fail)
			{
				var validatorResult = CreateSpliceResult(fileName, threshold.SpliceLoss, fileType, count, physicalEvent, wavelength);
				verdictResults.Add(validatorResult);
			}
		}

		/// <summary>
		/// Example: count 3 gives the label "Event #3-#4". Both the measured attenuation and the
		/// Fail limit are multiplied by 1000 and shown with three decimals in dB/km.
		/// </summary>
		private static ValidatorResults CreateAttenuationResult(string fileName, ThresholdValue threshold, string fileType, int count, FiberSection fiberSection, string wavelength)
		{
			var validatorResult = new ValidatorResults();
			validatorResult.Problem = fileName;
			validatorResult.Type = fileType;
			validatorResult.FailedTopic = Resources.PF_EventThresholds;
			validatorResult.Parameter = "Event #" + count + "-#" + (count + 1) + ", " + Resources.FiberSection + string.Format(" ({0})", wavelength);
			validatorResult.ActualValue = (fiberSection.Attenuation * 1000d).ToString("F3") + " dB/km";
			validatorResult.ExpectedValue = "<= " + (threshold.Fail * 1000).ToString("F3") + " dB/km";
			return validatorResult;
		}

		/// <summary>
		/// For a merged event, the highest sub-event reflectance is shown, which is the value
		/// GetPassFailStatusForMergedEvent compared. A saturated event gets a leading "&gt;" before
		/// the value. Values and the limit use one decimal.
		/// </summary>
		private static ValidatorResults CreateReflectanceResult(string fileName, ThresholdValue threshold, string fileType, int count, PhysicalEvent physicalEvent, string wavelength)
		{
			var validatorResult = new ValidatorResults();
			validatorResult.Problem = fileName;
			validatorResult.Type = fileType;
			validatorResult.FailedTopic = Resources.PF_EventThresholds;
			validatorResult.Parameter = "Event #" + count + ", " + Resources.ConnectorReflectance + string.Format(" ({0})", wavelength);
			if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
			{
				if (physicalEvent.SubEvents.Count > 0)
				{
					var reflectance = HighestReflectance(physicalEvent);
					validatorResult.ActualValue = "> ".Trim() + reflectance.ToString("F1") + " dB";
				}
				else
				{
					validatorResult.ActualValue = "> ".Trim() + physicalEvent.Reflectance.ToString("F1") + " dB";
				}
			}
			else
			{
				if (physicalEvent.SubEvents.Count > 0)
				{
					var reflectance = HighestReflectance(physicalEvent);
					validatorResult.ActualValue = reflectance.ToString("F1") + " dB";
				}
				else
				{
					validatorResult.ActualValue = physicalEvent.Reflectance.ToString("F1") + " dB";
				}
			}
			validatorResult.ExpectedValue = "<= " + threshold.Fail.ToString("F1") + " dB";
			return validatorResult;
		}

		/// <summary>
		/// Starts from NaN, takes the first sub-event's value, then keeps the largest. With no
		/// sub-events it returns NaN, and the callers shown here call it only when SubEvents.Count
		/// &gt; 0.
		/// </summary>
		private static double HighestReflectance(PhysicalEvent physicalEvent)
		{
			var highestReflectance = double.NaN;
			foreach (var subEvent in physicalEvent.SubEvents)
			{
				if (double.IsNaN(highestReflectance))
				{
					highestReflectance = subEvent.Reflectance;
				}
				else
				{
					if (subEvent.Reflectance > highestReflectance)
					{
						highestReflectance = subEvent.Reflectance;
					}
				}
			}
			return highestReflectance;
		}

		/// <summary>
		/// Loss is shown with three decimals. For a merged event, the loss is the merged event's
		/// own total, and the expected value is whatever threshold the caller passed, possibly a
		/// summed one.
		/// </summary>
		private static ValidatorResults CreateConnecorResult(string fileName, ThresholdValue threshold, string fileType, int count, PhysicalEvent physicalEvent, string wavelength)
		{
			var validatorResult = new ValidatorResults();
			validatorResult.Problem = fileName;
			validatorResult.Type = fileType;
			validatorResult.FailedTopic = Resources.PF_EventThresholds;
			validatorResult.Parameter = "Event #" + count + ", " + Resources.ConnectorLoss + string.Format(" ({0})", wavelength);
			if (physicalEvent.SubEvents.Count > 0)
			{
				validatorResult.ActualValue = physicalEvent.Loss.ToString("F3") + " dB";
			}
			else
			{
				validatorResult.ActualValue = physicalEvent.Loss.ToString("F3") + " dB";
			}
			validatorResult.ExpectedValue = "<= " + threshold.Fail.ToString("F3") + " dB";
			return validatorResult;
		}

		/// <summary>
		/// Builds a combined limit by adding the Fail and Warning values of the connector limit for
		/// each connector sub-event and the splice limit for every other sub-event. Example: two
		/// connectors at 0.5 and one splice at 0.1 give Fail 1.1, so a merged loss of 1.2 fails.
		/// The combined limit is returned through the out parameter and stays null when there are
		/// no sub-events. Returns Unknown when no check applies.
		/// </summary>
		private Verdict GetPassFailStatusForMergedEvent(PhysicalEvent mergedEvent, bool isLossValue, BasicThreshold thresholds, out ThresholdValue threshold)
		{
			#region this region is for getting the applicable threshold value

			Verdict verdict = Verdict.Unknown;
			var reflectance = double.NaN;
			var hasConnector = false;
			var hasSplice = false;
			var combineThresholdApplicable = false;
			threshold = null;
			foreach (var subEvent in mergedEvent.SubEvents)
			{
				if (subEvent.Type == EventType.Connector)
				{
					hasConnector = true;
					if (threshold == null)
					{
						threshold = new ThresholdValue();
						threshold.Fail = thresholds.ConnectorLoss.Fail;
						threshold.Warning = thresholds.ConnectorLoss.Warning;
					}
					else
					{
						threshold.Fail = threshold.Fail + thresholds.ConnectorLoss.Fail;
						threshold.Warning = threshold.Warning + thresholds.ConnectorLoss.Warning;
					}
				}
				else
				{
					hasSplice = true;
					if (threshold == null)
					{
						threshold = new ThresholdValue();
						threshold.Fail = thresholds.SpliceLoss.Fail;
						threshold.Warning = thresholds.SpliceLoss.Warning;
					}
					else
					{
						threshold.Fail = threshold.Fail + thresholds.SpliceLoss.Fail;
						threshold.Warning = threshold.Warning + thresholds.SpliceLoss.Warning;
					}
				}
				if (!isLossValue)
				{
					// Seeds with the first sub-event's reflectance and then keeps the largest one
					// seen. This is gathered only for the reflectance check.
					if (reflectance.ToString() == double.NaN.ToString())
					{
						reflectance = subEvent.Reflectance;
					}
					else
					{
						if (subEvent.Reflectance > reflectance)
						{
							reflectance = subEvent.Reflectance;
						}
					}
				}
			}
			if ((mergedEvent.Status & EventStatus.IsAutoGenerated) == EventStatus.IsAutoGenerated)
			{
				combineThresholdApplicable = false;
			}
			else
			{
				// The loss check applies only when every kind of limit present among the
				// sub-events exists and is applicable. The reflectance check needs at least one
				// connector sub-event.
				if (isLossValue)
				{
					if (hasConnector && hasSplice)
					{
						if (thresholds.ConnectorLoss != null && thresholds.ConnectorLoss.Applicable && thresholds.SpliceLoss != null && thresholds.SpliceLoss.Applicable)
						{
							combineThresholdApplicable = true;
						}
					}
					else if (hasConnector && !hasSplice)
					{
						if (thresholds.ConnectorLoss != null && thresholds.ConnectorLoss.Applicable)
						{
							combineThresholdApplicable = true;
						}
					}
					else if (!hasConnector && hasSplice)
					{
						if (thresholds.SpliceLoss != null && thresholds.SpliceLoss.Applicable)
						{
							combineThresholdApplicable = true;
						}
					}
				}
				else
				{
					if (hasConnector && thresholds.Reflectance != null && thresholds.Reflectance.Applicable)
					{
						combineThresholdApplicable = true;
					}
				}
			}
			#endregion
			if (combineThresholdApplicable)
			{
				if (isLossValue)
				{
					// The summed limit is marked applicable here so that GetVerdict does not
					// return Unknown for it.
					threshold.Applicable = combineThresholdApplicable;
					verdict = GetVerdict(mergedEvent.Loss, threshold, ThresholdComparator.GreaterThen, 3);
					// Any non-pass loss result becomes Unknown unless the splice threshold exists
					// and is applicable. This applies only to merges that contain a splice.
					if (verdict != Verdict.Pass && hasSplice && (thresholds.SpliceLoss == null || !thresholds.SpliceLoss.Applicable))
					{
						verdict = Verdict.Unknown;
					}
				}
				else
				{
					// The reflectance limit is not summed: the highest sub-event reflectance is
					// compared against the single limit at one decimal.
					if (thresholds.Reflectance != null && thresholds.Reflectance.Applicable)
					{
						verdict = GetVerdict(reflectance, thresholds.Reflectance, ThresholdComparator.GreaterThen, 1);
					}
				}
			}
			return verdict;
		}

		/// <summary>
		/// Runs the length, loss and ORL checks in that order. Each check is skipped when its
		/// measured value is NaN.
		/// </summary>
		private List<ValidatorResults> GetLinkVerdict(string fileName, SinglePulseTrace singleTrace, Ralsanex.Kernos.Unit applicationUnit, string fileType, string wavelength)
		{
			var verdictResults = new List<ValidatorResults>();
			GetLinkLengthVerdict(fileName, singleTrace.SpansLength, applicationUnit, fileType, wavelength, verdictResults, singleTrace.Thresholds.MinimumSpanLength);
			#region Span Loss
			GetLinkLossVerdict(fileName, singleTrace.SpansLoss, fileType, wavelength, verdictResults, singleTrace.Thresholds.MaximumSpanLoss);

			#endregion
			#region Span ORL
			if (!double.IsNaN(singleTrace.SpansOrl))
			{
				var verdictSpanOrl = Verdict.Unknown;
				// A non-negative ORL fails when it is below the Fail limit at two decimals. A
				// negative ORL is read as its magnitude and fails only when that magnitude is
				// below Fail, with no warning band and no rounding. Example: ORL -25 with Fail 30
				// gives 25 < 30, so it fails and the row shows "<25.00 dB".
				if (singleTrace.SpansOrl >= 0)
				{
					verdictSpanOrl = GetVerdict(singleTrace.SpansOrl, singleTrace.Thresholds.SpanOrl, ThresholdComparator.LessThen, 2);
				}
				else if (System.Math.Abs(singleTrace.SpansOrl) < System.Convert.ToDouble(singleTrace.Thresholds.SpanOrl.Fail) && singleTrace.Thresholds.SpanOrl.Applicable)
				{
					verdictSpanOrl = Verdict.Fail;
				}
				if (verdictSpanOrl == Verdict.Fail)
				{
					var validatorResult = new ValidatorResults();
					validatorResult.Problem = fileName;
					validatorResult.Type = fileType;
					validatorResult.FailedTopic = Resources.PF_LinkThresholds;
					validatorResult.Parameter = Resources.SpanORL + string.Format(" ({0})", wavelength);
					if (singleTrace.SpansOrl < 0)
					{
						validatorResult.ActualValue = "< ".Trim() + (-singleTrace.SpansOrl).ToString("F2") + " dB";
					}
					else
					{
						validatorResult.ActualValue = singleTrace.SpansOrl.ToString("F2") + " dB";
					}
					validatorResult.ExpectedValue = ">= " + singleTrace.Thresholds.SpanOrl.Fail.ToString("F2") + " dB";
					verdictResults.Add(validatorResult);
				}
			}
			#endregion
			return verdictResults;
		}

		/// <summary>
		/// Skipped when the loss is NaN. Otherwise the loss fails when it is above the limit after
		/// rounding to three decimals, and the row reports both values with three decimals.
		/// </summary>
		private void GetLinkLossVerdict(string fileName, double spanLoss, string fileType, string wavelength, List<ValidatorResults> verdictResults, ThresholdValue threshold)
		{
			if (!double.IsNaN(spanLoss))
			{
				var verdictSpanLoss = GetVerdict(spanLoss, threshold, ThresholdComparator.GreaterThen, 3);
				if (verdictSpanLoss == Verdict.Fail)
				{
					var validatorResult = new ValidatorResults();
					validatorResult.Problem = fileName;
					validatorResult.Type = fileType;
					validatorResult.FailedTopic = Resources.PF_LinkThresholds;
					validatorResult.Parameter = Resources.SpanLoss + string.Format(" ({0})", wavelength);
					validatorResult.ActualValue = spanLoss.ToString("F3") + " dB";
					validatorResult.ExpectedValue = "<= " + threshold.Fail.ToString("F3") + " dB";
					verdictResults.Add(validatorResult);
				}
			}
		}

		/// <summary>
		/// The length and both limits are converted from the base unit to the application unit
		/// before comparing, so the four-decimal rounding happens in the displayed unit. The length
		/// fails when it is shorter than the minimum. Example: a length of 0.99996 against a
		/// minimum of 1 rounds to 1.0000, which is not below 1, so it passes.
		/// </summary>
		private void GetLinkLengthVerdict(string fileName, double linkLength, Ralsanex.Kernos.Unit applicationUnit, string fileType, string wavelength, List<ValidatorResults> verdictResults, ThresholdValue threshold)
		{
			if (!double.IsNaN(linkLength))
			{
				ThresholdValue spanLengthFailWarningThreshold = new ThresholdValue();
				spanLengthFailWarningThreshold.Fail = Kernos.Convert.ToUnit(threshold.Fail, Kernos.Unit.None, applicationUnit);
				spanLengthFailWarningThreshold.Applicable = threshold.Applicable;
				spanLengthFailWarningThreshold.Warning = Kernos.Convert.ToUnit(threshold.Warning, Kernos.Unit.None, applicationUnit);
				spanLengthFailWarningThreshold.Id = threshold.Id;
				spanLengthFailWarningThreshold.ThresholdValueType = threshold.ThresholdValueType;
				var spanLength = Kernos.Convert.ToUnit(linkLength, Kernos.Unit.None, applicationUnit);
				var verdictSpanLength = GetVerdict(spanLength, spanLengthFailWarningThreshold, ThresholdComparator.LessThen, 4);
				if (verdictSpanLength == Verdict.Fail)
				{
					var validatorResult = new ValidatorResults();
					validatorResult.Problem = fileName;
					validatorResult.Type = fileType;
					validatorResult.FailedTopic = Resources.PF_LinkThresholds;
					validatorResult.Parameter = Resources.SpanLength + string.Format(" ({0})", wavelength);
					validatorResult.ActualValue = Kernos.Convert.ToUnit(linkLength, Kernos.Unit.None, (Kernos.Unit)applicationUnit).ToString("F4") + " " + applicationUnit.ToString();
					validatorResult.ExpectedValue = ">= " + Kernos.Convert.ToUnit(threshold.Fail, Kernos.Unit.None, (Kernos.Unit)applicationUnit).ToString("F4") + " " + applicationUnit.ToString();
					verdictResults.Add(validatorResult);
				}
			}
		}

		/// <summary>
		/// Length and loss come from BidirectionalTraceMeasurements built from both directions.
		/// Bidirectional traces get no ORL check.
		/// </summary>
		private List<ValidatorResults> GetLinkVerdict(string fileName, BidirectionalTrace singleTrace, Ralsanex.Kernos.Unit applicationUnit, string fileType, string wavelength)
		{
			var trace = new BidirectionalTraceMeasurements(singleTrace);
			var verdictResults = new List<ValidatorResults>();
			GetLinkLengthVerdict(fileName, trace.SpanLength, applicationUnit, fileType, wavelength, verdictResults, singleTrace.Thresholds.MinimumSpanLength);
			#region Span Loss
			GetLinkLossVerdict(fileName, trace.SpanLoss, fileType, wavelength, verdictResults, singleTrace.Thresholds.MaximumSpanLoss);
			#endregion
			return verdictResults;
		}

		/// <summary>
		/// Returns Unknown in four cases: the threshold is null, its Fail is NaN, it is not
		/// applicable, or the value is NaN or infinite. Otherwise the comparator chooses the
		/// direction of the test. The value is rounded away from zero to the given number of
		/// decimals, but the limits are not rounded. Fail is tested before Warning. A comparator
		/// not listed here leaves the result Unknown.
		/// </summary>
		private Verdict GetVerdict(double value, ThresholdValue threshold, ThresholdComparator comparisonOperator, int decimals)
		{
			Verdict verdict = Verdict.Unknown;

			if (threshold == null || double.IsNaN(threshold.Fail))
			{
				return verdict;
			}
			if (!threshold.Applicable || double.IsInfinity(value) || double.IsNaN(value))
			{
				return verdict;
			}
			switch (comparisonOperator)
			{
				case ThresholdComparator.GreaterThen:
					verdict = GetVerdictForGreaterThen(value, threshold, decimals);
					break;
				case ThresholdComparator.LessThen:
					verdict = GetVerdictForLessThen(value, threshold, decimals);
					break;
				case ThresholdComparator.GreaterThenEqual:
					verdict = GetVerdictForGreaterThenEqual(value, threshold, decimals);
					break;
				case ThresholdComparator.LessThenEqual:
					verdict = GetVerdictForLessThenEqual(value, threshold, decimals);
					break;
				case ThresholdComparator.Equals:
					verdict = GetVerdictForEqual(value, threshold, decimals);
					break;
			}
			return verdict;
		}


		/// <summary>
		/// Matches only when the rounded value is exactly equal to Fail or to Warning. Any other
		/// value passes.
		/// </summary>
		private Verdict GetVerdictForEqual(double value, ThresholdValue threshold, int decimals)
		{
			Verdict verdict;
			if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) == threshold.Fail)
			{
				verdict = Verdict.Fail;
			}
			else if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) == threshold.Warning)
			{
				verdict = Verdict.Warning;
			}
			else
			{
				verdict = Verdict.Pass;
			}
			return verdict;
		}

		/// <summary>
		/// Fail when the rounded value is at or below Fail, Warning when it is at or below Warning,
		/// otherwise Pass.
		/// </summary>
		private Verdict GetVerdictForLessThenEqual(double value, ThresholdValue threshold, int decimals)
		{
			Verdict verdict;
			if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) <= threshold.Fail)
			{
				verdict = Verdict.Fail;
			}
			else if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) <= threshold.Warning)
			{
				verdict = Verdict.Warning;
			}
			else
			{
				verdict = Verdict.Pass;
			}
			return verdict;
		}

		/// <summary>
		/// Fail when the rounded value is at or above Fail, Warning when it is at or above Warning,
		/// otherwise Pass.
		/// </summary>
		private Verdict GetVerdictForGreaterThenEqual(double value, ThresholdValue threshold, int decimals)
		{
			Verdict verdict;
			if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) >= threshold.Fail)
			{
				verdict = Verdict.Fail;
			}
			else if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) >= threshold.Warning)
			{
				verdict = Verdict.Warning;
			}
			else
			{
				verdict = Verdict.Pass;
			}
			return verdict;
		}

		/// <summary>
		/// An infinite Warning limit disables the warning band. Example: Fail 10, Warning 12 and a
		/// value of 11.96 give 11.96, which is not below 10 but is below 12, so the result is
		/// Warning.
		/// </summary>
		private Verdict GetVerdictForLessThen(double value, ThresholdValue threshold, int decimals)
		{
			Verdict verdict;
			if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) < threshold.Fail)
			{
				verdict = Verdict.Fail;
			}
			else if (!double.IsInfinity(threshold.Warning) && Math.Round(value, decimals, MidpointRounding.AwayFromZero) < threshold.Warning)
			{
				verdict = Verdict.Warning;
			}
			else
			{
				verdict = Verdict.Pass;
			}

			return verdict;
		}

		/// <summary>
		/// Example: Fail 0.5, Warning 0.3 and a loss of 0.5004 at three decimals round to 0.500.
		/// That is not above 0.5 but is above 0.3, so the result is Warning rather than Fail.
		/// </summary>
		private Verdict GetVerdictForGreaterThen(double value, ThresholdValue threshold, int decimals)
		{
			Verdict verdict;
			if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) > threshold.Fail)
			{
				verdict = Verdict.Fail;
			}
			else if (Math.Round(value, decimals, MidpointRounding.AwayFromZero) > threshold.Warning)
			{
				verdict = Verdict.Warning;
			}
			else
			{
				verdict = Verdict.Pass;
			}
			return verdict;
		}
	}
}
