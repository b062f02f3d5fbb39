using System;
using System.Runtime.Serialization;

namespace Ralsanex.FastReporter.HostApplication.UIConroller
{
    /// <summary>
    /// Latest version info.
    /// </summary>
    [DataContract]
    public class LatestVersionInfo
    {
        /// <summary>
        /// Project code.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Short name of the product.
        /// </summary>
        [DataMember]
        public string ShortName { get; set; }
        
        /// <summary>
        /// Long name of the product.
        /// </summary>
        [DataMember]
        public string LongName { get; set; }
        
        /// <summary>
        /// Latest version for product due.
        /// </summary>
        [DataMember]
        public string Version { get; set; }
        
        /// <summary>
        /// Latest baseline version.
        /// </summary>
        [DataMember]
        public string Baseline { get; set; }
        
        /// <summary>
        /// Latest baseline for the version.
        /// </summary>
        [DataMember]
        public string BaselineVerion { get; set; }
        
        /// <summary>
        /// Product release date.
        /// </summary>
        [DataMember]
        public string ReleaseDate { get; set; }
        
        /// <summary>
        /// Product publish date.
        /// </summary>
        [DataMember]
        public string PublishDate { get; set; }

        /// <summary>
        /// Upload path
        /// </summary>
        [DataMember]
        public string Uri { get; set; }        
    }
}
