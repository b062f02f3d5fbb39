/*
 * Holds the iCert part of a job-validator link definition: a fiber type picked from a fixed list,
 * range fields for connections, splices and custom elements, and a Validate flag. Values come from
 * a contract-layer Group or from an iCert XML node, and SaveICertData writes them back. Fiber
 * types are shown as localized strings but stored as short codes such as OS1 or OM3.
 * UpdateFiberTypeValue and GetFiberTypeValueInEnglish convert between the two forms.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    public class OlmLinkDefinitioniCertParameter
    {
        #region Public Properties

        public JobValidatorField FiberType { get; set; }

        public JobValidatorRangeFields Connections { get; set; }

        public JobValidatorRangeFields Splices { get; set; }

        public JobValidatorRangeFields CustomElements { get; set; }
        
        internal bool Validate { get; set; }

        #endregion

        /// <summary>
        /// The list is built from the resource manager each time an instance is created, so its
        /// texts follow the resources at that moment. Index 0, Unspecified, is the default choice.
        /// The multimode entries also carry the core size, for example OM1 with 62.5 µm.
        /// </summary>
        internal List<string> FiberTypeList = new List<string>
        {
            CommonResourceManager.GetString("Unspecified"),
            string.Format(CommonResourceManager.GetString("SinglemodeString"), "OS1"),
            string.Format(CommonResourceManager.GetString("SinglemodeString"), "OS2"),
            string.Format(CommonResourceManager.GetString("MultimodeString"), "OM1", "62.5 µm"),
            string.Format(CommonResourceManager.GetString("MultimodeString"), "OM2", "50 µm"),
            string.Format(CommonResourceManager.GetString("MultimodeString"), "OM3", "50 µm"),
            string.Format(CommonResourceManager.GetString("MultimodeString"), "OM4", "50 µm")
        };


        internal OlmLinkDefinitioniCertParameter()
        {
            Validate = false;
            
            FiberType = new JobValidatorField { Values = FiberTypeList, DisplayValue = FiberTypeList[0] };

            // Connections start at 2 with a range of 2 to 99. Splices and custom elements start at
            // 0 with a range of 0 to 99, and custom elements get the no-custom-element caption.
            Connections = new JobValidatorRangeFields { Values = new List<string> { 2.ToString() }, DisplayValue = 2.ToString(), MinValue = 2.ToString(), MaxValue = 99.ToString() };

            Splices = new JobValidatorRangeFields { Values = new List<string> { 0.ToString() }, DisplayValue = 0.ToString(), MinValue = 0.ToString(), MaxValue = 99.ToString() };

            CustomElements = new JobValidatorRangeFields { Values = new List<string> { 0.ToString() }, DisplayValue = 0.ToString(), MinValue = 0.ToString(), MaxValue = 99.ToString(), Caption = Resources.NoCustomElement };
        }

        /// <summary>
        /// Puts back the constructor's defaults for all four fields and leaves Validate unchanged.
        /// </summary>
        internal void UpdateOlmLinkDefinitioniCertParameter()
        {
            FiberType.Values = FiberTypeList;
            FiberType.DisplayValue = FiberTypeList[0];

            Connections.Values = new List<string> { 2.ToString() };
            Connections.DisplayValue = 2.ToString();
            Connections.MinValue = 2.ToString();
            Connections.MaxValue = 99.ToString();

            Splices.Values = new List<string> { 0.ToString() };
            Splices.DisplayValue = 0.ToString();
            Splices.MinValue = 0.ToString();
            Splices.MaxValue = 99.ToString();

            CustomElements.Values = new List<string> { 0.ToString() };
            CustomElements.DisplayValue = 0.ToString();
            CustomElements.MinValue = 0.ToString();
            CustomElements.MaxValue = 99.ToString();
            CustomElements.Caption = Resources.NoCustomElement;
        }

        /// <summary>
        /// Applies the group's FiberType, NumberOfConnections, NumberOfSplice and NumberOfCustom
        /// fields through UpdateField.
        /// </summary>
        internal void UpdateICertParameter(Group linkDefinitionGroup)
        {
            Field fiberTypeField = linkDefinitionGroup.Fields["FiberType"];
            FiberType.UpdateField(fiberTypeField);
           
            Field connectionsField = linkDefinitionGroup.Fields["NumberOfConnections"];
            Connections.UpdateField(connectionsField);
            // An empty or "---" connection count falls back to 2 as the display value, the default
            // and the only value. Example: a group showing --- leaves Connections at 2, with
            // Values holding just 2.
            if (string.IsNullOrEmpty(Connections.DisplayValue) || Connections.DisplayValue.Equals("---"))
            {
                Connections.DisplayValue = 2.ToString();
                Connections.DefaultValue = 2.ToString();
                Connections.Values.Clear();
                Connections.Values.Add(2.ToString());
            }

            Field splicesField = linkDefinitionGroup.Fields["NumberOfSplice"];
            Splices.UpdateField(splicesField);
            // Splices get the same fallback with 0 instead of 2; custom elements get no such
            // fallback.
            if (string.IsNullOrEmpty(Splices.DisplayValue) || Splices.DisplayValue.Equals("---"))
            {
                Splices.DisplayValue = 0.ToString();
                Splices.DefaultValue = 0.ToString();
                Splices.Values.Clear();
                Splices.Values.Add(0.ToString());
            }
            Field customElementsField = linkDefinitionGroup.Fields["NumberOfCustom"];
            CustomElements.UpdateField(customElementsField);
        }

        /// <summary>
        /// Loads from an iCert element; a null node leaves everything unchanged. The FiberType and
        /// CustomElementList nodes are required because their members are read without a null
        /// check, while Validate and SelectedCustomElement are optional.
        /// </summary>
        internal void UpdateOlmLinkDefinitioniCertParameter(XmlNode iCertNode)
        {
            if (iCertNode == null) return;

            AssignValidateNode(iCertNode);

            XmlNode fiberTypeNode = iCertNode.SelectSingleNode("FiberType");
            // The stored code is turned into the localized display string before UpdateField reads
            // the node. Writing InnerText replaces the node's children with that single text.
            fiberTypeNode.InnerText = UpdateFiberTypeValue(fiberTypeNode.InnerText);
            FiberType.UpdateField(fiberTypeNode);

            XmlNode connectionsNode = iCertNode.SelectSingleNode("Connections");
            // Values are emptied before the node is applied, so this method does not keep earlier
            // entries such as the default 2.
            Connections.Values.Clear();
            Connections.UpdateField(connectionsNode);
         

            XmlNode splicesNode = iCertNode.SelectSingleNode("Splices");
            Splices.Values.Clear();
            Splices.UpdateField(splicesNode);
            

            XmlNode customElementNode = iCertNode.SelectSingleNode("CustomElementList");
            CustomElements.Values.Clear();
            CustomElements.UpdateField(customElementNode);
            XmlNode selectedCustomElement = customElementNode.SelectSingleNode("SelectedCustomElement");
            if (selectedCustomElement != null)
            {
                // The selected custom element's text becomes the caption and replaces the
                // no-custom-element default.
                CustomElements.Caption = selectedCustomElement.InnerText;
            }
        }

        /// <summary>
        /// Maps a stored code to its display string and is the inverse of
        /// GetFiberTypeValueInEnglish. Example: OM2 becomes MultimodeString formatted with OM2 and
        /// 50 µm, which matches the FiberTypeList entry. Null, empty and unknown text is returned
        /// unchanged.
        /// </summary>
        private string UpdateFiberTypeValue(string innerText)
        {
            if (string.IsNullOrEmpty(innerText)) return innerText;
            switch (innerText)
            {
                case "OS1":
                    return string.Format(CommonResourceManager.GetString("SinglemodeString"), "OS1");
                case "OS2":
                    return string.Format(CommonResourceManager.GetString("SinglemodeString"), "OS2");
                case "OM1":
                    return string.Format(CommonResourceManager.GetString("MultimodeString"), "OM1","62.5 µm");
                case "OM2":
                    return string.Format(CommonResourceManager.GetString("MultimodeString"),"OM2","50 µm");
                case "OM3":
                    return string.Format(CommonResourceManager.GetString("MultimodeString"), "OM3", "50 µm");
                case "OM4":
                    return string.Format(CommonResourceManager.GetString("MultimodeString"), "OM4", "50 µm");
                case "Unspecified":
                    return CommonResourceManager.GetString("Unspecified");
                default:
                    return innerText;
            }
        }

        /// <summary>
        /// Re-reads only the Validate flag; a null node is ignored.
        /// </summary>
        internal void ResetValidateNodes(XmlNode iCertNode)
        {
            if (iCertNode != null) AssignValidateNode(iCertNode);
        }

        private void AssignValidateNode(XmlNode iCertNode)
        {
            XmlNode validateNode = iCertNode.SelectSingleNode("Validate");
            if (validateNode != null)
            {
                // Validate becomes true only when the trimmed, lower-cased text is "true"; a
                // missing node keeps the current value.
                Validate = validateNode.InnerText.ToLower().Trim() == System.Boolean.TrueString.ToLower() ? true : false;
            }
        }

        /// <summary>
        /// Appends an iCert element holding Validate, the fiber type code and the connection and
        /// splice counts; custom elements are not written here. Values go into Value children
        /// verbatim, with no None mapping.
        /// </summary>
        internal void SaveICertData(XmlDocument olmDoc, XmlElement linkDefinitionNode)
        {
            XmlElement iCert = olmDoc.CreateElement("iCert");
            linkDefinitionNode.AppendChild(iCert);
            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = Validate ? "True" : "False";

            iCert.AppendChild(validateNode);

            XmlNode fiberTypeNode = GetNode(olmDoc, "FiberType", GetFiberTypeValueInEnglish(FiberType.DisplayValue));
            iCert.AppendChild(fiberTypeNode);

            XmlNode connectionsNode = GetNode(olmDoc, "Connections", Connections.DisplayValue);
            iCert.AppendChild(connectionsNode);
          
            XmlNode splicesNode = GetNode(olmDoc, "Splices", Splices.DisplayValue);
            iCert.AppendChild(splicesNode);
        }

        /// <summary>
        /// Turns a display string back into its code by substring match: the first code found,
        /// tested from OS1 through OM4, wins. Example: the OM4 list entry yields OM4. Unspecified
        /// needs an exact match with the localized text, and anything else, including null, is
        /// returned unchanged.
        /// </summary>
        private string GetFiberTypeValueInEnglish(string displayValue)
        {
            if (displayValue != null)
            {
                if (displayValue.Contains("OS1"))
                    return "OS1";
                if (displayValue.Contains("OS2"))
                    return "OS2";
                if (displayValue.Contains("OM1"))
                    return "OM1";
                if (displayValue.Contains("OM2"))
                    return "OM2";
                if (displayValue.Contains("OM3"))
                    return "OM3";
                if (displayValue.Contains("OM4"))
                    return "OM4";
                if (displayValue.Equals(CommonResourceManager.GetString("Unspecified")))
                    return "Unspecified";
            }
            return displayValue;
        }

        private XmlNode GetNode(XmlDocument olmDoc, string type, string value)
        {
            XmlNode nodeType = olmDoc.CreateNode(XmlNodeType.Element, type, "");
            XmlNode nodeValue = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            nodeValue.InnerText = value;
            nodeType.AppendChild(nodeValue);
            return nodeType;
        }
    }
}
