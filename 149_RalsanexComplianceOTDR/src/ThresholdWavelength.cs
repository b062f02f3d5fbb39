using System;
using System.Xml;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// The thresholds of one wavelength of the template: the element's text is the wavelength in nm, its children
    /// (SpliceLoss, ConnectorLoss, SplitterLoss, Reflectance, FiberSectionAttenuation, SpanLoss, SpanLength in km,
    /// SpanORL) carry Apply, Fail and Warning attributes. A threshold the template leaves out, or saves without an
    /// Apply value, is null.
    /// </summary>
    public class ThresholdWavelength
    {
        public ThresholdWavelength(XmlNode wavelengthNode)
        {
            foreach (XmlNode child in wavelengthNode.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Text)
                {
                    WavelengthValue = ThresholdWavelengthProperties.ToDouble(child.Value);
                }
            }

            SpliceLoss = ThresholdWavelengthProperties.Read(wavelengthNode["SpliceLoss"]);
            ConnectorLoss = ThresholdWavelengthProperties.Read(wavelengthNode["ConnectorLoss"]);
            SplitterLoss = ThresholdWavelengthProperties.Read(wavelengthNode["SplitterLoss"]);
            Reflectance = ThresholdWavelengthProperties.Read(wavelengthNode["Reflectance"]);
            FiberSectionAttenuation = ThresholdWavelengthProperties.Read(wavelengthNode["FiberSectionAttenuation"]);
            SpanLoss = ThresholdWavelengthProperties.Read(wavelengthNode["SpanLoss"]);
            SpanLength = ThresholdWavelengthProperties.Read(wavelengthNode["SpanLength"]);
            SpanOrl = ThresholdWavelengthProperties.Read(wavelengthNode["SpanORL"]);
        }

        internal double WavelengthValue { get; }

        internal ThresholdWavelengthProperties SpliceLoss { get; }

        internal ThresholdWavelengthProperties ConnectorLoss { get; }

        internal ThresholdWavelengthProperties SplitterLoss { get; }

        internal ThresholdWavelengthProperties Reflectance { get; }

        internal ThresholdWavelengthProperties FiberSectionAttenuation { get; }

        internal ThresholdWavelengthProperties SpanLoss { get; }

        internal ThresholdWavelengthProperties SpanLength { get; }

        internal ThresholdWavelengthProperties SpanOrl { get; }
    }
}
