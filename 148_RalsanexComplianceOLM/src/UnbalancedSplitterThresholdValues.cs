using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// One unbalanced splitter of the template (UnbalancedSplitterThreshold: SplitterRatio, Ratio in the current
    /// culture, an optional Tag, and a TapLoss or a ThruLoss limit); the limit it does not give is null.
    /// </summary>
    public class UnbalancedSplitterThresholdValues
    {
        public UnbalancedSplitterThresholdValues(XmlNode node)
        {
            int splitterRatio;
            int.TryParse(XmlOperations.GetValueFromNode(node, OlmConstants.ELEMENT_SPLITTER_RATIO_XML), out splitterRatio);
            SplitterRatio = splitterRatio;
            float ratio;
            float.TryParse(XmlOperations.GetValueFromNode(node, OlmConstants.ELEMENT_RATIO_XML), out ratio);
            Ratio = ratio;
            Tag = XmlOperations.GetValueFromNode(node, OlmConstants.ELEMENT_TAG);
            TapLoss = WavelengthIndependentThreshold.Read(node, OlmConstants.ELEMENT_TAP_LOSS_XML);
            ThruLoss = WavelengthIndependentThreshold.Read(node, OlmConstants.ELEMENT_THRU_LOSS_XML);
        }

        public int SplitterRatio { get; set; }

        public float Ratio { get; set; }

        public string Tag { get; set; }

        public ThresholdCommonProperties TapLoss { get; set; }

        public ThresholdCommonProperties ThruLoss { get; set; }
    }
}
