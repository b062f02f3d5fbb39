namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using Ralsanex.Compliance.Common;

    /// <summary>
    /// CustomElement Class.
    /// </summary>
    public class CustomElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomElement" /> class.
        /// </summary>
        /// <param name="customElementListNode">The custom element list node.</param>
        public CustomElement(XmlNode customElementListNode)
        {
            // With a null node every property keeps its default, so CustomElements stays null
            // rather than empty.
            if (customElementListNode != null)
            {
                this.CustomElements = new List<CustomElementProperties>();
                var customElementsNodeList = customElementListNode.SelectNodes("CustomElement");
                string selectedCustomElementCaption = XmlOperations.GetValueFromNode(customElementListNode, "SelectedCustomElement", true);
                if (customElementsNodeList != null && customElementsNodeList.Count > 0)
                {
                    foreach (XmlNode customElementsNode in customElementsNodeList)
                    {
                        var customElement = new CustomElementProperties(customElementsNode);
                        this.CustomElements.Add(customElement);
                    }
                }

                // The selection is set only when the stored caption matches a parsed element; an
                // unknown or blank caption leaves SelectedCustomElement null.
                if (!string.IsNullOrWhiteSpace(selectedCustomElementCaption) && this.CustomElements.Exists(x => x.Caption == selectedCustomElementCaption))
                {
                    // Captions are not checked for uniqueness, so with duplicates the first
                    // element in document order wins.
                    this.SelectedCustomElement = this.CustomElements.FirstOrDefault(x => x.Caption == selectedCustomElementCaption);
                }

                // Convert.ToInt32 returns 0 for a null string but throws FormatException on
                // non-numeric text.
                this.Value = Convert.ToInt32(XmlOperations.GetValueFromNode(customElementListNode, "Value", true));
            }
        }

        /// <summary>
        /// Gets or sets the selected elements.
        /// </summary>
        public CustomElementProperties SelectedCustomElement { get; set; }

        /// <summary>
        /// Gets or sets the element value.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the custom elements.
        /// </summary>
        public List<CustomElementProperties> CustomElements { get; set; }
    }

    /// <summary>
    /// CustomElementProperties Class.
    /// </summary>
    public class CustomElementProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomElementProperties" /> class.
        /// </summary>
        /// <param name="node">The node.</param>
        internal CustomElementProperties(System.Xml.XmlNode node)
        {
            // Datas is created before the null check, so even a node-less instance exposes an
            // empty collection.
            this.Datas = new global::Ralsanex.Olm.CustomElementDataCollection();
            if (node != null)
            {
                this.Caption = XmlOperations.GetValueFromNode(node, "Caption", true);
                this.Type = XmlOperations.GetValueFromNode(node, "Type", true);
                this.ReadCustomElementDataCollection(node);
            }
        }

        /// <summary>
        /// Gets the Name of the element.
        /// </summary>
        internal string Caption { get; }

        /// <summary>
        /// Gets the element type.
        /// </summary>
        internal string Type { get; }

        /// <summary>
        /// Gets the datas.
        /// </summary>
        internal global::Ralsanex.Olm.CustomElementDataCollection Datas { get; }

        /// <summary>
        /// Each Data entry's Icon text is decoded twice, giving Data and ImageFromData separate
        /// byte arrays with the same content; invalid Base64 throws FormatException.
        /// </summary>
        private void ReadCustomElementDataCollection(System.Xml.XmlNode node)
        {
            var customElementData = XmlOperations.GetNodeList(XmlOperations.GetNode(node, "CustomElementDatas"), "Data");
            foreach (System.Xml.XmlNode data in customElementData)
            {
                var tempData = new global::Ralsanex.Olm.CustomElementData
                {
                    Name = XmlOperations.GetValueFromNode(data, "Name", true),
                    Data = System.Convert.FromBase64String(XmlOperations.GetValueFromNode(data, "Icon", true)),
                    ImageFromData = System.Convert.FromBase64String(XmlOperations.GetValueFromNode(data, "Icon", true))
                };
                this.Datas.Add(tempData);
            }
        }
    }
}
