using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Represents data from multipurpose or user-defined CustomElement objects (like a scanning camera or other custom data producer)
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmCustomElementData")]
    public class CustomElementData: ICloneable, ISerializableInfo
    {
        private byte[] data;              
        private string name=string.Empty;

        /// <summary>
        /// Creates an instance of the CustomElementData class.
        /// </summary>
        public CustomElementData()
        {
        }
        #region Serialization support

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomElementData"/> class from the specified deserialization context.
        /// 
        /// </summary>
        /// <param name="info">Contains the information about the serialized object.</param>
        /// <param name="context">Not relevant for this implementation.</param>
        [CLSCompliant(false)]
        [System.Diagnostics.DebuggerNonUserCode]
        protected CustomElementData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Keys must match those written in GetObjectData. If a SerializationException occurs,
            // fields read before it are kept, so a missing "data" leaves name set and data null,
            // and a missing "name" leaves both at their defaults.
            try
            {
                name = info.GetString("name");
                data = (byte[])info.GetValue("data", typeof(byte[]));
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Provides support for object serialization.
        /// 
        /// </summary>
        /// <param name="info">Contains the information about the serialized object.</param>
        /// <param name="context">Not relevant for this implementation.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Raw fields are written, not the properties, so the stored values round-trip exactly.
            info.AddValue("name", name);
            info.AddValue("data", data);
        }


        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a deep copy of this instance of the CustomElementData class.
        /// </summary>
        /// <returns>A deep copy of this instance of the CustomElementData class.</returns>
        public virtual object Clone()
        {
            // CloneReferenceMembers runs on the copy, so overrides replace the copied references
            // on the clone and never touch this instance.
            CustomElementData ced = (CustomElementData)this.MemberwiseClone();
            ced.CloneReferenceMembers();
            return ced;
        }

        /// <summary>
        /// Clones all not valuetpye members when cloning a CustomElementData object.  
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (data != null)
                data = (byte[])data.Clone();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the name of the CustomElement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Name
        {
            // The field can still be null after deserialization, so the getter guards as well as
            // the setter.
            get { return name == null ? string.Empty : name; }
            set { name = value == null ? string.Empty : value; }
        }

        /// <summary>
        /// Gets or sets the data acquired by CustomElement, as a safe byte array.
        /// </summary>
        [DataMember(IsRequired = false)]
        public byte[] Data
        {
            // No copy is made; callers share the stored array, which may be null.
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Gets or sets the data acquired by the CustomElement, as a byte array.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte[] ImageFromData
        {
            // Same field as Data. XmlIgnore keeps XML serialization from writing the bytes twice.
            get { return data; }
            set { data = value; }
        }              

        #endregion
    }
}
