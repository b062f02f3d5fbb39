using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
    /// <summary>
    /// 	Represents a component in a Link Element. This class should be avoided as it is there
    /// 	because partially the schema.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Name="OlmLinkElementComponent")]
    public class LinkElementComponent : ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Kept non-null by the constructors, the setter and OnDeserialized.
        /// </summary>
        SubLinkElementCollection subLinkElements;
        LinkElementType connectionType;

        /// <summary>
        /// 	Initializes a new instance of the <see cref="LinkElementComponent" /> class.
        /// </summary>
        public LinkElementComponent()
        {
            this.subLinkElements = new SubLinkElementCollection();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LinkElementComponent" /> class.
        /// </summary>
        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">
        /// 	The destination (see <see cref="StreamingContext" />) for this serialization.
        /// </param>
        [System.CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected LinkElementComponent(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Missing entries leave the fields at their defaults instead of failing, so older
            // streams without these values still load.
            try
            {
                subLinkElements = (SubLinkElementCollection)info.GetValue("subLinkElements", typeof(SubLinkElementCollection));
            }
            catch (System.Runtime.Serialization.SerializationException)
            { }
            try
            {
                // Stored as an int; a value read back here skips the ConnectionType setter, so it
                // is not normalized.
                connectionType = (LinkElementType)info.GetInt32("connectionType");
            }
            catch (System.Runtime.Serialization.SerializationException)
            { }
            // Run here directly so a missing sub-element collection is replaced even if no
            // callback follows.
            OnDeserialized(context);
        }

        /// <summary>
        ///     Populates a <see cref="SerializationInfo" /> with the data needed to serialize
        ///     the target object.
        /// </summary>
        /// <param name="info">The object to populate with data.</param>
        /// <param name="context">
        /// 	The destination (see <see cref="StreamingContext" />) for this serialization.
        /// </param>
        [System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("subLinkElements", this.subLinkElements);
            info.AddValue("connectionType", (int)this.connectionType);

        }



        /// <summary>
        ///     Implements the <b>BinaryFormatter</b>.
        /// </summary>
        /// <param name="sender">
        ///     The object that initiated the callback. The
        ///     functionality for this parameter is not currently
        ///     implemented.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            OnDeserialized(new System.Runtime.Serialization.StreamingContext());
        }

        /// <summary>
        /// Implements the <b>DataContractSerializer</b> serialization.
        /// </summary>
        /// <param name="context">
        ///     The destination (see <see cref="StreamingContext"/>) for this
        ///     serialization.
        /// </param>
        [System.Runtime.Serialization.OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            if (subLinkElements == null)
            {
                subLinkElements = new SubLinkElementCollection();
            }
        }



        /// <summary>Clones this Instance.</summary>
        /// <returns>A copy of this Instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies value fields; references are then replaced on the copy so the
            // original and the copy share no sub-elements.
            LinkElementComponent copy = (LinkElementComponent)this.MemberwiseClone();
            copy.CloneReferenceMembers();
            return copy;
        }

        /// <summary>
        /// 	Clone all properties and members that have reference types.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Runs on the copy, so the copy ends up with a cloned collection while the original
            // keeps its own.
            if (this.subLinkElements != null)
                this.subLinkElements = (SubLinkElementCollection)this.subLinkElements.Clone();
        }



        /// <summary>
        /// 	Gets or sets the sub link elements.
        /// </summary>
        /// <value>The sub link elements.</value>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public SubLinkElementCollection SubLinkElements
        {
            get { return this.subLinkElements; }
            set
            {
                // Null is refused so readers of SubLinkElements never need a null check.
                if (value == null)
                    throw new ArgumentNullException();
                this.subLinkElements = value;
            }
        }

        /// <summary>
        /// 	Gets or sets the type of the connection.
        /// </summary>
        /// <value>The type of the connection.</value>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public LinkElementType ConnectionType
        {
            get { return this.connectionType; }
            set
            {
                // Only Unknown and Splice are kept; every other type, splitters included, is
                // stored as Connector.
                switch (value)
                {
                    case LinkElementType.Unknown:
                    case LinkElementType.Splice:
                        break;
                    default:
                        value = LinkElementType.Connector;
                        break;
                }
                this.connectionType = value;
            }
        }

        /// <summary>
        /// 	Gets a <see cref="SubLinkElement" /> based on its <see cref="LinkElementType" />.
        /// </summary>
        /// <value>The <see cref="SubLinkElement" />.</value>
        [XmlIgnore]
        public SubLinkElement this[LinkElementType type]
        {
            get { return this.GetSubLinkElement(type); }
        }

        /// <summary>
        /// 	Gets a <see cref="SubLinkElement" /> based on its <paramref name="type" />, on this
        /// 	<see cref="LinkElement" />.
        /// </summary>
        /// <param name="type">The <see cref="LinkElementType" />.</param>
        /// <returns>The <see cref="SubLinkElement" /> or <c>null</c>, if this is not found.</returns>
        public SubLinkElement GetSubLinkElement(LinkElementType type)
        {
            // Returns the first match in collection order, so later sub-elements of the same type
            // are unreachable through the indexer.
            foreach (var sub in this.subLinkElements)
                if (sub.Type == type)
                    return sub;

            return null;
        }



    }
}
