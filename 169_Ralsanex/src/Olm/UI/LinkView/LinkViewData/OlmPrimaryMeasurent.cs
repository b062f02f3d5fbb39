/*
 * Adapts a single-direction OlmMeasurement to the link view by overriding
 * PrimaryMeasurementBuilder, casting each incoming IMeasure to that type. Each status method
 * builds its own ThresholdsValidator and maps its state through GetLinkViewStatus. The measurement
 * and link-element checks are done per call without keeping state. The global status also looks at
 * how the run ended, and the direction comes from the fiber information. The measurement-status
 * check and GetThresholdsValidator pass the trailing true argument, while the length, element,
 * loss, ORL and diagnostics checks omit it.
 */
using Ralsanex.Olm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
	using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;

	internal class OlmPrimaryMeasurent : PrimaryMeasurementBuilder
	{
		public override List<LinkElement> LinkELements(Ralsanex.Umm.IMeasure olmMeasurement)
		{
			// Copies the element references into a new list, so changes to the result leave the
			// measurement's list alone.
			return new List<LinkElement>((olmMeasurement as OlmMeasurement).LinkElements);
		}

		public override double[] WavelengthsUsed(Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			List<double> list = new List<double>();
			double[] wavelengthsUsed = olmMeasurement.WavelengthsUsed;
			// WavelengthsUsed must be non-null here because it is iterated directly. Order and
			// duplicates are kept, unlike the set-based bidirectional version.
			foreach (double value in wavelengthsUsed)
			{
				// Rounds to nine decimal places. For example, 1310.0000000004 becomes 1310.0.
				list.Add(Math.Round(value, 9));
			}
			return list.ToArray();
		}

		public override Thresholds Thresholds(Ralsanex.Umm.IMeasure olmMeasure)
		{
			return (olmMeasure as OlmMeasurement).Thresholds;
		}

		public override bool LoopbackExtract(Ralsanex.Umm.IMeasure olmMeasure)
		{
			return (olmMeasure as OlmMeasurement).LoopbackExtract;
		}

		public override ThresholdsValidator GetThresholdsValidator(Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			// Uses the same trailing true argument as GetMeasurementStatus.
			return new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement, true);
		}

		public override LinkViewData.DataEntity BuildLinkLength(Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			return new LinkViewData.DataEntity(olmMeasurement.LinkLength);
		}

		public override LinkViewData.Status GetLinkLengthStatus(Ralsanex.Umm.IMeasure olmMeasure)
		{
			LinkViewData.Status result = LinkViewData.Status.Unknown;
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			// A NaN length leaves the status Unknown without consulting the thresholds.
			if (!double.IsNaN(olmMeasurement.LinkLength))
			{
				ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
				result = GetLinkViewStatus(thresholdsValidator.ValidateLinkLength(olmMeasurement.LinkLength));
			}
			return result;
		}

		public override void RefreshLinkLossStatus(LinkViewData.LinkViewDataModel linkViewSpecificAdaptee, Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasure2 = olmMeasure as OlmMeasurement;
			// Only the Status fields are rewritten, once per wavelength result; the values are
			// left as they are.
			foreach (LinkResult item in linkViewSpecificAdaptee.LinkInformation.TotalOlm)
			{
				item.Loss.Status = GetLinkLossStatus(olmMeasure2, item.Loss.Value, item.OriginalWaveLength, item.OriginalLinkResult);
				item.Orl.Status = GetLinkOrlStatus(olmMeasure2, item.Orl.Value, item.OriginalWaveLength);
			}
		}

		public override void UpdateGlobalStatus(LinkViewData.LinkViewDataModel linkViewSpecificAdoptee, Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			// The thresholds verdict is computed first because the hardware-error case depends on
			// whether it is Fail.
			LinkViewData.Status measurementStatus = GetMeasurementStatus(olmMeasurement);
			// An aborted run, and a run ended on a hardware error unless the thresholds already
			// give Fail, are reported as Unknown.
			if (olmMeasurement.CompletionStatus == CompletionStatus.Aborted || (olmMeasurement.CompletionStatus == CompletionStatus.HardwareError && measurementStatus != LinkViewData.Status.Fail))
			{
				// For example, Aborted with a Fail verdict gives Unknown, while HardwareError with
				// Fail falls through to the else branch and keeps Fail.
				linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = LinkViewData.Status.Unknown;
			}
			else
			{
				linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = measurementStatus;
			}
		}

		public override void UpdateLinkELementStatus(LinkElement linkElement, OlmLinkElement olmLinkElement, Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			// Built without the trailing true argument that GetMeasurementStatus passes.
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
			if (olmLinkElement.IsSubElement)
			{
				// If the lowest bit of the element's status is set, or the element is an End, the
				// result is Fail without validation. For example, a status value of 1 gives Fail,
				// while 2 is validated.
				if (((int)linkElement.Status & 1) == 1 || linkElement.Type == LinkElementType.End)
				{
					olmLinkElement.Status = LinkViewData.Status.Fail;
				}
				else
				{
					// SubElementIndexInGroup must point to an existing entry of the group's
					// SubLinkElements.
					Kernos.MeasureState measureState = thresholdsValidator.ValidateSubLinkElement(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.SubElementIndexInGroup]);
					olmLinkElement.Status = GetLinkViewStatus(measureState);
				}
				// The group status is computed even when the sub-element itself was forced to
				// Fail.
				olmLinkElement.GroupStatus = GetLinkViewStatus(thresholdsValidator.ValidateLinkElement(olmLinkElement.GroupElement));
			}
			else if (((int)linkElement.Status & 1) == 1 || linkElement.Type == LinkElementType.End)
			{
				olmLinkElement.Status = LinkViewData.Status.Fail;
			}
			else
			{
				olmLinkElement.Status = GetLinkViewStatus(thresholdsValidator.ValidateLinkElement(linkElement));
			}
		}

		public override LinkViewData.Status UpdateMeasurementStatus(Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			// Unlike UpdateGlobalStatus, the completion status is not applied, so an aborted run
			// still returns the thresholds verdict.
			return GetMeasurementStatus(olmMeasurement);
		}

		public override void UpdateDiagnostics(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement targetElement, Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
			LinkReportCollection linkReportCollection = null;
			// A sub-element is diagnosed through its entry within the group element; any other
			// element is diagnosed through its original link element.
			linkReportCollection = ((!targetElement.IsSubElement) ? thresholdsValidator.GetLinkReports(targetElement.OriginalLinkElement) : thresholdsValidator.GetLinkReports(targetElement.GroupElement, targetElement.GroupElement.SubLinkElements[targetElement.SubElementIndexInGroup]));
			// Reports with an empty description still set Diagnosed even though the loop below
			// leaves them out of the list.
			targetElement.Diagnosed = ((linkReportCollection != null && linkReportCollection.Count > 0) ? true : false);
			List<string> list = new List<string>();
			if (linkReportCollection != null)
			{
				foreach (LinkReport item in linkReportCollection)
				{
					if (item.Description != string.Empty)
					{
						list.Add(item.Description);
					}
				}
			}
			// The previous list is replaced; it is empty when there are no reports.
			targetElement.Diagnostics = list;
		}

		public override LinkViewData.MeasureDirection UpdateMeasurementDirection(Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement oLM = olmMeasure as OlmMeasurement;
			// A measurement of another type, or one without fiber information, falls back to AB.
			if (oLM == null || oLM.FiberInformation == null)
			{
				return LinkViewData.MeasureDirection.AB;
			}
			// Only BToA maps to BA; every other locations direction gives AB.
			return (oLM.FiberInformation.LocationsDirection != Kernos.Optical.LocationsDirection.BToA) ? LinkViewData.MeasureDirection.AB : LinkViewData.MeasureDirection.BA;
		}

		/// <summary>
		/// Takes the interface type and casts it itself, then validates the whole measurement with
		/// a NaN wavelength.
		/// </summary>
		private LinkViewData.Status GetMeasurementStatus(Ralsanex.Umm.IMeasure olmMeasure)
		{
			OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement, true);
			return GetLinkViewStatus(thresholdsValidator.Validate(olmMeasurement));
		}

		private LinkViewData.Status GetLinkLossStatus(OlmMeasurement olmMeasure, double loss, double waveLength, Olm.LinkResult olmLinkResult)
		{
			// Checks one wavelength's loss, passing the result's UnderEstimatedLoss flag along
			// with it.
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasure.Thresholds, waveLength, olmMeasure);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkLoss(loss, olmLinkResult.UnderEstimatedLoss));
		}

		private LinkViewData.Status GetLinkOrlStatus(OlmMeasurement olmMeasure, double orl, double waveLength)
		{
			// Checks the ORL at the result's own wavelength.
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasure.Thresholds, waveLength, olmMeasure);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkOrl(orl));
		}
	}
}
