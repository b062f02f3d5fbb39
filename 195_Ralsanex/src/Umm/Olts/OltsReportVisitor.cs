/*
 * Extends ReportVisitor to write Olts measure, measure data and threshold details through the
 * inherited Reporter, calling each base processing method before or after adding its own fields.
 * Measure data emits its power values as a collection of blocks, each holding the raw properties,
 * a formatted value in the displayed unit and, when not Ok, its validation state. Threshold
 * elements store their persisted and displayed units in fields, and the threshold values processed
 * afterwards format absolute power levels in those units. That shared state only gives correct
 * units when an element's properties are processed before its values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Umm.Visitors;

namespace Ralsanex.Umm.Olts {
    public class OltsReportVisitor
        : ReportVisitor {

        #region fields...

        /// <summary>
        /// Collection and block names that wrap each power value in the report output.
        /// </summary>
        public const String CollectionPowerValue = "PowerValueCollection";
        public const String BlockPowerValue = "PowerValue";

        // PowerValue
        public const String FieldDetector = "Detector";
        public const String FieldCorrectionFactor = "CorrectionFactor";
        public const String FieldFiberCode = "FiberCode";
        public const String FieldValue = "Value";
        public const String FieldPersisted = "Persisted";
        public const String FieldPersistedPowerUnit = "PersistedPowerUnit";
        public const String FieldDisplayedPowerUnit = "DisplayedPowerUnit";
        public const String FieldDisplayFactor = "DisplayFactor";
        public const String FieldDBResolution = "DBResolution";
        public const String FieldDbmResolution = "DbmResolution";
        public const String FieldWattResolution = "WattResolution";
        public const String FieldWattRatioResolution = "WattRatioResolution";
        public const String FieldThresholdValueType = "ThresholdValueType";
        public const String FieldFormattedValue = "FormattedValue";
        public const String FieldFormattedFailLevel = "FormattedFailLevel";
        public const String FieldFormattedWarningLevel = "FormattedWarningLevel";

        /// <summary>
        /// Fixed resolutions for threshold levels: hundredths of a dB for the ratio-based types,
        /// thousandths for absolute power.
        /// </summary>
        public const decimal ThresholdDBResolution = 0.01m;
        public const decimal ThresholdAbsoluteResolution = 0.001m;

        /// <summary>
        /// Units of the most recently processed threshold element; they hold the PowerUnit default
        /// until the first element is processed and are reused by every later threshold value until
        /// another element overwrites them.
        /// </summary>
        private PowerUnit lastThresholdPersistedUnit;
        private PowerUnit lastThresholdDisplayedUnit;

        #endregion

        #region constructor...
        /// <summary>
        /// Constructor
        /// </summary>
        public OltsReportVisitor()
            : base() {
        }
        #endregion

        #region protected member functions...

        /// <summary>
        /// The cast is unchecked, so a measure that is not IOltsMeasure throws
        /// InvalidCastException; the detector is written after the base fields.
        /// </summary>
        protected override void ProcessMeasureProperties(IMeasure pObj) {

            IOltsMeasure xOltsMeasure = (IOltsMeasure)pObj;
            base.ProcessMeasureProperties(pObj);

            Reporter.FieldValue(FieldDetector, xOltsMeasure.Detector);
        }

        /// <summary>
        /// Writes the header fields, then one PowerValue block per entry inside a
        /// PowerValueCollection. The cast is unchecked, so measure data of another type throws
        /// InvalidCastException.
        /// </summary>
        protected override void ProcessMeasureDataProperties(IMeasureData pObj) {

            IOltsMeasureData xOltsMeasureData = (IOltsMeasureData)pObj;
            base.ProcessMeasureDataProperties(pObj);

            Reporter.FieldValue(FieldCorrectionFactor, xOltsMeasureData.CorrectionFactor);
            Reporter.FieldValue(FieldMeasureState, xOltsMeasureData.State);
            Reporter.FieldValue(FieldPersistedPowerUnit, xOltsMeasureData.PersistedPowerUnit);
            Reporter.FieldValue(FieldDisplayedPowerUnit, xOltsMeasureData.DisplayedPowerUnit);

            Reporter.CollectionOpen(CollectionPowerValue);

            // The states are indexed in step with PowerValues, so the returned list must hold at
            // least as many entries as there are power values or xStates[i] throws.
            IList<MeasureState> xStates = MeasureUtils.ValidatePowerValues(xOltsMeasureData.PowerValues);

            for (int i = 0; i < xOltsMeasureData.PowerValues.Count; i++) {

                MeasureState xState = xStates[i];
                IPowerValue xPowerValue = xOltsMeasureData.PowerValues[i];

                Reporter.BlockOpen(BlockPowerValue);

                WritePowerValueProperties(xPowerValue);

                // An empty result writes no FormattedValue field at all rather than an empty one.
                string xFormatted = GetFormatted(xPowerValue, xOltsMeasureData.DisplayedPowerUnit);
                if (!String.IsNullOrEmpty(xFormatted))
                    Reporter.FieldValue(FieldFormattedValue, xFormatted);

                // Only a non-Ok state is written, so a block without a MeasureState field means
                // the value validated as Ok.
                if (xState != MeasureState.Ok)
                    Reporter.FieldValue(FieldMeasureState, xState);

                Reporter.BlockClose(BlockPowerValue);
            }

            Reporter.CollectionClose(CollectionPowerValue);
        }

        /// <summary>
        /// Tries the requested unit first. If that gives null or empty, it uses dB when the value
        /// has a non-zero dB resolution, else dBm when that resolution is non-zero, else Watt. For
        /// example, a value with dB resolution 0 and dBm resolution 0.01 is formatted in dBm. The
        /// Watt result is returned even if it is empty too.
        /// </summary>
        private static String GetFormatted(IPowerValue pValue, PowerUnit pRequestUnit) {

            String xFormatted = MeasureUtils.FormatPowerValue(pValue, pRequestUnit, true);

            if (String.IsNullOrEmpty(xFormatted)) {
                if (pValue.GetResolution(PowerUnit.dB) != 0)
                    xFormatted = MeasureUtils.FormatPowerValue(pValue, PowerUnit.dB, true);

                else if (pValue.GetResolution(PowerUnit.dBm) != 0)
                    xFormatted = MeasureUtils.FormatPowerValue(pValue, PowerUnit.dBm, true);

                else
                    xFormatted = MeasureUtils.FormatPowerValue(pValue, PowerUnit.Watt, true);
            }

            return xFormatted;
        }

        protected override void ProcessThresholdElementProperties(IThresholdElement pObj) {

            IOltsThresholdElement xOltsThresholdElement = (IOltsThresholdElement)pObj;
            base.ProcessThresholdElementProperties(pObj);

            Reporter.FieldValue(FieldFiberCode, xOltsThresholdElement.FiberCode);
            Reporter.FieldValue(FieldWavelength, xOltsThresholdElement.Wavelength);
            // The wavelength is scaled by 1e9 and rounded to a whole number, so 1.55e-6 prints as
            // "1550 nm".
            Reporter.FieldValue(FieldFormattedWavelength, String.Format(CultureInfo.CurrentCulture, "{0:0}", xOltsThresholdElement.Wavelength * 1e9) + " nm");
            Reporter.FieldValue(FieldPersistedPowerUnit, xOltsThresholdElement.PersistedPowerUnit);
            Reporter.FieldValue(FieldDisplayedPowerUnit, xOltsThresholdElement.DisplayedPowerUnit);

            // Read later by ProcessThresholdValueProperties to format absolute power levels.
            lastThresholdDisplayedUnit = xOltsThresholdElement.DisplayedPowerUnit;
            lastThresholdPersistedUnit = xOltsThresholdElement.PersistedPowerUnit;
        }

        /// <summary>
        /// Values that are not IOltsThresholdValue get only the base fields; for Olts values the
        /// fail and warning levels are formatted according to the value type.
        /// </summary>
        protected override void ProcessThresholdValueProperties(IThresholdValue pObj) {
            base.ProcessThresholdValueProperties(pObj);

            IOltsThresholdValue xThresholdValue = pObj as IOltsThresholdValue;
            if (xThresholdValue != null) {
                Reporter.FieldValue(FieldThresholdValueType, xThresholdValue.ThresholdValueType);

                String xWarning = String.Empty, xFail = String.Empty;

                switch (xThresholdValue.ThresholdValueType) {
                    // Absolute levels use the remembered element units at 0.001 resolution.
                    case OltsValueType.AbsolutePower:
                        xFail = MeasureUtils.FormatPowerValue(pObj.Fail, ThresholdAbsoluteResolution,
                            lastThresholdPersistedUnit, lastThresholdDisplayedUnit, true);
                        xWarning = MeasureUtils.FormatPowerValue(pObj.Warning, ThresholdAbsoluteResolution,
                            lastThresholdPersistedUnit, lastThresholdDisplayedUnit, true);
                        break;
                    // Loss levels are inverted before being formatted as a watt ratio shown in dB,
                    // so a fail value of 0.5 is formatted from the ratio 2.
                    case OltsValueType.Loss:
                        xFail = MeasureUtils.FormatPowerValue(1 / pObj.Fail, ThresholdDBResolution, PowerUnit.WattRatio, PowerUnit.dB, true);
                        xWarning = MeasureUtils.FormatPowerValue(1 / pObj.Warning, ThresholdDBResolution, PowerUnit.WattRatio, PowerUnit.dB, true);
                        break;
                    // Referenced power is formatted from the stored ratio without inversion.
                    case OltsValueType.ReferencedPower:
                        xFail = MeasureUtils.FormatPowerValue(pObj.Fail, ThresholdDBResolution, PowerUnit.WattRatio, PowerUnit.dB, true);
                        xWarning = MeasureUtils.FormatPowerValue(pObj.Warning, ThresholdDBResolution, PowerUnit.WattRatio, PowerUnit.dB, true);
                        break;
                    // Handled like Loss: the reciprocal ratio is shown in dB.
                    case OltsValueType.LossPerLength:
                        xFail = MeasureUtils.FormatPowerValue(1 / pObj.Fail, ThresholdDBResolution, PowerUnit.WattRatio, PowerUnit.dB, true);
                        xWarning = MeasureUtils.FormatPowerValue(1 / pObj.Warning, ThresholdDBResolution, PowerUnit.WattRatio, PowerUnit.dB, true);
                        break;
                }

                // A value type that matches no case leaves both strings empty, so neither
                // formatted field is written.
                if (!String.IsNullOrEmpty(xFail)) {
                    Reporter.FieldValue(FieldFormattedFailLevel, xFail);
                }

                if (!String.IsNullOrEmpty(xWarning)) {
                    Reporter.FieldValue(FieldFormattedWarningLevel, xWarning);
                }

            }
        }

        /// <summary>
        /// Virtual, so derived visitors can change which power value fields are written; a
        /// resolution field is written only for units where GetResolution returns non-zero.
        /// </summary>
        protected virtual void WritePowerValueProperties(IPowerValue pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldPersisted, pObj.Persisted);
            Reporter.FieldValue(FieldValue, pObj.Value);
            Reporter.FieldValue(FieldDisplayFactor, pObj.DisplayFactor);
            Reporter.FieldValue(FieldPowerUnit, pObj.PowerUnit);
            if (pObj.GetResolution(PowerUnit.dB) != 0)
                Reporter.FieldValue(FieldDBResolution, pObj.GetResolution(PowerUnit.dB));
            if (pObj.GetResolution(PowerUnit.dBm) != 0)
                Reporter.FieldValue(FieldDbmResolution, pObj.GetResolution(PowerUnit.dBm));
            if (pObj.GetResolution(PowerUnit.Watt) != 0)
                Reporter.FieldValue(FieldWattResolution, pObj.GetResolution(PowerUnit.Watt));
            if (pObj.GetResolution(PowerUnit.WattRatio) != 0)
                Reporter.FieldValue(FieldWattRatioResolution, pObj.GetResolution(PowerUnit.WattRatio));
        }

        #endregion
    }
}
