/*
 * Reads the elements section of a compliance template: whether elements are validated, whether the
 * user changed them, an optional limit on elements differing from the reference, and a list of
 * custom element entries with their own validate flag. A null node leaves every property at its
 * default, with CustomElements and NoOfDifferentElementsFromReference both null.
 */
namespace Ralsanex.Compliance.OLM
{
	using System;
    using System.Collections.Generic;
    using System.Xml;
	using Ralsanex.Compliance.Common;

	public class ElementTemplate
	{
		#region Public Properties

		public bool ToValidate { get; }

        public bool ElementsModifiedByUser { get; }

		public ComplianceInfo<int> NoOfDifferentElementsFromReference { get; set; }

        public bool ToValidateCustomElementInfo { get; }

        public List<CustomElementInformation> CustomElements { get; set; }
        #endregion

        #region Constructors

        public ElementTemplate(XmlNode elementsNode)
        {
            if (elementsNode != null)
            {
                // Convert.ToBoolean yields false for a null string and throws FormatException for
                // any text other than true or false.
                this.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(elementsNode, "Validate", true));

                this.ElementsModifiedByUser = Convert.ToBoolean(XmlOperations.GetValueFromNode(elementsNode, "ElementsModifiedByUser", true));

                this.CustomElements = new List<CustomElementInformation>();
                var diffElementsNode = XmlOperations.GetNode(elementsNode, "NoOfDifferentElementsFromReference");
                var customElementInfoNode = XmlOperations.GetNode(elementsNode, "CustomElementInformation");
                if (diffElementsNode != null)
                {
	                // The entry is created only when its child node exists, so consumers see null
	                // when that section is missing.
	                if (this.NoOfDifferentElementsFromReference == null)
	                {
		                this.NoOfDifferentElementsFromReference =
			                new ComplianceInfo<int>();
	                }

	                this.NoOfDifferentElementsFromReference.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(diffElementsNode, "Validate", true));
                    this.NoOfDifferentElementsFromReference.ExpectedValue = Convert.ToInt32(XmlOperations.GetValueFromNode(diffElementsNode, "Value", true));
                }

                if (customElementInfoNode != null)
                {
					// Without this child, ToValidateCustomElementInfo stays false and
					// CustomElements stays the empty list. Only direct CustomElement children are
					// read, one entry each, in document order.
					this.ToValidateCustomElementInfo = Convert.ToBoolean(XmlOperations.GetValueFromNode(customElementInfoNode, "Validate", true));
                    var customElementsNodeList = customElementInfoNode.SelectNodes("CustomElement");
                    if (customElementsNodeList != null && customElementsNodeList.Count > 0)
                    {
                        foreach (XmlNode customElementsNode in customElementsNodeList)
                        {
                            var customElement = new CustomElementInformation(customElementsNode);
                            this.CustomElements.Add(customElement);
                        }
                    }
                }
            }
        }
        #endregion

        }
}
