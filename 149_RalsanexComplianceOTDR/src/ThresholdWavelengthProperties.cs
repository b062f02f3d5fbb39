using System;
using System.Globalization;
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// One threshold of a template wavelength: whether it is applied and its fail and warning values (NaN when the
    /// template leaves a value empty).
    /// </summary>
    public class ThresholdWavelengthProperties
    {
        internal bool Apply { get; private set; }

        internal double Fail { get; private set; }

        internal double Warning { get; private set; }

        /// <summary>
        /// Null for a missing element or an empty Apply attribute.
        /// </summary>
        internal static ThresholdWavelengthProperties Read(XmlNode thresholdNode)
        {
            string apply = XmlOperations.GetValueFromAttribute(thresholdNode, "Apply");
            if (string.IsNullOrEmpty(apply))
            {
                return null;
            }

            return new ThresholdWavelengthProperties
            {
                Apply = Convert.ToBoolean(apply),
                Fail = ToDouble(XmlOperations.GetValueFromAttribute(thresholdNode, "Fail")),
                Warning = ToDouble(XmlOperations.GetValueFromAttribute(thresholdNode, "Warning"))
            };
        }

        /// <summary>
        /// The plug-in saves thresholds with '.' as decimal separator.
        /// </summary>
        internal static double ToDouble(string text)
        {
            double value;
            return double.TryParse(text?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }
    }
}
