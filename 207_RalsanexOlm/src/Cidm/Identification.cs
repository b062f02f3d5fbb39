/*
 * Carries the free-text identification of a job as a serializable data contract: job id, company,
 * customer, two operators, two locations, a comment and a geolocation. Clone is a plain memberwise
 * copy, which is enough because every member is an immutable string.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmIdentification")]
    public class Identification : System.ICloneable
    {
        
        public Identification()
        {
            
            // Every string begins empty rather than null for objects built in code. An instance
            // produced by DataContractSerializer skips this constructor, so members absent from
            // the input come back null, and readers should allow for both cases.
            this.JobId = string.Empty;
            this.CompanyName = string.Empty;
            this.CustomerName = string.Empty;
            this.OperatorA = string.Empty;
            this.OperatorB = string.Empty;
            this.LocationA = string.Empty;
            this.LocationB = string.Empty;
            this.Comment = string.Empty;
            this.Geolocation = string.Empty;
        }
        
        public virtual object Clone()
        {
            Identification clone = (Identification)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Left empty because every member is a string, and a string cannot be changed in place, so
        /// it needs no separate copy.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        [DataMember(IsRequired=false)]
        public string JobId
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string CompanyName
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string CustomerName
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string OperatorA
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string OperatorB
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string LocationA
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string LocationB
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Comment
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Geolocation
        {
            get;
            set;
        }
    }
}
