/*
 * Records connector and splice counts for a link as a data contract; both are integers, so
 * MemberwiseClone alone gives an independent copy and CloneReferenceMembers stays empty.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmLinkDefinition")]
    public class LinkDefinition : ICloneable
    {
        public LinkDefinition()
        {
        }

        public virtual object Clone()
        {
            LinkDefinition cloned = (LinkDefinition)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Defaults to zero when absent from the serialized data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfConnectors { get; set; }
        [DataMember(IsRequired = false)]
        public int NumberOfSplices { get; set; }   
    }
}
