using System;
using System.Collections.Generic;
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// The template's OTDR thresholds (JobCompliance/OTDR/Thresholds: Validate, IncludeSpanStart, IncludeSpanEnd, one
    /// Wavelength element per wavelength and DynamicSpanLossThreshold). A null node leaves the flags false and the
    /// wavelength list empty; the dynamic span loss template is always there.
    /// </summary>
    public class ThresholdsTemplate
    {
        public ThresholdsTemplate(XmlNode thresholdsNode)
        {
            Wavelengths = new List<ThresholdWavelength>();

            if (thresholdsNode != null)
            {
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "Validate", true));
                IncludeSpanStart = Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "IncludeSpanStart", true));
                IncludeSpanEnd = Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "IncludeSpanEnd", true));

                foreach (XmlNode wavelengthNode in thresholdsNode.SelectNodes("Wavelength"))
                {
                    Wavelengths.Add(new ThresholdWavelength(wavelengthNode));
                }
            }

            DynamicSpanLossThresholdTemplate = new DynamicSpanLossThresholdTemplate(XmlOperations.GetNode(thresholdsNode, "DynamicSpanLossThreshold"));
        }

        internal bool ToValidate { get; }

        internal bool IncludeSpanStart { get; }

        internal bool IncludeSpanEnd { get; }

        internal List<ThresholdWavelength> Wavelengths { get; }

        internal DynamicSpanLossThresholdTemplate DynamicSpanLossThresholdTemplate { get; }
    }
}
