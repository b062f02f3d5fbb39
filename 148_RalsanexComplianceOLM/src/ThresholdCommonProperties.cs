using System.Xml;
using System;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// One threshold row read from attributes. Applicable, Fail and Warning must all exist, or the
    /// indexer returns null and Value throws.
    /// </summary>
    public class ThresholdCommonProperties
    {
        private XmlNode node;
        private bool apply;
        private double fail;
        private double warning;

        /// <summary>
        /// gets or sets whether to validate threshold of this event.
        /// </summary>
        public bool Apply
        {
            get { return apply; }
            set { apply = value; }
        }

        /// <summary>
        /// gets or sets fail value for this event.
        /// </summary>
        public double Fail
        {
            get { return fail; }
            set { fail = value; }
        }

        /// <summary>
        /// gets or sets warning value for this event.
        /// </summary>
        public double Warning
        {
            get { return warning; }
            set { warning = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdCommonProperties"/> class.
        /// </summary>
        /// <param name="node">contains threshold node details.</param>
        public ThresholdCommonProperties(XmlNode node)
        {
            this.node = node;

            //Assigning values from the xml file.
            if (node != null)
            {
                // Unparseable Applicable text leaves apply false.
                bool.TryParse(node.Attributes["Applicable"].Value.Trim(), out apply);

                // "---" or unparseable text becomes NaN, meaning no limit. Every comparison with
                // NaN is false.
                if (node.Attributes["Fail"].Value.Trim() == "---" || !Double.TryParse(HelperClasses.UpdateToLocalize(node.Attributes["Fail"].Value).Trim(), out fail))
                {
                    fail = Double.NaN;
                }
                if (node.Attributes["Warning"].Value.Trim() == "---" || !Double.TryParse(HelperClasses.UpdateToLocalize(node.Attributes["Warning"].Value).Trim(), out warning))
                {
                    warning = Double.NaN;
                }
            }
        }
    }
}
