/*
 * Supplies the bidirectional parts of threshold validation: flag enums for failed values and
 * measurement directions, BidirStatus logic and a ThresholdValues holder. BidirStatus adjusts the
 * per-direction display and global states from the four bidirectional options of an
 * Olm.Thresholds. ApplyOrNotAllBidirFlag picks one case method from the option combination. The
 * case methods then overwrite entries in the bidirDisplayState and bidirForGlobalState maps, often
 * marking a direction NoData. ConvertListOfStatusInSingleStatus reduces such a map to one state by
 * severity, and ThresholdValues turns link loss settings into a single loss limit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
	public partial class ThresholdsValidator
	{
		/// <summary>
		/// Each value takes its own bit, so several failures can be combined in one value and
		/// tested with a bitwise AND.
		/// </summary>
		[Flags]
		internal enum FailedValues
		{
			None = 0,
			Loss = 1 << 0,
			Reflectance = 1 << 1,
			FiberAttenuation = 1 << 2,
			LossWithRisk = 1 << 3,
			FiberAttenuationValidated = 1 << 4,
			Hrd = 1 << 5,
			HrdMostValuable = 1 << 6,
			CumulativeLoss = 1 << 7,
			CumulativeLossValidated = 1 << 8,
			FiberAttenuationMask = (FiberAttenuation | FiberAttenuationValidated) // 20
		}

		/// <summary>
		/// Bidirectional direction.
		/// </summary>
		public enum BidirMeasurementDirection : int
		{
			/// <summary>
			/// Bidirectional measurement. In this case, single measurement A = B.
			/// </summary>
			BIDIR = 0,

			/// <summary>
			/// AB direction.
			/// </summary>
			AB = 1,

			/// <summary>
			/// BA direction.
			/// </summary>
			BA = 2
		}

		/// <summary>
		/// Result of GetBidirectionalLossType for the event at a wavelength; the case methods
		/// branch on it to decide which directions keep their state.
		/// </summary>
		private enum ThresholdsBidirectionalLossType
		{
			None,
			BidirectionalAverage,
			UnidirectionalAB,
			UnidirectionalBA
		}

		public partial class BidirStatus
		{
			internal void ApplyOrNotAllBidirFlagCaseD(Olm.Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				// Only the physical event found for the given wavelength is considered.
				ThresholdsBidirectionalLossType lossType = GetBidirectionalLossType(linkElement.PhysicalEvents.FindByWavelength(wavelength));

				switch (lossType)
				{
					// With an averaged bidirectional loss, the one-way AB and BA results are set
					// to NoData in the global state but keep their display state.
					case ThresholdsBidirectionalLossType.BidirectionalAverage:
						{
							bidirForGlobalState[BidirMeasurementDirection.AB] = MeasureState.NoData;
							bidirForGlobalState[BidirMeasurementDirection.BA] = MeasureState.NoData;
						}
						break;

					// A one-way loss leaves the BIDIR entry set to NoData in both maps, while the
					// AB and BA entries are left as they are.
					case ThresholdsBidirectionalLossType.UnidirectionalAB:
						{
							bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.NoData;
							bidirForGlobalState[BidirMeasurementDirection.BIDIR] = MeasureState.NoData;
						}
						break;

					case ThresholdsBidirectionalLossType.UnidirectionalBA:
						{
							bidirDisplayState[BidirMeasurementDirection.BIDIR] = MeasureState.NoData;
							bidirForGlobalState[BidirMeasurementDirection.BIDIR] = MeasureState.NoData;
						}
						break;

					default:
						break;
				}
			}

			internal void ApplyOrNotAllBidirFlagCaseE(Olm.Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				// Set on every call, whatever loss type is found.
				ignoreUnidirElements = true;

				ThresholdsBidirectionalLossType lossType = GetBidirectionalLossType(linkElement.PhysicalEvents.FindByWavelength(wavelength));

				switch (lossType)
				{
					case ThresholdsBidirectionalLossType.BidirectionalAverage:
						{
							bidirForGlobalState[BidirMeasurementDirection.AB] = MeasureState.NoData;
							bidirForGlobalState[BidirMeasurementDirection.BA] = MeasureState.NoData;
						}
						break;

					case ThresholdsBidirectionalLossType.UnidirectionalAB:
						{
							// Here the BIDIR entry is not cleared; in both maps it takes the state
							// of the single direction that was measured.
							bidirDisplayState[BidirMeasurementDirection.BIDIR] = bidirDisplayState[BidirMeasurementDirection.AB];
							bidirForGlobalState[BidirMeasurementDirection.BIDIR] = bidirForGlobalState[BidirMeasurementDirection.AB];
						}
						break;

					case ThresholdsBidirectionalLossType.UnidirectionalBA:
						{
							bidirDisplayState[BidirMeasurementDirection.BIDIR] = bidirDisplayState[BidirMeasurementDirection.BA];
							bidirForGlobalState[BidirMeasurementDirection.BIDIR] = bidirForGlobalState[BidirMeasurementDirection.BA];
						}
						break;

					default:
						break;
				}
			}

			internal void ApplyOrNotAllBidirFlagCaseG(Olm.Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				// Sets AB and BA to NoData in both maps regardless of the event, so only the BIDIR
				// entries carry a result.
				bidirDisplayState[BidirMeasurementDirection.AB] = MeasureState.NoData;
				bidirDisplayState[BidirMeasurementDirection.BA] = MeasureState.NoData;

				bidirForGlobalState[BidirMeasurementDirection.AB] = MeasureState.NoData;
				bidirForGlobalState[BidirMeasurementDirection.BA] = MeasureState.NoData;
			}

			internal void ApplyOrNotAllBidirFlagCaseI(Olm.Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
			}

			internal void ApplyOrNotAllBidirFlag(Olm.Thresholds olmThresholds, BaseLinkElement linkElement, double wavelength, ref bool globalPassNotAllowed)
			{
				// Each branch matches one combination of BidirLegacy, ApplyBidirSpecificThreshold,
				// ApplyUnidirThreshold and IgnoreUnidirElements, and the first match wins.
				// Combinations not listed call no case and leave the states unchanged. Examples
				// are ApplyUnidirThreshold without ApplyBidirSpecificThreshold, or BidirLegacy
				// together with IgnoreUnidirElements.
				if (!olmThresholds.BidirLegacy && !olmThresholds.ApplyBidirSpecificThreshold && !olmThresholds.ApplyUnidirThreshold && !olmThresholds.IgnoreUnidirElements)
				{
					ApplyOrNotAllBidirFlagCaseA(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
				else if (!olmThresholds.BidirLegacy && !olmThresholds.ApplyBidirSpecificThreshold && !olmThresholds.ApplyUnidirThreshold && olmThresholds.IgnoreUnidirElements)
				{
					ApplyOrNotAllBidirFlagCaseB(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
				else if (!olmThresholds.BidirLegacy && olmThresholds.ApplyBidirSpecificThreshold && !olmThresholds.ApplyUnidirThreshold && !olmThresholds.IgnoreUnidirElements)
				{
					ApplyOrNotAllBidirFlagCaseC(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
				else if (!olmThresholds.BidirLegacy && olmThresholds.ApplyBidirSpecificThreshold && !olmThresholds.ApplyUnidirThreshold && olmThresholds.IgnoreUnidirElements)
				{
					ApplyOrNotAllBidirFlagCaseD(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
				else if (!olmThresholds.BidirLegacy && olmThresholds.ApplyBidirSpecificThreshold && olmThresholds.ApplyUnidirThreshold)
				{
					// Case E does not look at IgnoreUnidirElements; it runs whenever both the
					// specific and unidirectional thresholds are on outside legacy mode.
					ApplyOrNotAllBidirFlagCaseE(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
				else if (olmThresholds.BidirLegacy && !olmThresholds.ApplyBidirSpecificThreshold && !olmThresholds.ApplyUnidirThreshold && !olmThresholds.IgnoreUnidirElements)
				{
					ApplyOrNotAllBidirFlagCaseG(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
				else if (olmThresholds.BidirLegacy && olmThresholds.ApplyBidirSpecificThreshold && !olmThresholds.ApplyUnidirThreshold && !olmThresholds.IgnoreUnidirElements)
				{
					ApplyOrNotAllBidirFlagCaseI(olmThresholds, linkElement, wavelength, ref globalPassNotAllowed);
				}
			}

			/// <summary>
			/// Convert a dictionnary of IndividualMeasureStates to a single IndividualMeasureState
			/// </summary>
			internal static MeasureState ConvertListOfStatusInSingleStatus(Dictionary<BidirMeasurementDirection, MeasureState> states)
			{
				// NoData is returned for an empty dictionary and for one holding only states that
				// have no case below.
				MeasureState  finalState = MeasureState.NoData;

				foreach (KeyValuePair<BidirMeasurementDirection,MeasureState> states_keypair  in states)
				{
					// Severity runs Fail, then GlobalFail, then Warning, then Pass. A state only
					// replaces finalState when nothing more severe has been seen, so the result
					// does not depend on dictionary order. For example {AB: Pass, BA: Warning,
					// BIDIR: Pass} gives Warning, and adding a GlobalFail entry gives GlobalFail.
					switch(states_keypair.Value)
					{
						case MeasureState.Fail:
							finalState = MeasureState.Fail;
							break;

						case MeasureState.GlobalFail:

							if (finalState != MeasureState.Fail)
							{
								finalState = MeasureState.GlobalFail;
							}
							break;

						// A StatFail entry is reported as Warning in the combined state.
						case MeasureState.StatFail:

							if((finalState != MeasureState.GlobalFail) && (finalState != MeasureState.Fail))
							{
								finalState = MeasureState.Warning;
							}
							break;

						case MeasureState.Warning:

							if( (finalState != MeasureState.GlobalFail) && 
								(finalState != MeasureState.Fail) && 
								(finalState != MeasureState.StatFail))
							{
								finalState = MeasureState.Warning;
							}
							break;
						case MeasureState.Pass:

							if( (finalState != MeasureState.GlobalFail) && 
								(finalState != MeasureState.Fail) && 
								(finalState != MeasureState.StatFail) &&
								(finalState != MeasureState.Warning))
							{
								finalState = MeasureState.Pass;
							}
							break;

						default:
							break;
					}
				}
					
				return finalState;
			}
		}
		
		/// <summary>
		/// Represents limit values found in the <see cref="Thresholds"/> table.
		/// </summary>
		public class ThresholdValues
		{
			private double? maximumLinkLoss;
			private double? lossBudgetDelta;

			/// <summary>
			/// Maximum link loss threshold.
			/// </summary>
			public double? MaximumLinkLoss
			{
				get { return this.maximumLinkLoss; }
				set { this.maximumLinkLoss = value; }
			}

			/// <summary>
			/// Loss budget delta threshold.
			/// </summary>
			public double? LossBudgetDelta
			{
				get { return this.lossBudgetDelta; }
				set { this.lossBudgetDelta = value; }
			}

			/// <summary>
			/// Get the limit loss that can be found in the thresholds values.
			/// Use minimum value between MaximumLinkLoss and Hrd.LossBudget + LossBudgetDelta
			/// </summary>
			/// <param name="hrd">Hrd file is used to get loss budget value.</param>
			/// <returns>Loss limit otherwise Double.NaN</returns>
			public double GetLossLimit(Hrd hrd)
			{
				// NaN means no limit; callers must test it with double.IsNaN, since NaN compares
				// false with every number.
				double lossLimit = double.NaN;

				// Without an Hrd the result is NaN even when MaximumLinkLoss is set.
				if (hrd != null)
				{
					if (this.maximumLinkLoss.HasValue)
						lossLimit = this.maximumLinkLoss.Value;

					if (this.lossBudgetDelta.HasValue)
					{
						// Example: LossBudget 18 plus a delta of 1.5 gives 19.5; with
						// MaximumLinkLoss 20 the smaller value, 19.5, is returned. If this sum is
						// NaN, MaximumLinkLoss (or NaN) is returned alone.
						double lossBudget = hrd.LossBudget + this.lossBudgetDelta.Value;
						if (!double.IsNaN(lossBudget))
						{
							if (double.IsNaN(lossLimit))
								lossLimit = lossBudget;
							else
								lossLimit = Math.Min(lossLimit, lossBudget);
						}
					}
				}
				return lossLimit;
			}
		}
	}
}
