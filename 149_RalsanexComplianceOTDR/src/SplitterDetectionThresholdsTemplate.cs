namespace Ralsanex.Compliance.OTDR
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    using Ralsanex.Compliance.Common;

    ///<summary>
    ///Represents the splitter thresholds.
    ///</summary>
    internal sealed class SplitterDetectionThresholdsTemplate
    {
        #region Internal Methods

        ///<summary>
        ///Initiates the SplitterDetectionThresholdItem collection and fills it of the Xml. Sorts from the top ratio value.
        ///</summary>
        ///<param name="splitterDetectionThresholdsNode">The node of Xml.</param>
        internal SplitterDetectionThresholdsTemplate(XmlNode splitterDetectionThresholdsNode)
        {
            // A missing list leaves the collection empty, so no splitter thresholds apply.
            var items = XmlOperations.GetNodeList(splitterDetectionThresholdsNode, "SplitterDetectionThresholdItem");

            if (items == null)
            {
                return;
            }

            foreach (XmlNode item in items)
            {
                // Items whose apply flag is not "true" are skipped; an unparsable flag throws.
                if (!Convert.ToBoolean(XmlOperations.GetValueFromAttribute(item, "SplitterDetectionIsApply")))
                {
                    continue;
                }

                SplitterDetectionThresholdItems.Add(new SplitterDetectionThreshold(item));
            }

            // Sort then Reverse gives descending ValueMax order, so the widest threshold comes
            // first; removing Reverse flips the order callers rely on.
            SplitterDetectionThresholdItems.Sort();
            SplitterDetectionThresholdItems.Reverse();
        }

        #endregion


        #region Internal Properties

        ///<summary>
        ///Represents the splitter thresholds.
        ///</summary>
        internal List<SplitterDetectionThreshold> SplitterDetectionThresholdItems { get; } = new List<SplitterDetectionThreshold>();

        #endregion
    }
}
