using System;
using System.Globalization;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Kernos.Threshold
{
	/// <summary>
	/// A class providing methods to validates the power meter <see cref="BasicPMThreshold">threshold</see>.
	/// </summary>
	public class PMThresholdsValidator
	{
		/// <summary>
		/// A <see cref="PMFormatter"/> uses to validate power and loss.
		/// </summary>
		private PMFormatter userPMFormatter;

		/// <summary>
		/// Contains the power meter thresholds list to validate for.
		/// </summary>
		private BasicPMThresholdCollection pmThresholdList;

		/// <summary>
		/// Contains the power meter threshold to validate for.
		/// </summary>
		private BasicPMThreshold pmThreshold;

		/// <summary>
		/// Contains the power meter detector type.
		/// </summary>
		private DetectorType detectorType;

		/// <summary>
		/// Creates a <see cref="PMThresholdsValidator"/>.
		/// </summary>
		/// <param name="pmThresholdList">The power meter thresholds to validate for.</param>
		/// <param name="wavelength">The optical wavelength in meter.</param>
		/// <param name="detectorType">The power meter detector type.</param>
		public PMThresholdsValidator(BasicPMThresholdCollection pmThresholdList, [Unit(Unit.m)] double wavelength, DetectorType detectorType)
		{
			this.pmThresholdList = pmThresholdList;
			if (pmThresholdList != null)
			{
				// The threshold is looked up once here, for this wavelength. Changing the
				// wavelength later needs a new validator. With a null collection, pmThreshold
				// stays null and every Validate call returns None.
				pmThreshold = pmThresholdList.FindByWavelength(wavelength);
			}
			this.detectorType = detectorType;
		}

		/// <summary>
		/// Retrieves the power meter thresholds list for which thresholds are validated.
		/// </summary>
		/// <value>The power meter thresholds list.</value>
		public BasicPMThresholdCollection PMThresholdsList
		{
			get { return pmThresholdList; }
		}

		/// <summary>
		/// Retrieves the power meter <see cref="PMThreshold">threshold</see> for which thresholds are validated.
		/// </summary>
		/// <value>The power meter <see cref="PMThreshold">threshold</see>.</value>
		public BasicPMThreshold PMThreshold
		{
			get { return pmThreshold; }
		}

		/// <summary>
		/// Gets or sets the <see cref="PMFormatter"/> used to format power and loss.
		/// </summary>
		/// <value>
		/// <para>The formatter used to format power, <see cref="Power"/>, and loss, <see cref="Loss"/>.</para>
		/// <para>Or the <see cref="PMFormatter.CurrentFormatter"/> if no formatter is set.</para>
		/// </value>
		public PMFormatter PMFormatter
		{
			get
			{
				// When no formatter is set, the current global formatter is read on each access.
				// Formatting can then follow changes to the current formatter between calls.
				if (userPMFormatter == null) return PMFormatter.CurrentFormatter;
				return userPMFormatter;
			}
			set { userPMFormatter = value; }
		}

		/// <summary>
		/// Validates if a power <see cref="MeasureState">passes</see> the minimum power threshold.
		/// </summary>
		/// <param name="power">The power in Watt.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">power validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMinimumPower([Unit(Unit.W)] double power)
		{
			var powerMV = new PMMeasureValue();
			powerMV.Value = power;
			// A display factor of 1 means the raw watt value is formatted without scaling.
			powerMV.DisplayFactor = 1;
			return ValidateMinimumPower(powerMV);
		}

		/// <summary>
		/// Validates if a power <see cref="MeasureState">passes</see> the minimum power threshold.
		/// </summary>
		/// <param name="power">The power.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">power validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMinimumPower(PMMeasureValue power)
		{
			MeasureState validationResult = MeasureState.None;
			// A null reading, a missing threshold for the wavelength, or a non-applicable limit
			// each give None.
			if (power != null && pmThreshold != null && IsApplicable(pmThreshold.MinimumPower))
			{
				Unit powerUnit;
				string powerString = PMFormatter.FormatPower(power, detectorType, false, Unit.None, out powerUnit);
				// Both sides go through the same format-and-parse path, so the comparison uses the
				// values the user sees. A reading that displays the same as the limit passes even
				// if its raw value is slightly below it.
				double powerValue = ParseValue(powerString, PMFormatter.Power);
				// A formatted reading that parses to NaN leaves the result at None, not Fail.
				if (!Double.IsNaN(powerValue))
				{
					var failMV = new PMMeasureValue();
					failMV.Value = pmThreshold.MinimumPower.Fail;
					failMV.DisplayFactor = 1;
					// The threshold is formatted in the unit the reading was displayed in
					// (powerUnit), so both numbers share one scale. If it were formatted in a
					// different unit, the parsed numbers would not be comparable.
					string failString = PMFormatter.FormatPower(failMV, detectorType, false, powerUnit, out powerUnit);
					double failValue = ParseValue(failString, PMFormatter.Power);

					// The check is strict: a displayed power equal to the displayed minimum counts
					// as Pass.
					if (powerValue < failValue)
						validationResult = MeasureState.Fail;
					else
						validationResult = MeasureState.Pass;
				}
			}
			return validationResult;
		}

		/// <summary>
		/// Validates if a power <see cref="MeasureState">passes</see> the maximum power threshold.
		/// </summary>
		/// <param name="power">The power in Watt.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">power validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMaximumPower([Unit(Unit.W)] double power)
		{
			var powerMV = new PMMeasureValue();
			powerMV.Value = power;
			powerMV.DisplayFactor = 1;
			return ValidateMaximumPower(powerMV);
		}

		/// <summary>
		/// Validates if a power <see cref="MeasureState">passes</see> the maximum power threshold.
		/// </summary>
		/// <param name="power">The power.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">power validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMaximumPower(PMMeasureValue power)
		{
			MeasureState validationResult = MeasureState.None;
			if (power != null && pmThreshold != null && IsApplicable(pmThreshold.MaximumPower))
			{
				Unit powerUnit = Unit.None;
				string powerString = PMFormatter.FormatPower(power, detectorType, false, Unit.None, out powerUnit);
				double powerValue = ParseValue(powerString, PMFormatter.Power);
				if (!Double.IsNaN(powerValue))
				{
					var failMV = new PMMeasureValue();
					failMV.Value = pmThreshold.MaximumPower.Fail;
					failMV.DisplayFactor = 1;
					// The threshold is formatted in the unit chosen for the reading, so both
					// parsed numbers are on the same scale before they are compared.
					string failString = PMFormatter.FormatPower(failMV, detectorType, false, powerUnit, out powerUnit);
					double failValue = ParseValue(failString, PMFormatter.Power);

					// The check is strict: a displayed power equal to the displayed maximum counts
					// as Pass.
					if (powerValue > failValue)
						validationResult = MeasureState.Fail;
					else
						validationResult = MeasureState.Pass;
				}
			}
			return validationResult;
		}

		/// <summary>
		/// Validates if a optical power loss <see cref="MeasureState">passes</see> the maximum loss threshold.
		/// </summary>
		/// <param name="loss">The optical loss in dB.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">loss validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMaximumLoss([Unit(Unit.watt)] double loss)
		{
			var lossMV = new PMMeasureValue();
			lossMV.Value = loss;
			lossMV.DisplayFactor = 1;
			// No reference power is passed, so FormatLoss receives null for the reference.
			return ValidateMaximumLoss(lossMV, null);
		}

		/// <summary>
		/// Validates if a optical power loss <see cref="MeasureState">passes</see> the maximum loss threshold.
		/// </summary>
		/// <param name="loss">The optical loss in dB.</param>
		/// <param name="referencePower">The reference power in Watt.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">loss validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMaximumLoss([Unit(Unit.watt)] double loss, [Unit(Unit.watt)] double referencePower)
		{
			var lossMV = new PMMeasureValue();
			lossMV.Value = loss;
			lossMV.DisplayFactor = 1;
			var referenceMV = new PMMeasureValue();
			referenceMV.Value = referencePower;
			referenceMV.DisplayFactor = 1;
			return ValidateMaximumLoss(lossMV, referenceMV);
		}

		/// <summary>
		/// Validates if a optical power loss <see cref="MeasureState">passes</see> the maximum loss threshold.
		/// </summary>
		/// <param name="loss">The optical loss.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">loss validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMaximumLoss(PMMeasureValue loss)
		{
			return ValidateMaximumLoss(loss, null);
		}

		/// <summary>
		/// Validates if a optical power loss <see cref="MeasureState">passes</see> the maximum loss threshold.
		/// </summary>
		/// <param name="loss">The optical loss.</param>
		/// <param name="referencePower">The reference power.</param>
		/// <returns>
		/// <para>The <see cref="MeasureState">loss validation result</see>.</para>
		/// <para>Or <see cref="MeasureState.None"/> if thresholds are not available.</para>
		/// </returns>
		public MeasureState ValidateMaximumLoss(PMMeasureValue loss, PMMeasureValue referencePower)
		{
			MeasureState validationResult = MeasureState.None;
			if (loss != null && pmThreshold != null && IsApplicable(pmThreshold.MaximumLoss))
			{
				double lossValue = ParseValue(PMFormatter.FormatLoss(loss, referencePower, detectorType, false), PMFormatter.Loss);
				if (!Double.IsNaN(lossValue))
				{
					// The threshold goes through FormatThresholdLoss, not FormatLoss, because it
					// is already a loss figure and has no reference power. Parsing with the same
					// Loss provider keeps the rounding consistent with lossValue.
					double failValue = ParseValue(PMFormatter.FormatThresholdLoss(pmThreshold.MaximumLoss.Fail, false), PMFormatter.Loss);

					// The check is strict: a displayed loss equal to the displayed maximum counts
					// as Pass.
					if (lossValue > failValue)
						validationResult = MeasureState.Fail;
					else
						validationResult = MeasureState.Pass;
				}
			}
			return validationResult;
		}

		/// <summary>
		/// Parses the provided <paramref name="value"/> using the specified <paramref name="formatProvider"/>.
		/// </summary>
		/// <param name="value">The value to be parsed.</param>
		/// <param name="formatProvider">Provides culture-specific information used for formatting</param>
		/// <returns>A digit with parsed <paramref name="value"/>.</returns>
		private static double ParseValue(string value, IFormatProvider formatProvider)
		{
			double re;
			// If the value cannot be parsed as a whole, the part after the last space is stripped off.
			int indexOfLastSpace = value.LastIndexOf(' ');
			if (indexOfLastSpace != -1)
			{
				// The whole string is tried first, so text that parses directly is used without
				// stripping. If that fails, the unit suffix after the last space is removed, e.g.
				// "-12.35 dBm" becomes "-12.35".
				if (!Double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, formatProvider, out re))
				{
					value = value.Remove(indexOfLastSpace);
					// When the remaining text is still not a number, Double.Parse throws a
					// FormatException, which propagates to the caller of the Validate method.
					re = Double.Parse(value, formatProvider);
				}
			}
			else
			{
				// A string with no space must be a plain number in the provider's format;
				// otherwise Double.Parse throws.
				re = Double.Parse(value, formatProvider);
			}
			return re;
		}

		/// <summary>
		/// Indicates if the given <paramref name="thresholdValue"/> is applicable.
		/// </summary>
		/// <param name="thresholdValue">The PMThreshold value.</param>
		/// <returns><see langword="True"/> if the threshold is applicable; otherwhise <see langword="false"/>.</returns>
		private static bool IsApplicable(ThresholdValue thresholdValue)
		{
			// A NaN or infinite Fail value is treated as not applicable, so the Validate methods
			// return None instead of comparing against a limit that cannot be formatted.
			return (thresholdValue != null && thresholdValue.Applicable && !Double.IsNaN(thresholdValue.Fail) && !Double.IsInfinity(thresholdValue.Fail));
		}
	}
}
