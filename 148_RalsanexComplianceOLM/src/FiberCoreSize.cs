/*
 * Holds the expected fiber core size, IOR and backscatter read from one XML node. Each value is
 * wrapped in a ComplianceInfo whose ExpectedValue is set only when the matching child element
 * exists. A missing child, or a null node, leaves that property null.
 */
namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Xml;
    using Ralsanex.Compliance.Common;

    public class FiberCoreSize
    {
        private readonly XmlNode node;

        internal FiberCoreSize(XmlNode node)
        {
            this.node = node;

            if (this.node != null)
            {
                var value = XmlOperations.GetNode(this.node, "Value");
                var ior = XmlOperations.GetNode(this.node, "IOR");
                var backScatter = XmlOperations.GetNode(this.node, "Backscatter");

                if (value != null)
                {
                    // The property is always null at this point inside the constructor, so the
                    // null-coalescing assignment simply creates the wrapper.
                    FiberCoreSizeValue ??= new ComplianceInfo<string>();

                    FiberCoreSizeValue.ExpectedValue = value.InnerText;
                }

                if (ior != null)
                {
                    Ior ??= new ComplianceInfo<double>();

                    Ior.ExpectedValue = Convert.ToDouble(HelperClasses.UpdateToLocalize(ior.InnerText));
                }

                if (backScatter != null)
                {
                    Backscatter ??= new ComplianceInfo<double>();

                    Backscatter.ExpectedValue = Convert.ToDouble(HelperClasses.UpdateToLocalize(backScatter.InnerText));
                }
            }
        }

        /// <summary>
        /// Stays null when the Value child is absent, so readers must null-check before using
        /// ExpectedValue.
        /// </summary>
        public ComplianceInfo<string> FiberCoreSizeValue { get; set; }

        public ComplianceInfo<double> Ior { get; set; }

        public ComplianceInfo<double> Backscatter { get; set; }
    }
}
