/*
 * Builds one fail threshold for a group of link elements from each member's own loss threshold.
 * Each AddElementToGroup call adds the element's Fail value to a plain sum and picks a nominal
 * loss by element type. It also accumulates the squared spread between that nominal and Fail, with
 * Fail taken as nominal plus three standard deviations. Once any splitter has been added,
 * FailThresholdLoss switches from the plain sum to nominal plus three combined sigmas plus a small
 * margin, capped at the plain sum, and then adds fiber attenuation over the group's span. Nominal
 * losses are read from LossBudget at add time, so setting it later does not reprice earlier
 * members.
 */
using System;

namespace Ralsanex.Olm.Threshold
{
	class GroupLossBudgetThreshold
	{
		private const double nominalLossRatio = 0.15;
		private const double maxBudgetMargin = 1;

		/// <summary>
		/// Built-in splitter losses indexed by log2(ratio) - 1, so 1:2 is index 0 and 1:128 is
		/// index 6.
		/// </summary>
		private static readonly double[] splitterNominalLoss = new double[] { 3.6, 7.2, 10.7, 14.0, 17.3, 20.8, 24.2 };
		private static readonly double[] splitterDefaultLossThresholds = new double[] { 4.5, 8.5, 12.0, 15.0, 18.5, 22.0, 25.5 };

		private LossBudgetThreshold lossBudget;
		private OlmMeasurement olmMeasurement;

		private double failThresholdLoss;
		/// <summary>
		/// Start and end begin at opposite extremes so the first added element sets both; an empty
		/// group or one at a single position never has start below end, which skips the fiber term.
		/// </summary>
		private double groupStartPosition = double.MaxValue;
		private double groupEndPosition = double.MinValue;
		private double groupNominalLoss;
		private double wavelength = double.NaN;
		private double sumOfSquaredSigma; // Sum of the squares of the element budget standard deviation
		public bool usegroupLossLimit;

		public LossBudgetThreshold LossBudget {
			get { return lossBudget; }
			set { lossBudget = value; }
		}

		public OlmMeasurement OlmMeasurement {
			get { return olmMeasurement; }
			set { olmMeasurement = value; }
		}

		public double Wavelength {
			get { return wavelength; }
			set { wavelength = value; }
		}

		public double FailThresholdLoss {
			get {
				if (usegroupLossLimit) {
					// Worked case: one splitter with Fail 12.0 and nominal 10.85 gives sigma
					// 1.15/3 ≈ 0.383, so 10.85 + 3 × 0.383 = 12.0; the margin adds 0.24 and the
					// cap brings it back to 12.0. With several elements the root-sum-square is
					// smaller than the sum of sigmas, which is where this path lowers the
					// threshold.
					double failThreshold = groupNominalLoss + (3 * Math.Sqrt(sumOfSquaredSigma));
					// Margin is 2% of the statistical threshold but never more than 1.
					double margin = Math.Min(maxBudgetMargin, failThreshold * 0.02);
					failThreshold = Math.Min(failThreshold + margin, failThresholdLoss);
					if (groupStartPosition < groupEndPosition && olmMeasurement != null && !Double.IsNaN(wavelength)) {
						// Typical attenuation at the group's wavelength times the distance between
						// the first and last member; it is added after the cap, so the result can
						// exceed the plain sum of Fail values.
						double normalFiberLoss = OlmMeasurement.GetTypicalFiberAttenuation(olmMeasurement, wavelength) * (groupEndPosition - groupStartPosition);
						if (!Double.IsNaN(normalFiberLoss))
							failThreshold += normalFiberLoss;
					}
					return failThreshold;
				}
				// Without a splitter in the group the threshold is simply the sum of the members'
				// Fail values.
				return failThresholdLoss;
			}
		}

		public GroupLossBudgetThreshold() {
		}

