namespace Ralsanex.Compliance.OTDR
{
    using System;
    using System.Xml;

    using Ralsanex.Compliance.Common;

    ///<summary>
    ///Represents a splitter thresholds.
    ///</summary>
    internal sealed class SplitterDetectionThreshold : IComparable<SplitterDetectionThreshold>
    {
        #region Public Methods

        ///<summary>
        ///Gets the values from Xml and assign to the threshold object.
        ///</summary>
        ///<param name="thresholdItemNode">The node of Xml.</param>
        public SplitterDetectionThreshold(XmlNode thresholdItemNode)
        {
            // Ratio is kept as raw text and plays no part in ordering.
            Ratio = XmlOperations.GetValueFromAttribute(thresholdItemNode, "SplitterDetectionSplitterRatio");
            ValueMin = Convert.ToDouble(XmlOperations.GetValueFromAttribute(thresholdItemNode, "SplitterDetectionThresholdMinValue"));
            ValueMax = Convert.ToDouble(XmlOperations.GetValueFromAttribute(thresholdItemNode, "SplitterDetectionThresholdMaxValue"));
        }

        #endregion


        #region Internal Properties

        ///<summary>
        ///Splitter ratio.
        ///</summary>
        internal string Ratio { get; }

        ///<summary>
        ///Minimum loss value of ratio.
        ///</summary>
        internal double ValueMin { get; }

        ///<summary>
        ///Maximum loss value of ratio.
        ///</summary>
        internal double ValueMax { get; }

        #endregion


        #region Public Methods

        ///<summary>
        ///Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        ///</summary>
        ///<param name="other">Other splitter threshold object to compare to current instance.</param>
        public int CompareTo(SplitterDetectionThreshold other)
        {
            // Orders only by ValueMax; two thresholds with equal ValueMax compare as equal
            // whatever their ratio or minimum. A null other throws.
            return this.ValueMax.CompareTo(other.ValueMax);
        }

        #endregion
    }
}
