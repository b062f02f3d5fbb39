/*
 * Parses one per-wavelength block of element thresholds from template XML. The constructor reads
 * the wavelength from the node's first child. Through BuildCustomElementThresholds it fills nine
 * name-keyed dictionaries for named elements, and it creates a threshold object for each optional
 * fixed child such as splice, connector, splitter and reflectance limits. With a null node every
 * property keeps its default: null dictionaries and a Wavelength of 0. With a non-null node the
 * dictionaries always exist, possibly empty, while each fixed threshold stays null if its child is
 * absent. The corrector reads the named dictionaries to overwrite measurement thresholds.
 */
namespace Ralsanex.Compliance.OLM
{
    using System.Collections.Generic;
    using System.Xml;

    using Ralsanex.Compliance.Common;
    public class ElementThreshold
    {
        /// <summary>
        /// Holds the node passed to the constructor, null included.
        /// </summary>
        private readonly XmlNode elementThresholdsNode;

        public ElementThreshold(XmlNode elementThresholdsNode)
        {
            this.elementThresholdsNode = elementThresholdsNode;

            if (elementThresholdsNode != null)
            {
                // Wavelength stays NaN unless the node itself is named Wavelength and has a first
                // child. In that case the child's trimmed InnerText is parsed with the current
                // culture. A failed parse leaves 0, not NaN, because TryParse sets its out value
                // to 0. For example,
                // <Wavelength>1550<NamedSpliceLoss>…</NamedSpliceLoss></Wavelength> gives 1550
                // from the leading text node. If the first child is an element, that element's
                // whole text is parsed instead.
                double waveLengthFromNode = double.NaN;
                if (elementThresholdsNode.HasChildNodes && elementThresholdsNode.Name == "Wavelength" && elementThresholdsNode.FirstChild != null)
                {
                    double.TryParse(elementThresholdsNode.FirstChild.InnerText.Trim(), out waveLengthFromNode);
                }

                this.Wavelength = waveLengthFromNode;

                // Each child is optional. A null lookup result counts as absent, and the matching
                // threshold is not built.
                var unidirNode = XmlOperations.GetNode(elementThresholdsNode, "UnidirSpliceLoss");
                var bidirSpliceLossNode = XmlOperations.GetNode(elementThresholdsNode, "BidirSpliceLoss");
                var uniConnectorLossNode = XmlOperations.GetNode(elementThresholdsNode, "UnidirConnectorLoss");
                var firstConnectorLossNode = XmlOperations.GetNode(elementThresholdsNode, "FirstConnectorLoss");
                var lastConnectorLossNode = XmlOperations.GetNode(elementThresholdsNode, "LastConnectorLoss");
                var BidirConnectorLossNode = XmlOperations.GetNode(elementThresholdsNode, "BidirConnectorLoss");
                var firstConnectorLossNodeBidir = XmlOperations.GetNode(elementThresholdsNode, "FirstConnectorLossBidir");
                var lastConnectorLossNodeBidir = XmlOperations.GetNode(elementThresholdsNode, "LastConnectorLossBidir");
                var connectorReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "ConnectorReflectance");
                var firstConnectorReflectance = XmlOperations.GetNode(elementThresholdsNode, "FirstConnectorReflectance");
                var lastConnectorReflectance = XmlOperations.GetNode(elementThresholdsNode, "LastConnectorReflectance");
                var splitterReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "SplitterReflectance");
                var splitterThresholdNode = XmlOperations.GetNode(elementThresholdsNode, "SplitterThreshold");
                var unbalancedSplitterThresholdNode = XmlOperations.GetNode(elementThresholdsNode, "UnbalancedSplitterThreshold");
                // UnbalancedSplitterThreshold and NamedUnbalancedSplitterLoss are separate
                // children: the first fills a single threshold, the second a name-keyed
                // dictionary.
                var unbalancedSplitterReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "UnbalancedSplitterReflectance");
                var namedUnbalancedSplitterLossNode = XmlOperations.GetNode(elementThresholdsNode, "NamedUnbalancedSplitterLoss");
                var namedUnbalancedSplitterReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "NamedUnbalancedSplitterReflectance");
                var namedConnectorLossNode = XmlOperations.GetNode(elementThresholdsNode, "NamedConnectorLoss");
                var namedReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "NamedReflectance");
                var namedSpliceLossNode = XmlOperations.GetNode(elementThresholdsNode, "NamedSpliceLoss");
                var namedCouplerLossNode = XmlOperations.GetNode(elementThresholdsNode, "NamedCouplerLoss");
                var namedCouplerReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "NamedCouplerReflectance");
                var namedSplitterLossNode = XmlOperations.GetNode(elementThresholdsNode, "NamedSplitterLoss");
                var namedSplitterReflectanceNode = XmlOperations.GetNode(elementThresholdsNode, "NamedSplitterReflectance");
                // The dictionaries are created before filling, so they exist, empty, even when
                // their XML child is missing. The corrector reads them without a null check.
                this.NamedConnectorLoss = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedConnectorReflectance = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedSpliceLoss = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedCouplerLoss = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedCouplerReflectance = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedSplitterLoss = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedSplitterReflectance = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedUnbalancedSplitterLoss = new Dictionary<string, ThresholdCommonProperties>();
                this.NamedUnbalancedSplitterReflectance = new Dictionary<string, ThresholdCommonProperties>();

                BuildCustomElementThresholds(namedConnectorLossNode, this.NamedConnectorLoss);
                // The XML child NamedReflectance fills NamedConnectorReflectance, which the
                // corrector pairs with the OTDR NamedReflectance collection.
                BuildCustomElementThresholds(namedReflectanceNode, this.NamedConnectorReflectance);
                BuildCustomElementThresholds(namedSpliceLossNode, this.NamedSpliceLoss);
                BuildCustomElementThresholds(namedCouplerLossNode, this.NamedCouplerLoss);
                BuildCustomElementThresholds(namedCouplerReflectanceNode, this.NamedCouplerReflectance);
                BuildCustomElementThresholds(namedSplitterLossNode, this.NamedSplitterLoss);
                BuildCustomElementThresholds(namedSplitterReflectanceNode, this.NamedSplitterReflectance);
                BuildCustomElementThresholds(namedUnbalancedSplitterLossNode, this.NamedUnbalancedSplitterLoss);
                BuildCustomElementThresholds(namedUnbalancedSplitterReflectanceNode, this.NamedUnbalancedSplitterReflectance);

                // Fixed thresholds are built only for children that exist; the rest remain null.
                if (unidirNode != null)
                {
                    this.UnidirSpliceLoss = new ThresholdCommonProperties(unidirNode);
                }

                if (bidirSpliceLossNode != null)
                {
                    this.BidirSpliceLoss = new ThresholdCommonProperties(bidirSpliceLossNode);
                }

                if (uniConnectorLossNode != null)
                {
                    this.UnidirConnectorLoss = new ThresholdCommonProperties(uniConnectorLossNode);
                }

                if (firstConnectorLossNode != null)
                {
                    this.FirstConnectorLoss = new ThresholdCommonProperties(firstConnectorLossNode);
                }

                if (lastConnectorLossNode != null)
                {
                    this.LastConnectorLoss = new ThresholdCommonProperties(lastConnectorLossNode);
                }

                if (BidirConnectorLossNode != null)
                {
                    this.BidirConnectorLoss = new ThresholdCommonProperties(BidirConnectorLossNode);
                }

                if (firstConnectorLossNodeBidir != null)
                {
                    this.FirstConnectorLossBidir = new ThresholdCommonProperties(firstConnectorLossNodeBidir);
                }

                if (lastConnectorLossNodeBidir != null)
                {
                    this.LastConnectorLossBidir = new ThresholdCommonProperties(lastConnectorLossNodeBidir);
                }

                if (connectorReflectanceNode != null)
                {
                    this.ConnectorReflectance = new ThresholdCommonProperties(connectorReflectanceNode);
                }

                if (firstConnectorReflectance != null)
                {
                    this.FirstConnectorReflectance = new ThresholdCommonProperties(firstConnectorReflectance);
                }

                if (lastConnectorReflectance != null)
                {
                    this.LastConnectorReflectance = new ThresholdCommonProperties(lastConnectorReflectance);
                }

                if (splitterReflectanceNode != null)
                {
                    this.SplitterReflectance = new ThresholdCommonProperties(splitterReflectanceNode);
                }

                // The two splitter limits are parsed by their own SplitterThreshold and
                // UnbalancedSplitterThreshold constructors rather than by
                // ThresholdCommonProperties.
                if (splitterThresholdNode != null)
                {
                    this.SplitterThreshold = new SplitterThreshold(splitterThresholdNode);
                }

                if (unbalancedSplitterReflectanceNode != null)
                {
                    this.UnbalancedSplitterReflectance = new ThresholdCommonProperties(unbalancedSplitterReflectanceNode);
                }

                if (unbalancedSplitterThresholdNode != null)
                {
                    this.UnbalancedSplitterThreshold = new UnbalancedSplitterThreshold(unbalancedSplitterThresholdNode);
                }
            }
        }

        /// <summary>
        /// Adds one entry per child of the given node, keyed by the InnerText of that child's Name
        /// node and holding a ThresholdCommonProperties built from its Value node. A null node adds
        /// nothing. Keys are not trimmed and are compared case-sensitively by the default comparer.
        /// When a name repeats, the first entry wins: Name SC with Value A, then Name SC with Value
        /// B, leaves SC mapped to A. The dictionary passed in is filled directly, so the caller's
        /// property sees the entries.
        /// </summary>
        private static void BuildCustomElementThresholds(XmlNode namedConnectorLossNode, Dictionary<string, ThresholdCommonProperties> namedThresholds)
        {
            if (namedConnectorLossNode != null)
            {
                foreach (XmlNode node in namedConnectorLossNode)
                {
                    XmlNode nameNode = XmlOperations.GetNode(node, "Name");
                    ThresholdCommonProperties thresholds = new ThresholdCommonProperties(XmlOperations.GetNode(node, "Value"));

                    if (!namedThresholds.ContainsKey(nameNode.InnerText))
                    {
                        namedThresholds.Add(nameNode.InnerText, thresholds);
                    }
                }
            }
        }
        /// <summary>
        /// NaN when the node was not a Wavelength node with a child, 0 after a failed parse or a
        /// null node, otherwise the parsed number.
        /// </summary>
        internal double Wavelength { get; set; }

        #region BasicThreshold

        /// <summary>
        /// Keys are element names. The corrector matches them against measurement threshold names
        /// and copies Fail and Apply into Fail and Applicable.
        /// </summary>
        internal Dictionary<string, ThresholdCommonProperties> NamedConnectorLoss { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedConnectorReflectance { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedSplitterLoss { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedSplitterReflectance { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedSpliceLoss { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedCouplerLoss { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedCouplerReflectance { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedUnbalancedSplitterLoss { get; set; }

        internal Dictionary<string, ThresholdCommonProperties> NamedUnbalancedSplitterReflectance { get; set; }

        internal ThresholdCommonProperties UnidirSpliceLoss { get; set; }

        internal ThresholdCommonProperties UnidirConnectorLoss { get; set; }

        internal ThresholdCommonProperties FirstConnectorLoss { get; set; }

        internal ThresholdCommonProperties LastConnectorLoss { get; set; }

        internal ThresholdCommonProperties BidirSpliceLoss { get; set; }

        internal ThresholdCommonProperties BidirConnectorLoss { get; set; }

        internal ThresholdCommonProperties FirstConnectorLossBidir { get; set; }

        internal ThresholdCommonProperties LastConnectorLossBidir { get; set; }

        internal ThresholdCommonProperties ConnectorReflectance { get; set; }

        internal ThresholdCommonProperties FirstConnectorReflectance { get; set; }

        internal ThresholdCommonProperties LastConnectorReflectance { get; set; }

        internal ThresholdCommonProperties SplitterReflectance { get; set; }

        internal SplitterThreshold SplitterThreshold { get; set; }

        internal ThresholdCommonProperties UnbalancedSplitterReflectance { get; set; }

        internal UnbalancedSplitterThreshold UnbalancedSplitterThreshold { get; set; }
        #endregion
    }
}
