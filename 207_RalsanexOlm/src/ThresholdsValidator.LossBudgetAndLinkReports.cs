/*
 * Judges a hrd's loss against its loss budget, works out the maximum loss threshold, builds the
 * diagnosis link reports for measurements, link elements, sub link elements and hrds, and computes
 * the lowest applicable span-loss and dynamic loss budgets. The instance members share the
 * validator's fields: olmThresholds, olmMeasurement, olmBidirectionalMeasurement,
 * otdrThresholdsValidator, hiddenSupported and UsedThresholdValues. The element and sub-element
 * report builders run in a fixed order. They copy the stored reports, stop early while an
 * acquisition is running or the OTDR connector failed, validate the element, add diagnosis reports
 * chosen from the failed-value flags, and finally call SortDiagnosis. ComputeDynamicLossThreshold
 * reads the link parameters from the monodirectional measurement, or else from the bidirectional
 * one, and keeps the lowest custom and the lowest standard budget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm.LinkReports;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Measurement;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;


namespace Ralsanex.Olm
{
	/// <summary>
	/// Compare the measurement results of an OLM-100 or an OLM/LS-100 with a set of thresholds.
	/// </summary>
	public partial class ThresholdsValidator
	{
		/// <summary>
		/// Validate the loss budget of an hrd
		/// </summary>
		/// <param name="linkElement">the link element</param>
		/// <param name="subLinkElement">the sub link element</param>
		/// <param name="hrd">the hrd to validate</param>
		/// <returns>the state of the loss budget</returns>
		public MeasureState ValidateLossBudget(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd)
		{
			// The delta is cleared before any early return, so a value left from an earlier hrd is
			// never reported for this one.
			UsedThresholdValues.LossBudgetDelta = null;
			if (hrd == null) {
				return MeasureState.Unknown;
			}
			// An element flagged NotOnLink, a hrd whose status is neither Active nor New, or a
			// hidden element when hiddenSupported is set gives Unknown without touching the
			// thresholds.
			if ((linkElement != null && (linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink)
			    || (hrd.Status != HrdStatus.Active && hrd.Status != HrdStatus.New)
			    || (hiddenSupported && linkElement != null && linkElement.Hidden)) {
				return MeasureState.Unknown;
			}
			MeasureState state = MeasureState.Unknown;
			if (olmThresholds != null && olmThresholds.LossBudget != null && IsApplicable(olmThresholds.LossBudget.Delta)) {
				// The difference is formatted with OtdrFormatter.Loss and parsed back, so it is
				// rounded to the displayed precision before the comparison. For example, a loss of
				// 3.2 against a budget of 3.0 gives a delta of 0.2.
				Loss delta = Loss.Parse(new Loss(hrd.Loss - hrd.LossBudget).ToString(OtdrFormatter.Loss), OtdrFormatter.Loss);
				// A NaN delta, from a missing loss or budget, leaves the state Unknown and
				// UsedThresholdValues.LossBudgetDelta null.
				if (!double.IsNaN((double)delta)) {
					// The threshold goes through the same format-and-parse round trip, so both
					// sides compare at the same precision. Only a delta strictly greater than the
					// threshold fails, so equal displayed values pass.
					Loss maximumDelta = Loss.Parse(new Loss(olmThresholds.LossBudget.Delta.Fail).ToString(OtdrFormatter.Loss), OtdrFormatter.Loss);
					UsedThresholdValues.LossBudgetDelta = (double)maximumDelta;
					state = delta > maximumDelta ? MeasureState.Fail : MeasureState.Pass;
				}
				// A pass is downgraded to Unknown when the loss accuracy is unknown. A fail is
				// kept as it is.
				if (state == MeasureState.Pass && hrd.LossAccuracy == LossAccuracy.Unknown) {
					state = MeasureState.Unknown;
				}
			}
			return state;
		}

		/// <summary>
		/// Get the maximum loss threshold of an hrd
		/// </summary>
		/// <param name="linkElement">the link element</param>
		/// <param name="subLinkElement">the sub link element</param>
		/// <param name="hrd">the hrd</param>
		/// <returns>the maximum loss threshold, null if none applies</returns>
		public ThresholdValue GetHrdMaximumLossThreshold(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd)
		{
			// Starts from the hrd's own budget plus the allowed delta, then takes the lower of
			// that and the OTDR maximum span loss. For example, a budget of 3.0 plus a delta of
			// 0.5 gives 3.5; with a span loss of 3.2 the result is 3.2. If neither source applies,
			// the result stays null.
			ThresholdValue maximumLoss = null;
			if (hrd != null && olmThresholds != null) {
				if (olmThresholds.LossBudget != null && IsApplicable(olmThresholds.LossBudget.Delta)) {
					maximumLoss = new ThresholdValue();
					maximumLoss.Applicable = true;
					maximumLoss.Fail = hrd.LossBudget + olmThresholds.LossBudget.Delta.Fail;
				}
				// The span-loss limit comes from the validator that matches the hrd's reflective
				// wavelength, not from this instance's own OTDR threshold.
				ThresholdsValidator validator = GetValidator(hrd.ReflectiveWavelength);
				if (validator.OtdrThresholdsValidator.OtdrThreshold != null) {
					ThresholdValue maximumSpanLoss = validator.OtdrThresholdsValidator.OtdrThreshold.GetMaximumSpanLoss();
					if (IsApplicable(maximumSpanLoss)) {
						if (maximumLoss == null) {
							maximumLoss = new ThresholdValue();
							maximumLoss.Applicable = true;
							maximumLoss.Fail = maximumSpanLoss.Fail;
						} else {
							maximumLoss.Fail = Math.Min(maximumLoss.Fail, maximumSpanLoss.Fail);
						}
					}
				}
			}
			return maximumLoss;
		}

		/// <summary>
		/// The overloads without a flag pass onlyStateReports as false, which means the stored
		/// reports are included.
		/// </summary>
		public LinkReportCollection GetLinkReports(OlmMeasurement olmMeasurement)
		{
			return GetLinkReports(olmMeasurement, false);
		}

		public LinkReportCollection GetLinkReports(OlmMeasurement olmMeasurement, bool onlyStateReports)
		{
			LinkReportCollection linkReports = new LinkReportCollection();
			// For whole measurements only the stored reports are copied, so passing
			// onlyStateReports as true always gives an empty collection.
			if (olmMeasurement != null && !onlyStateReports) {
				foreach (LinkReport linkReport in olmMeasurement.LinkReports) {
					linkReports.Add(linkReport);
				}
			}
			return linkReports;
		}

		public LinkReportCollection GetLinkReports(OlmBidirectionalMeasurement olmBidirectionalMeasurement)
		{
			return GetLinkReports(olmBidirectionalMeasurement, false);
		}

		public LinkReportCollection GetLinkReports(OlmBidirectionalMeasurement olmBidirectionalMeasurement, bool onlyStateReports)
		{
			LinkReportCollection linkReports = new LinkReportCollection();
			if (olmBidirectionalMeasurement != null && !onlyStateReports) {
				foreach (LinkReport linkReport in olmBidirectionalMeasurement.LinkReports) {
					linkReports.Add(linkReport);
				}
			}
			return linkReports;
		}

		public LinkReportCollection GetLinkReports(LinkElement linkElement)
		{
			return GetLinkReports(linkElement, false);
		}

		public LinkReportCollection GetLinkReports(LinkElement linkElement, bool onlyStateReports)
		{
			LinkReportCollection linkReports = new LinkReportCollection();
			// A null element gives an empty collection, and SortDiagnosis is not called for it.
			if (linkElement == null) {
				return linkReports;
			}
			if (!onlyStateReports) {
				foreach (LinkReport linkReport in linkElement.LinkReports) {
					bool acquisitionRunning = false;
					if (olmMeasurement != null) {
						acquisitionRunning = olmMeasurement.acquisitionRunning;
					}
					// While an acquisition is running, stored LossNotMeasuredAtWavelength reports
					// are left out. All other stored reports are copied.
					if (!acquisitionRunning || !(linkReport is LossNotMeasuredAtWavelengthLinkReport)) {
						linkReports.Add(linkReport);
					}
				}
			}
			// During an acquisition no state-based diagnosis is added, and the copied reports are
			// returned unsorted.
			if (olmMeasurement != null && olmMeasurement.acquisitionRunning) {
				return linkReports;
			}
			// When the OTDR connector failed, only the stored reports are returned and no
			// diagnosis is derived.
			if ((linkElement.Status & LinkElementStatus.OtdrConnectorFail) == LinkElementStatus.OtdrConnectorFail) {
				return linkReports;
			}
			// Each flag becomes true if any physical event of the element carries the matching
			// under-estimated status bit.
			bool lossUnderEstimated = false;
			bool reflectanceUnderEstimated = false;
			foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents) {
				if ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventStatus.LossUnderEstimated) == PhysicalEventStatus.LossUnderEstimated) {
					lossUnderEstimated = true;
				}
				if ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventStatus.ReflectanceUnderEstimated) == PhysicalEventStatus.ReflectanceUnderEstimated) {
					reflectanceUnderEstimated = true;
				}
			}
			bool validationFlag = false;
			FailedValues failedValues;
			// The validation state and the failedValues bit flags decide every diagnosis report
			// added below.
			MeasureState state = ValidateLinkElement(linkElement, false, ref validationFlag, out failedValues);
			if (state == MeasureState.Fail || state == MeasureState.Critical) {
				if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk) {
					linkReports.Add(new LossUncertaintyLinkReport());
				}
				if ((failedValues & FailedValues.Loss) == FailedValues.Loss) {
					// With no monodirectional measurement, a possible splitter is always assumed.
					// Otherwise it requires that no loop length was set (NaN), and that the link
					// is neither multimode nor MPO.
					bool possibleSplitter = true;
					if (olmMeasurement != null) {
						possibleSplitter = double.IsNaN(olmMeasurement.LoopLength) && !olmMeasurement.IsMultiMode && !olmMeasurement.IsMPO;
					}
					switch (linkElement.Type) {
						case LinkElementType.Splitter:
							// A splitter that failed on reflectance as well as loss gets the
							// combined report instead of the loss-only one. A 2xN splitter gets
							// its own extra report in both cases.
							if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance) {
								linkReports.Add(new SplitterLossReflectanceFailLinkReport());
								if (linkElement.TwoByNSplitter) {
									linkReports.Add(new TwoByNSplitterLossReflectanceFailLinkReport());
								}
							} else {
								linkReports.Add(new SplitterLossFailLinkReport(!string.IsNullOrEmpty(linkElement.CustomElementName)));
								if (linkElement.TwoByNSplitter) {
									linkReports.Add(new TwoByNSplitterLossFailLinkReport());
								}
							}
							break;
						case LinkElementType.Splice:
							// A splice loss of 2.5 or more on a link that could hold a splitter is
							// reported as a possible splitter. For example, 2.4 gives the plain
							// splice report, while 2.6 gives the possible-splitter variant.
							if (linkElement.HighestLoss < 2.5 || !possibleSplitter) {
								linkReports.Add(new SpliceLossFailLinkReport());
							} else {
								linkReports.Add(new SpliceLossFailPossibleSplitterLinkReport());
							}
							// When either direction's sub-measurement failed this element while
							// the bidirectional result passes, one extra report is added.
							// AddUnique keeps it to a single entry.
							if (olmBidirectionalMeasurement != null && SupportBidirThrehsolds()) {
								if (IsSubMeasurementElementFailedWhileBidirMeasurementPass(linkElement, BidirMeasurementDirection.AB) || IsSubMeasurementElementFailedWhileBidirMeasurementPass(linkElement, BidirMeasurementDirection.BA)) {
									linkReports.AddUnique(new SpliceSubMeasurementLossFailLinkReport());
								}
							}
							break;
						case LinkElementType.Connector:
							// Inspect-and-clean advice is added with AddUnique, so an earlier
							// entry in the collection is not repeated.
							linkReports.AddUnique(new InspectAndCleanLinkReport());
							if (linkElement.HighestLoss >= 2.5 && possibleSplitter) {
								linkReports.AddUnique(new PossibleSplitterLinkReport());
							}
							if (olmBidirectionalMeasurement != null && SupportBidirThrehsolds()) {
								if (IsSubMeasurementElementFailedWhileBidirMeasurementPass(linkElement, BidirMeasurementDirection.AB) || IsSubMeasurementElementFailedWhileBidirMeasurementPass(linkElement, BidirMeasurementDirection.BA)) {
									linkReports.AddUnique(new ConnectorSubMeasurementLossFailLinkReport());
								}
							}
							break;
					}
					if (lossUnderEstimated) {
						if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance && reflectanceUnderEstimated) {
							linkReports.Add(new LossReflectanceUnderEstimatedFailLinkReport());
						} else {
							linkReports.Add(new LossUnderEstimatedFailLinkReport());
						}
					}
					// A possible macrobend is suggested when the element is not already a
					// macrobend, has exactly one physical event, measured above 1.311e-6 m (1311
					// nm), and with no reflectance (NaN).
					if (linkElement.Type != LinkElementType.Macrobend && linkElement.PhysicalEvents.Count == 1
					    && linkElement.PhysicalEvents[0].Wavelength > 1.311e-6
					    && double.IsNaN(linkElement.PhysicalEvents[0].PhysicalEvent.Reflectance)) {
						// Live fiber testing selects a separate macrobend report variant.
						if (olmMeasurement != null && olmMeasurement.LiveFiberTesting) {
							linkReports.Add(new PossibleMacrobendLiveLinkReport());
						} else {
							linkReports.Add(new PossibleMacrobendLinkReport());
						}
					}
				} else if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance) {
					// This branch covers a reflectance failure without a loss failure. It advises
					// cleaning and adds a report only if the reflectance was under-estimated.
					linkReports.AddUnique(new InspectAndCleanLinkReport());
					if (reflectanceUnderEstimated) {
						linkReports.Add(new ReflectanceUnderEstimatedFailLinkReport());
					}
				}
			} else if (state == MeasureState.Unknown) {
				// For an Unknown state, reports about under-estimation are skipped for elements
				// that lie after a 2xN splitter.
				if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk) {
					linkReports.Add(new LossUncertaintyLinkReport());
				}
				if (lossUnderEstimated) {
					if (reflectanceUnderEstimated) {
						if (!IsElementAfterTwoByNSplitter(linkElement)) {
							linkReports.Add(new LossReflectanceUnderEstimatedUnknownLinkReport());
						}
					} else if (!IsElementAfterTwoByNSplitter(linkElement)) {
						linkReports.Add(new LossUnderEstimatedUnknownLinkReport());
					}
				} else if (reflectanceUnderEstimated && !IsElementAfterTwoByNSplitter(linkElement)) {
					// The reflectance report needs the element to be on the link, or to have sub
					// elements and be flagged as the link end.
					if ((linkElement.Status & LinkElementStatus.NotOnLink) == 0
					    || (linkElement.SubLinkElements.Count > 0 && (linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)) {
						linkReports.Add(new ReflectanceUnderEstimatedUnknownLinkReport());
					}
				}
			}
			// Solutions, then information reports, are moved to the end of the collection.
			SortDiagnosis(linkReports);
			return linkReports;
		}

		public LinkReportCollection GetLinkReports(LinkElement linkElement, SubLinkElement subLinkElement)
		{
			return GetLinkReports(linkElement, subLinkElement, false);
		}

		/// <summary>
		/// Mirrors the link element builder for one sub element, with three differences. Both the
		/// element and the sub element are checked for an OTDR connector failure. A splitter has no
		/// combined loss-and-reflectance report. The Unknown branch also requires the Loss or the
		/// Reflectance bit.
		/// </summary>
		public LinkReportCollection GetLinkReports(LinkElement linkElement, SubLinkElement subLinkElement, bool onlyStateReports)
		{
			LinkReportCollection linkReports = new LinkReportCollection();
			if (subLinkElement != null) {
				if (!onlyStateReports) {
					foreach (LinkReport linkReport in subLinkElement.LinkReports) {
						bool acquisitionRunning = false;
						if (olmMeasurement != null) {
							acquisitionRunning = olmMeasurement.acquisitionRunning;
						}
						if (!acquisitionRunning || !(linkReport is LossNotMeasuredAtWavelengthLinkReport)) {
							linkReports.Add(linkReport);
						}
					}
				}
				if (olmMeasurement != null && olmMeasurement.acquisitionRunning) {
					return linkReports;
				}
				if (linkElement != null && (linkElement.Status & LinkElementStatus.OtdrConnectorFail) == LinkElementStatus.OtdrConnectorFail) {
					return linkReports;
				}
				if ((subLinkElement.Status & LinkElementStatus.OtdrConnectorFail) == LinkElementStatus.OtdrConnectorFail) {
					return linkReports;
				}
				bool lossUnderEstimated = false;
				bool reflectanceUnderEstimated = false;
				foreach (OlmPhysicalEvent olmPhysicalEvent in subLinkElement.PhysicalEvents) {
					if ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventStatus.LossUnderEstimated) == PhysicalEventStatus.LossUnderEstimated) {
						lossUnderEstimated = true;
					}
					if ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventStatus.ReflectanceUnderEstimated) == PhysicalEventStatus.ReflectanceUnderEstimated) {
						reflectanceUnderEstimated = true;
					}
				}
				bool validationFlag = false;
				FailedValues failedValues;
				// The parent element is passed along with the sub element, so the validation can
				// use both.
				MeasureState state = ValidateSubLinkElement(linkElement, subLinkElement, false, ref validationFlag, out failedValues);
				if (state == MeasureState.Fail || state == MeasureState.Critical) {
					if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk) {
						linkReports.Add(new LossUncertaintyLinkReport());
					}
					if ((failedValues & FailedValues.Loss) == FailedValues.Loss) {
						bool possibleSplitter = true;
						if (olmMeasurement != null) {
							possibleSplitter = double.IsNaN(olmMeasurement.LoopLength) && !olmMeasurement.IsMultiMode && !olmMeasurement.IsMPO;
						}
						switch (subLinkElement.Type) {
							case LinkElementType.Splitter:
								linkReports.Add(new SplitterLossFailLinkReport(!string.IsNullOrEmpty(subLinkElement.CustomElementName)));
								if (subLinkElement.TwoByNSplitter) {
									linkReports.Add(new TwoByNSplitterLossFailLinkReport());
								}
								break;
							case LinkElementType.Splice:
								if (subLinkElement.HighestLoss < 2.5 || !possibleSplitter) {
									linkReports.Add(new SpliceLossFailLinkReport());
								} else {
									linkReports.Add(new SpliceLossFailPossibleSplitterLinkReport());
								}
								if (olmBidirectionalMeasurement != null && SupportBidirThrehsolds()) {
									// The same validationFlag is passed by reference into the
									// direction checks, so they may update it.
									if (IsSubMeasurementSubElementFailedWhileBidirMeasurementPass(linkElement, subLinkElement, BidirMeasurementDirection.AB, ref validationFlag)
									    || IsSubMeasurementSubElementFailedWhileBidirMeasurementPass(linkElement, subLinkElement, BidirMeasurementDirection.BA, ref validationFlag)) {
										linkReports.AddUnique(new SpliceSubMeasurementLossFailLinkReport());
									}
								}
								break;
							case LinkElementType.Connector:
								linkReports.AddUnique(new InspectAndCleanLinkReport());
								if (subLinkElement.HighestLoss >= 2.5 && possibleSplitter) {
									linkReports.AddUnique(new PossibleSplitterLinkReport());
								}
								if (olmBidirectionalMeasurement != null && SupportBidirThrehsolds()) {
									if (IsSubMeasurementSubElementFailedWhileBidirMeasurementPass(linkElement, subLinkElement, BidirMeasurementDirection.AB, ref validationFlag)
									    || IsSubMeasurementSubElementFailedWhileBidirMeasurementPass(linkElement, subLinkElement, BidirMeasurementDirection.BA, ref validationFlag)) {
										linkReports.AddUnique(new ConnectorSubMeasurementLossFailLinkReport());
									}
								}
								break;
						}
						if (lossUnderEstimated) {
							if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance && reflectanceUnderEstimated) {
								linkReports.Add(new LossReflectanceUnderEstimatedFailLinkReport());
							} else {
								linkReports.Add(new LossUnderEstimatedFailLinkReport());
							}
						}
						if (subLinkElement.Type != LinkElementType.Macrobend && subLinkElement.PhysicalEvents.Count == 1
						    && subLinkElement.PhysicalEvents[0].Wavelength > 1.311e-6
						    && double.IsNaN(subLinkElement.PhysicalEvents[0].PhysicalEvent.Reflectance)) {
							if (olmMeasurement != null && olmMeasurement.LiveFiberTesting) {
								linkReports.Add(new PossibleMacrobendLiveLinkReport());
							} else {
								linkReports.Add(new PossibleMacrobendLinkReport());
							}
						}
					} else if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance) {
						linkReports.AddUnique(new InspectAndCleanLinkReport());
						if (reflectanceUnderEstimated) {
							linkReports.Add(new ReflectanceUnderEstimatedFailLinkReport());
						}
					}
				} else if (state == MeasureState.Unknown) {
					if ((failedValues & FailedValues.LossWithRisk) == FailedValues.LossWithRisk) {
						linkReports.Add(new LossUncertaintyLinkReport());
					}
					// Unlike the element version, under-estimated loss reports need the Loss bit
					// set even when the state is Unknown.
					if ((failedValues & FailedValues.Loss) == FailedValues.Loss) {
						if (lossUnderEstimated) {
							if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance && reflectanceUnderEstimated) {
								if (!IsElementAfterTwoByNSplitter(subLinkElement)) {
									linkReports.Add(new LossReflectanceUnderEstimatedUnknownLinkReport());
								}
							} else if (!IsElementAfterTwoByNSplitter(subLinkElement)) {
								linkReports.Add(new LossUnderEstimatedUnknownLinkReport());
							}
						}
					} else if ((failedValues & FailedValues.Reflectance) == FailedValues.Reflectance) {
						if (reflectanceUnderEstimated && !IsElementAfterTwoByNSplitter(subLinkElement)) {
							linkReports.Add(new ReflectanceUnderEstimatedUnknownLinkReport());
						}
					}
				}
			}
			// With a null sub element the collection is empty, and sorting it does nothing.
			SortDiagnosis(linkReports);
			return linkReports;
		}

		public LinkReportCollection GetLinkReports(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd)
		{
			return GetLinkReports(linkElement, subLinkElement, hrd, false);
		}

		public LinkReportCollection GetLinkReports(LinkElement linkElement, SubLinkElement subLinkElement, Hrd hrd, bool onlyStateReports)
		{
			LinkReportCollection linkReports = new LinkReportCollection();
			// For a hrd only its stored reports are returned. No diagnosis is derived here.
			if (hrd != null && !onlyStateReports) {
				foreach (LinkReport linkReport in hrd.LinkReports) {
					linkReports.Add(linkReport);
				}
			}
			return linkReports;
		}

		/// <summary>
		/// Get the lowest maximum span loss from the thresholds, the dynamic budgets and the standards
		/// </summary>
		/// <returns>the lowest maximum span loss, NaN if none applies</returns>
		private double GetMinimumMaximumSpanLoss()
		{
			// NaN means no limit has been found yet. Each applicable source then lowers the value,
			// and NaN is returned if none applies.
			double minimumSpanLoss = double.NaN;
			if (otdrThresholdsValidator != null && otdrThresholdsValidator.OtdrThreshold != null) {
				double wavelength = otdrThresholdsValidator.OtdrThreshold.Wavelength;
				FiberTypes fiberTypes = otdrThresholdsValidator.OtdrThreshold.FiberTypes;
				ThresholdValue customThreshold;
				ThresholdValue standardThreshold;
				// The custom OTDR threshold for the same wavelength and fiber type counts only
				// when the thresholds are enabled.
				if (olmThresholds.Enabled) {
					BasicThreshold threshold = olmThresholds.Otdr.FindByWavelength(wavelength, fiberTypes);
					if (threshold != null && IsApplicable(threshold.GetMaximumSpanLoss())) {
						minimumSpanLoss = threshold.GetMaximumSpanLoss().Fail;
					}
				}
				// The dynamic custom and standard budgets compete with the fixed limits. Whichever
				// is lowest wins.
				ComputeDynamicLossThreshold(olmMeasurement, olmBidirectionalMeasurement, olmThresholds, otdrThresholdsValidator.OtdrThreshold, out customThreshold, out standardThreshold);
				if (customThreshold.Applicable) {
					if (double.IsNaN(minimumSpanLoss) || customThreshold.Fail < minimumSpanLoss) {
						minimumSpanLoss = customThreshold.Fail;
					}
				}
				if (standardThreshold.Applicable) {
					if (double.IsNaN(minimumSpanLoss) || standardThreshold.Fail < minimumSpanLoss) {
						minimumSpanLoss = standardThreshold.Fail;
					}
				}
				foreach (string standardName in olmThresholds.Names) {
					// When the measurement has zero-wavelength (global) entries, the certified
					// thresholds are loaded with their global section.
					bool globalKeysPresent = (olmMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasurement)) || (olmBidirectionalMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidirectionalMeasurement));
					BasicThresholdCollection basicThresholdCollection = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(standardName, globalKeysPresent).Otdr;
					BasicThreshold basicThreshold = basicThresholdCollection.FindByWavelength(wavelength, fiberTypes);
					if (basicThreshold != null && basicThreshold.GetMaximumSpanLoss() != null && basicThreshold.GetMaximumSpanLoss().Applicable) {
						double currentSpanLoss = basicThreshold.GetMaximumSpanLoss().Fail;
						if (double.IsNaN(minimumSpanLoss) || currentSpanLoss < minimumSpanLoss) {
							minimumSpanLoss = currentSpanLoss;
						}
					}
				}
			}
			return minimumSpanLoss;
		}

		#region static functions

		/// <summary>
		/// Move the solutions and then the information reports at the end of the collection
		/// </summary>
		/// <param name="linkReports">the reports to sort</param>
		public static void SortDiagnosis(LinkReportCollection linkReports)
		{
			// The first pass moves each Solution to the end. Decrementing index re-checks the item
			// that shifted into the freed slot, and decrementing count stops the loop before moved
			// items. The order within each group is kept. For example, [S1, F, S2, I] becomes [F,
			// I, S1, S2].
			int count = linkReports.Count;
			for (int index = 0; index < count; index++) {
				LinkReport linkReport = linkReports[index];
				if (linkReport.Type == LinkReportType.Solution) {
					linkReports.Add(linkReport);
					linkReports.RemoveAt(index);
					index--;
					count--;
				}
			}
			// The second pass moves Information reports behind everything else. Continuing the
			// example, [F, I, S1, S2] becomes [F, S1, S2, I].
			count = linkReports.Count;
			for (int index = 0; index < count; index++) {
				LinkReport linkReport = linkReports[index];
				if (linkReport.Type == LinkReportType.Information) {
					linkReports.Add(linkReport);
					linkReports.RemoveAt(index);
					index--;
					count--;
				}
			}
		}

		/// <summary>
		/// Update the fiber type of an OlmMeasurement based on the parameters
		/// </summary>
		/// <remarks>
		/// The fiber type is based either on the threshold type or on the wavelength
		/// </remarks>
		/// <param name="updateRequired">true if thresholds was introduced to identify merged wavelengths and thus multifiber should be replaced by multimode and singlefiber by monomode, false if the wavelengths determines automatically the fiber type</param>
		/// <param name="thresholds">the thresholds</param>
		/// <param name="wavelength">the measurement wavelength</param>
		/// <param name="previousFiberType">the previous fiber type</param>
		/// <returns>the new fiber type</returns>
		internal static FiberTypes UpdateOlmMeasurementFiberType(bool updateRequired, Thresholds thresholds, double wavelength, FiberTypes previousFiberType)
		{
			// Unknown is returned when no rule below sets a fiber type.
			FiberTypes fiberType = FiberTypes.Unknown;
			// When no update is required, or the thresholds name standards, the previous type is
			// kept. A Multifiber or Unknown type is first replaced by Monomode or Multimode from
			// the wavelength, and a NaN wavelength leaves it unchanged.
			if (!updateRequired || IsThresholdsContainStandards(thresholds)) {
				fiberType = previousFiberType;
				if (fiberType == FiberTypes.Multifiber || fiberType == FiberTypes.Unknown) {
					if (!double.IsNaN(wavelength)) {
						fiberType = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength) ? FiberTypes.Monomode : FiberTypes.Multimode;
					}
				}
			} else {
				// Otherwise the previous type is kept only if the OTDR thresholds hold an entry
				// for this wavelength and type. With null thresholds or no match, the result is
				// Unknown.
				if (thresholds != null) {
					// Check if the thresholds fiber type possible with the current wavelength
					BasicThreshold threshold = thresholds.Otdr.FindByWavelength(wavelength, previousFiberType);
					if (threshold != null) {
						fiberType = previousFiberType;
					}
				}
			}
			return fiberType;
		}

		/// <summary>
		/// Check if thresholds contain standard
		/// </summary>
		/// <param name="thresholds">the thresholds</param>
		/// <returns>true if there is at least one standard thresholds in the thresholds</returns>
		internal static bool IsThresholdsContainStandards(Thresholds thresholds)
		{
			// Null thresholds, null Names or an empty Names array all give false.
			return (thresholds != null) && (thresholds.Names != null) && (thresholds.Names.Length > 0);
		}

		/// <summary>
		/// Compute the dynamic loss budget of a threshold 
		/// </summary>
		/// <param name="olmMeasurement">monodirectional olm measurement</param>
		/// <param name="olmBidirectionalMeasurement">bidirectional olm measurement</param>
		/// <param name="olmThresholds">olm thresholds</param>
		/// <param name="otdrThreshold">otdr threshold</param>
		/// <param name="customThreshold">detail custom threshold used to evaluate the dynamic budget loss</param>
		/// <param name="standardThreshold">detail standard threshold used to evaluate the dynamic budget loss</param>
		internal static void  ComputeDynamicLossThreshold(OlmMeasurement olmMeasurement, OlmBidirectionalMeasurement olmBidirectionalMeasurement, Thresholds olmThresholds, BasicThreshold otdrThreshold, out ThresholdValue customThreshold, out ThresholdValue standardThreshold)
		{
			// initialize
			customThreshold = new ThresholdValue();
			// Applicable is set on each output only when a budget of that kind is computed. The
			// NaN tests below treat a NaN Fail as "no value yet".
			standardThreshold = new ThresholdValue();
			// extract common parameter
			double wavelength = otdrThreshold.Wavelength;
			FiberTypes fiberTypes = otdrThreshold.FiberTypes;
			List<LinkElement> passiveOpticalComponentsList = new List<LinkElement>();
			CustomElementCollection customElements = new CustomElementCollection();
			// These zero defaults are used when both measurements are null.
			double linkLength = 0;
			int numberOfConnector = 0;
			int numberOfSplice = 0;
			double receiveFiberLength = 0;
			// extract OLM measurement parameters
			if (olmMeasurement != null) {
				passiveOpticalComponentsList = olmMeasurement.ExpectedLinkElements.Where(ele => ele.Type == LinkElementType.Splitter).ToList();
				customElements = olmMeasurement.CustomElements;
				linkLength = olmMeasurement.LinkLength;
				numberOfConnector = olmMeasurement.NumberOfConnectorsUsedForMaximumLinkLoss;
				numberOfSplice = olmMeasurement.NumberOfSplicesUsedForMaximumLinkLoss;
				receiveFiberLength = olmMeasurement.ReceiveFiberLength;
			}
			else if (olmBidirectionalMeasurement != null) {
				passiveOpticalComponentsList = olmBidirectionalMeasurement.MeasurementAB.ExpectedLinkElements.Where(ele => ele.Type == LinkElementType.Splitter).ToList();
				customElements = olmBidirectionalMeasurement.CustomElements;
				linkLength = olmBidirectionalMeasurement.LinkLength;
				numberOfConnector = olmBidirectionalMeasurement.MeasurementAB.NumberOfConnectorsUsedForMaximumLinkLoss;
				numberOfSplice = olmBidirectionalMeasurement.MeasurementAB.NumberOfSplicesUsedForMaximumLinkLoss;
				receiveFiberLength = olmBidirectionalMeasurement.MeasurementAB.ReceiveFiberLength;
			}
			// compute the dynamic custom budget of the actual thresholds 
			if (olmThresholds.Enabled && olmThresholds.Otdr.DynamicBudgetLossStatus) {
				customThreshold.Applicable = true;
				CustomElement customEndCap = new CustomElement();
				List<int> singleSplitterRatioList = new List<int>();
				List<int> twoByNSplitterRatioList = new List<int>();
				bool splitterRatioMissing = false;
				foreach (LinkElement ele in passiveOpticalComponentsList) {
					// If any splitter has a ratio of 0, both ratio lists stay empty. No splitter
					// ratios are then passed to the custom budget.
					if (ele.SplitterRatio == 0) {
						splitterRatioMissing = true;
					}
				}
				if (!splitterRatioMissing) {
					foreach (LinkElement splitter in passiveOpticalComponentsList) {
						if (splitter.TwoByNSplitter) {
							twoByNSplitterRatioList.Add(splitter.SplitterRatio);
						} else {
							singleSplitterRatioList.Add(splitter.SplitterRatio);
						}
					}
				}
				// The last custom element used for the maximum link loss becomes the end cap. If
				// there is none, a new empty CustomElement is passed.
				foreach (CustomElement ce in customElements) {
					if (ce.NumberUsedForMaximumLinkLoss > 0) {
						customEndCap = ce;
					}
				}
				// Only whether a receive fiber is present (length above zero) is passed, not its
				// length.
				double dynamicCustomBudgetLoss = ComputeCustomLossBudget(olmMeasurement, olmBidirectionalMeasurement, wavelength, fiberTypes, linkLength,
				                                                         numberOfConnector, numberOfSplice, customEndCap, receiveFiberLength > 0, singleSplitterRatioList, twoByNSplitterRatioList);
				if (double.IsNaN(customThreshold.Fail) || dynamicCustomBudgetLoss < customThreshold.Fail) {
					customThreshold.Fail = dynamicCustomBudgetLoss;
				}
			}
			// compute the dynamic certified budget if required by threshold.otdr definition
			foreach (string standardName in olmThresholds.Names) {
				bool globalKeysPresent = (olmMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasurement)) || (olmBidirectionalMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidirectionalMeasurement));
				BasicThresholdCollection basicThresholdCollection = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(standardName, globalKeysPresent).Otdr;
				// present the dynamic budget for the actual wavelength or the global wavelengths section
				if (basicThresholdCollection.DynamicBudgetLossStatus) {
					standardThreshold.Applicable = true;
					double dynamicCertifiedBudgetLoss = ComputeStandardLossBudget(olmMeasurement, olmBidirectionalMeasurement, wavelength, fiberTypes, linkLength, numberOfConnector, numberOfSplice, standardName);
					if (double.IsNaN(standardThreshold.Fail) || dynamicCertifiedBudgetLoss < standardThreshold.Fail) {
						standardThreshold.Fail = dynamicCertifiedBudgetLoss;
					}
				} else {
					BasicThreshold basicThreshold = basicThresholdCollection.FindByWavelength(wavelength, fiberTypes);
					if (basicThreshold != null && basicThreshold.GetMaximumSpanLoss() != null && basicThreshold.GetMaximumSpanLoss().Applicable) {
						double currentBudgetLoss = basicThreshold.GetMaximumSpanLoss().Fail;
						if (double.IsNaN(standardThreshold.Fail) || currentBudgetLoss < standardThreshold.Fail) {
							standardThreshold.Fail = currentBudgetLoss;
						}
					}
				}
			}
		}

		/// <summary>
		/// Compute the standard dynamic budget from the standard name
		/// </summary>
		private static double ComputeStandardLossBudget(OlmMeasurement olmMeasurement, OlmBidirectionalMeasurement olmBidirectionalMeasurement, double wavelength, FiberTypes fiberTypes, double linkLength, int numberOfConnector, int numberOfSplice, string standardName)
		{
			// initialize
			double dynamicBudgetLoss = double.NaN;
			bool globalKeysPresent = (olmMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasurement)) || (olmBidirectionalMeasurement != null && TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidirectionalMeasurement));
			// The global-keys test chooses which builder loads the standard, matching the lookup
			// done in ComputeDynamicLossThreshold.
			var certifiedThresholds = globalKeysPresent ? BasicThresholdCollection.BuildBasicThresholdCollectionWithGlobalThresholdsFromStandardByKey(standardName) : BasicThresholdCollection.BuildBasicThresholdCollectionFromStandardByKey(standardName);
			var certifiedThreshold = certifiedThresholds.FindByWavelength(wavelength, fiberTypes);

			// NaN is returned unless the standard has an applicable dynamic loss budget for this
			// wavelength and fiber type.
			if (certifiedThreshold != null && certifiedThreshold.DynamicLossBudget != null && certifiedThreshold.DynamicLossBudget.Applicable) {
				double totalFiberAttenuation = 0;
				// fiber attenuation
				if (certifiedThreshold.IncludeFiberAttenuationInDynamicLossBudget && !double.IsNaN(certifiedThreshold.FiberAttenuationDynamicLossBudget)) {
					totalFiberAttenuation = certifiedThreshold.FiberAttenuationDynamicLossBudget;
				}
				// The budget is length × attenuation + connectors × connector fail + splices ×
				// splice fail. For example, 2 × 0.4 + 2 × 0.75 + 3 × 0.3 = 0.8 + 1.5 + 0.9 = 3.2.
				dynamicBudgetLoss = 0;
				dynamicBudgetLoss += linkLength * totalFiberAttenuation;
				// connector
				dynamicBudgetLoss += numberOfConnector * certifiedThreshold.GetConnectorLoss(null).Fail;
				// splice
				dynamicBudgetLoss += numberOfSplice * certifiedThreshold.GetSpliceLoss(null).Fail;
			}
			return dynamicBudgetLoss;
		}
		#endregion
	}
}
