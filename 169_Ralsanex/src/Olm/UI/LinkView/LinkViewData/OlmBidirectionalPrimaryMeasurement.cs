/*
 * Adapts a bidirectional OLM measurement to the link view by overriding PrimaryMeasurementBuilder.
 * Most overrides cast the incoming IMeasure to OlmBidirectionalMeasurement, so callers must pass
 * that type. Each status method builds its own ThresholdsValidator from the measurement's combined
 * thresholds, hands it the measurement, and maps the resulting state through GetLinkViewStatus.
 * Nothing is cached between calls, so the overrides can run in any order.
 */
using Ralsanex.Olm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
	using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;

	internal class OlmBidirectionalPrimaryMeasurement : PrimaryMeasurementBuilder
	{
		public override List<LinkElement> LinkELements(Ralsanex.Umm.IMeasure bdrMeasurement)
		{
			// Copies the element references into a new list, so callers can add to or remove from
			// the result without changing the measurement's own list.
			return new List<LinkElement>((bdrMeasurement as OlmBidirectionalMeasurement).LinkElements);
		}

		public override Thresholds Thresholds(Ralsanex.Umm.IMeasure bdrMeasurement)
		{
			return (bdrMeasurement as OlmBidirectionalMeasurement).Thresholds;
		}

		public override double[] WavelengthsUsed(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement olmBidirectionalMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			HashSet<double> hashSet = new HashSet<double>();
			// Each direction's wavelengths go into a set, which drops duplicates; a null or empty
			// array leaves that direction's set empty.
			if (olmBidirectionalMeasurement.MeasurementAB.WavelengthsUsed != null && olmBidirectionalMeasurement.MeasurementAB.WavelengthsUsed.Length != 0)
			{
				hashSet = new HashSet<double>(olmBidirectionalMeasurement.MeasurementAB.WavelengthsUsed);
			}
			HashSet<double> hashSet2 = new HashSet<double>();
			if (olmBidirectionalMeasurement.MeasurementBA.WavelengthsUsed != null && olmBidirectionalMeasurement.MeasurementBA.WavelengthsUsed.Length != 0)
			{
				hashSet2 = new HashSet<double>(olmBidirectionalMeasurement.MeasurementBA.WavelengthsUsed);
			}
			// Only wavelengths present in both directions are kept when both sides have some. For
			// example, AB {1310, 1550} and BA {1550, 1625} give {1550}.
			if (hashSet.Count > 0 && hashSet2.Count > 0)
			{
				hashSet.IntersectWith(hashSet2);
			}
			else if (hashSet.Count == 0)
			{
				// AB has none, so BA's set is returned as is; it may also be empty. When only BA
				// is empty, the flow falls through and AB's set is returned whole.
				return hashSet2.ToArray();
			}
			// Sets have no defined enumeration order, so the array order is not guaranteed to
			// match either input array.
			return hashSet.ToArray();
		}

		public override bool LoopbackExtract(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			// The bidirectional measurement never reports a loopback extraction.
			return false;
		}

		public override ThresholdsValidator GetThresholdsValidator(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			// Uses the factory instead of the constructor that the status methods below use.
			return ThresholdsValidator.Create(bdrMeasure);
		}

		public override LinkViewData.DataEntity BuildLinkLength(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdrMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			return new LinkViewData.DataEntity(bdrMeasurement.LinkLength);
		}

		public override LinkViewData.Status GetLinkLengthStatus(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdrMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			LinkViewData.Status result = LinkViewData.Status.Unknown;
			// A NaN length means there is no length to check, so the status stays Unknown.
			if (!double.IsNaN(bdrMeasurement.LinkLength))
			{
				// The wavelength is NaN here, while the loss and ORL checks pass the result's own
				// wavelength.
				ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true)
				{
					BidirectionalMeasurement = bdrMeasurement
				};
				result = GetLinkViewStatus(thresholdsValidator.ValidateLinkLength(bdrMeasurement.LinkLength));
			}
			return result;
		}

		public override void RefreshLinkLossStatus(LinkViewData.LinkViewDataModel linkViewSpecificAdaptee, Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdr = bdrMeasure as OlmBidirectionalMeasurement;
			// Only the Status fields are overwritten, once per wavelength result in TotalOlm; the
			// loss and ORL values stay as they are.
			foreach (LinkResult item in linkViewSpecificAdaptee.LinkInformation.TotalOlm)
			{
				item.Loss.Status = GetLinkLossStatus(bdr, item.Loss.Value, item.OriginalWaveLength, item.OriginalLinkResult);
				item.Orl.Status = GetLinkOrlStatus(bdr, item.Orl.Value, item.OriginalWaveLength);
			}
		}

		public override void UpdateGlobalStatus(LinkViewData.LinkViewDataModel linkViewSpecificAdoptee, Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdrMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			// The completion status of the run is not consulted here, unlike the single-direction
			// builder, so the thresholds verdict is stored directly.
			LinkViewData.Status measurementStatus = GetMeasurementStatus(bdrMeasurement);
			linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = measurementStatus;
		}

		public override LinkViewData.Status UpdateMeasurementStatus(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdrMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			return GetMeasurementStatus(bdrMeasurement);
		}

		public override void UpdateLinkELementStatus(LinkElement linkElement, OlmLinkElement olmLinkElement, Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdrMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true)
			{
				BidirectionalMeasurement = bdrMeasurement
			};
			if (olmLinkElement.IsSubElement)
			{
				// If the lowest bit of the element's status is set, or the element is an End, the
				// result is Fail without validation. For example, a status value of 3 gives 3 & 1
				// = 1, so Fail; a value of 2 gives 0 and is validated.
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

		public override void UpdateDiagnostics(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement targetElement, Ralsanex.Umm.IMeasure bdrMeasure)
		{
			OlmBidirectionalMeasurement bdrMeasurement = bdrMeasure as OlmBidirectionalMeasurement;
			// Unlike the other validators in this class, this one gets only the thresholds and a
			// NaN wavelength before BidirectionalMeasurement is set.
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN)
			{
				BidirectionalMeasurement = bdrMeasurement
			};
			LinkReportCollection linkReportCollection = null;
			// A sub-element is diagnosed through its entry within the group element; any other
			// element is diagnosed through its original link element.
			linkReportCollection = ((!targetElement.IsSubElement) ? thresholdsValidator.GetLinkReports(targetElement.OriginalLinkElement) : thresholdsValidator.GetLinkReports(targetElement.GroupElement, targetElement.GroupElement.SubLinkElements[targetElement.SubElementIndexInGroup]));
			// Reports with an empty description still count toward Diagnosed even though they are
			// left out of the list below.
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
			// The previous list is replaced rather than appended to; it ends up empty when there
			// are no reports.
			targetElement.Diagnostics = list;
		}

		public override LinkViewData.MeasureDirection UpdateMeasurementDirection(Ralsanex.Umm.IMeasure bdrMeasure)
		{
			return LinkViewData.MeasureDirection.Bidir;
		}

		private LinkViewData.Status GetMeasurementStatus(OlmBidirectionalMeasurement bdrMeasurement)
		{
			if (!bdrMeasurement.MeasurementAB.Thresholds.Names.Equals(bdrMeasurement.Thresholds.Names))
			{
				_ = bdrMeasurement.MeasurementBA;
			}
			else
			{
				_ = bdrMeasurement.MeasurementAB;
			}
			// The whole measurement is validated against the combined thresholds with a NaN
			// wavelength.
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true)
			{
				BidirectionalMeasurement = bdrMeasurement
			};
			thresholdsValidator.Validate(bdrMeasurement);
			return GetLinkViewStatus(thresholdsValidator.Validate(bdrMeasurement));
		}

		/// <summary>
		/// Checks one wavelength's loss and passes the result's UnderEstimatedLoss flag along with
		/// it.
		/// </summary>
		private LinkViewData.Status GetLinkLossStatus(OlmBidirectionalMeasurement bdr, double loss, double waveLength, Olm.LinkResult olmLinkResult)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdr.Thresholds, waveLength, bdr, true);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkLoss(loss, olmLinkResult.UnderEstimatedLoss));
		}

		private LinkViewData.Status GetLinkOrlStatus(OlmBidirectionalMeasurement bdr, double orl, double waveLength)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdr.Thresholds, waveLength, bdr, true);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkOrl(orl));
		}
	}
}
