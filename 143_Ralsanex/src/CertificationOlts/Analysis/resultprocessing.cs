/*
 * Checks one power meter measurement against the selected threshold sets and returns a
 * ThresholdResult holding a loss budget, an absolute threshold and a measure state. The caller
 * sets DetectorType, FiberInfo, Measure and Thresholds, then calls ApplyThreshold. In dBm,
 * ApplyThreshold runs the selected cabling, network, Pnp and basic helpers. These share the result
 * by ref, and each raises LossBudget to the largest limit; ApplyThreshold then compares the
 * rounded loss with that budget. In other units only the basic minimum power is checked, against
 * the corrected or raw power.
 */
using System;
using Ralsanex.Umm.Olts;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.CertificationOlts.Analysis
{
	/// <summary>
	/// Derives from MarshalByRefObject so instances can be called through a remoting proxy across
	/// application domain boundaries.
	/// </summary>
	public class ResultProcessing : MarshalByRefObject
	{
		/// <summary>
		/// These are inputs set through the properties. ApplyThreshold reads appliedThresholds and
		/// pmMeasureData directly, and the standard helpers read fiberInformation, so all must be
		/// set before it runs.
		/// </summary>
		private FiberInformation fiberInformation;
		private Ralsanex.Kernos.Optical.PMMeasureData pmMeasureData;
		private AppliedThresholds appliedThresholds;
		private DetectorType detectorType;
		

		public ResultProcessing()
		{
		}
		
		public DetectorType DetectorType
		{
			get 
			{ 
				return detectorType; 
			}
			set
			{ 
				detectorType = value; 
			}
		}
			
		public FiberInformation FiberInfo
		{
			get 
			{ 
				return fiberInformation; 
			}
			set
			{ 
				fiberInformation = value; 
			}
		}

		public Ralsanex.Kernos.Optical.PMMeasureData Measure
		{
			get 
			{ 
				return pmMeasureData; 
			}
			set 
			{ 
				pmMeasureData = value; 
			}
		}

		public AppliedThresholds Thresholds
		{
			get 
			{ 
				return appliedThresholds; 
			}
			set 
			{ 
				appliedThresholds = value; 
			}
		}

		/// <summary>
		/// Starts from a NaN budget and an Unknown state. It builds the budget from the selected
		/// helpers and then decides the state.
		/// </summary>
		public ThresholdResult ApplyThreshold()
		{
			ThresholdResult result = new ThresholdResult();
			result.LossBudget = Double.NaN;
			result.AbsoluteThreshold = Double.NaN;
			result.MeasureState = MeasureState.Unknown;
			
			PMMeasureData measure = pmMeasureData as PMMeasureData;
			
			// With no usable power, the result keeps its NaN budget, NaN absolute threshold and
			// Unknown state.
			if (measure == null || measure.Power == null || Double.IsNaN(measure.Power.Value))
			{
				return result;
			}

			// Rounding up the measurement value to the corresponding sensor resolution ...
			decimal resolution = measure.Power.GetOptimalResolution(detectorType);
			
			// Absolute values ...
			Double absolute = measure.GetLossDisplayValue(pmMeasureData.Power);
			Double referenceAbsolute = measure.GetLossDisplayValue(pmMeasureData.ReferencePower);
			
			// Rounds by formatting at the sensor resolution and parsing the text back with the
			// current culture, so the loss is computed from the rounded figures.
			Double roundedValue = Convert.ToDouble(PMMeasureValue.ToFormattedString(absolute, resolution), System.Globalization.CultureInfo.CurrentCulture);

			// Without a reference reading the reference counts as zero, so the loss equals the
			// rounded measured value.
			Double roundedReferenceValue = 0;
			if (!Double.IsNaN(pmMeasureData.ReferencePower.Value))
			{
				roundedReferenceValue = Convert.ToDouble(PMMeasureValue.ToFormattedString(referenceAbsolute, resolution), System.Globalization.CultureInfo.CurrentCulture);
			}
			// Return the value to the processing unit to compare to the Threshold ...
			
			Double loss = roundedValue - roundedReferenceValue;

			if (measure.MeasurementUnit == PowerUnit.DBm)
			{
				// Each selected helper only raises LossBudget, so the budget ends as the largest
				// of the applicable limits.
				if ((appliedThresholds.ThresholdSelection & ThresholdSelection.CablingStandard) == ThresholdSelection.CablingStandard)
				{
					ApplyCableStandardThreshold(ref result);
				}

				if ((appliedThresholds.ThresholdSelection & ThresholdSelection.NetworkStandard) == ThresholdSelection.NetworkStandard)
				{
					ApplyNetworkStandardThreshold(ref result);
				}

				if ((appliedThresholds.ThresholdSelection & ThresholdSelection.PnpStandard) == ThresholdSelection.PnpStandard)
				{
					ApplyPnpStandardThreshold(ref result);
				}

				if ((appliedThresholds.ThresholdSelection & ThresholdSelection.BasicPowerMeter) == ThresholdSelection.BasicPowerMeter)
				{
					ApplyBasicPowerMeter(ref result);
				}

				// Only the network helper sets Fail before this point, when the fiber exceeds its
				// maximum length, and that result wins over any loss check.
				if (result.MeasureState == MeasureState.Fail)
				{
					return result;
				}

				// No helper produced a budget, so even a Pass from the length check becomes
				// Unknown.
				if (Double.IsNaN(result.LossBudget))
				{
					result.MeasureState = MeasureState.Unknown;
				}
				else if (Double.IsNegativeInfinity(measure.Power.Value) || Double.IsPositiveInfinity(measure.Power.Value))
				{
					result.MeasureState = MeasureState.Fail;
				}
				else if (loss > result.LossBudget)
				{
					// Example: rounded power 5.2 and reference 1.1 give a loss of 4.1, which fails
					// a budget of 4.0; a loss equal to the budget passes.
					result.MeasureState = MeasureState.Fail;
				}
				else
				{
					result.MeasureState = MeasureState.Pass;
				}

				return result;
			}

			// If dBm isn't selected, no threshold can be calculated
			// Reset variables and cancel any measure state ...
			result.LossBudget = Double.NaN;
			result.MeasureState = MeasureState.Unknown;

			// Only basic power meter threshold is applicable in this case ...
			BasicPMThreshold basicPMThreshold = appliedThresholds.BasicPMThresholds.FindByWavelength(pmMeasureData.Wavelength);
			// Without a threshold for this wavelength, or when MinimumPower is not applicable, the
			// state stays Unknown and AbsoluteThreshold stays NaN.
			if (basicPMThreshold != null)
			{

				if (basicPMThreshold.MinimumPower != null && basicPMThreshold.MinimumPower.Applicable)
				{
					result.AbsoluteThreshold = basicPMThreshold.MinimumPower.Fail;

					if (Double.IsNegativeInfinity(measure.Power.Value) || Double.IsPositiveInfinity(measure.Power.Value))
					{
						result.MeasureState = MeasureState.Fail;
					}
					else
					{
						Double value = Double.NaN;
						// Prefers the corrected power and falls back to the raw value when the
						// corrected one is NaN or infinite.
						if (Double.IsNaN(pmMeasureData.Power.CorrectedValue) || Double.IsInfinity(pmMeasureData.Power.CorrectedValue))
						{
							value = pmMeasureData.Power.Value;
						}
						else
						{
							value = pmMeasureData.Power.CorrectedValue;
						}
						
						// Power strictly below the minimum fails; power equal to it passes.
						if (basicPMThreshold.MinimumPower != null && basicPMThreshold.MinimumPower.Applicable && value < basicPMThreshold.MinimumPower.Fail)
						{
							result.MeasureState = MeasureState.Fail;
						}
						else
						{
							result.MeasureState = MeasureState.Pass;
						}
					}
		       }
			}

			return result;
		}
		
		/// <summary>
		/// Budget = connectors × connector loss + splices × splice loss + km × attenuation, e.g. 2
		/// × 0.75 + 1 × 0.3 + 500 / 1000 × 3.5 = 3.55. Any item whose limit is absent or not
		/// applicable adds nothing.
		/// </summary>
		private void ApplyCableStandardThreshold(ref ThresholdResult thresholdResult)
		{
			Double preCalculatedSum = 0;

			if (appliedThresholds.CableStandard == null ||
				appliedThresholds.CableStandard.CablingPMThresholds == null ||
				appliedThresholds.CableStandard.CablingPMThresholds.Count <= 0)
			{
				return;
			}

			// Matched by both wavelength and fiber code; with no match the budget is left
			// unchanged.
			CablingPMThreshold cablingPMThreshold = appliedThresholds.CableStandard.CablingPMThresholds.FindByWavelength(pmMeasureData.Wavelength, fiberInformation.Code);
			if (cablingPMThreshold == null)
			{
				return;
			}
			
			if (cablingPMThreshold.ConnectorLoss != null && cablingPMThreshold.ConnectorLoss.Applicable && fiberInformation.NumberOfConnectors > 0)
			{
				preCalculatedSum += fiberInformation.NumberOfConnectors * cablingPMThreshold.ConnectorLoss.Fail;
			}

			if (cablingPMThreshold.SpliceLoss != null && cablingPMThreshold.SpliceLoss.Applicable && fiberInformation.NumberOfSplices > 0)
			{
				preCalculatedSum += fiberInformation.NumberOfSplices * cablingPMThreshold.SpliceLoss.Fail;
			}

			if (cablingPMThreshold.Attenuation != null && cablingPMThreshold.Attenuation.Applicable)
			{
				// fiberInformation.Length is converted to Km to be aligned with the attenuation (dB / Km) value
				preCalculatedSum += (fiberInformation.Length / 1000) * cablingPMThreshold.Attenuation.Fail;
			}
				
			// A zero or negative sum leaves any existing budget untouched rather than lowering it.
			if (preCalculatedSum <= 0)
			{
				return;
			}
			
			// Keeps the larger of the current and new budget, so the order of the helper calls
			// does not change the final value.
			if (Double.IsNaN(thresholdResult.LossBudget) || preCalculatedSum > thresholdResult.LossBudget)
			{
				Double lossBudget = preCalculatedSum;
				thresholdResult.LossBudget = lossBudget;
			}
		}
		
		/// <summary>
		/// Checks fiber length against the maximum length and offers the insertion loss limit as a
		/// budget.
		/// </summary>
		private void ApplyNetworkStandardThreshold(ref ThresholdResult thresholdResult)
		{
			Double preCalculatedSum = 0;
			
			if (appliedThresholds.NetworkStandard == null ||
				appliedThresholds.NetworkStandard.NetworkPMThresholds ==  null ||
				appliedThresholds.NetworkStandard.NetworkPMThresholds.Count <= 0)
			{
				return;
			}
			
			NetworkPMThreshold networkPMThreshold = appliedThresholds.NetworkStandard.NetworkPMThresholds.FindByWavelength(pmMeasureData.Wavelength, fiberInformation.Code);

			if (networkPMThreshold == null)
			{
				return;
			}
			
			// Sets both the overall state and the length state. A Pass here can still become
			// Unknown or Fail later in ApplyThreshold.
			if (networkPMThreshold.MaxLength.Applicable)
			{
				if (fiberInformation.Length > networkPMThreshold.MaxLength.Fail)
				{
					thresholdResult.MeasureState = MeasureState.Fail;
					thresholdResult.CableLengthState = MeasureState.Fail;
				}
				else
				{
					thresholdResult.MeasureState = MeasureState.Pass;
					thresholdResult.CableLengthState = MeasureState.Pass;
				}
			}
			
			if (networkPMThreshold.InsertionLoss != null && networkPMThreshold.InsertionLoss.Applicable)
			{
				preCalculatedSum += networkPMThreshold.InsertionLoss.Fail;
			}

			if (preCalculatedSum <= 0)
			{
				return;
			}
			
			if (Double.IsNaN(thresholdResult.LossBudget) || preCalculatedSum > thresholdResult.LossBudget)
			{
				Double lossBudget = preCalculatedSum;
				thresholdResult.LossBudget = lossBudget;
			}
		}

		/// <summary>
		/// Each module and each harness counts one ModuleLoss limit, e.g. 3 modules and 2 harnesses
		/// at 0.5 add 2.5 before attenuation.
		/// </summary>
		private void ApplyPnpStandardThreshold(ref ThresholdResult thresholdResult)
		{
			Double preCalculatedSum = 0;

			if (appliedThresholds.PnpStandard==null || 
				appliedThresholds.PnpStandard.PnpPMThresholds==null ||  
				appliedThresholds.PnpStandard.PnpPMThresholds.Count <= 0)
			{
				return;
			}

			PnpPMThreshold pnpPMThreshold = appliedThresholds.PnpStandard.PnpPMThresholds.FindByWavelength(pmMeasureData.Wavelength, fiberInformation.Code);
			
			if (pnpPMThreshold == null)
			{
				return;
			}
			
			if (pnpPMThreshold.ModuleLoss != null && pnpPMThreshold.ModuleLoss.Applicable)
			{
				preCalculatedSum += pnpPMThreshold.ModuleLoss.Fail * fiberInformation.NumberOfModules;
				preCalculatedSum += pnpPMThreshold.ModuleLoss.Fail * fiberInformation.NumberOfHarnesses;
			}

			if (pnpPMThreshold.Attenuation != null && pnpPMThreshold.Attenuation.Applicable)
			{
				// fiberInformation.Length is converted to Km to be aligned with the attenuation (dB / Km) value
				preCalculatedSum += (fiberInformation.Length / 1000) * pnpPMThreshold.Attenuation.Fail;
			}

			if (preCalculatedSum <= 0)
			{
				return;
			}
			
			if (Double.IsNaN(thresholdResult.LossBudget) || preCalculatedSum > thresholdResult.LossBudget)
			{
				Double lossBudget = preCalculatedSum;
				thresholdResult.LossBudget = lossBudget;
			}
		}

		/// <summary>
		/// Matched by wavelength only. MaximumLoss becomes the budget only when no budget exists
		/// yet or when it exceeds the current one.
		/// </summary>
		private void ApplyBasicPowerMeter(ref ThresholdResult thresholdResult)
		{
			if (appliedThresholds.BasicPMThresholds == null ||
				appliedThresholds.BasicPMThresholds.Count <= 0)
			{
				return;
			}

			BasicPMThreshold basicPMThreshold = appliedThresholds.BasicPMThresholds.FindByWavelength(pmMeasureData.Wavelength);
			
			if (basicPMThreshold == null)
			{
				return;
			}

			if (basicPMThreshold.MaximumLoss != null && basicPMThreshold.MaximumLoss.Applicable)
			{
				if (!Double.IsNaN(thresholdResult.LossBudget) && basicPMThreshold.MaximumLoss.Fail <= thresholdResult.LossBudget)
				{
					return;
				}

				thresholdResult.LossBudget = basicPMThreshold.MaximumLoss.Fail;
			}
		}
	}
}
