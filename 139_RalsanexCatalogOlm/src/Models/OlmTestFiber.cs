/*
 * Holds the settings of one test fiber (type, calibration method, enabled and mandatory flags,
 * length, and two flags for user-entered values) and moves them to and from XML child elements.
 * Each setter except TestFiberType raises its own change event, and only when the value actually
 * changes. SetDefaultValues and LoadXml write the backing fields directly, so neither raises any
 * event. LoadXml reads the elements that SaveXml writes. It parses the two enums strictly and
 * falls back to defaults for bad booleans and lengths.
 */
#region Using Directives

using Ralsanex.Otdr;
using System;
using System.Globalization;
using System.Xml;

#endregion

namespace Ralsanex.Catalog.Olm.Models
{
    public class OlmTestFiber
    {
        #region "Inner Types"

        #region "Default Values"

        const double DEFAULT_FIBER_LENGTH = 0;
        const bool DEFAULT_FIBER_ENABLE = false;
        const bool DEFAULT_FIBER_MANDATORY = false;
        const TestFiberCalibrationMethod DEFAULT_FIBER_CALIBRATED = TestFiberCalibrationMethod.None;
        const bool DEFAULT_OVERWRITE_USER_ENTERED_VALUES = false;
        /// <summary>
        /// User-entered values are allowed by default, which also makes a new fiber available for
        /// calibration.
        /// </summary>
        const bool DEFAULT_ALLOW_USER_ENTERED_VALUES = true;

        #endregion

        #endregion

        #region "Variables"

        double fiberLength;
        bool fiberEnabled;
        bool fiberMandatory;
        TestFiberCalibrationMethod fiberCalibrationMethod;
        bool overwriteUserEnteredValues;
        bool allowUserEnteredValues;

        #endregion

        #region "Constructors"

