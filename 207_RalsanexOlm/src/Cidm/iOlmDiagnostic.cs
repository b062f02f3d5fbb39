/*
 * Describes one diagnostic by ID, Description and Type, plus an array of name/value pairs held in
 * the nested iOlmDiagnosticData class. Both classes are serializable data contracts whose Clone is
 * a plain memberwise copy with an empty CloneReferenceMembers hook.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmDiagnostic")]
    public class iOlmDiagnostic : System.ICloneable
    {
        
        public iOlmDiagnostic()
        {
        }
        
        public virtual object Clone()
        {
            iOlmDiagnostic clone = (iOlmDiagnostic)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// The Data array is not copied here, so a clone refers to the same array and the same
        /// iOlmDiagnosticData objects as its source.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        [DataMember(IsRequired=false)]
        public string ID
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Description
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Type
        {
            get;
            set;
        }
        /// <summary>
        /// The constructor does not create Data, so it may be null. When present, each element is
        /// one name/value pair.
        /// </summary>
        [DataMember(IsRequired=false)]
        public iOlmDiagnostic.iOlmDiagnosticData[] Data
        {
            get;
            set;
        }
        
        /// <summary>
        /// A nested pair of strings whose own Clone gives a complete copy, because both of its
        /// members are strings.
        /// </summary>
        [Serializable()]
        [DataContract(Name="CidmiOlmDiagnosticData")]
        public class iOlmDiagnosticData : System.ICloneable
        {
            
            public iOlmDiagnosticData()
            {
            }
            
            public virtual object Clone()
            {
                iOlmDiagnosticData clone = (iOlmDiagnosticData)this.MemberwiseClone();
                clone.CloneReferenceMembers();
                return clone;
            }
            
            protected virtual void CloneReferenceMembers()
            {
            }
            [DataMember(IsRequired=false)]
            public string Name
            {
                get;
                set;
            }
            [DataMember(IsRequired=false)]
            public string Value
            {
                get;
                set;
            }
        }
    }
}
