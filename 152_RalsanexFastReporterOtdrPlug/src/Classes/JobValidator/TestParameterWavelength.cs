/*
 * Holds one wavelength's OTDR test settings (range, pulse, duration, and launch and receive fiber
 * lengths with tolerances) and fills them from built-in defaults, from UI field groups or from an
 * XML node. Every constructor first runs the string-only constructor to build defaults, then may
 * overwrite them from a group pair or a node. That source is kept in readonly fields so
 * UpdateDefaultParameterValues can reapply it later. SaveTestParameterWavelength writes a
 * Wavelength element whose child names match those UpdateByXmlNode and
 * FiberLength.UpdateFiberLength read back, so saved data can be reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    public class TestParameterWavelength
    {
        public string WavelengthValue { get; set; }
        public OtdrCommon Range { get; set; }
        public OtdrCommon Pulse { get; set; }
        public OtdrCommon Duration { get; set; }
        public FiberLength LaunchFiberLength { get; set; }
        public FiberLength ReceiveFiberLength { get; set; }

        /// <summary>
        /// Set only by the group constructor; UpdateDefaultParameterValues reapplies from it only
        /// when additionalGroup is also non-null.
        /// </summary>
        private readonly Group parameterGroup;
        private readonly Group additionalGroup;
        /// <summary>
        /// Set only by the XmlNode constructor and read by UpdateByXmlNode, which ignores any node
        /// passed as a parameter.
        /// </summary>
        private readonly XmlNode node;

        /// <summary>
        /// Builds every property, so the chained constructors can rely on Range, Pulse, Duration
        /// and both fiber lengths being non-null before they overwrite them.
        /// </summary>
        public TestParameterWavelength(string wavelengthValue)
        {
            WavelengthValue = wavelengthValue;
            // Format string such as "F3" when the precision setting is 3, so a 0.0 length becomes
            // "0.000".
            string precisionPoint = "F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;
            string defaultRange = GetDefaultRange();
            Range = new OtdrCommon("Range", defaultRange);
            UpdateMinMaxRangeValue();
            Pulse = new OtdrCommon("Pulse", Convert.ToString("30 ns"));
            Duration = new OtdrCommon("Duration", Convert.ToString(15));
            // Launch and receive lengths start at 0.0 through TransformValueByMeters with a
            // tolerance built from 50.0, and the predefined list holds only that default.
            LaunchFiberLength = new FiberLength()
            {
                Value = GetDefaultLaunchFiberLength(precisionPoint),
                PreDefineList = new List<string>() { GetDefaultLaunchFiberLength(precisionPoint) },
                Tolerance = GetDefaultLaunchFiberTolerance(precisionPoint)
            };
            UpdateMinMaxLaunchFiberLengthValue();
            ReceiveFiberLength = new FiberLength
            {
                Value = GetDefaultReceiveFiberLength(precisionPoint),
                PreDefineList = new List<string>() { GetDefaultReceiveFiberLength(precisionPoint) },
                Tolerance = GetDefaultReceiveFiberTolerance(precisionPoint)
            };
            UpdateMinMaxReceiveFiberLengthValue();
        }

        /// <summary>
        /// Range limits start from 100.0 and 400000.0, and fiber-length limits from 0 and 1000000,
        /// each passed through TransformValueByMeters with the current DistanceUnit.
        /// </summary>
        private void UpdateMinMaxRangeValue()
        {
            Range.MinValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(100.0), ServiceRepository.ApplicationSetting.DistanceUnit);
            Range.MaxValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(400000.0), ServiceRepository.ApplicationSetting.DistanceUnit);
        }

        private void UpdateMinMaxLaunchFiberLengthValue()
        {
            LaunchFiberLength.MinValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(0), ServiceRepository.ApplicationSetting.DistanceUnit);
            LaunchFiberLength.MaxValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(1000000), ServiceRepository.ApplicationSetting.DistanceUnit);
        }

        private void UpdateMinMaxReceiveFiberLengthValue()
        {
            ReceiveFiberLength.MinValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(0), ServiceRepository.ApplicationSetting.DistanceUnit);
            ReceiveFiberLength.MaxValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(1000000), ServiceRepository.ApplicationSetting.DistanceUnit);
        }

        private static string GetDefaultReceiveFiberTolerance(string precisionPoint)
        {
            return OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(50.0), ServiceRepository.ApplicationSetting.DistanceUnit).ToString(precisionPoint);
        }

        private static string GetDefaultReceiveFiberLength(string precisionPoint)
        {
            return OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(0.0), ServiceRepository.ApplicationSetting.DistanceUnit).ToString(precisionPoint);
        }

        private static string GetDefaultLaunchFiberTolerance(string precisionPoint)
        {
            return OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(50.0), ServiceRepository.ApplicationSetting.DistanceUnit).ToString(precisionPoint);
        }

        private static string GetDefaultLaunchFiberLength(string precisionPoint)
        {
            return OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(0.0), ServiceRepository.ApplicationSetting.DistanceUnit).ToString(precisionPoint);
        }

        /// <summary>
        /// Uses the fixed "F4" format rather than the precision setting, so the default range
        /// string always has four decimals.
        /// </summary>
        private static string GetDefaultRange()
        {
            return OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(40000), ServiceRepository.ApplicationSetting.DistanceUnit).ToString("F4");
        }

        /// <summary>
        /// Chooses the source in priority order: the group pair if both are set, otherwise the
        /// stored XML node, otherwise the built-in defaults.
        /// </summary>
        internal void UpdateDefaultParameterValues()
        {
            if (parameterGroup != null && additionalGroup != null)
                UpdateTestParameters(parameterGroup, additionalGroup);
            else if (node != null)
                UpdateTestParameters(node);
            else
                UpdateToDefaultValues();

        }

        private void UpdateTestParameters(XmlNode node)
        {
            if (node != null)
            {
                UpdateByXmlNode();
            }
        }

        /// <summary>
        /// Resets to the same defaults as the constructor, but formats fiber values with "F4"
        /// instead of the configured precision, and it leaves the min/max limits and predefined
        /// lists as they are.
        /// </summary>
        private void UpdateToDefaultValues()
        {
            string defaultRange = GetDefaultRange();
            Range.UpdateOnlyValueField(defaultRange);

            Pulse.UpdateOnlyValueField("30 ns");
            Duration.UpdateOnlyValueField(15.ToString());

            string launchFiberLength = GetDefaultLaunchFiberLength("F4");
            string launchFiberTolerance = GetDefaultLaunchFiberTolerance("F4");
            LaunchFiberLength.UpdateFiberLength(launchFiberLength, launchFiberTolerance);

            string receiveFiberLength = GetDefaultReceiveFiberLength("F4");
            string receiveFiberTolerance = GetDefaultReceiveFiberTolerance("F4");
            ReceiveFiberLength.UpdateFiberLength(receiveFiberLength, receiveFiberTolerance);
        }

        /// <summary>
        /// Chaining to the string constructor first ensures the properties exist before the node
        /// overwrites them. A null node leaves the defaults in place.
        /// </summary>
        public TestParameterWavelength(XmlNode node, string wavelengthValue) : this(wavelengthValue)
        {
            this.node = node;
            if (this.node != null)
            {
                UpdateByXmlNode();
            }
        }

        /// <summary>
        /// Each child is looked up by element name. These names match what
        /// SaveTestParameterWavelength writes, so a saved Wavelength element can be passed here to
        /// restore it.
        /// </summary>
        private void UpdateByXmlNode()
        {
            XmlNode rangeNode = node.SelectSingleNode("Range");
            Range.UpdateOtdrField(rangeNode, "Range");

            XmlNode pulseNode = node.SelectSingleNode("Pulse");
            // Must run before Pulse reads the node, because it rewrites the Value text in the
            // caller's XML in place.
            UpdateToLocalize(pulseNode);
            Pulse.UpdateOtdrField(pulseNode, "Pulse");

            XmlNode durationNode = node.SelectSingleNode("Duration");
            Duration.UpdateOtdrField(durationNode, "Duration");

            XmlNode launchFiberNode = node.SelectSingleNode("LaunchFiberLength");
            LaunchFiberLength.UpdateFiberLength(launchFiberNode);

            XmlNode receiveFiberNode = node.SelectSingleNode("ReceiveFiberLength");
            ReceiveFiberLength.UpdateFiberLength(receiveFiberNode);
        }

        /// <summary>
        /// The Pulse node must have a Value child. Only text containing "." is passed to
        /// GetLocalizedString; other text is left unchanged.
        /// </summary>
        private void UpdateToLocalize(XmlNode pulseNode)
        {
            if (pulseNode != null)
            {
                string pulseValue = pulseNode.SelectSingleNode("Value").InnerText;
                if (!string.IsNullOrEmpty(pulseValue) && pulseValue.Contains("."))
                    pulseNode.SelectSingleNode("Value").InnerText = OtdrFileProcessing.GetLocalizedString(pulseValue);
            }
        }

        /// <summary>
        /// Assigning the readonly group fields lets UpdateDefaultParameterValues repeat this update
        /// later.
        /// </summary>
        public TestParameterWavelength(string wavelengthValue, Group parameterGroup, Group additionalGroup) : this(wavelengthValue)
        {
            this.parameterGroup = parameterGroup;
            this.additionalGroup = additionalGroup;
            UpdateTestParameters(parameterGroup, additionalGroup);
        }

        private void UpdateTestParameters(Group parameterGroup, Group additionalGroup)
        {
            string precisionPoint = "F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;

            // DisplayValue is parsed with the current culture and reformatted to four decimals,
            // for example 40 becomes "40.0000" where the period is the separator.
            string rangeValue = Convert.ToDecimal(parameterGroup.Fields["Range"].DisplayValue).ToString("F4");
            Range.UpdateOtdrField(parameterGroup.Fields["Range"], rangeValue);
            // Sorts numerically, so "2000" comes before "10000" as it would not in string order.
            // Every entry must parse as a double in the current culture.
            Range.PreDefineList = Range.PreDefineList.OrderBy(x => Convert.ToDouble(x)).ToList();

            Pulse.UpdateOtdrField(parameterGroup.Fields["Pulse"], "");

            // This 50.0-based value is passed as the tolerance argument of UpdateFiberLength, not
            // as the length.
            string launchFiberLength = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(50.0), ServiceRepository.ApplicationSetting.DistanceUnit).ToString(precisionPoint);
            LaunchFiberLength.UpdateFiberLength(additionalGroup.Fields["LaunchFiberLength"], launchFiberLength);

            string receiveFiberLength = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(50.0), ServiceRepository.ApplicationSetting.DistanceUnit).ToString(precisionPoint);
            ReceiveFiberLength.UpdateFiberLength(additionalGroup.Fields["ReceiveFiberLength"], receiveFiberLength);

            // Durations shown in minutes are converted to a total in seconds before the update.
            // Others pass an empty string and keep the numeric list order.
            if (parameterGroup.Fields["Duration"].DisplayValue.Contains("min"))
            {
                // Splitting on spaces turns "2 min 30 s" into ["2","min","30","s"]. The first
                // token gives 120, and since there are more than three tokens, "30" is added for a
                // total of 150.
                string[] splitDurationValue = parameterGroup.Fields["Duration"].DisplayValue.Split(" ".ToCharArray());
                double durationMinValue = double.NaN;
                double durationTotalValue = double.NaN;
                // For "5 min" there are only two tokens, so the total is 300. If the first token
                // fails to parse, the total stays NaN and its text is passed on.
                if (splitDurationValue.Length > 0 && double.TryParse(splitDurationValue[0], out durationMinValue))
                    durationTotalValue = durationMinValue * 60;
                double durationSecondValue = double.NaN;
                if (splitDurationValue.Length > 3 && double.TryParse(splitDurationValue[2], out durationSecondValue))
                    durationTotalValue += durationSecondValue;
                Duration.UpdateOtdrField(parameterGroup.Fields["Duration"], durationTotalValue.ToString());
            }
            else
            {
                Duration.UpdateOtdrField(parameterGroup.Fields["Duration"], "");
                // Every predefined duration entry must parse as an Int32, or sorting throws.
                Duration.PreDefineList = Duration.PreDefineList.OrderBy(x => Convert.ToInt32(x)).ToList();
            }
        }

        /// <summary>
        /// Builds Wavelength with children WavelengthValue, Range, Pulse and Duration, each holding
        /// a Value element. The two fiber-length elements each hold a Value and a Tolerance. The
        /// finished element is appended to testParameterNode.
        /// </summary>
        internal void SaveTestParameterWavelength(XmlDocument otdrDoc, XmlElement testParameterNode)
        {
            XmlNode wavelengthNode = otdrDoc.CreateNode(XmlNodeType.Element, "Wavelength", "");

            AppendValueNode(otdrDoc, wavelengthNode, "WavelengthValue", WavelengthValue);

            XmlNode rangeNode = GetNode(otdrDoc, "Range");
            wavelengthNode.AppendChild(rangeNode);

            XmlNode pulseNode = GetNode(otdrDoc, "Pulse");
            wavelengthNode.AppendChild(pulseNode);

            XmlNode durationNode = GetNode(otdrDoc, "Duration");
            wavelengthNode.AppendChild(durationNode);

            XmlNode lunchFiberLength = GetNode(otdrDoc, "LaunchFiberLength");
            // The tolerance is converted with ToUnit from the application DistanceUnit to Unit.m.
            // FiberLength.UpdateFiberLength(XmlNode) converts in the opposite direction on load.
            AppendToleranceNode(otdrDoc, lunchFiberLength, Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(LaunchFiberLength.Tolerance), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Unit.m).ToString());
            wavelengthNode.AppendChild(lunchFiberLength);

            XmlNode receiveFiberLength = GetNode(otdrDoc, "ReceiveFiberLength");
            AppendToleranceNode(otdrDoc, receiveFiberLength, Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(ReceiveFiberLength.Tolerance), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Unit.m).ToString());
            wavelengthNode.AppendChild(receiveFiberLength);

            testParameterNode.AppendChild(wavelengthNode);
        }

        private void AppendToleranceNode(XmlDocument otdrDoc, XmlNode fiberLengthNode, string tolerance)
        {
            XmlNode toleranceNode = otdrDoc.CreateNode(XmlNodeType.Element, "Tolerance", "");
            toleranceNode.InnerText = tolerance;
            fiberLengthNode.AppendChild(toleranceNode);
        }

        /// <summary>
        /// Creates an element named after type with a single Value child whose text comes from
        /// GetValue, so an unrecognized type gets an empty Value.
        /// </summary>
        private XmlNode GetNode(XmlDocument otdrDoc, string type)
        {
            XmlNode parentNode = otdrDoc.CreateNode(XmlNodeType.Element, type, "");
            XmlNode childNode = otdrDoc.CreateNode(XmlNodeType.Element, "Value", "");
            childNode.InnerText = GetValue(type);
            parentNode.AppendChild(childNode);

            return parentNode;
        }

        private string GetValue(string type)
        {
            switch (type)
            {
                case "Range":
                    // Range.Value goes through UpdateToGlobalize and is then parsed with the
                    // invariant culture, so the stored text must be in the form that method
                    // produces. The result is converted from DistanceUnit to Unit.m before being
                    // formatted again.
                    return (Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(this.Range.Value.UpdateToGlobalize(), System.Globalization.CultureInfo.InvariantCulture), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Unit.m)).ToString().UpdateToGlobalize();
                case "Pulse":
                    return GetPulseValue(Pulse.Value);
                case "Duration":
                    // Duration is written as stored, without any unit conversion.
                    return Duration.Value;
                case "LaunchFiberLength":
                    return (Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(this.LaunchFiberLength.Value.UpdateToGlobalize(), System.Globalization.CultureInfo.InvariantCulture), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Unit.m)).ToString().UpdateToGlobalize();
                case "ReceiveFiberLength":
                    return (Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(this.ReceiveFiberLength.Value.UpdateToGlobalize(), System.Globalization.CultureInfo.InvariantCulture), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Unit.m)).ToString().UpdateToGlobalize();
            }
            return string.Empty;
        }

        /// <summary>
        /// Replaces the current UI culture's decimal separator with ".", so "2,5" in a comma
        /// culture is written as "2.5". Null or empty values are returned unchanged.
        /// </summary>
        private string GetPulseValue(string value)
        {
            string numberDecimalSeparator = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if (!string.IsNullOrEmpty(value))
            {
                if (value.Contains(numberDecimalSeparator))
                    value = value.Replace(numberDecimalSeparator, ".");
            }
            return value;
        }


        private void AppendValueNode(XmlDocument otdrDoc, XmlNode parentNode, string childNode, string value)
        {
            XmlNode dNode = otdrDoc.CreateNode(XmlNodeType.Element, childNode, "");
            dNode.InnerText = value;
            parentNode.AppendChild(dNode);
        }
    }

    /// <summary>
    /// Adds a tolerance string to OtdrCommon so each fiber length carries its own allowed deviation
    /// alongside its value.
    /// </summary>
    public class FiberLength : OtdrCommon
    {
        public string Tolerance { get; set; }

        /// <summary>
        /// Sets the tolerance before updating from the field, with an empty string as the second
        /// argument, as the other empty-string calls in this file do.
        /// </summary>
        public void UpdateFiberLength(Field field, string tolerance)
        {
            Tolerance = tolerance;
            UpdateOtdrField(field, "");
        }

        /// <summary>
        /// Used when resetting to defaults: the value and tolerance come in as already-formatted
        /// strings.
        /// </summary>
        public void UpdateFiberLength(string fiberValue, string tolerance)
        {
            Tolerance = tolerance;
            UpdateOtdrField(fiberValue);
        }

        /// <summary>
        /// A null node changes nothing. A missing Tolerance child keeps the current tolerance but
        /// still updates the value.
        /// </summary>
        internal void UpdateFiberLength(XmlNode fiberLengthNode)
        {
            if (fiberLengthNode != null)
            {
                XmlNode toleranceNode = fiberLengthNode.SelectSingleNode("Tolerance");
                if (toleranceNode != null)
                {
                    // The saved tolerance is read as meters and converted to the application
                    // DistanceUnit, then formatted with the configured precision.
                    double toleranceValue = Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(toleranceNode.InnerText), Unit.m, ServiceRepository.GetService<IApplicationSetting>().DistanceUnit);
                    Tolerance = toleranceValue.ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue);
                }
                // The name "LaunchFiberLength" is passed for both launch and receive nodes.
                UpdateOtdrField(fiberLengthNode, "LaunchFiberLength");
            }
        }
    }
}