        /// <summary>
        /// TestFiberType is not set here and keeps the enum's default value.
        /// </summary>
        public OlmTestFiber()
        {
            SetDefaultValues();
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Plain auto-property: unlike the others, it raises no change event and is not reset by
        /// SetDefaultValues.
        /// </summary>
        public TestFiberType TestFiberType { get; set; }

        public TestFiberCalibrationMethod FiberCalibrationMethod
        {
            get { return fiberCalibrationMethod; }
            set
            {
                // Assigning the current value is a no-op, so handlers never see a change that did
                // not happen. The other flag setters follow the same pattern.
                if (value != fiberCalibrationMethod)
                {
                    fiberCalibrationMethod = value;
                    if (FiberCalibrationMethodChanged != null)
                        FiberCalibrationMethodChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool FiberMandatory
        {
            get { return fiberMandatory; }
            set
            {
                if (value != fiberMandatory)
                {
                    fiberMandatory = value;
                    if (FiberMandatoryChanged != null)
                        FiberMandatoryChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool FiberEnabled
        {
            get { return fiberEnabled; }
            set
            {
                if (value != fiberEnabled)
                {
                    fiberEnabled = value;
                    if (FiberEnabledChanged != null)
                        FiberEnabledChanged(this, EventArgs.Empty);
                }
            }
        }

        public double FiberLength
        {
            get { return fiberLength; }
            set
            {
                // Change is detected through Mathematics.DoubleCompare instead of !=. The event
                // fires only when that call reports the new value as different.
                if (!Mathematics.DoubleCompare(value, fiberLength))
                {
                    fiberLength = value;
                    if (FiberLengthChanged != null)
                        FiberLengthChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool OverwriteUserEnteredValues
        {
            get { return overwriteUserEnteredValues; }
            set
            {
                if (value != overwriteUserEnteredValues)
                {
                    overwriteUserEnteredValues = value;
                    if (OverwriteUserEnteredValuesChanged != null)
                        OverwriteUserEnteredValuesChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool AllowUserEnteredValues
        {
            get { return allowUserEnteredValues; }
            set
            {
                if (value != allowUserEnteredValues)
                {
                    allowUserEnteredValues = value;
                    if (AllowUserEnteredValuesChanged != null)
                        AllowUserEnteredValuesChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region "Events"

        public event EventHandler FiberCalibrationMethodChanged;

        public event EventHandler FiberMandatoryChanged;

        public event EventHandler FiberEnabledChanged;

        public event EventHandler FiberLengthChanged;

        public event EventHandler OverwriteUserEnteredValuesChanged;

        public event EventHandler AllowUserEnteredValuesChanged;

        #endregion

        #region "Methods"


        /// <summary>
        /// Subscribers are not notified of these resets, since only the setters raise events.
        /// TestFiberType is left as it is.
        /// </summary>
        public void SetDefaultValues()
        {
            fiberCalibrationMethod = DEFAULT_FIBER_CALIBRATED;
            fiberEnabled = DEFAULT_FIBER_ENABLE;
            fiberLength = DEFAULT_FIBER_LENGTH;
            fiberMandatory = DEFAULT_FIBER_MANDATORY;
            overwriteUserEnteredValues = DEFAULT_OVERWRITE_USER_ENTERED_VALUES;
            allowUserEnteredValues = DEFAULT_ALLOW_USER_ENTERED_VALUES;
        }

        /// <summary>
        /// An absent element leaves its field unchanged, and unknown element names are skipped. Bad
        /// text for booleans or the length falls back to false or 0.0. A bad fiber type or
        /// calibration method throws ArgumentException and stops the load partway, with earlier
        /// fields already updated.
        /// </summary>
        public void LoadXml(XmlNode xmlNodeTestFiber)
        {
            if (xmlNodeTestFiber == null)
                throw new NullReferenceException();

            foreach (XmlNode node in xmlNodeTestFiber.ChildNodes)
            {
                // Each case looks up its value through the indexer, which returns the first child
                // element with that name. A repeated element is therefore read from its first
                // occurrence each time it appears.
                switch (node.Name)
                {
                    case "FiberType":
                        TestFiberType = ValidateTestFiberType(xmlNodeTestFiber["FiberType"]);
                        break;

                    case "FiberCalibrationMethod":
                        fiberCalibrationMethod = ValidateCalibrationMethod(xmlNodeTestFiber["FiberCalibrationMethod"]);
                        break;

                    case "FiberEnabled":
                        fiberEnabled = ValidateBoolean(xmlNodeTestFiber["FiberEnabled"]);
                        break;

                    case "FiberMandatory":
                        fiberMandatory = ValidateBoolean(xmlNodeTestFiber["FiberMandatory"]);
                        break;

                    case "FiberLength":
                        fiberLength = ValidateDouble(xmlNodeTestFiber["FiberLength"]);
                        break;

                    case "OverwriteUserEnteredValues":
                        overwriteUserEnteredValues = ValidateBoolean(xmlNodeTestFiber["OverwriteUserEnteredValues"]);
                        break;

                    case "AllowUserEnteredValues":
                        allowUserEnteredValues = ValidateBoolean(xmlNodeTestFiber["AllowUserEnteredValues"]);
                        break;
                }
            }
        }

        public void SaveXml(XmlDocument doc, XmlNode olmTestFiber)
        {
            // Null arguments make saving a silent no-op, whereas LoadXml throws on a null node.
            if (doc == null || olmTestFiber == null)
                return;

            // Elements are appended after any existing children. LoadXml finds them by name, so
            // their order here does not matter.
            XmlElement element = doc.CreateElement("FiberType");
            element.InnerText = TestFiberType.ToString();
            olmTestFiber.AppendChild(element);

            element = doc.CreateElement("FiberCalibrationMethod");
            // Enum ToString writes the member name, for example DaisyChain, which
            // ValidateCalibrationMethod matches on reload.
            element.InnerText = fiberCalibrationMethod.ToString();
            olmTestFiber.AppendChild(element);

            element = doc.CreateElement("FiberEnabled");
            // Writes "True" or "False", which ValidateBoolean reads back through
            // Convert.ToBoolean.
            element.InnerText = fiberEnabled.ToString(CultureInfo.InvariantCulture);
            olmTestFiber.AppendChild(element);

            element = doc.CreateElement("FiberLength");
            // Invariant culture keeps the decimal point: 12.5 is written as "12.5" and parsed back
            // by ValidateDouble whatever the machine's culture is.
            element.InnerText = fiberLength.ToString(CultureInfo.InvariantCulture);
            olmTestFiber.AppendChild(element);

            element = doc.CreateElement("FiberMandatory");
            element.InnerText = fiberMandatory.ToString(CultureInfo.InvariantCulture);
            olmTestFiber.AppendChild(element);

            element = doc.CreateElement("OverwriteUserEnteredValues");
            element.InnerText = overwriteUserEnteredValues.ToString(CultureInfo.InvariantCulture);
            olmTestFiber.AppendChild(element);

            element = doc.CreateElement("AllowUserEnteredValues");
            element.InnerText = allowUserEnteredValues.ToString(CultureInfo.InvariantCulture);
            olmTestFiber.AppendChild(element);
        }

        #endregion

        #region "Read Only Properties"

        /// <summary>
        /// Determine if the TestFiber's FiberCalibrationMethod value could be set through the UI.
        /// </summary>
        public bool IsAvailableForCalibration
        {
            get
            {
                // Mirrors AllowUserEnteredValues with no state of its own, so it has no change
                // event. Listen to AllowUserEnteredValuesChanged instead.
                return AllowUserEnteredValues;
            }
        }

        #endregion

        #region "Static Methods"

        private static TestFiberCalibrationMethod ValidateCalibrationMethod(XmlNode calibrationMethod)
        {
            if (calibrationMethod == null)
                throw new ArgumentException("calibrationMethod");

            string text = calibrationMethod.InnerText.ToString(CultureInfo.InvariantCulture);
            if (String.IsNullOrEmpty(text))
                throw new ArgumentException("calibrationMethod");

            // Matching is exact and case-sensitive: "none" or " None" throws, as does any other
            // name.
            switch (text)
            {
                case "None":
                    return TestFiberCalibrationMethod.None;

                case "Individual":
                    return TestFiberCalibrationMethod.Individual;

                case "DaisyChain":
                    return TestFiberCalibrationMethod.DaisyChain;

                default:
                    throw new ArgumentException("calibrationMethod");
            }
        }

        private static TestFiberType ValidateTestFiberType(XmlNode testFiberType)
        {
            if (testFiberType == null)
                throw new ArgumentException("testFiberType");

            string text = testFiberType.InnerText.ToString(CultureInfo.InvariantCulture);
            if (String.IsNullOrEmpty(text))
                throw new ArgumentException("testFiberType");

            // Same strict rules as the calibration method: only the exact names Launch, Loop and
            // Receive are accepted, and anything else throws.
            switch (text)
            {
                case "Launch":
                    return TestFiberType.Launch;

                case "Loop":
                    return TestFiberType.Loop;

                case "Receive":
                    return TestFiberType.Receive;

                default:
                    throw new ArgumentException("testFiberType");
            }
        }

        /// <summary>
        /// Convert.ToBoolean ignores case, so "true" loads as true. Any failure yields false
        /// instead of an exception, so "yes" loads as false.
        /// </summary>
        private static bool ValidateBoolean(XmlNode element)
        {
            try
            {
                string text = element.InnerText.ToString(CultureInfo.InvariantCulture);
                return Convert.ToBoolean(text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Any parse failure yields 0.0, the same as the default length. For example, an empty
        /// FiberLength element loads as 0.0 rather than throwing.
        /// </summary>
        private static double ValidateDouble(XmlNode element)
        {
            try
            {
                string text = element.InnerText.ToString(CultureInfo.InvariantCulture);
                return Convert.ToDouble(text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        #endregion
    }
}
