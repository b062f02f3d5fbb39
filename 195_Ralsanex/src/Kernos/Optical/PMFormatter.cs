using System;
using System.Globalization;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Formats power meter readings and losses the way they are shown to the user: powers in the
	/// chosen power unit (dBm by default, or W) with the resolution the reading and its detector
	/// allow, losses in dB. PMThresholdsValidator compares readings with thresholds through these
	/// texts, so that a verdict agrees with what is displayed.
	/// </summary>
	public class PMFormatter
	{
		private static PMFormatter currentFormatter = new PMFormatter ();

		private Unit powerUnit = Unit.dBm;
		private decimal lossResolution = 0.01m;
		// Writable copies of the current culture: the power meter plug-in (051) sets their infinity symbols.
		private IFormatProvider power = (CultureInfo) CultureInfo.CurrentCulture.Clone ();
		private IFormatProvider loss = (CultureInfo) CultureInfo.CurrentCulture.Clone ();

		/// <summary>The formatter used where none is given; never null.</summary>
		public static PMFormatter CurrentFormatter
		{
			get { return currentFormatter; }
			set { currentFormatter = value ?? new PMFormatter (); }
		}

		/// <summary>
		/// Unit powers are shown in: Unit.W for a unit of watts, else Unit.dBm (a reading's own unit, Unit.dB as the
		/// power meter plug-in, 051, keeps it, shows in dBm).
		/// </summary>
		public Unit PowerUnit
		{
			get { return this.powerUnit; }
			set { this.powerUnit = Convert.ToBaseUnit (value) == Unit.W ? Unit.W : Unit.dBm; }
		}

		/// <summary>Unit distances are shown in (set by the OLTS validator, 211, with the OLTS formatter's).</summary>
		public Unit DistanceUnit { get; set; } = Unit.m;

		/// <summary>Whether a distance is shown in the unit that fits its size (set with DistanceUnit).</summary>
		public bool AutoFormatDistance { get; set; }

		/// <summary>Resolution of losses, in dB.</summary>
		public decimal LossResolution
		{
			get { return this.lossResolution; }
			set { this.lossResolution = value; }
		}

		/// <summary>Number format of powers.</summary>
		public IFormatProvider Power
		{
			get { return this.power; }
			set { this.power = value ?? CultureInfo.CurrentCulture; }
		}

		/// <summary>Number format of losses.</summary>
		public IFormatProvider Loss
		{
			get { return this.loss; }
			set { this.loss = value ?? CultureInfo.CurrentCulture; }
		}

		/// <summary>Number format of wavelengths (the PPM/OPM plug-in, 154, reads its decimal digits).</summary>
		public IFormatProvider Wavelength { get; set; } = (CultureInfo) CultureInfo.CurrentCulture.Clone ();

		/// <summary>
		/// The reading in <paramref name="overrideUnit"/> when it is given (not Unit.None), else in
		/// <see cref="PowerUnit"/>; in W the unit is scaled to the reading (mW, uW...). The unit
		/// used comes back in <paramref name="unit"/>, so that a second value can be shown on the
		/// same scale. A reading without a value gives its number text (NaN).
		/// </summary>
		/// <summary>The reading in <see cref="PowerUnit"/>, with its unit.</summary>
		public string FormatPower (PMMeasureValue power, DetectorType detectorType)
		{
			Unit unit;
			return this.FormatPower (power, detectorType, true, Unit.None, out unit);
		}

		/// <summary>The reading in <see cref="PowerUnit"/>, with or without its unit.</summary>
		public string FormatPower (PMMeasureValue power, DetectorType detectorType, bool withUnit)
		{
			Unit unit;
			return this.FormatPower (power, detectorType, withUnit, Unit.None, out unit);
		}

		public string FormatPower (PMMeasureValue power, DetectorType detectorType, bool withUnit, Unit overrideUnit, out Unit unit)
		{
			if (power == null)
			{
				throw new ArgumentNullException ("power");
			}
			double watts = ReadingInWatts (power);
			Unit baseUnit = overrideUnit == Unit.None ? this.powerUnit : (overrideUnit == Unit.dBm ? Unit.dBm : Unit.W);
			if (Double.IsNaN (watts) || Double.IsInfinity (watts))
			{
				unit = overrideUnit == Unit.None ? baseUnit : overrideUnit;
				return watts.ToString (this.power);
			}
			decimal resolution;
			double value;
			if (baseUnit == Unit.dBm)
			{
				resolution = power.GetOptimalResolution (detectorType, Unit.dBm, out unit);
				value = Convert.ToUnit (watts, Unit.W, Unit.dBm);
			}
			else
			{
				resolution = power.GetOptimalResolution (detectorType, Unit.W, overrideUnit, out unit);
				value = Convert.ToUnit (watts, Unit.W, unit);
			}
			string text = PMMeasureValue.ToFormattedString (value, resolution, this.power);
			return withUnit ? text + " " + Convert.ToString (unit) : text;
		}

		/// <summary>
		/// A wavelength given in meters, in nanometers (1310e-9 gives 1310 nm).
		/// </summary>
		public string FormatWavelength (double wavelength, bool withUnit)
		{
			string text = (wavelength * 1e9).ToString ("0.#", this.power);
			return withUnit ? text + " nm" : text;
		}

		/// <summary>A wavelength given in meters, in nanometers without the unit.</summary>
		public string FormatWavelength (double wavelength)
		{
			return this.FormatWavelength (wavelength, false);
		}

		/// <summary>A power threshold, held in watts, in dBm without the unit, to the loss resolution: 0.001 gives 0.00.</summary>
		public string FormatThresholdPower (double threshold)
		{
			return PMMeasureValue.ToFormattedString (Convert.ToUnit (threshold, Unit.W, Unit.dBm), this.lossResolution, this.power);
		}

		/// <summary>
		/// A power threshold, held in watts, in the power unit: in dBm as FormatThresholdPower does, or in W scaled to
		/// the first of W, mW, uW, nW, pW it reads at least 1 in (2e-4 gives 200 uW). The unit used is handed back.
		/// </summary>
		public string FormatThresholdPower (double threshold, bool withUnit)
		{
			Unit unit;
			return this.FormatThresholdPower (threshold, withUnit, out unit);
		}

		/// <summary>
		/// A power threshold, held in watts, in the power unit (see the overload handing the unit back).
		/// </summary>
		public string FormatThresholdPower (double threshold, bool withUnit, out Unit unit)
		{
			double value = threshold;
			unit = this.powerUnit;
			if (this.powerUnit == Unit.dBm)
			{
				value = Convert.ToUnit (threshold, Unit.W, Unit.dBm);
			}
			else
			{
				foreach (Unit scaled in new[] { Unit.W, Unit.mW, Unit.uW, Unit.nW, Unit.pW })
				{
					unit = scaled;
					value = Convert.ToUnit (threshold, Unit.W, scaled);
					if (Math.Abs (value) >= 1)
					{
						break;
					}
				}
			}
			string text = PMMeasureValue.ToFormattedString (value, this.lossResolution, this.power);
			return withUnit ? text + " " + Convert.ToString (unit) : text;
		}

		/// <summary>A reference power, in dBm without the unit (the MXP FIP export, 202, writes it as dBm).</summary>
		public string FormatLoss (PMMeasureValue reference, DetectorType detectorType)
		{
			Unit unit;
			return this.FormatPower (reference, detectorType, false, Unit.dBm, out unit);
		}

		/// <summary>
		/// The loss in dB: 10 log10(reference / loss) for a reading against its reference power,
		/// or -10 log10(loss) when there is no reference and the loss is a power ratio. For example
		/// 0.5 mW against 1 mW gives 3.01 dB.
		/// </summary>
		public string FormatLoss (PMMeasureValue loss, PMMeasureValue reference, DetectorType detectorType, bool withUnit)
		{
			if (loss == null)
			{
				throw new ArgumentNullException ("loss");
			}
			double ratio = ReadingInWatts (loss);
			if (reference != null)
			{
				ratio /= ReadingInWatts (reference);
			}
			return this.FormatdB (-10 * Math.Log10 (ratio), withUnit);
		}

		/// <summary>A loss threshold, held as a power ratio, in dB: 0.5 gives 3.01 dB.</summary>
		public string FormatThresholdLoss (double threshold, bool withUnit)
		{
			return this.FormatdB (-10 * Math.Log10 (threshold), withUnit);
		}

		/// <summary>A loss threshold in dB without the unit.</summary>
		public string FormatThresholdLoss (double threshold)
		{
			return this.FormatThresholdLoss (threshold, false);
		}

		private string FormatdB (double value, bool withUnit)
		{
			string text = PMMeasureValue.ToFormattedString (value, this.lossResolution, this.loss);
			return withUnit ? text + " " + Convert.ToString (Unit.dB) : text;
		}

		// The corrected value when the reading has one, scaled by its display factor when set.
		private static double ReadingInWatts (PMMeasureValue reading)
		{
			double watts = Double.IsNaN (reading.CorrectedValue) ? reading.Value : reading.CorrectedValue;
			if (!Double.IsNaN (reading.DisplayFactor))
			{
				watts *= reading.DisplayFactor;
			}
			return watts;
		}
	}
}
