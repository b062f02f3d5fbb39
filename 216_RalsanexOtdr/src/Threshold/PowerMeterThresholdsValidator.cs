/*
 * Checks measured power and loss readings, given as formatted text, against per-wavelength minimum
 * and maximum fail thresholds and returns a MeasureState. The thresholds come either from an OPM
 * collection or from a basic power-checker collection, depending on which constructor was used.
 * Readings and thresholds are both read through the same OtdrFormatter, so comparisons use the
 * precision the formatter shows. The maximum is checked first and the minimum only when the
 * maximum did not fail. An error margin adds Warning near either limit, and an estimated reading
 * that cannot prove a pass yields None.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Threshold;

public class PowerMeterThresholdsValidator
{
	/// <summary>
	/// Set only by its constructor. When it is non-null, ValidatePower uses it in place of
	/// PowerCheckerThresholds.
	/// </summary>
	readonly OpmThresholdCollection opmThresholds;
	OtdrFormatter userOtdrFormatter;

	public PowerMeterThresholdsValidator(BasicPMThresholdCollection powerCheckerThresholds) {
		this.PowerCheckerThresholds = powerCheckerThresholds;
	}
	public PowerMeterThresholdsValidator(OpmThresholdCollection opmThresholds) {
		this.opmThresholds = opmThresholds;
	}

	public BasicPMThresholdCollection PowerCheckerThresholds { get; set; }
	public OpmThresholdCollection OpmThresholds { get { return this.opmThresholds; } }

	/// <summary>
	/// Returns the assigned formatter, or OtdrFormatter.CurrentFormatter, read at each access, when
	/// none was set; assigning null restores that fallback.
	/// </summary>
	public OtdrFormatter OtdrFormatter {
		get {
			if (this.userOtdrFormatter == null) {
				return OtdrFormatter.CurrentFormatter;
			}
			return this.userOtdrFormatter;
		}
		set { this.userOtdrFormatter = value; }
	}

	/// <summary>
	/// Returns None for an empty or unparsable reading, or when no applicable threshold exists for
	/// the wavelength; otherwise Fail or Success, with Warning possibly added.
	/// </summary>
	public MeasureState ValidatePower(string power, double error, Wavelength wavelength) {
		MeasureState state = MeasureState.None;
		if (!string.IsNullOrEmpty(power)) {
			ValueAccuracy accuracy;
			double value = ThresholdsValidator.ParseAccuracyValue(power, OtdrFormatter.Power, out accuracy);
			if (!double.IsNaN(value)) {
				bool couldBeBetterThan = false;
				bool isOpmThreshold = false;
				ThresholdValue minPowerThreshold = null;
				ThresholdValue maxPowerThreshold = null;
				// When OPM thresholds exist but none matches the wavelength, both limits stay null
				// and the power-checker thresholds are not consulted.
				if (this.opmThresholds != null) {
					isOpmThreshold = true;
					OpmThreshold th = this.opmThresholds.FindByWavelength((double)wavelength);
					if (th != null) {
						minPowerThreshold = th.MinimumPower;
						maxPowerThreshold = th.MaximumPower;
					}
				} else if (PowerCheckerThresholds != null) {
					BasicPMThreshold th = this.PowerCheckerThresholds.FindByWavelength((double)wavelength);
					if (th != null) {
						minPowerThreshold = th.MinimumPower;
						maxPowerThreshold = th.MaximumPower;
					}
				}
				bool isMinApplicable = ThresholdsValidator.IsApplicable(minPowerThreshold);
				bool isMaxApplicable = ThresholdsValidator.IsApplicable(maxPowerThreshold);
				if (isMaxApplicable) {
					double maxthr;
					if (isOpmThreshold) {
						// The threshold is formatted and parsed back so that it is compared at the
						// same precision as the parsed reading.
						maxthr = ThresholdsValidator.ParseValue(new global::Ralsanex.Otdr.Value.Power(maxPowerThreshold.Fail).ToString(null, OtdrFormatter.Power), OtdrFormatter.Power);
					} else {
						maxthr = ThresholdsValidator.ParseValue(OtdrFormatter.FormatPower(maxPowerThreshold.Fail), OtdrFormatter.Power);
					}
					// With a maximum of 10, error 0.5 and a reading of 10.3, the result is Fail
					// with Warning; a reading of 9.7 gives Success with Warning.
					if (value > maxthr) {
						state = MeasureState.Fail;
						if (error != 0 && value < maxthr + error) {
							state |= MeasureState.Warning;
						}
					} else {
						// A value marked UnderEstimated may truly be higher, so being under the
						// maximum does not prove a pass and no Success is set.
						if (accuracy == ValueAccuracy.UnderEstimated) {
							couldBeBetterThan = true;
						} else {
							state = MeasureState.Success;
							if (error != 0 && value > maxthr - error) {
								state |= MeasureState.Warning;
							}
						}
					}
				}
				// A Fail or Success set here replaces the state left by the maximum check,
				// including its Warning flag.
				if ((state & MeasureState.Fail) != MeasureState.Fail) {
					if (isMinApplicable) {
						double minthr;
						if (isOpmThreshold) {
							minthr = ThresholdsValidator.ParseValue(new global::Ralsanex.Otdr.Value.Power(minPowerThreshold.Fail).ToString(null, OtdrFormatter.Power), OtdrFormatter.Power);
						} else {
							minthr = ThresholdsValidator.ParseValue(OtdrFormatter.FormatPower(minPowerThreshold.Fail), OtdrFormatter.Power);
						}
						if (value < minthr) {
							state = MeasureState.Fail;
							if (error != 0 && value > minthr - error) {
								state |= MeasureState.Warning;
							}
						} else {
							// A value marked OverEstimated may truly be lower, so clearing the
							// minimum does not prove a pass.
							if (accuracy == ValueAccuracy.OverEstimated) {
								couldBeBetterThan = true;
							} else {
								state = MeasureState.Success;
								if (error != 0 && value < minthr + error) {
									state |= MeasureState.Warning;
								}
							}
						}
					}
				}
				// A Success that rests on an estimated reading becomes None; for example, a pass
				// on the maximum with an OverEstimated reading that also clears the minimum.
				if ((state & MeasureState.Success) == MeasureState.Success && couldBeBetterThan) {
					state = MeasureState.None;
				}
			}
		}
		return state;
	}

	/// <summary>
	/// Follows the same rules as ValidatePower but reads only PowerCheckerThresholds, so a
	/// validator built from OPM thresholds always returns None here.
	/// </summary>
	public MeasureState ValidateLoss(string loss, double error, Wavelength wavelength) {
		MeasureState state = MeasureState.None;
		if (!string.IsNullOrEmpty(loss)) {
			ValueAccuracy accuracy;
			double value = ThresholdsValidator.ParseAccuracyValue(loss, OtdrFormatter.Loss, out accuracy);
			if (!double.IsNaN(value)) {
				bool couldBeBetterThan = false;
				ThresholdValue minLossThreshold = null;
				ThresholdValue maxLossThreshold = null;
				if (PowerCheckerThresholds != null) {
					BasicPMThreshold th = this.PowerCheckerThresholds.FindByWavelength((double)wavelength);
					if (th != null) {
						minLossThreshold = th.MinimumLoss;
						maxLossThreshold = th.MaximumLoss;
					}
				}
				bool isMinApplicable = ThresholdsValidator.IsApplicable(minLossThreshold);
				bool isMaxApplicable = ThresholdsValidator.IsApplicable(maxLossThreshold);
				if (isMaxApplicable) {
					double maxthr = ThresholdsValidator.ParseValue(OtdrFormatter.FormatLoss(maxLossThreshold.Fail), OtdrFormatter.Loss);
					if (value > maxthr) {
						state = MeasureState.Fail;
						if (error != 0 && value < maxthr + error) {
							state |= MeasureState.Warning;
						}
					} else {
						if (accuracy == ValueAccuracy.UnderEstimated) {
							couldBeBetterThan = true;
						} else {
							state = MeasureState.Success;
							if (error != 0 && value > maxthr - error) {
								state |= MeasureState.Warning;
							}
						}
					}
				}
				if ((state & MeasureState.Fail) != MeasureState.Fail) {
					if (isMinApplicable) {
						double minthr = ThresholdsValidator.ParseValue(OtdrFormatter.FormatLoss(minLossThreshold.Fail), OtdrFormatter.Loss);
						if (value < minthr) {
							state = MeasureState.Fail;
							if (error != 0 && value > minthr - error) {
								state |= MeasureState.Warning;
							}
						} else {
							if (accuracy == ValueAccuracy.OverEstimated) {
								couldBeBetterThan = true;
							} else {
								state = MeasureState.Success;
								if (error != 0 && value < minthr + error) {
									state |= MeasureState.Warning;
								}
							}
						}
					}
				}
				if ((state & MeasureState.Success) == MeasureState.Success && couldBeBetterThan) {
					state = MeasureState.None;
				}
			}
		}
		return state;
	}
}
