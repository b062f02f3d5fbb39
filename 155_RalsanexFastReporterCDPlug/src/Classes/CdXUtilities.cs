/*
 * Rebuilds a fitted dispersion curve and checks whether a wavelength lies inside the acquisition
 * and analysis ranges. Wavelengths arrive in meters, and each range check converts them to
 * nanometers rounded to two decimals before comparing. The analysis range is written into the
 * measurement's CustomProperties the first time it is read.
 */
using System;
using static Ralsanex.FastReporter.CDPlug.CdPmdFileProcessing;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Seda;
using Ralsanex.Seda.SignalProcessing;

namespace Ralsanex.FastReporter.CdPlug.Classes
{
	/// <summary>
	/// A set of util functions that helps to proccess Cd signal.
	/// </summary>
	internal static class CdXUtilities
	{
		/// <summary>
		/// Recompute fit.
		/// </summary>
		public static void RecomputeFit(CDFit cdFit,
			double startWavelength,
			double stopWavelength,
			out double[] fittedWavelengths,
			out double[] fittedGroupDelay,
			out double[] fittedChromaticDispersion,
			out double referenceGroupDelay)
		{
			// The resolution follows the current table-wavelength setting, so the same fit can
			// give a different sample grid once that setting changes.
			var (resolution, isIdealTableWavelength) = GetResolution();

			// A fit with no type is passed as the enum's default value, and 1.55e-06 is 1550 nm in
			// meters.
			CDGraphTools.RecomputeFit(cdFit.Type.GetValueOrDefault(),
				cdFit.Coefficients,
				startWavelength,
				stopWavelength,
				resolution,
				out fittedWavelengths,
				out fittedGroupDelay,
				out fittedChromaticDispersion,
				out referenceGroupDelay,
				out _,
				out _,
				1.55e-06,
				isIdealTableWavelength);
		}

		/// <summary>
		/// Determines whether the wavelength is in the analysis range.
		/// </summary>
		public static bool IsWavelengthInAnalysisRange(IMeasurement measurement, SingleEndedCD singleEndedCD, double wavelength)
		{
			// For example, 1.5503e-06 m becomes 1550.30 nm.
			var measuredWavelength = Math.Round(wavelength * 1e+9, 2);

			var (firstAnalyzedWavelength, finalAnalyzedWavelength) = GetAnalysisRange(measurement, singleEndedCD);

			firstAnalyzedWavelength = Math.Round(firstAnalyzedWavelength * 1e+9, 2);
			finalAnalyzedWavelength = Math.Round(finalAnalyzedWavelength * 1e+9, 2);

			return measuredWavelength >= firstAnalyzedWavelength && measuredWavelength <= finalAnalyzedWavelength;
		}

		/// <summary>
		/// Determines whether the RGD wavelength is in both the acquisition and the analysis range.
		/// </summary>
		public static bool IsRgdWavelengthInRange(IMeasurement measurement, SingleEndedCD singleEndedCD, RgdData rgdData)
		{
			// The && short-circuits, so a wavelength outside the acquisition range skips the
			// analysis check and stores no analysis range.
			return IsRgdWavelengthInAcquisitionRange(singleEndedCD, rgdData) && IsWavelengthInAnalysisRange(measurement, singleEndedCD, rgdData.Wavelength);
		}

		/// <summary>
		/// Gets the analysis range.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="singleEndedCD">The single ended cd.</param>
		public static (double firstAnalyzedWavelength, double finalAnalyzedWavelength) GetAnalysisRange(IMeasurement measurement, SingleEndedCD singleEndedCD)
		{
			// A stored value takes precedence over the SingleEndedCD field for every later call.
			if (!measurement.CustomProperties.TryGet("AnalysisRangeStart", out double firstAnalyzedWavelength))
			{
				firstAnalyzedWavelength = singleEndedCD.AnalysisRangeFirstWavelength ?? 1.2e-06;

				measurement.CustomProperties.Add("AnalysisRangeStart",
					firstAnalyzedWavelength);
			}

			if (!measurement.CustomProperties.TryGet("AnalysisRangeStop", out double finalAnalyzedWavelength))
			{
				// This is the same 1.2e-06 default as the start, so a measurement with neither
				// bound gets the single-point range 1200 to 1200 nm.
				finalAnalyzedWavelength = singleEndedCD.AnalysisRangeLastWavelength ?? 1.2e-06;

				measurement.CustomProperties.Add("AnalysisRangeStop",
					finalAnalyzedWavelength);
			}

			return (firstAnalyzedWavelength, finalAnalyzedWavelength);
		}

		private static bool IsRgdWavelengthInAcquisitionRange(SingleEndedCD singleEndedCD, RgdData rgdData)
		{
			var measuredWavelength = Math.Round(rgdData.Wavelength * 1e+9, 2);

			// A missing bound becomes NaN, and any comparison with NaN is false, so the method
			// returns false.
			var firstAcquiredWavelength = Math.Round((singleEndedCD.AcquisitionRangeFirstWavelength ?? double.NaN) * 1e+9, 2);
			var finalAcquiredWavelength = Math.Round((singleEndedCD.AcquisitionRangeLastWavelength ?? double.NaN) * 1e+9, 2);

			return measuredWavelength >= firstAcquiredWavelength && measuredWavelength <= finalAcquiredWavelength;
		}

		private static (double resolution, bool isIdealTableWavelength) GetResolution()
		{
			// The ITU settings map to 5e+10, 1e+11 and 2e+11 with the ideal-table flag set. Any
			// other setting gives 1e-9 with the flag cleared.
			return CdPmdPlugSettings.TableWaveLength switch
			{
				"ITU50" => (5e+10, true),
				"ITU100" => (1e+11, true),
				"ITU200" => (2e+11, true),
				_ => (1e-9, false),
			};
		}
	}
}
