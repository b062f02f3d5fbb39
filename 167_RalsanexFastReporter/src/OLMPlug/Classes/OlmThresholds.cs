/*
 * Reads and writes a fiber's pass/fail threshold set as XML in three groups: thresholds keyed by
 * wavelength, thresholds that ignore wavelength, and element thresholds for splices, connectors,
 * couplers and splitters. The XML constructor walks the section's children in document order. It
 * parses each threshold element's Fail, Min, Max and Applicable attributes, or its NamedThreshold
 * children, through ParseThresholdNode, and turns them into items with AppThresholdHelperClass
 * factory calls. Element thresholds read without a wavelength are then copied once per wavelength
 * key of the dependent group, so that group has to come first. CreateXml writes the groups back in
 * that same order, mapping item names to element names through GetNodeName and
 * GetOrCreateChildNode, and Clone builds a new instance from cloned collections.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Properties = Ralsanex.FastReporter.iOLM.Properties;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// The Olm Thresh holds class
    /// </summary>
    public class OlmThresholds : ICloneable
    {
        #region Constructors

        /// <summary>
        /// creates default object for Threshhold
        /// </summary>
        public OlmThresholds()
        {
            // Keyed by the wavelength parsed from each Wavelength element. Dictionary.Add in the
            // reader throws ArgumentException if the same wavelength value appears twice.
            this.WavelengthDependentThresholds = new Dictionary<double, ThresholdItemCollection>();

            this.WavelengthIndependentThresholds = new ThresholdItemCollection();

            // Holds element items for every wavelength in one flat collection;
            // WriteElementsThresholds regroups them by each item's WaveLength value when saving.
            this.ElementsThresholds = new ThresholdItemCollection();
        }

        /// <summary>
        /// Explicit constructor
        /// </summary>
        /// <param name="item">passing the xml node</param>
        public OlmThresholds(XmlNode item, FiberTypes fiberType)
            : this()
        {
            // Children are handled in document order, and the order matters: the element section
            // spreads flat items over the wavelength keys already loaded, so
            // WavelengthDependentThresdhols must come before ElementThresdhols. CreateXml writes
            // them in that order. Children with any other name are skipped.
            foreach (XmlNode childNode in item.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "WavelengthDependentThresdhols":
                        CreateWavelengthDependentThresholds(childNode, fiberType);
                        break;

                    case "WavelengthIndependentThresdhols":
                        CreateWavelengthIndependentThresholds(childNode, fiberType);
                        break;

                    case "ElementThresdhols":
                        CreateElementThresholds(childNode, fiberType);
                        // A NaN wavelength marks items read in the flat layout, with no enclosing
                        // Wavelength element. If any item has NaN, the whole element collection is
                        // rebuilt once per known wavelength.
                        if (ElementsThresholds.Where(a => double.IsNaN((double)a.WaveLength)).Count() > 0)
                        {
                            UpdateElementThresholdsPerWavelength();
                        }
                        break;
                }
            }
            
        }

        /// <summary>
        /// this method is used to update the elements threshold per wavelength
        /// </summary>
        private void UpdateElementThresholdsPerWavelength()
        {
            // Builds a replacement collection. For each wavelength key, every current element item
            // is cloned and given that wavelength and its display text, so two keys (1310, 1550)
            // and three items yield six items. Items that already had a wavelength are cloned as
            // well, and with an empty dictionary the result is empty.
            ThresholdItemCollection tempElementsTHresh = new ThresholdItemCollection();
            foreach (var item in this.WavelengthDependentThresholds)
            {
                foreach (var thresholdItem in ElementsThresholds)
                {
                    var tiClone = thresholdItem.Clone() as ThresholdItem;
                    tiClone.WaveLength = item.Key;
                    tiClone.FormattedWavelength = GetFormattedWavelength(item.Key);
                    tempElementsTHresh.Add(tiClone);
                }
            }

            // Swaps in the rebuilt collection, so the items read with NaN are no longer held by
            // this instance.
            ElementsThresholds = tempElementsTHresh;
        }

        /// <summary>
        /// return formatted wavelength
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        private string GetFormattedWavelength(double wavelength)
        {
            // Fixed-point format whose decimal count comes from the current wavelength formatter,
            // followed by a space and the unit constant; if GetSignificantDigit yields 0, 1310.0
            // formats as "1310" and then the unit. ToString uses the current culture.
            return wavelength.ToString("F" + OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Wavelength).ToString()) + " " + OtdrOlmConstants.WavelengthUnit;
        }

        /// <summary>
        /// Creates the element thresholds.
        /// </summary>
        /// <param name="childNode">The child item.</param>
        private void CreateElementThresholds(XmlNode childNode, FiberTypes fiberType)
        {
            // NaN means no Wavelength element has been seen yet. The value carries over between
            // siblings, so once a Wavelength element is parsed, every later sibling is treated as
            // a wavelength container. double.TryParse stores 0 when the text is not a number, so
            // an unreadable wavelength becomes 0 rather than staying NaN.
            double wavelength = double.NaN;
            foreach (XmlNode item in childNode.ChildNodes)
            {
                // The writer sets the wavelength as the element's text before appending threshold
                // children, so FirstChild is that leading text node.
                if (item.HasChildNodes && item.Name == "Wavelength" && item.FirstChild != null)
                {
                    double.TryParse(item.FirstChild.InnerText.Trim(), out wavelength);
                }

                if (double.IsNaN(wavelength))
                {
                    // Flat layout: the child is itself a threshold element, and its item is tagged
                    // with NaN until the constructor spreads it across wavelengths.
                    AddElementThresholdNodes(fiberType, wavelength, item);
                }
                else
                {
                    // Wavelength layout: each child is treated as a threshold element. The leading
                    // text node is passed as well, but its name matches no case in
                    // AddElementThresholdNodes, so nothing is added for it.
                    foreach (var thresholds in item.ChildNodes)
                    {
                        XmlNode nextNode = thresholds as XmlNode;
                        AddElementThresholdNodes(fiberType, wavelength, nextNode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the element threshold nodes.
        /// </summary>
        /// <param name="fiberType">Type of the fiber.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="thresholdNode">The threshold node.</param>
        private void AddElementThresholdNodes(FiberTypes fiberType, double wavelength, XmlNode thresholdNode)
        {
            // Parsing happens before the switch, so every child goes through ParseThresholdNode,
            // including children whose name matches no case; only matched names add an item.
            var thresholds = ParseThresholdNode(thresholdNode);

            switch (thresholdNode.Name)
            {
                // Each loss kind uses one helper method for several elements. Only the resource
                // name passed in tells unidirectional, bidirectional, first and last items apart.
                case "UnidirSpliceLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxUndirSpliceLoss(wavelength, thresholds.FailValue,
                        thresholds.IsApply, Properties.Resources.MAXIMUM_SPLICE_LOSS, fiberType));
                    break;
                case "BidirSpliceLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxUndirSpliceLoss(wavelength, thresholds.FailValue,
                        thresholds.IsApply, Properties.Resources.MAXIMUM_BIDIR_SPLICE_LOSS, fiberType));
                    break;   
                case "UnidirConnectorLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxUndirConnectorLoss(wavelength, thresholds.FailValue,
                        thresholds.IsApply, Properties.Resources.MAXIMUM_CONNECTOR_LOSS, fiberType));
                    break;
                // On write, GetNodeName turns a name made of the base connector resource, ";" and
                // FIRST_CONNECTOR_LOSS or LAST_CONNECTOR_LOSS back into FirstConnectorLoss or
                // LastConnectorLoss.
                case "FirstConnectorLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetFirstConnectorLoss(wavelength, thresholds.FailValue, thresholds.IsApply, 
                        Properties.Resources.MAXIMUM_CONNECTOR_LOSS, fiberType));
                    break;
                case "LastConnectorLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetLastConnectorLoss(wavelength, thresholds.FailValue, thresholds.IsApply,
                        Properties.Resources.MAXIMUM_CONNECTOR_LOSS, fiberType));
                    break;
                case "BidirConnectorLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxUndirConnectorLoss(wavelength, thresholds.FailValue,
                        thresholds.IsApply, Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, fiberType));
                    break;
                case "FirstConnectorLossBidir":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetFirstConnectorLoss(wavelength, thresholds.FailValue,
                        thresholds.IsApply, Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, fiberType));
                        break;
                case "LastConnectorLossBidir":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetLastConnectorLoss(wavelength, thresholds.FailValue, thresholds.IsApply,
                        Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, fiberType));
                        break;

                case "ConnectorReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxConnectorReflectance(wavelength, thresholds.FailValue,
                        thresholds.IsApply, Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE, fiberType));
                    break;
                case "FirstConnectorReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetFirstConnectorReflectance(wavelength, thresholds.FailValue,
                       thresholds.IsApply, Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE,fiberType));
                    break;
                case "LastConnectorReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetLastConnectorReflectance(wavelength, thresholds.FailValue,
                       thresholds.IsApply, Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE, fiberType));
                    break;
                // Unlike most cases here, this helper call gets neither a fiber type nor a
                // resource name.
                case "SplitterReflectance":
                     ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxSplitterReflectance(wavelength, thresholds.FailValue,
                       thresholds.IsApply));
                    break;
                // Splitter loss is nested per splitter ratio, so CreateSplitterThresholds reads
                // the children instead of this element's own attributes.
                case "SplitterThreshold":
                    CreateSplitterThresholds(thresholdNode, wavelength);
                    break;
                case "UnbalancedSplitterThreshold":
                    CreateUnbalancedSplitterThresholds(thresholdNode, wavelength);
                    break;
                case "UnbalancedSplitterReflectance":
                    // Passes the next sibling's element name, or an empty string when this is the
                    // last child, so the result depends on the element order inside the parent.
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetUnbalancedSplitterReflectance(wavelength, thresholds.FailValue,
                     thresholds.IsApply, fiberType, thresholdNode.NextSibling == null ? string.Empty : thresholdNode.NextSibling.Name));
                    break;
                case "NamedConnectorLoss":
                    // Named cases take CustomThresholdName and CustomThresholdType from the
                    // NamedThreshold children. With several children, ParseThresholdNode keeps
                    // only the last one, and the type is this element's own name.
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedConnectorLoss(thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "NamedReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedConnectorReflectance(
                        thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "CouplerLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxCoupleLoss(wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType));
                    break;
                case "CouplerReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxCoupleReflectance(wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType));
                    break;
                case "NamedCouplerLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedCouplerLoss(thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                 case "NamedCouplerReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedCouplerReflectance(thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "NamedUnbalancedSplitterLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedUnbalancedSplitterLoss(
                        thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "NamedUnbalancedSplitterReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedUnbalancedSplitterReflectance(
                        thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "NamedSpliceLoss":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedSpliceLoss(thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "NamedSplitterLoss":
                    // Before a named splitter loss, adds a plain maximum splitter loss item only
                    // when no item named MAXIMUM_SPLITTER_LOSS is in the collection yet. The check
                    // covers the whole collection, across all wavelengths, not just the current
                    // one.
                    if (ElementsThresholds.ToList().FindAll(t => t.Name == Properties.Resources.MAXIMUM_SPLITTER_LOSS).Count == 0)
                    {
                        ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxSplitterLoss(wavelength));
                    }
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedSplitterLoss(thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                                            thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
                case "NamedSplitterReflectance":
                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetNamedSplitterReflectance(
                        thresholds.CustomThresholdName, wavelength, thresholds.FailValue,
                        thresholds.IsApply, fiberType, thresholds.CustomThresholdType));
                    break;
            }
        }

        /// <summary>
        /// Reads SplitterThreshold. Its SplitterTypes child holds 1:N ratio nodes and its
        /// TwoByNSplitterTypes child holds 2:N ratio nodes; any other child is ignored.
        /// </summary>
        private void CreateSplitterThresholds(XmlNode thresholdNode, double wavelength)
        {
            if (thresholdNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode item in thresholdNode.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "SplitterTypes":
                            foreach (XmlNode splitterTypeNode in item.ChildNodes)
                            {
                                // The prefix is joined to the parsed ratio by
                                // CreateSplitterThreshold; "1:" and 8 give "1:8".
                                CreateSplitterThreshold(thresholdNode, wavelength, splitterTypeNode, "1:");
                            }
                            break;
                        case "TwoByNSplitterTypes":
                            foreach (XmlNode splitterTypeNode in item.ChildNodes)
                            {
                                CreateSplitterThreshold(thresholdNode, wavelength, splitterTypeNode, "2:");
                            }
                            break;
                    }
                }
            }
            else
            {
                // An empty SplitterThreshold element still yields one plain maximum splitter loss
                // item for this wavelength.
                ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxSplitterLoss(wavelength));
            }
        }

        /// <summary>
        /// Reads UnbalancedSplitterThreshold in the shape WriteUnbalancedSplitterThresholds
        /// produces: one UnbalancedSplitterTypes child whose children are the per-splitter nodes.
        /// </summary>
        private void CreateUnbalancedSplitterThresholds(XmlNode thresholdNode, double wavelength)
        {
            // A placeholder unbalanced splitter item is added first, even when no splitter nodes
            // follow.
            ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetDummyUnbalancedSplitter(wavelength, false));
            // Only the first child is walked, because of the break at the end of the loop body;
            // the writer puts every splitter under that single grouping element.
            foreach (var item in thresholdNode.ChildNodes)
            {
                foreach (XmlNode childNode in ((XmlNode)item).ChildNodes)
                {
                    CreateUnbalancedSplitterThreshold(wavelength, (XmlNode)childNode);
                }
                break;
            }
        }

        /// <summary>
        /// Reads one per-splitter node holding Ratio, SplitterRatio, an optional Tag, and TapLoss
        /// and/or ThruLoss. A missing or unparsable number becomes 0 through TryParse, and a
        /// missing Tag becomes an empty string.
        /// </summary>
        private void CreateUnbalancedSplitterThreshold(double wavelength, XmlNode splitterTypeNode)
       {
            // Any exception stops this node without a message; items already added for it stay in
            // the collection.
            try
            {
                var splitterRatioNode = splitterTypeNode.SelectSingleNode("Ratio");
                var splitterTagNode = splitterTypeNode.SelectSingleNode("Tag");
                int splitterRatio;
                int.TryParse(splitterTypeNode.SelectSingleNode("SplitterRatio")?.InnerText.Trim(), out splitterRatio);
                float ratio;
                // Ratio is parsed with the current culture, matching the writer's plain ToString.
                float.TryParse( splitterRatioNode?.InnerText.Trim(), out ratio);
                string tag = (splitterTagNode != null) ?  splitterTagNode.InnerText : string.Empty;
                var tapLossNode = splitterTypeNode.SelectSingleNode("TapLoss");
                // TapLoss gives the splitter threshold item and ThruLoss gives the port item. A
                // node with both adds two items that share ratio and tag, and a node with neither
                // adds nothing. Min and Max come from the invariant-culture attributes.
                if (tapLossNode != null)
                {
                    ThresholdsInfo thresholds = ParseThresholdNode(tapLossNode);

                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetUnbalancedSplitterThreshold(wavelength, thresholds.FailValue,
                        thresholds.IsApply, thresholds.MaxFailValue, thresholds.MinFailValue, splitterRatio, ratio, tag));
                }
                var thruLossNode = splitterTypeNode.SelectSingleNode("ThruLoss");
                if (thruLossNode != null)
                {
                    ThresholdsInfo thresholds = ParseThresholdNode(thruLossNode);

                    ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetUnbalancedPortThreshold(wavelength, thresholds.FailValue,
                        thresholds.IsApply, thresholds.MaxFailValue, thresholds.MinFailValue, splitterRatio, ratio, tag));
                }
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// Reads one ratio node as written by WriteSplitterThresholds: its text is the ratio and
        /// its child is a Loss element that carries only attributes. InnerText joins all descendant
        /// text and Loss has none, so "8" parses as 8. Non-numeric text yields 0.
        /// </summary>
        private void CreateSplitterThreshold(XmlNode thresholdNode, double wavelength, XmlNode splitterTypeNode, string splitterType)
        {
            // An exception ends this ratio node without a message; items added before it remain.
            try
            {
                int splitterRatio;
                int.TryParse(splitterTypeNode.InnerText.Trim(), out splitterRatio);
                // Each child's next sibling is parsed. The leading text node's sibling is the Loss
                // element, and the loop stops at the last child, so the written shape adds exactly
                // one item.
                foreach (XmlNode singleSplitterItem in splitterTypeNode.ChildNodes)
                {
                    var nextNode =  singleSplitterItem.NextSibling;
                    if (nextNode == null)
                    {
                        break;
                    }

                    // For example, prefix "2:" and ratio 16 give "2:16".
                    var splitterRatioG = splitterType + splitterRatio.ToString();
                    var thresholds = ParseThresholdNode(nextNode);
                    // The prefix chosen in CreateSplitterThresholds selects the 1:N helper or the
                    // 2:N helper.
                    if (splitterType == "1:")
                    {
                        ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxSplitterRatio(wavelength,
                            thresholds.FailValue, thresholds.IsApply, splitterRatioG));
                    }
                    else
                    {
                        ElementsThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxTwoByNSplitterRatio(wavelength,
                           thresholds.FailValue, thresholds.IsApply, splitterRatioG));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates the wavelength independent thresholds.
        /// </summary>
        /// <param name="childNode">The child item.</param>
        private void CreateWavelengthIndependentThresholds(XmlNode childNode, FiberTypes fiberType)
        {
            // Stays NaN for the whole loop and is passed only to the ORL helper.
            double wavelength = double.NaN;
            foreach (XmlNode item in childNode.ChildNodes)
            {
                // Link length Fail values are parsed with the invariant culture because
                // GetThresholdValue writes them in meters with that culture. All other Fail values
                // use the current culture.
                ThresholdsInfo thresholds = ParseThresholdNode(item, item.Name.EndsWith("LinkLength") ? CultureInfo.InvariantCulture : null);

                switch (item.Name)
                {
                    case "MaximumLinkLength":
                        WavelengthIndependentThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaxLinkLength(thresholds.FailValue,
                            thresholds.IsApply, fiberType));
                        break;
                    case "MinimumLinkLength":
                        WavelengthIndependentThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMinLinkLength(thresholds.FailValue, thresholds.IsApply, fiberType));
                        break;
                    case "MaximumLinkOrl":
                        WavelengthIndependentThresholds.Add(AppThresholdHelperClass.CreateInstance().GetMaximumLinkOrl(wavelength, thresholds.FailValue, 
                            thresholds.IsApply, fiberType));
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the wavelength dependent thresholds.
        /// </summary>
        /// <param name="childNode">The child item.</param>
        private void CreateWavelengthDependentThresholds(XmlNode childNode, FiberTypes fiberType)
        {
            // Each child is a Wavelength element: its leading text is the wavelength and its other
            // children are threshold elements. One collection is built per child and stored under
            // that wavelength.
            double wavelength = double.NaN;
            foreach (XmlNode item in childNode.ChildNodes)
            {
                // The test is on the parent, which always has children inside this loop, so each
                // child's FirstChild is read every time. Text that is not a number stores 0.
                if (childNode.HasChildNodes)
                    double.TryParse(item.FirstChild.InnerText.Trim(), out wavelength);

                var tncl = new ThresholdItemCollection();

                // The leading text node is passed here as well; its name matches no case, so it
                // adds nothing.
                foreach (XmlNode nextNode in item.ChildNodes)
                {
                    ThresholdsInfo thresholds = ParseThresholdNode(nextNode);

                    switch (nextNode.Name)
                    {
                        case "MaximumLinkLoss":
                            tncl.Add(AppThresholdHelperClass.CreateInstance().GetMaximumLinkLoss(wavelength, thresholds.FailValue, thresholds.IsApply, fiberType));
                            break;

                        case "MinimumLinkLoss":
                            tncl.Add(AppThresholdHelperClass.CreateInstance().GetMinimumLinkLoss(wavelength, thresholds.FailValue, thresholds.IsApply, fiberType));
                            break;

                        case "MaximumAttenuation":
                            tncl.Add(AppThresholdHelperClass.CreateInstance().GetMaximumAttenuation(wavelength, thresholds.FailValue, thresholds.IsApply));
                            break;

                        case "FiberSectionAttenuation":
                            tncl.Add(AppThresholdHelperClass.CreateInstance().GetFiberSectionAttenuation(wavelength, thresholds.FailValue, thresholds.IsApply));
                            break;
                    }
                }
                                
                // Dictionary.Add throws ArgumentException on a repeated wavelength. That includes
                // two children whose text both fails to parse and so both map to 0.
                WavelengthDependentThresholds.Add(wavelength, tncl);
            }
        }

        /// <summary>
        /// Collects Fail, Min, Max, Applicable and named-threshold data from one element into a
        /// ThresholdsInfo. Values not found stay NaN, and Applicable stays false. double.TryParse
        /// writes 0 on failure, so Fail="" gives NaN while Fail="abc" gives 0.
        /// </summary>
        private ThresholdsInfo ParseThresholdNode(XmlNode nextNode, IFormatProvider failValueFormat = null)
        {
            ThresholdsInfo thresholds = new ThresholdsInfo();
            double failValue = double.NaN;
            bool isApply = false;
            double minFailValue = double.NaN;
            double maxFailValue = double.NaN;
            
            // Selected up front, but used only when the element has no Fail attribute.
            XmlNodeList customItemNodeList = (XmlNodeList)nextNode.SelectNodes("NamedThreshold");

            if (nextNode.Attributes != null && nextNode.Attributes["Fail"] != null)
            {
                string failValueString = nextNode.Attributes["Fail"].Value.Trim();
                if (!String.IsNullOrEmpty(failValueString))
                {
                    // Fail accepts sign, decimal point, exponent and thousands separators in the
                    // given culture, or the current culture by default. Link lengths pass the
                    // invariant culture.
                    double.TryParse(failValueString, NumberStyles.Float | NumberStyles.AllowThousands, failValueFormat ?? CultureInfo.CurrentCulture, out failValue);
                }

                if (nextNode.Attributes["Min"] != null)
                {
                    var maxFailValueString = nextNode.Attributes["Min"].Value.Trim();
                    if (!string.IsNullOrEmpty(maxFailValueString))
                    {
                        // Min and Max always use the invariant culture, matching how
                        // GetThresholdValue writes them.
                        double.TryParse(maxFailValueString, NumberStyles.Float, CultureInfo.InvariantCulture, out minFailValue);
                    }
                }

                if (nextNode.Attributes["Max"] != null)
                {
                    var maxFailValueString = nextNode.Attributes["Max"].Value.Trim();
                    if (!string.IsNullOrEmpty(maxFailValueString))
                    {
                        double.TryParse(maxFailValueString, NumberStyles.Float, CultureInfo.InvariantCulture, out maxFailValue);
                    }
                }

                // Applicable is read without a null check, so this branch requires it whenever
                // Fail is present. bool.TryParse accepts "True" or "False" in any letter case and
                // leaves false for anything else.
                bool.TryParse(nextNode.Attributes["Applicable"].Value.Trim(), out isApply);
            }
            else if (customItemNodeList != null)
            {
                // Named thresholds: each NamedThreshold entry overwrites the values, so with
                // several entries only the last one's Name, Fail and Applicable survive. Its Fail
                // uses current-culture defaults without the thousands style.
                foreach (XmlNode childNode in customItemNodeList)
                {
                    XmlNode valueNode = childNode.SelectSingleNode("Value");
                    if (valueNode.Attributes != null && valueNode.Attributes["Fail"] != null)
                    {
                        double.TryParse(valueNode.Attributes["Fail"].Value.Trim(), out failValue);
                        bool.TryParse(valueNode.Attributes["Applicable"].Value.Trim(), out isApply);
                    }
                    else
                    {
                        // A Value element without Fail resets to NaN and false, dropping values
                        // taken from an earlier entry.
                        failValue = double.NaN;
                        isApply = false;                       
                    }
                    thresholds.CustomThresholdName = (childNode.SelectSingleNode("Name")).InnerText.Trim();
                    // The type recorded is the enclosing element's name, such as NamedSpliceLoss.
                    thresholds.CustomThresholdType = nextNode.Name;                    
                }
            }
            else
            {
                failValue = double.NaN;                
            }
            // Min and Max are filled only in the Fail branch, so named thresholds always report
            // NaN for them.
            thresholds.FailValue = failValue;
            thresholds.IsApply = isApply;
            thresholds.MinFailValue = minFailValue;
            thresholds.MaxFailValue = maxFailValue;

            return thresholds;
        }

        /// <summary>
        /// Gets or sets the wavelength dependent thresholds.
        /// </summary>
        /// <value>The wavelength dependent thresholds.</value>
        public Dictionary<double, ThresholdItemCollection> WavelengthDependentThresholds { get; set; }

        /// <summary>
        /// Gets or sets the wavelength independent thresholds.
        /// </summary>
        /// <value>The wavelength independent thresholds.</value>
        public ThresholdItemCollection WavelengthIndependentThresholds { get; set; }

        /// <summary>
        /// Gets or sets the elements thresholds.
        /// </summary>
        /// <value>The element threshold.</value>
        public ThresholdItemCollection ElementsThresholds { get; set; }

        #endregion

        #region Write XML

        /// <summary>
        /// create xml
        /// </summary>
        /// <param name="xmlDocument">otdrDocument which holds xml content</param>
        /// <param name="fiberTypeNode">baseNode</param>
        public void CreateXml(XmlDocument xmlDocument, XmlNode fiberTypeNode)
        {
            //write the WavelengthDependent Thresholds
            WriteWavelenthDependentThresholds(fiberTypeNode, xmlDocument);
            //write the WavelengthIndependent Thresholds
            WriteWavelenthIndependentThresholds(fiberTypeNode, xmlDocument);
            //write the Element Thresholds
            WriteElementsThresholds(fiberTypeNode, xmlDocument);
        }

        private void WriteElementsThresholds(XmlNode parenNode, XmlDocument olmDoc)
        {
            var tempXmlnode = olmDoc.CreateNode(XmlNodeType.Element, "ElementThresdhols", string.Empty);
            parenNode.AppendChild(tempXmlnode);

            // Groups the flat element collection by wavelength in first-seen order and writes one
            // Wavelength element per group. Its text is set before any child is appended, which is
            // what the reader's FirstChild depends on. Key ToString uses the current culture, as
            // does the reader's TryParse.
            foreach (var item in ElementsThresholds.GroupBy(a => a.WaveLength.Value))
            {
                var wavelengthNode = olmDoc.CreateNode(XmlNodeType.Element, "Wavelength", string.Empty);
                tempXmlnode.AppendChild(wavelengthNode);
                wavelengthNode.InnerText = item.Key.ToString();
                
                foreach (ThresholdItem thresholdItem in item)
                {
                    // Routing: names containing the splitter loss resource and no ";" go to the
                    // ratio layout. Otherwise, names containing the unbalanced loss resource go to
                    // the unbalanced layout. Everything else, including named "base;custom" items,
                    // goes through GetOrCreateChildNode.
                    if (thresholdItem.Name.Contains(Properties.Resources.MAXIMUM_SPLITTER_LOSS) &&
                        !thresholdItem.Name.Contains(";"))
                    {
                        WriteSplitterThresholds(olmDoc, wavelengthNode, thresholdItem);
                    }
                    else if (thresholdItem.Name.Contains(Properties.Resources.UnbalancedLossThreshold))
                    {
                        WriteUnbalancedSplitterThresholds(olmDoc, wavelengthNode, thresholdItem);
                    }
                    else
                    {
                        // The lookup may return an existing element, so two items that map to one
                        // element name share a node, and the later WriteAttributes call overwrites
                        // the earlier values.
                        XmlNode childNode = GetOrCreateChildNode(thresholdItem.Name, wavelengthNode, olmDoc, false);
                        WriteAttributes(childNode, olmDoc, thresholdItem);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one splitter ratio item as SplitterThreshold, then SplitterTypes or
        /// TwoByNSplitterTypes, then Ratio (text is the ratio), then Loss with attributes. This is
        /// the shape CreateSplitterThreshold reads back.
        /// </summary>
        private void WriteSplitterThresholds(XmlDocument olmDoc, XmlNode wavelengthNode, ThresholdItem threshold)
        {
            XmlNode splitterThresholdNode = GetOrCreateChildNode("SplitterThreshold", wavelengthNode, olmDoc, false);
           
            XmlNode splittetTypesNode = null;
            // The name is split on ':' with empty parts dropped. A name without ':' returns here,
            // after the shared SplitterThreshold element has already been found or created.
            string[] splitterList = threshold.Name.Split(new char[]{ ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (splitterList.Length < 2)
            {
                return;
            }
            // The ratio is the first space-separated token after the colon; parts ending "…2" and
            // "16 …" give ratio 16 under TwoByNSplitterTypes. int.Parse throws FormatException on
            // a non-numeric token, and the exception propagates out of CreateXml.
            int ratio = int.Parse(splitterList[1].Split(new string[] { " " }, StringSplitOptions.None)[0]);
            // A part before the colon that ends in "2" marks a 2:N splitter; any other ending is
            // written as 1:N.
            if (splitterList[0].EndsWith("2"))
            {
                //node for twoByN splitter
                splittetTypesNode = GetOrCreateChildNode("TwoByNSplitterTypes", splitterThresholdNode, olmDoc, false);
            }
            else
            {
                //node for 1:N splitter
                splittetTypesNode = GetOrCreateChildNode("SplitterTypes", splitterThresholdNode, olmDoc, false);
            }
            // alwaysCreate is true, so each item gets its own Ratio element, and the Loss lookup
            // then always creates a fresh child under it.
            var ratioNode = GetOrCreateChildNode("Ratio", splittetTypesNode, olmDoc, true);
            ratioNode.InnerText = ratio.ToString();
            var splittetLossNode = GetOrCreateChildNode("Loss", ratioNode, olmDoc, false);
            WriteAttributes(splittetLossNode, olmDoc, threshold);
        }

        /// <summary>
        /// Writes one unbalanced splitter item in the nested shape that
        /// CreateUnbalancedSplitterThresholds and CreateUnbalancedSplitterThreshold read back.
        /// </summary>
        private void WriteUnbalancedSplitterThresholds(XmlDocument olmDoc, XmlNode wavelengthNode, ThresholdItem threshold)
        {
            XmlNode unbalancedSplitterThresholdNode = GetOrCreateChildNode("UnbalancedSplitterThreshold", wavelengthNode, olmDoc, false);
            // Split on '|' into loss type, integer splitter ratio, float ratio and an optional
            // tag. "Splitter|2|10|A" writes SplitterRatio 2, Ratio 10, Tag A and a TapLoss
            // element.
            string[] predefinedThresholds = threshold.PredefinedThresholdName.Split(new char[]{ '|' });

            if (predefinedThresholds.Length > 2)
            {
                var customLossType = predefinedThresholds[0];
                // int.Parse and float.Parse throw on malformed parts. The float is parsed and
                // later written with the current culture, as the reader's TryParse expects.
                int splitterRatio = int.Parse(predefinedThresholds[1]);
                float ratio = float.Parse(predefinedThresholds[2]);
                var unbalancedSplitterTypesNode = GetOrCreateChildNode("UnbalancedSplitterTypes", unbalancedSplitterThresholdNode, olmDoc, false);
                // Every item gets a new inner element, so a splitter's TapLoss and ThruLoss items
                // land in separate elements, and the reader turns each element back into one item.
                var unbalancedSplitterThresholdTypeNode = GetOrCreateChildNode("UnbalancedSplitterThreshold", unbalancedSplitterTypesNode, olmDoc, true);
                var ratioNode = GetOrCreateChildNode("Ratio", unbalancedSplitterThresholdTypeNode, olmDoc, true);
                var splitterRatioNode = GetOrCreateChildNode("SplitterRatio", unbalancedSplitterThresholdTypeNode, olmDoc, true);
                splitterRatioNode.InnerText = splitterRatio.ToString();
                ratioNode.InnerText = ratio.ToString();
                if (predefinedThresholds.Length > 3)
                {
                    var tagNode = GetOrCreateChildNode("Tag", unbalancedSplitterThresholdTypeNode, olmDoc, false);
                    tagNode.InnerText = predefinedThresholds[3];
                }
                // Only the exact loss type "Splitter" writes TapLoss; any other type writes
                // ThruLoss.
                if (customLossType == "Splitter")
                {
                    var tapLossNode = GetOrCreateChildNode("TapLoss", unbalancedSplitterThresholdTypeNode, olmDoc, false);
                    WriteAttributes(tapLossNode, olmDoc, threshold);
                }
                else
                { 
                    var thruLossNode = GetOrCreateChildNode("ThruLoss", unbalancedSplitterThresholdTypeNode, olmDoc, false);
                    WriteAttributes(thruLossNode, olmDoc, threshold);
                }
            }
            else
            {
                // With fewer than three parts, the item is written as an ordinary element named
                // through GetNodeName.
                XmlNode childNode = GetOrCreateChildNode(threshold.Name, wavelengthNode, olmDoc, false);
                WriteAttributes(childNode, olmDoc, threshold);
            }
        }

        /// <summary>
        /// write WavelengthIndependentThresholds
        /// </summary>
        /// <param name="parenNode">parent node</param>
        /// <param name="olmDoc">otdrDocument which holds xml content</param>
        private void WriteWavelenthIndependentThresholds(XmlNode parenNode, XmlDocument olmDoc)
        {
            var tempXmlnode = olmDoc.CreateNode(XmlNodeType.Element, "WavelengthIndependentThresdhols", string.Empty);
            parenNode.AppendChild(tempXmlnode);
            // One element per item, named through GetNodeName; the maximum link length resource
            // name becomes MaximumLinkLength.
            foreach (ThresholdItem item in this.WavelengthIndependentThresholds)
            {
                XmlNode childNode = GetOrCreateChildNode(item.Name, tempXmlnode, olmDoc, false);
                WriteAttributes(childNode, olmDoc, item);
            }
        }
      
        /// <summary>
        /// write WavelengthDependentThresholds
        /// </summary>
        /// <param name="parenNode">parent node</param>
        /// <param name="olmDoc">otdrDocument which holds xml content</param>
        private void WriteWavelenthDependentThresholds(XmlNode parenNode, XmlDocument olmDoc)
        {
            var tempXmlnode = olmDoc.CreateNode(XmlNodeType.Element, "WavelengthDependentThresdhols", string.Empty);
            parenNode.AppendChild(tempXmlnode);
            // Wavelength text is written before the threshold children so that the reader's
            // FirstChild finds it. The key uses current-culture ToString, matching the reader's
            // TryParse.
            foreach (var item in this.WavelengthDependentThresholds)
            {
                var wavelengthNode = olmDoc.CreateNode(XmlNodeType.Element, "Wavelength", string.Empty);
                tempXmlnode.AppendChild(wavelengthNode);
                wavelengthNode.InnerText = item.Key.ToString();
                foreach (var thresholdItem in item.Value)
                {                    
                    XmlNode childNode = GetOrCreateChildNode(thresholdItem.Name, wavelengthNode, olmDoc, false);
                    WriteAttributes(childNode, olmDoc, thresholdItem);                  
                }
            }
        }

        /// <summary>
        /// Gets the nodename corresponding to threshold name in xml.
        /// </summary>
        /// <param name="thresholdName">Name of the threshold.</param>
        /// <returns></returns>
        private string GetNodeName(string thresholdName)
        {
            // Maps display names to element names by exact comparison in this order, and the first
            // match wins. Compound names join a base resource and a first/last resource with ";".
            // The CONFIG resources map to the same elements as the plain ones.
            string nodeName = string.Empty;
            if (thresholdName == Properties.Resources.MAXIMUM_LINK_LOSS)
            {
                nodeName = "MaximumLinkLoss";
            }
            else if (thresholdName == Properties.Resources.MINIMUM_LINK_LOSS)
            {
                nodeName = "MinimumLinkLoss";
            }
            else if (thresholdName == Properties.Resources.LINK_ORL)
            {
                nodeName = "MaximumLinkOrl";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_SPLICE_LOSS)
            {
                nodeName = "UnidirSpliceLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_BIDIR_SPLICE_LOSS)
            {
                nodeName = "BidirSpliceLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONNECTOR_LOSS)
            {
                nodeName = "UnidirConnectorLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Properties.Resources.FIRST_CONNECTOR_LOSS)
            {
                nodeName = "FirstConnectorLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Properties.Resources.LAST_CONNECTOR_LOSS)
            {
                nodeName = "LastConnectorLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
            {
                nodeName = "BidirConnectorLoss";
            }

            else if (thresholdName == Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE)
            {
                nodeName = "ConnectorReflectance";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Properties.Resources.FIRST_CONNECTOR_REFLECTANCE)
            {
                nodeName = "FirstConnectorReflectance";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Properties.Resources.LAST_CONNECTOR_REFLECTANCE)
            {
                nodeName = "LastConnectorReflectance";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_SPLITTER_LOSS_NEW)
            {
                nodeName = "SplitterThreshold";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_SPLITTER_REFLECTANCE)
            {
                nodeName = "SplitterReflectance";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_LINK_LENGTH)
            {
                nodeName = "MaximumLinkLength";
            }
            else if (thresholdName == Properties.Resources.MINIMUM_LINK_LENGTH)
            {
                nodeName = "MinimumLinkLength";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_ATTENUATION)
            {
                nodeName = "MaximumAttenuation";
            }
            else if (thresholdName == Properties.Resources.FiberSectionAttenuation)
            {
                nodeName = "FiberSectionAttenuation";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONFIG_SPLICE_LOSS)
            {
                nodeName = "UnidirSpliceLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS)
            {
                nodeName = "UnidirConnectorLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS +
            ";" + Properties.Resources.FIRST_CONNECTOR_LOSS)
            {
                nodeName = "FirstConnectorLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS +
             ";" + Properties.Resources.LAST_CONNECTOR_LOSS)
            {
                nodeName = "LastConnectorLoss";
            }
            // create new tags for unbalanced splitter thresholds since we have 2 different thresholds
            else if (thresholdName == Properties.Resources.UnbalancedThresholdReflectance)
            {
                nodeName = "UnbalancedSplitterReflectance";
            }
            else if (thresholdName == Properties.Resources.UnbalancedLossThreshold)
            {
                nodeName = "UnbalancedSplitterThreshold";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_COUPLER_LOSS)
            {
                nodeName = "CouplerLoss";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_COUPLER_REFLECTANCE)
            {
                nodeName = "CouplerReflectance";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Properties.Resources.FIRST_CONNECTOR_LOSS)
            {
                nodeName = "FirstConnectorLossBidir";
            }
            else if (thresholdName == Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Properties.Resources.LAST_CONNECTOR_LOSS)
            {
                nodeName = "LastConnectorLossBidir";
            }
            else
            {
                // An unmatched name is returned unchanged. This lets literal element names such as
                // "SplitterThreshold" and named "base;custom" strings through to
                // GetOrCreateChildNode.
                nodeName = thresholdName;
            }
            return nodeName;
        }

        /// <summary>
        /// create new child node
        /// </summary>
        /// <param name="name">newNode Name</param>
        /// <param name="parentNode">parent node</param>
        /// <param name="xmlDoc">otdrDocument which holds xml content</param>
        /// <returns></returns>
        private XmlNode CreateNewChildNode(string name, XmlNode parentNode, XmlDocument xmlDoc)
        {
            XmlNode newNode = xmlDoc.CreateNode(XmlNodeType.Element, name, string.Empty);
            parentNode.AppendChild(newNode);
            return newNode;
        }

        /// <summary>
        /// this method is used to create attributes for xml nodes
        /// </summary>
        /// <param name="node">xml node</param>
        /// <param name="otdrDoc">otdrDocument</param>
        /// <param name="ti">threshhold</param>
        private void WriteAttributes(XmlNode node, XmlDocument otdrDoc, ThresholdItem ti)
        {
            // Empty defaults mean a null item writes Applicable, Fail and Warning as empty
            // strings. Warning is always empty, because GetThresholdValue never assigns it.
            string failValue = string.Empty;
            string warningValue = string.Empty;
            string isApplyValue = string.Empty;
            string maxValue = string.Empty;
            string minValue = string.Empty;

            GetThresholdValue(ti, ref failValue, ref warningValue, ref isApplyValue, ref maxValue, ref minValue);

            XmlAttribute xa = otdrDoc.CreateAttribute("Applicable");
            // XmlAttributeCollection.Append replaces an existing attribute with the same name, so
            // writing twice to one node keeps the latest values.
            node.Attributes.Append(xa);
            xa.InnerText = isApplyValue;

            XmlAttribute xa1 = otdrDoc.CreateAttribute("Fail");
            node.Attributes.Append(xa1);
            xa1.InnerText = failValue;

             XmlAttribute xa2 = otdrDoc.CreateAttribute("Warning");
             node.Attributes.Append(xa2);
             xa2.InnerText = warningValue;

             // Max and Min are written only for unbalanced loss items, which are the only items
             // that use them on reading, in CreateUnbalancedSplitterThreshold.
             if (ti.Name.Contains(Properties.Resources.UnbalancedLossThreshold))
             {
                 XmlAttribute xa3 = otdrDoc.CreateAttribute("Max");
                 node.Attributes.Append(xa3);
                 xa3.InnerText = maxValue;

                 XmlAttribute xa4 = otdrDoc.CreateAttribute("Min");
                 node.Attributes.Append(xa4);
                 xa4.InnerText = minValue;
             }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates clone  object of Threshhold
        /// </summary>
        /// <returns>objThreshhold</returns>
        public object Clone()
        {
            //make deep copy
            OlmThresholds ol = new OlmThresholds();

            // Replaces the dictionary made by the default constructor and fills it with each
            // wavelength collection's own Clone result under the same key.
            ol.WavelengthDependentThresholds = new Dictionary<double, ThresholdItemCollection>();
            foreach (var item in this.WavelengthDependentThresholds)
            {
                ol.WavelengthDependentThresholds.Add(item.Key, item.Value.Clone() as ThresholdItemCollection);
            }
            // The as casts give null if a collection's Clone returns some other type.
            ol.WavelengthIndependentThresholds = this.WavelengthIndependentThresholds.Clone() as ThresholdItemCollection;
            ol.ElementsThresholds = this.ElementsThresholds.Clone() as ThresholdItemCollection;

            return ol;
        }

        private void SpltterSaveChanges(XmlDocument otdrDoc, ThresholdItem ti, XmlNode node, string splitterRatio)
        {
        }

        /// <summary>
        /// Returns the element that should receive attributes. Ordinary names are mapped through
        /// GetNodeName, looked up as an XPath child, and created when absent or when alwaysCreate
        /// is set. Names that still contain ";" take the named-threshold path, which ignores
        /// alwaysCreate and returns a Value element instead.
        /// </summary>
        private XmlNode GetOrCreateChildNode(string name, XmlNode parentNode, XmlDocument xmlDoc, bool alwaysCreate)
        {
            XmlNode node = null;
            try
            {
                string nodeName = this.GetNodeName(name);
                
                // If the XPath lookup throws, node stays null and creation is tried below; if
                // creation throws too, the outer catch returns null.
                try
                {
                    if (nodeName.Contains(";"))
                    {
                        // Only the first two parts are used. "base;X", with base equal to
                        // MAXIMUM_COUPLER_LOSS, gives a NamedCouplerLoss element holding
                        // NamedThreshold whose Name is "X".
                        string[] customItemNodeName = nodeName.Split(";".ToCharArray());
                        nodeName = this.GetCustomNodeName(customItemNodeName[0]);
                        // An existing named element is reused, so several named thresholds of one
                        // kind collect under it. A new element is created detached and attached by
                        // GetCustomElementNode.
                        node = parentNode.SelectSingleNode(nodeName);
                        if (node == null)
                        {
                            node = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, String.Empty);
                            return GetCustomElementNode(parentNode, xmlDoc, node, customItemNodeName[1]);
                        }
                        else
                        {
                            return  GetCustomElementNode(parentNode, xmlDoc, node, customItemNodeName[1]);
                        }
                    }
                    node = parentNode.SelectSingleNode(nodeName);
                }
                catch
                {
                }

                if (node == null || alwaysCreate)
                {
                    node = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, string.Empty);
                    parentNode.AppendChild(node);
                }
            }
            catch (Exception)
            {
                return null;
            }

            return node;
        }

        /// <summary>
        /// Appends NamedThreshold with a Name child and an empty Value child, then appends the
        /// element to parentNode. AppendChild first removes a node that is already in the tree, so
        /// an existing element moves to the end of parentNode. The Value element is returned for
        /// WriteAttributes.
        /// </summary>
        private static XmlNode GetCustomElementNode(XmlNode parentNode, XmlDocument xmlDoc, XmlNode node, string customElementName)
        {
            XmlNode namedThreshold = null;
            XmlNode nameNode = null;
            XmlNode valueNode = null;

            namedThreshold = xmlDoc.CreateNode(XmlNodeType.Element, "NamedThreshold", String.Empty);
            node.AppendChild(namedThreshold);

            nameNode = xmlDoc.CreateNode(XmlNodeType.Element, "Name", String.Empty);
            nameNode.InnerText = customElementName;
            namedThreshold.AppendChild(nameNode);


            valueNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", String.Empty);
            namedThreshold.AppendChild(valueNode);
            parentNode.AppendChild(node);
            return valueNode;
        }

        private string GetCustomNodeName(string name)
        {
            // Maps the base part of a named threshold to its element name. Connector loss and
            // splice loss match the CONFIG resources, the rest match the plain ones, and no match
            // returns this empty string.
            var thresholdNodeName = string.Empty;
            if (name == Properties.Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS)
            {
                return "NamedConnectorLoss";
            }
            
            if (name == Properties.Resources.MAXIMUM_CONNECTOR_REFLECTANCE)
            {
                return "NamedReflectance";
            }
            if (name == Properties.Resources.MAXIMUM_COUPLER_LOSS)
            {
                return "NamedCouplerLoss";
            }
            if (name == Properties.Resources.MAXIMUM_COUPLER_REFLECTANCE)
            {
                return "NamedCouplerReflectance";
            }
            if (name == Properties.Resources.MAXIMUM_CONFIG_SPLICE_LOSS)
            {
                return "NamedSpliceLoss";
            }
            if (name == Properties.Resources.MAXIMUM_SPLITTER_LOSS)
            {
                return "NamedSplitterLoss";
            }
            if (name == Properties.Resources.MAXIMUM_SPLITTER_REFLECTANCE)
            {
                return "NamedSplitterReflectance";
            }
            if (name == Properties.Resources.UnbalancedLossThreshold)
            {
                return "NamedUnbalancedSplitterLoss";
            }
            if (name == Properties.Resources.UnbalancedThresholdReflectance)
            {
                return "NamedUnbalancedSplitterReflectance";
            }
            return thresholdNodeName;
        }

        /// <summary>
        /// Fills the strings that WriteAttributes emits; a null item leaves them all empty.
        /// </summary>
        private void GetThresholdValue(ThresholdItem threshold, ref  string failValue, ref string warningValue, ref string isApplyValue, ref string maxValue, ref string minValue)
        {
            if (threshold == null)
                return;

            // DisplayValue is parsed with double.Parse in the current culture, which throws on
            // text that is not a number.
            if (threshold.Name == Properties.Resources.MAXIMUM_LINK_LENGTH || threshold.Name == Properties.Resources.MINIMUM_LINK_LENGTH)
            {
               // Link lengths are saved in meters with the invariant culture whatever the display
               // unit, and the reader parses them with the invariant culture too.
               failValue = threshold.FailValue.Value != null ? OtdrOlmConversionHelper.TransformValueToMeters(double.Parse(threshold.FailValue.DisplayValue),
                            iOLM.Classes.BaseServiceRepository.ApplicationSetting.DistanceUnit).ToString(CultureInfo.InvariantCulture) : string.Empty;
            }
            else
            {
                // Non-length items: Fail is Value.ToString(), while Max and Min use the invariant
                // culture to match ParseThresholdNode. For link lengths Max and Min stay empty.
                failValue = threshold.FailValue.Value != null ? threshold.FailValue.Value.ToString() : string.Empty;
                
                maxValue = threshold.FailValue != null ? threshold.FailValue.MaxValue.ToString(CultureInfo.InvariantCulture) : string.Empty;

                minValue = threshold.FailValue != null ? threshold.FailValue.MinValue.ToString(CultureInfo.InvariantCulture) : string.Empty;                                            
            }
                                    
            // This text is what ParseThresholdNode reads back from Applicable with bool.TryParse.
            isApplyValue = threshold.IsApply.Value != null ? threshold.IsApply.Value.ToString() : string.Empty;
        }

        /// <summary>
        /// Carrier returned by ParseThresholdNode. Numeric values are NaN when absent, and the
        /// custom name and type are set only from NamedThreshold children, otherwise they stay
        /// null.
        /// </summary>
        private class ThresholdsInfo
        {
            public int Wavelength { get; set; }
            public double FailValue { get; set; }
            public double MaxFailValue { get; set; }
            public double MinFailValue { get; set; }
            public bool IsApply { get; set; }
            public string CustomThresholdName { get; set; }
            public string CustomThresholdType { get; set; }
        }
        #endregion
    }
}