		/// <summary>
		/// Call once per member, since a repeated call counts the element twice; groups throw, and
		/// internal events return before any running total changes.
		/// </summary>
		public void AddElementToGroup(BaseLinkElement baseElement, Kernos.Threshold.ThresholdValue lossThreshold) {
			if (BaseLinkElement.IsGroup(baseElement)) {
				throw new InvalidOperationException("Operation is not allowed on a group.");
			}
			// If the event is an "Internal Event", such as an OTDR Launch Fiber, don't include 
			// it in the budget.
			if ((baseElement.Status & LinkElementStatus.InternalEvent) == LinkElementStatus.InternalEvent) {
				return;
			}
			groupStartPosition = Math.Min(groupStartPosition, baseElement.Position);
			groupEndPosition = Math.Max(groupEndPosition, baseElement.Position);
			failThresholdLoss += lossThreshold.Fail;

			double nominalLoss = 0;
			// Fail serves both as the upper bound for the nominal loss and as the
			// nominal-plus-three-sigma point.
			double elementBudgetStdDev = lossThreshold.Fail;
			switch (baseElement.Type) {
				// Connector and splice use 0.45 and 0.1 unless the budget gives a positive,
				// non-NaN value.
				case LinkElementType.Connector:
					nominalLoss = 0.45;
					if (lossBudget != null && !Double.IsNaN(lossBudget.Connector) && lossBudget.Connector > 0) {
						nominalLoss = lossBudget.Connector;
					}
					break;
				case LinkElementType.Splice:
					nominalLoss = 0.1;
					if (lossBudget != null && !Double.IsNaN(lossBudget.Splice) && lossBudget.Splice > 0) {
						nominalLoss = lossBudget.Splice;
					}
					break;
				case LinkElementType.Splitter:
					// Any splitter switches FailThresholdLoss to the statistical formula; nothing
					// in this class clears the flag again.
					usegroupLossLimit = true;
					// A 1:8 splitter with no budget entry gives index 2, so 10.7 + 0.15 = 10.85.
					nominalLoss = GetSplitterNominalLoss(baseElement.SplitterRatio);
					break;
				case LinkElementType.UnbalancedSplitter:
					usegroupLossLimit = true;
					if (!Double.IsNaN(baseElement.TypicalLoss)) {
						// We have measured data not just a guess so use it rather than guessing.
						if (baseElement.UnbalancedSplitterPassThru) {
							nominalLoss = baseElement.TypicalLoss;
						}
						else {
							if (baseElement.Component != null && !Double.IsNaN(baseElement.Component.SubLinkElements[0].TypicalLoss)) {
								nominalLoss = baseElement.Component.SubLinkElements[0].TypicalLoss;
							}
						}
					}
					else if (baseElement.Ratio > 0 && baseElement.Ratio <= 1) {
						if (baseElement.UnbalancedSplitterPassThru) {
							nominalLoss = (-10 * Math.Log10(baseElement.Ratio)) + nominalLossRatio;
						}
						else {
							nominalLoss = GetSplitterNominalLoss(baseElement.SplitterRatio) - 10 * Math.Log10(1 - baseElement.Ratio);
						}
					}
					break;
				// These types keep a nominal of 0, so their whole Fail value becomes spread, with
				// sigma Fail/3.
				case LinkElementType.Macrobend:
					break;
				case LinkElementType.Switch:
					break;
				case LinkElementType.Tam:
					break;
				case LinkElementType.Coupler:
					break;
				default:
					// Other types take Fail as nominal, which gives them zero spread.
					nominalLoss = lossThreshold.Fail;
					break;
			}

			// A NaN nominal, such as from a splitter ratio outside the table, falls back to Fail.
			if (Double.IsNaN(nominalLoss)) {
				nominalLoss = elementBudgetStdDev;
			}
			if (!Double.IsNaN(elementBudgetStdDev)) {
				nominalLoss = Math.Min(nominalLoss, elementBudgetStdDev);
			}

			groupNominalLoss += nominalLoss;
			// One third of the gap between Fail and nominal is the element's sigma; summing the
			// squares lets FailThresholdLoss take the root-sum-square.
			double squaredSigma = Math.Max(elementBudgetStdDev - nominalLoss, 0) / 3;
			sumOfSquaredSigma += squaredSigma * squaredSigma;
		}

		public double GetGroupLossBudgetLimit() {
			return Double.NaN;
		}

		/// <summary>
		/// A budget entry for this exact ratio wins; FindSplitterBudgetLoss returns NaN when there
		/// is none, which selects the built-in table plus 0.15.
		/// </summary>
		private double GetSplitterNominalLoss(int splitterRatio) {
			double nominalLoss = Double.NaN;
			if (lossBudget != null && lossBudget.Splitters != null) {
				nominalLoss = lossBudget.Splitters.FindSplitterBudgetLoss(splitterRatio);
			}
			if (Double.IsNaN(nominalLoss))
				nominalLoss = GetSplitterValueFromRatio(splitterRatio, splitterNominalLoss) + nominalLossRatio;
			return nominalLoss;
		}

		/// <summary>
		/// Ratios between powers of two round to the nearest index: 12 gives log2 12 - 1 ≈ 2.58,
		/// index 3, value 14.0; 256 gives index 7, past the end, so the result is NaN.
		/// </summary>
		private double GetSplitterValueFromRatio(int splitterRatio, double[] values) {
			// Index is computed before the ratio-1 check; ratio 0 or below gives a bad index that
			// the range check rejects.
			int index = (int) Math.Round(Math.Log(splitterRatio) / Math.Log(2) - 1);
			if (splitterRatio == 1) {
				return 0;
			}
			if (index < 0 || index >= values.Length) {
				return Double.NaN;
			}

			return values[index];
		}
	}
}
