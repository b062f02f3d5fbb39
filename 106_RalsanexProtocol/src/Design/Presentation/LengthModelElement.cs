/*
 * Presents a length as text in feet or meters and accepts edits to it through callbacks supplied
 * by the host. Getter callbacks for the current, minimum and maximum length each run inside a
 * LockingMechanism scope on this element. The returned ILength is then formatted with the feet or
 * meter formatter that matches the requested unit. SetValue parses text with the matching
 * formatter and passes the number to the validation callback under the same scope.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation.Ethernet;

//required for the compatibility framework
#pragma warning disable 0436

namespace Ralsanex.Protocol.Design.Presentation {
    public class LengthModelElement : ModelElement, ILengthModelElement {
        /// <summary>
        /// Each getter must be set before the method that calls it (GetMax, GetMin or GetValue),
        /// since none of them checks for null.
        /// </summary>
        GetValueCallback<ILength> m_maxGetter;
        GetValueCallback<ILength> m_minGetter;
        protected LangthMethodCallback m_validationMethod;
        GetValueCallback<ILength> m_valueGetter;

        /// <summary>
        /// One formatter per unit; the setters below can replace either, and parsing and display
        /// for a given unit use the same formatter.
        /// </summary>
        DoubleFormatter m_feetFormatter = new DoubleFormatter();
        DoubleFormatter m_meterFormatter = new DoubleFormatter();

        public LengthModelElement(SharedAccessKey accessKey) : base(true, accessKey) { }

        public DoubleFormatter MeterFormatter {
            set { m_meterFormatter = value; }
        }

        public DoubleFormatter FeetFormatter {
            set { m_feetFormatter = value; }
        }

        #region ILengthModelElement Members

        public LangthMethodCallback LengthValidationMethod {
            get { return m_validationMethod; }
            set { m_validationMethod = value; }
        }

        public GetValueCallback<ILength> MaxGetterCallback {
            get { return m_maxGetter; }
            set { m_maxGetter = value; }
        }

        public GetValueCallback<ILength> MinGetterCallback {
            get { return m_minGetter; }
            set { m_minGetter = value; }
        }

        public GetValueCallback<ILength> ValueGetterCallback {
            get { return m_valueGetter; }
            set { m_valueGetter = value; }
        }

        #endregion

        /// <summary>
        /// No conversion happens here: the container exposes Feet and Meter separately, and the
        /// unit only selects which one to read.
        /// </summary>
        string GetValueFromContainer(SuiConversion.LengthUnit lengthUnit, ILength container) {
            switch (lengthUnit) {
                case SuiConversion.LengthUnit.ThresholdUnitFeet: {
                    return m_feetFormatter.GetString(container.Feet);
                }
                case SuiConversion.LengthUnit.ThresholdUnitMeter: {
                    return m_meterFormatter.GetString(container.Meter);
                }
                default: {
                    throw new NotImplementedException("Invalid unit type.");
                }
            }
        }

        string ILengthModelElement.GetValue(SuiConversion.LengthUnit lengthUnit) {
            ILength result;
            using (new LockingMechanism(this)) {
                result = m_valueGetter();
            }

            return GetValueFromContainer(lengthUnit, result);
        }

        /// <summary>
        /// The validation callback receives only the number, not the unit, so "10" entered as feet
        /// and "10" entered as meters reach it identically.
        /// </summary>
        void ILengthModelElement.SetValue(SuiConversion.LengthUnit lengthUnit, string value) {
            double newValue;

            switch (lengthUnit) {
                case SuiConversion.LengthUnit.ThresholdUnitFeet:
                    newValue = m_feetFormatter.GetValue(value);
                    break;
                case SuiConversion.LengthUnit.ThresholdUnitMeter:
                    newValue = m_meterFormatter.GetValue(value);
                    break;
                // Units without a case throw before any callback runs.
                default:
                    throw new NotImplementedException("Invalid length unit type.");
            }
            // With no validation callback set, the parsed value goes nowhere.
            if (m_validationMethod != null) {
                using (new LockingMechanism(this)) {
                    m_validationMethod(newValue);
                }
            }
        }

        string ILengthModelElement.GetMin(SuiConversion.LengthUnit lengthUnit) {
            ILength result;
            using (new LockingMechanism(this)) {
                result = m_minGetter();
            }

            return GetValueFromContainer(lengthUnit, result);
        }

        string ILengthModelElement.GetMax(SuiConversion.LengthUnit lengthUnit) {
            ILength result;
            using (new LockingMechanism(this)) {
                result = m_maxGetter();
            }

            return GetValueFromContainer(lengthUnit, result);
        }
    }
}
