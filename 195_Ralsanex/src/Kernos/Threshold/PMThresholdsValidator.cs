using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Globalization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Kernos.Threshold
{
	/// <summary>
	/// Validates power and loss readings against the threshold parameters of an optic element (Power Meters).
	/// </summary>
	internal class PMThresholdsValidator
	{
		private PMFormatter userPMFormatter;

		private BasicPMThresholdCollection pmThresholdList;
		private BasicPMThreshold pmThreshold;
		private DetectorType detectorType;

		/// <summary>
		/// Creates a new instance of the Ralsanex.Kernos.Threshold.PMThresholdsValidator class for an optical
		/// element (Power Meters).
		/// </summary>
		/// <param name="pmThresholdList">A list of error thresholds for various optical measures.</param>
		/// <param name="wavelength">The wavelength [in meters].</param>
		/// <param name="detectorType">The sensor material to load powers for (e.g. Silicon or InGaAs).</param>
		public PMThresholdsValidator(BasicPMThresholdCollection pmThresholdList,
									 [Unit(Unit.m)] double wavelength,
									 DetectorType detectorType)
		{
			this.pmThresholdList = pmThresholdList;
			// With no list, or no threshold at this wavelength, pmThreshold stays null and every
			// Validate method returns MeasureState.None.
			if(pmThresholdList != null)
				this.pmThreshold = pmThresholdList.FindByWavelength(wavelength);
			this.detectorType = detectorType;
		}

		/// <summary>
		/// A list of error thresholds for various optical measures.
		/// </summary>
		public BasicPMThresholdCollection PMThresholdsList
		{
			get { return this.pmThresholdList; }
		}

		/// <summary>
		/// A threshold element on wavelength.
		/// </summary>
		public BasicPMThreshold PMThreshold
		{
			get { return this.pmThreshold; }
		}

		/// <summary>
		/// Gets or sets formatter responsible for formatting the power reading.
		/// </summary>
		public PMFormatter PMFormatter
		{
			// Falls back to the shared current formatter when none has been set, so a later change
			// to that formatter also changes the result.
			get { return (userPMFormatter == null) ? PMFormatter.CurrentFormatter : userPMFormatter; }
			set { userPMFormatter = value; }
		}

		/// <summary>
		/// Verify the power with min power threshold
		/// </summary>
		/// <param name="power">The power</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMinimumPower([Unit(Unit.W)] double power)
		{
			PMMeasureValue powerMeasure = new PMMeasureValue();
			powerMeasure.Value = power;
			powerMeasure.DisplayFactor = 1.0;

			return ValidateMinimumPower(powerMeasure);
		}

		/// <summary>
		/// Verify the power with min power threshold
		/// </summary>
		/// <param name="power">The power</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMinimumPower(PMMeasureValue power)
		{
			MeasureState state = MeasureState.None;

			if(power != null && pmThreshold != null && IsApplicable(pmThreshold.MinimumPower))
			{
				Unit powerAbsoluteUnit;
				// The reading is formatted and then parsed back, so it is compared as displayed,
				// in the unit the formatter picks; that unit is captured here.
				double powerAbsolute = ParseValue(PMFormatter.FormatPower(power, detectorType, false, Unit.None, out powerAbsoluteUnit), PMFormatter.Power);
				if(!double.IsNaN(powerAbsolute))
				{
					PMMeasureValue minimumPower = new PMMeasureValue();
					minimumPower.Value = pmThreshold.MinimumPower.Fail;
					minimumPower.DisplayFactor = 1.0;

					// The limit is formatted in the same unit as the reading, so both numbers are
					// on one scale before comparing.
					double thresholdvalue = ParseValue(PMFormatter.FormatPower(minimumPower, detectorType, false, powerAbsoluteUnit, out powerAbsoluteUnit), PMFormatter.Power);
					// A reading equal to the limit passes.
					if(powerAbsolute < thresholdvalue)
					{
						state = MeasureState.Fail;
					}
					else
					{
						state = MeasureState.Pass;
					}
				}
			}
			return state;
		}

		/// <summary>
		/// Verify the power with max power threshold
		/// </summary>
		/// <param name="power">The power</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMaximumPower([Unit(Unit.W)] double power)
		{
			PMMeasureValue powerMeasure = new PMMeasureValue();
			powerMeasure.Value = power;
			powerMeasure.DisplayFactor = 1.0;
			return ValidateMaximumPower(powerMeasure);
		}

		/// <summary>
		/// Verify the power with max power threshold
		/// </summary>
		/// <param name="power">The power</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMaximumPower(PMMeasureValue power)
		{
			MeasureState state = MeasureState.None;

			if(power != null && pmThreshold != null && IsApplicable(pmThreshold.MaximumPower))
			{
				Unit powerAbsoluteUnit = Unit.None;
				// Same formatting and parsing as the minimum check; the limit below reuses this
				// unit.
				double powerAbsolute = ParseValue(PMFormatter.FormatPower(power, detectorType, false, Unit.None, out powerAbsoluteUnit), PMFormatter.Power);
				if(!double.IsNaN(powerAbsolute))
				{
					PMMeasureValue maximumPower = new PMMeasureValue();
					maximumPower.Value = pmThreshold.MaximumPower.Fail;
					maximumPower.DisplayFactor = 1.0;

					double thresholdvalue = ParseValue(PMFormatter.FormatPower(maximumPower, detectorType, false, powerAbsoluteUnit, out powerAbsoluteUnit), PMFormatter.Power);
					// A reading equal to the limit passes.
					if(powerAbsolute > thresholdvalue)
					{
						state = MeasureState.Fail;
					}
					else
					{
						state = MeasureState.Pass;
					}
				}
			}
			return state;
		}

		/// <summary>
		/// Verify the loss with max loss threshold
		/// </summary>
		/// <param name="loss">The loss</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMaximumLoss([Unit(Unit.watt)] double loss)
		{
			PMMeasureValue lossMeasure = new PMMeasureValue();
			lossMeasure.Value = loss;
			lossMeasure.DisplayFactor = 1.0;
			return ValidateMaximumLoss(lossMeasure, null);
		}

		/// <summary>
		/// Verify the loss with max loss threshold
		/// </summary>
		/// <param name="loss">The loss</param>
		/// <param name="referencePower">The power used to calculate the loss</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMaximumLoss([Unit(Unit.watt)] double loss, [Unit(Unit.watt)]double referencePower)
		{
			PMMeasureValue lossMeasure = new PMMeasureValue();
			lossMeasure.Value = loss;
			lossMeasure.DisplayFactor = 1.0;

			PMMeasureValue powerMeasure = new PMMeasureValue();
			powerMeasure.Value = referencePower;
			powerMeasure.DisplayFactor = 1.0;

			return ValidateMaximumLoss(lossMeasure, powerMeasure);
		}

		/// <summary>
		/// Verify the loss with max loss threshold
		/// </summary>
		/// <param name="loss">The loss</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMaximumLoss(PMMeasureValue loss)
		{
			return ValidateMaximumLoss(loss, null);
		}

		/// <summary>
		/// Verify the loss with max loss threshold
		/// </summary>
		/// <param name="loss">The loss</param>
		/// <param name="referencePower">The power used to calculate the loss</param>
		/// <returns>Pass/Fail state</returns>
		public MeasureState ValidateMaximumLoss(PMMeasureValue loss, PMMeasureValue referencePower)
		{
			MeasureState state = MeasureState.None;

			if(loss != null && pmThreshold != null && IsApplicable(pmThreshold.MaximumLoss))
			{
				// When referencePower is null the formatter works without a reference power.
				double lossActual = ParseValue(PMFormatter.FormatLoss(loss, referencePower, detectorType, false), PMFormatter.Loss);

				if(!double.IsNaN(lossActual))
				{
					// The limit is formatted as a loss and parsed back, so both sides carry the
					// same display rounding.
					double thresholdValue = ParseValue(PMFormatter.FormatThresholdLoss(pmThreshold.MaximumLoss.Fail, false), PMFormatter.Loss);
					// Equal to the limit passes.
					if(lossActual > thresholdValue)
					{
						state = MeasureState.Fail;
					}
					else
					{
						state = MeasureState.Pass;
					}
				}
			}
			return state;
		}

		/// <summary>
		/// Parses a formatted value that may end with a unit. For example "-12.35 dBm" fails the
		/// first parse, so the text after the last space is cut and "-12.35" is parsed. Text with
		/// no space uses double.Parse, which throws if the text is not a number.
		/// </summary>
		private static double ParseValue(string value, IFormatProvider formatProvider)
		{
			int lastSpaceIndex = value.LastIndexOf(' ');
			double pmValue;
			if(lastSpaceIndex != -1)
			{
				bool result = double.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
											 	 NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint |
											 	 NumberStyles.AllowThousands | NumberStyles.AllowExponent,
											 	 formatProvider, out pmValue);
				if(!result)
				{
					value = value.Remove(lastSpaceIndex);
					pmValue = double.Parse(value, formatProvider);
				}
			}
			else
			{
				pmValue = double.Parse(value, formatProvider);
			}
			return pmValue;
		}

		private static bool IsApplicable(ThresholdValue thresholdValue)
		{
			// A NaN or infinite Fail limit counts as not applicable, so no comparison is made
			// against it.
			return thresholdValue != null && thresholdValue.Applicable && 
				   !double.IsNaN(thresholdValue.Fail) && !double.IsInfinity(thresholdValue.Fail);
		}
	}
}
