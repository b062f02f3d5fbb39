namespace Ralsanex.Olm
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a serializable extension data bag
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OlmLinkReportData")]
    public class LinkReportData : Dictionary<string, object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkReportData"/> class that is empty and uses the default equality comparer for the key type.
        /// </summary>
        public LinkReportData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkReportData"/> class that contains elements copied from the specified dictionary and uses the default equality comparer for the key type.
        /// </summary>
        /// <param name="dictionary">The dictionary whose elements are copied to the new <see cref="LinkReportData"/>.</param>
        public LinkReportData(IDictionary<string, object> dictionary)
            : base(dictionary)
        {
        }
    }
}
