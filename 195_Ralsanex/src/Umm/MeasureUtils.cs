using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm {
    /// <summary>
    /// Power conversions, formatting and threshold validation shared by the OLTS measure data and
    /// their report visitors.
    /// </summary>
    public static class MeasureUtils {

        /// <summary>10 log10 of a power ratio: 0.5 gives about -3.01 dB.</summary>
        public static double ConvertWattRatioTodB(double pRatio) {
            return 10 * Math.Log10(pRatio);
        }

        /// <summary>The power ratio of a dB figure: -3.01 dB gives about 0.5.</summary>
        public static double ConvertdBToWattRatio(double pdB) {
            return Math.Pow(10, pdB / 10);
        }

        /// <summary>
        /// The verdict of each power value (same order) against the threshold elements of its
        /// measure that apply at its measure data's wavelength: the worst verdict wins, and a value
        /// no threshold judges is Ok.
        /// </summary>
        public static IList<MeasureState> ValidatePowerValues(IList<IPowerValue> pValues) {
            List<MeasureState> states = new List<MeasureState>(pValues.Count);
            foreach (IPowerValue value in pValues) {
                MeasureState state = MeasureState.None;
                IOltsMeasureData data = value.MeasureData;
                if (data != null && data.Measure != null) {
                    state = ValidatePowerValue(data, value, data.Measure.FindThresholdElements(delegate(IThresholdElement pElement) { return true; }));
                }
                states.Add(state == MeasureState.None ? MeasureState.Ok : state);
            }
            return states;
        }

        /// <summary>
        /// The verdict of all the power values of pData against the threshold elements that apply
        /// at its wavelength: the worst wins (Fail, then Risk, then Pass); None when no threshold
        /// judged any value.
        /// </summary>
        public static MeasureState ValidateOltsMeasureData(IOltsMeasureData pData, IList<IThresholdElement> pThresholdElements) {
            MeasureState state = MeasureState.None;
            foreach (IPowerValue value in pData.PowerValues) {
                state = Measure.Worst(state, ValidatePowerValue(pData, value, pThresholdElements));
            }
            return state;
        }

        private static MeasureState ValidatePowerValue(IOltsMeasureData pData, IPowerValue pValue, IList<IThresholdElement> pThresholdElements) {
            MeasureState state = MeasureState.None;
            ThresholdPredicate predicate = ThresholdPredicate.Create(pData.Wavelength);
            foreach (IThresholdElement element in pThresholdElements) {
                if (predicate.MatchElement(element)) {
                    state = Measure.Worst(state, pData.ValidatePowerValue(pValue, element));
                }
            }
            return state;
        }

        /// <summary>
        /// The corrected value of pValue in pUnit with the value's resolution for that unit, or an
        /// empty string when the value has no resolution for pUnit or cannot be shown in it.
        /// </summary>
        public static string FormatPowerValue(IPowerValue pValue, PowerUnit pUnit, bool pWithUnit) {
            decimal resolution = pValue.GetResolution(pUnit);
            if (resolution == 0) {
                return String.Empty;
            }
            return FormatPowerValue(pValue.CorrectedValue, resolution, pValue.PowerUnit, pUnit, pWithUnit);
        }

        /// <summary>
        /// pValue, held in pPersistedUnit, in pDisplayedUnit rounded to pResolution. Watt and dBm
        /// convert into each other, as do WattRatio and dB; any other pair gives an empty string.
        /// </summary>
        public static string FormatPowerValue(double pValue, decimal pResolution, PowerUnit pPersistedUnit, PowerUnit pDisplayedUnit, bool pWithUnit) {
            double value;
            if (!TryConvert(pValue, pPersistedUnit, pDisplayedUnit, out value) || Double.IsNaN(value) || Double.IsInfinity(value)) {
                return String.Empty;
            }
            string unitText = UnitText(pDisplayedUnit);
            if (pDisplayedUnit == PowerUnit.Watt) {
                // Watts are shown with the prefix that suits the value (0.0005 W as 0.5 mW); the
                // resolution is that of the prefixed unit.
                Unit scaledUnit;
                value = Ralsanex.Kernos.Convert.ToUnit(value, Unit.W, Unit.W, out scaledUnit);
                unitText = Ralsanex.Kernos.Convert.ToString(scaledUnit);
            }
            string text = PMMeasureValue.ToFormattedString(value, pResolution, CultureInfo.CurrentCulture);
            return pWithUnit ? text + " " + unitText : text;
        }

        private static bool TryConvert(double pValue, PowerUnit pFrom, PowerUnit pTo, out double pResult) {
            pResult = pValue;
            if (pFrom == pTo) {
                return true;
            }
            switch (pFrom) {
                case PowerUnit.Watt:
                    if (pTo != PowerUnit.dBm) return false;
                    pResult = ConvertWattRatioTodB(pValue / 1e-3);
                    return true;
                case PowerUnit.dBm:
                    if (pTo != PowerUnit.Watt) return false;
                    pResult = ConvertdBToWattRatio(pValue) * 1e-3;
                    return true;
                case PowerUnit.WattRatio:
                    if (pTo != PowerUnit.dB) return false;
                    pResult = ConvertWattRatioTodB(pValue);
                    return true;
                case PowerUnit.dB:
                    if (pTo != PowerUnit.WattRatio) return false;
                    pResult = ConvertdBToWattRatio(pValue);
                    return true;
            }
            return false;
        }

        private static string UnitText(PowerUnit pUnit) {
            switch (pUnit) {
                case PowerUnit.dB: return "dB";
                case PowerUnit.dBm: return "dBm";
                default: return String.Empty;
            }
        }
    }
}
