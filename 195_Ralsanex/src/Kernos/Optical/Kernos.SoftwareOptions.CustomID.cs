/*
 * Defines CustomID, a name and value pair with an integer level, and CustomIDCollection, an
 * ordered list of them; both are exposed to COM and serializable through ISerializable and data
 * contracts. Name and Value are kept non-null: the constructor and setters turn null or empty
 * input into String.Empty, and OnDeserialized repairs nulls left by a serializer. The collection
 * writes its items as one array and re-adds them in OnDeserialization, clones each item through
 * that item's own virtual Clone, and compares two collections item by item in order.
 */
namespace Ralsanex.Kernos.Optical
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Security.Permissions;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Contains a named value used to track custom metadata associated with a component.
    /// </summary>
    [
        Guid("3D541776-E967-4E31-8B9F-5709D0CC470C"),
        ComVisible(true),
        KnownType(typeof(CustomIDConfiguration)),
        XmlInclude(typeof(CustomIDConfiguration)),
        DataContract(Name="CustomField")
    ]
    [Serializable]
    public class CustomID : ICloneable, ISerializableInfo, ISerializable
    {
        #region Public Member Variables
        /// <summary>
        /// Plain integer with no range check. GetObjectData serializes it, but the Level property
        /// has no DataMember attribute, so it is not part of the CustomField data contract.
        /// </summary>
        private Int32 level;
        private String name = String.Empty;
        private String value = String.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of this class with all of the members set to their defaults.
        /// </summary>
        public CustomID()
        {
        }
        
        /// <summary>
        /// Allows the name and value of a custom ID object to be set during construction.
        /// </summary>
        public CustomID(String name, String value)
        {
            // Null or empty arguments leave the fields at their String.Empty initializers, so new
            // CustomID(null, null) has an empty Name and Value.
            if (!String.IsNullOrEmpty(name))
            {
                this.name = name;
            }
            if (!String.IsNullOrEmpty(value))
            {
                this.value = value;
            }
        }

        [CLSCompliant(false)]
        protected CustomID(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // No null normalization happens here; OnDeserialized afterwards turns nulls read from
            // the stream into empty strings.
            this.level = info.GetInt32("level");
            this.name = info.GetString("name");
            this.value = info.GetString("value");
        }
        #endregion

        #region On Serialize/Deserialize Handlers
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("level", this.level);
            info.AddValue("name", this.name);
            info.AddValue("value", this.value);
        }
        
        [
            EditorBrowsable(EditorBrowsableState.Never),
            OnDeserialized
        ]
        internal void OnDeserialized(StreamingContext context)
        {
            // Restores the non-null rule after deserialization, including data-contract payloads
            // that omit Name or Value, since neither member is required.
            if (this.name == null)
            {
                this.name = String.Empty;
            }
            if (this.value == null)
            {
                this.value = String.Empty;
            }
        }
        #endregion

        #region ICloneable Members
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual Object Clone()
        {
            // MemberwiseClone keeps the runtime type, so cloning a CustomIDConfiguration yields a
            // CustomIDConfiguration with all its fields copied. Subclasses deep-copy any reference
            // fields in CloneReferenceMembers.
            CustomID clone = (CustomID)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Hook for subclasses. CustomID's own reference fields are immutable strings, so nothing
        /// needs copying here.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        #region Public Properties
        public Int32 Level
        {
            get
            {
                return this.level;
            }
            set
            {
                this.level = value;
            }
        }
        
        [
            DataMember(IsRequired=false)
        ]
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // A null assignment and an empty assignment both store String.Empty, so the getter
                // returns null only between deserialization and OnDeserialized.
                if (String.IsNullOrEmpty(value))
                {
                    this.name = String.Empty;
                }
                else
                {
                    this.name = value;
                }
            }
        }

        [
            DataMember(IsRequired=false)
        ]
        public String Value
        {
            get
            {
                return this.value;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.value = String.Empty;
                }
                else
                {
                    this.value = value;
                }
            }
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Formatter entry point that wraps the SerializationInfo and hands it to the
        /// ISerializationInfo constructor.
        /// </summary>
        protected CustomID(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Goes through the virtual ISerializationInfo overload, so a subclass override also runs
        /// on this path.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
    
    /// <summary>
    /// A collection of <see cref="CustomID"/> objects.
    /// </summary>
    [
        Guid("9D84A85F-A8EB-4F62-BEBA-979F2AF9D6B5"),
        ClassInterface(ClassInterfaceType.None),
        ComDefaultInterface(typeof(ICustomIDCollectionCom)),
        ComVisible(true),
        CollectionDataContract(Name="CustomFields"),
        Serializable
    ]
    public class CustomIDCollection : Collection<CustomID>, ICloneable, ISerializableInfo, IDeserializationCallback, ICustomIDCollectionCom, ISerializable
    {
        #region Public Member Variables
        /// <summary>
        /// Holds the array read by the deserialization constructor until OnDeserialization adds its
        /// items.
        /// </summary>
        [NonSerialized()]
        private CustomID[] loadedItems;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of this class with all of the members set to their defaults.
        /// </summary>
        public CustomIDCollection()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomIDCollection"/> class start with a specific list of <see cref="CustomID"/> objects.
        /// </summary>
        /// <param name="list">
        /// A list of <see cref="CustomID"/> objects that should be added to the collection
        /// </param>
        /// <summary>
        /// True when the other collection holds the same identifiers (name, value and level) in the
        /// same order.
        /// </summary>
        public bool AreEquals(CustomIDCollection other)
        {
            // Mismatched counts return false at once. Items are compared by position with ordinal
            // string equality, so [A, B] and [B, A] differ. Only Name, Value and Level are
            // compared, so subclass fields such as AutoIncrement do not affect the result.
            if (other == null || other.Count != this.Count)
            {
                return false;
            }
            for (int i = 0; i < this.Count; i++)
            {
                CustomID mine = this[i];
                CustomID theirs = other[i];
                if (mine.Name != theirs.Name || mine.Value != theirs.Value || mine.Level != theirs.Level)
                {
                    return false;
                }
            }
            return true;
        }

        public CustomIDCollection(IList<CustomID> list) : base(list)
        {
        }

        [CLSCompliant(false)]
        protected CustomIDCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Items are added later in OnDeserialization, after the formatter has finished the
            // elements of the array.
            this.loadedItems = (CustomID[])info.GetValue("items", typeof(CustomID[]));
        }
        #endregion

        #region IDeserializationCallback Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            // Nulling loadedItems after the loop makes a repeated callback a no-op instead of
            // duplicating the items.
            if (this.loadedItems != null)
            {
                foreach (CustomID value in this.loadedItems)
                {
                    this.Add(value);
                }
                this.loadedItems = null;
            }
        }
        #endregion

        #region On Serialize/Deserialize handlers

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Writes the items as one array in list order; an empty collection writes a
            // zero-length array.
            CustomID[] array = new CustomID[this.Count];
            this.CopyTo(array, 0);
            info.AddValue("items", array);
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            CustomIDCollection clone = new CustomIDCollection();
            // Each item is cloned through its virtual Clone, so subclass types are kept. A null
            // item fails the ICloneable test and is copied as null.
            foreach (CustomID item in this.Items)
            {
                ICloneable iclone = item as ICloneable;
                if (iclone != null)
                {
                    clone.Add((CustomID)iclone.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }

        #endregion

        #region ICustomIDCollectionCom Members

        [
            ComVisible(false)
        ]
        System.Collections.IEnumerator ICustomIDCollectionCom.GetEnumerator()
        {
            // COM-facing enumerator over the same items as the normal generic enumerator.
            return base.GetEnumerator();
        }

        #endregion

        #region ISerializable Members
        protected CustomIDCollection(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
