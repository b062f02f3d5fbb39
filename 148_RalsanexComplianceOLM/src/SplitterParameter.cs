/*
 * Reads a splitter section of a compliance template from XML into a validate flag, a 2xN flag and
 * up to four expected-value holders: three stage ratios and one unbalanced-splitter value. The XML
 * constructor fills a holder only when its child element exists, taking the trimmed text of that
 * element's Value child, so a holder whose element is absent stays null. The parameterless
 * constructor instead pre-creates the three stage holders and leaves UnbalancedSplitter null. The
 * properties are internal, so only code in this assembly reads the parsed values.
 */
using Ralsanex.Compliance.Common;
using System;
using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    public class SplitterParameter
    {
        private XmlNode splitterNode;

        /// <summary>
        /// Creates empty holders for the three stages so a caller can set expected values without
        /// null checks; UnbalancedSplitter is not created here.
        /// </summary>
        public SplitterParameter()
        {
            SplitterRatioStage1 = new ComplianceInfo<string>();
            SplitterRatioStage2 = new ComplianceInfo<string>();
            SplitterRatioStage3 = new ComplianceInfo<string>();
        }

        public SplitterParameter(XmlNode splitterNode)
        {
            this.splitterNode = splitterNode;

            //Assigning values from the  xml file
            if (splitterNode != null)
            {
                // Convert.ToBoolean accepts only true or false text in any letter case, throws
                // FormatException on other text, and returns false for a null string.
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(splitterNode, "Validate", isTrim: true));
                Use2NSplitter = Convert.ToBoolean(XmlOperations.GetValueFromNode(splitterNode, "Use2NSplitter", isTrim: true));
               
                var splitterRatioNodeStage1 = XmlOperations.GetNode(splitterNode, "SplitterRatioStage1");
                var splitterRatioNodeStage2 = XmlOperations.GetNode(splitterNode, "SplitterRatioStage2");
                var splitterRatioNodeStage3 = XmlOperations.GetNode(splitterNode, "SplitterRatioStage3");
                var unbalancedNode = XmlOperations.GetNode(splitterNode, "UnbalancedSplitters");
               

                // No holder exists yet when this constructor runs, so each present element gets a
                // fresh ComplianceInfo whose ExpectedValue is the element's trimmed Value text;
                // the same pattern repeats for the other two stages and the unbalanced value.
                if (splitterRatioNodeStage1 != null)
                {
                    if (SplitterRatioStage1 == null)
                    {
                        SplitterRatioStage1 = new ComplianceInfo<string>();
                    }
                    SplitterRatioStage1.ExpectedValue = XmlOperations.GetValueFromNode(splitterRatioNodeStage1, "Value", isTrim: true);
                }
                if (splitterRatioNodeStage2 != null)
                {
                    if (SplitterRatioStage2 == null)
                    {
                        SplitterRatioStage2 = new ComplianceInfo<string>();
                    }
                    SplitterRatioStage2.ExpectedValue = XmlOperations.GetValueFromNode(splitterRatioNodeStage2, "Value", isTrim: true);
                }

                if (splitterRatioNodeStage3 != null)
                {
                    if (SplitterRatioStage3 == null)
                    {
                        SplitterRatioStage3 = new ComplianceInfo<string>();
                    }
                    SplitterRatioStage3.ExpectedValue = XmlOperations.GetValueFromNode(splitterRatioNodeStage3, "Value", isTrim: true);
                }

                if (unbalancedNode != null)
                {
                    if (UnbalancedSplitter == null)
                    {
                        UnbalancedSplitter = new ComplianceInfo<string>();
                    }
                    UnbalancedSplitter.ExpectedValue = XmlOperations.GetValueFromNode(unbalancedNode, "Value", isTrim: true);
                }

            }


        }



        internal bool ToValidate { get; set; }

        internal bool Use2NSplitter { get; set; }

        internal ComplianceInfo<string> SplitterRatioStage1 { get; set; }

        internal ComplianceInfo<string> SplitterRatioStage2 { get; set; }

        internal ComplianceInfo<string> SplitterRatioStage3 { get; set; }

        internal ComplianceInfo<string> UnbalancedSplitter { get; set; }

    }
}
