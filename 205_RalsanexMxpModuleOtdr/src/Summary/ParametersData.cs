/*
 * Turns OTDR trace settings, fiber characteristics and pass/fail thresholds into strings for a
 * summary report. Each helper is static and independent, with no shared state. All numbers are
 * formatted through OtdrFormatter.CurrentFormatter, and most results then go through
 * Services.FormatValue. Most getters return an empty string or false for a missing input object
 * instead of throwing. GetMacrobendDetectionThreshold picks one macrobend entry from a trace, and
 * that entry is what the three macrobend getters take as input.
 */
using System;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Equipment;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using System.Globalization;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Mxp.Module.Otdr.Summary
{
	internal static class ParametersData
	{
		/// <summary>
		/// Builds a wavelength label. A known fiber code selects the fiber-code-specific formatter.
		/// Unknown falls back to FormatWavelengthExactOrNot, which receives the whole trace rather
		/// than a single value.
		/// </summary>
		public static string FormatWavelength(Ralsanex.Otdr.SinglePulseTrace spt, FiberCode fiberCode)
		{
			string result = "";
			// A tunable trace produces "channel - frequency - wavelength", and the channel part is
			// dropped when ChannelName is null or empty. A fixed trace produces the wavelength
			// alone.
			if (spt.TunableWavelength)
			{

				if (!String.IsNullOrEmpty(spt.ChannelName))
					result = spt.ChannelName + " - ";

				result += OtdrFormatter.CurrentFormatter.FormatFrequency(spt.ExactFrequency, true) + " - ";
				result += (fiberCode == FiberCode.Unknown)
					? OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(spt, true)
					: OtdrFormatter.CurrentFormatter.FormatExactWavelengthByFiberCode(spt.ExactWavelength, fiberCode, true);
			}
			else
			{
				result = (fiberCode == FiberCode.Unknown)
					? OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(spt, true)
					: OtdrFormatter.CurrentFormatter.FormatWavelengthByFiberCode(spt.Wavelength, fiberCode, true);
			}

			return result;
		}

		/// <summary>
		/// Takes no fiber code, so only the tunable flag chooses between the nominal and the exact
		/// wavelength; the caller decides whether the unit is appended.
		/// </summary>
		public static string FormatWavelength(Ralsanex.Otdr.SinglePulseTrace spt, bool includeUnit)
		{
			if (!spt.TunableWavelength)
				return OtdrFormatter.CurrentFormatter.FormatWavelength(spt.Wavelength, includeUnit);
			else
				return OtdrFormatter.CurrentFormatter.FormatExactWavelength(spt.ExactWavelength, includeUnit);
		}

		/// <summary>
		/// Maps the fiber code's text, formatted without a unit, to a fixed label. The match is
		/// exact, so text differing in any character, or null characteristics, yields an empty
		/// string.
		/// </summary>
		internal static string GetFiberType(PhysicalFiberCharacteristics characteristics)
		{
			if (characteristics != null)
			{
				String fiberType = OtdrFormatter.CurrentFormatter.FormatFiberCode(characteristics.FiberCode, false).ToString(CultureInfo.InvariantCulture);
				switch (fiberType)
				{
					case "9":
						return "SINGLE_MODE";

					case "50":
						return "MULTI_MODE_50";

					case "62.5":
						return "MULTI_MODE_62_5";
				}
			}
			return String.Empty;
		}

		internal static string GetDistanceRange(Double range)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(range, false));
		}

		/// <summary>
		/// The formatter may scale the pulse to a different unit and reports that unit through
		/// scaledUnit. Callers pass it to GetPulseUnit so the number and its unit label agree.
		/// </summary>
		internal static string GetPulse(Double pulse, out Unit scaledUnit)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatPulse(pulse, false, out scaledUnit));
		}

		/// <summary>
		/// Only Unit.us is rewritten, to the micro sign. Every other unit appears as its enum name.
		/// </summary>
		internal static string GetPulseUnit(Unit scaledUnit)
		{
			string unit = scaledUnit.ToString();
			return (scaledUnit == Unit.us) ? "μs" : unit;
		}

		/// <summary>
		/// A real-time trace has no fixed duration, so it reports "Realtime". Otherwise the int
		/// cast truncates, so 90.7 seconds becomes "90".
		/// </summary>
		internal static string GetAcquisitionTime(Ralsanex.Otdr.SinglePulseTrace trace)
		{
			if (trace.RealTime)
				return "Realtime";
			else
				return ((Int32)trace.Duration.TotalSeconds).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The IOR, backscatter and helix factor getters return an empty string when the fiber
		/// characteristics are null.
		/// </summary>
		internal static string GetIor(PhysicalFiberCharacteristics characteristics)
		{
			if (characteristics == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatIor(characteristics.Ior));
		}

		internal static string GetBackscatter(PhysicalFiberCharacteristics characteristics)
		{
			if (characteristics == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatRbs(characteristics.Rbs));
		}

		internal static string GetHelixFactor(PhysicalFiberCharacteristics characteristics)
		{
			if (characteristics == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatHelixFactor(characteristics.HelixFactor));
		}

		internal static string GetSpliceLossThreshold(EventDetectionThresholds detectionThresholds)
		{
			if (detectionThresholds == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(detectionThresholds.SpliceLoss, false));
		}

		internal static string GetSplitterLossThreshold(EventDetectionThresholds detectionThresholds)
		{
			if (detectionThresholds == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(detectionThresholds.SplitterDetectionThreshold, false));
		}
		/// <summary>
		/// Returns the bool's own ToString text ("True" or "False") without passing it through
		/// Services.FormatValue, unlike the numeric threshold getters.
		/// </summary>
		internal static string GetUseSplitterLossThreshold(EventDetectionThresholds detectionThresholds)
		{
			if (detectionThresholds == null)
				return string.Empty;

			return detectionThresholds.SplitterDetection.ToString();
		}

		internal static string GetReflectanceThreshold(EventDetectionThresholds detectionThresholds)
		{
			if (detectionThresholds == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatReflectance(detectionThresholds.Reflectance, false));
		}
		/// <summary>
		/// In-field trace types (InField and InFieldPSLM) report the WDM end-of-fiber threshold,
		/// and every other type reports the plain one. A null trace or null thresholds give an
		/// empty string.
		/// </summary>
		internal static string GetEndFiberThreshold(Ralsanex.Otdr.SinglePulseTrace spt)
		{
			String value = String.Empty;

			if (spt != null && spt.EventDetectionThresholds != null)
			{
				if (spt.TraceType == OtdrTraceType.InField || spt.TraceType == OtdrTraceType.InFieldPSLM)
					value = Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(spt.EventDetectionThresholds.EndOfFiberWDM, false));
				else
					value = Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(spt.EventDetectionThresholds.EndOfFiber, false));
			}
			return value;
		}

		/// <summary>
		/// Defaults to "A-B"; only LocationsDirection.BToA switches the label to "B-A".
		/// </summary>
		internal static string GetDirection(FiberInformation fiberInfo)
		{
			if (fiberInfo == null)
				return string.Empty;
			String myDirection = "A-B";

			if (fiberInfo.LocationsDirection == LocationsDirection.BToA)
				myDirection = "B-A";

			return myDirection;
		}

		/// <summary>
		/// The BasicThreshold getters come in pairs. The Applicable getter returns false when the
		/// threshold or its entry is missing. The Value getter formats the entry's Fail limit, or
		/// returns empty when it is missing.
		/// </summary>
		internal static bool GetSpliceLossThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpliceLoss == null)
				return false;

			return threshold.SpliceLoss.Applicable;
		}

		internal static string GetSpliceLossThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpliceLoss == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(threshold.SpliceLoss.Fail, false));
		}

		internal static bool GetConnectorLossThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.ConnectorLoss == null)
				return false;

			return threshold.ConnectorLoss.Applicable;
		}

		internal static string GetConnectorLossThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.ConnectorLoss == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(threshold.ConnectorLoss.Fail, false));
		}

		/// <summary>
		/// The same GetSplitter arguments appear in the null check and in the read. The check only
		/// guards the read while both calls ask for the same entry.
		/// </summary>
		internal static bool GetSplitterLossThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.GetSplitter(2,false,String.Empty) == null)
				return false;
            
            return threshold.GetSplitter(2,false,String.Empty).Loss.Applicable;
		}

		internal static string GetSplitterLossThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.GetSplitter(2,false,String.Empty) == null)
				return string.Empty;

            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(threshold.GetSplitter(2,false,String.Empty).Loss.Fail, false));
		}

		internal static bool GetReflectanceThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.Reflectance == null)
				return false;

			return threshold.Reflectance.Applicable;
		}

		internal static string GetReflectanceThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.Reflectance == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatReflectance(threshold.Reflectance.Fail, false));
		}

		internal static bool GetAttenuationThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.FiberSectionAttenuation == null)
				return false;

			return threshold.FiberSectionAttenuation.Applicable;
		}

		/// <summary>
		/// Attenuation, span length and span ORL use their own formatters (attenuation, distance,
		/// ORL) instead of FormatLoss.
		/// </summary>
		internal static string GetAttenuationThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.FiberSectionAttenuation == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAttenuation(threshold.FiberSectionAttenuation.Fail, false));
		}

		internal static bool GetSpanLossThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpanLoss == null)
				return false;

			return threshold.SpanLoss.Applicable;
		}

		internal static string GetSpanLossThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpanLoss == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(threshold.SpanLoss.Fail, false));
		}

		internal static bool GetSpanLengthThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpanLength == null)
				return false;

			return threshold.SpanLength.Applicable;
		}

		internal static string GetSpanLengthThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpanLength == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(threshold.SpanLength.Fail, false));
		}

		internal static bool GetSpanOrlThresholdApplicable(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpanOrl == null)
				return false;

			return threshold.SpanOrl.Applicable;
		}

		internal static string GetSpanOrlThresholdValue(BasicThreshold threshold)
		{
			if (threshold == null || threshold.SpanOrl == null)
				return string.Empty;

			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatOrl(threshold.SpanOrl.Fail, false));
		}

		/// <summary>
		/// The macrobend getters return the formatter's output directly, without
		/// Services.FormatValue.
		/// </summary>
		internal static string GetMacrobendLowerWavelength(MacrobendDetectionThreshold macrobendDetectionThreshold)
		{
			if (macrobendDetectionThreshold == null)
				return string.Empty;

			return OtdrFormatter.CurrentFormatter.FormatWavelength(macrobendDetectionThreshold.FirstWavelength, false);
		}

		internal static string GetMacrobendUpperWavelength(MacrobendDetectionThreshold macrobendDetectionThreshold)
		{
			if (macrobendDetectionThreshold == null)
				return string.Empty;

			return OtdrFormatter.CurrentFormatter.FormatWavelength(macrobendDetectionThreshold.SecondWavelength, false);
		}

		internal static string GetMacrobendDeltaLoss(MacrobendDetectionThreshold macrobendDetectionThreshold)
		{
			if (macrobendDetectionThreshold == null)
				return string.Empty;

			return OtdrFormatter.CurrentFormatter.FormatLoss(macrobendDetectionThreshold.Threshold, false);
		}

		/// <summary>
		/// Returns null when the trace has no thresholds or no macrobend collection. The trace
		/// itself is not null-checked.
		/// </summary>
		internal static MacrobendDetectionThreshold GetMacrobendDetectionThreshold(Trace trace)
		{
			if (trace.EventDetectionThresholds == null || trace.EventDetectionThresholds.MacrobendDetectionThresholds == null)
				return null;

			MacrobendDetectionThresholdCollection thresholds = trace.EventDetectionThresholds.MacrobendDetectionThresholds;
			// Both wavelengths of every entry feed the overall minimum and maximum, whichever
			// field holds the smaller one. With entries (1310, 1550) and (1550, 1625), the minimum
			// becomes 1310 and the maximum 1625.
			double firstWavelength = Double.MaxValue;
			double secondWavelength = Double.MinValue;

			foreach (MacrobendDetectionThreshold thr in thresholds)
			{
				if (thr.FirstWavelength < firstWavelength)
					firstWavelength = thr.FirstWavelength;

				if (thr.SecondWavelength < firstWavelength)
					firstWavelength = thr.SecondWavelength;

				if (thr.FirstWavelength > secondWavelength)
					secondWavelength = thr.FirstWavelength;

				if (thr.SecondWavelength > secondWavelength)
					secondWavelength = thr.SecondWavelength;
			}

			// Looks for an entry whose pair equals exactly that minimum and maximum, in either
			// field order, within a tolerance of 1e-13. In the example above neither entry
			// matches, so the result is null. Adding (1625, 1310) would match through the
			// swapped-order test. An empty collection leaves the minimum at Double.MaxValue and
			// also returns null.
			foreach (MacrobendDetectionThreshold thr in thresholds)
			{
				if ((Math.Abs(thr.FirstWavelength - firstWavelength) < 0.0000000000001 &&
					Math.Abs(thr.SecondWavelength - secondWavelength) < 0.0000000000001)
					||
					(Math.Abs(thr.SecondWavelength - firstWavelength) < 0.0000000000001 &&
					Math.Abs(thr.FirstWavelength - secondWavelength) < 0.0000000000001)
					)
				{
					// The first matching entry wins, and the caller receives the result of its
					// Clone call rather than the collection's element.
					return (MacrobendDetectionThreshold)thr.Clone();
				}
			}
			return null;
		}
	}
}
