/*
 * Extends CustomID with four settings, an auto-increment flag and start, step and stop integers,
 * and provides a matching collection type. The settings are stored and serialized as given, with
 * no checks on their values or on how they relate to one another. Serialization chains to
 * CustomID, so the base keys are written and read first. The collection follows the same
 * array-plus-callback pattern and per-item cloning as CustomIDCollection.
 */
namespace Ralsanex.Kernos.Optical
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Contains a named value used to track custom metadata associated with a component.
    /// </summary>
    [
        Guid("55A613BB-3EF6-4285-B124-6608676B812E"),
        ComVisible(true),
        DataContract
    ]
    [Serializable]
    public class CustomIDConfiguration : CustomID, ISerializable
    {
        #region Public Member Variables
        /// <summary>
        /// All four fields are value types, so the MemberwiseClone in CustomID.Clone copies them
        /// fully.
        /// </summary>
        private Boolean autoIncrement;
        private Int32 incrementStart;
        private Int32 incrementStep;
        private Int32 incrementStop;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of this class with all of the members set to their defaults.
        /// </summary>
        public CustomIDConfiguration()
        {
        }
        
        /// <summary>
        /// base(info, context) runs first and reads level, name and value; the four keys below are
        /// read after it. These key strings must match the ones GetObjectData writes.
        /// </summary>
        [CLSCompliant(false)]
        protected CustomIDConfiguration(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.autoIncrement = info.GetBoolean("autoIncrement");
            this.incrementStart = info.GetInt32("incrementStart");
            this.incrementStep = info.GetInt32("incrementStep");
            this.incrementStop = info.GetInt32("incrementStop");
        }
        #endregion

        #region On Serialize/Deserialize handlers
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            // The base call writes level, name and value into the same info, so one record carries
            // both sets of keys.
            base.GetObjectData (info, context);

            info.AddValue("autoIncrement", this.autoIncrement);
            info.AddValue("incrementStart", this.incrementStart);
            info.AddValue("incrementStep", this.incrementStep);
            info.AddValue("incrementStop", this.incrementStop);
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Nothing needs deep-copying here because every added field is a value type. The base call
        /// keeps the chain intact for further subclasses.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Each of the four settings is an optional data member, so a data-contract payload that
        /// omits one leaves it at false or 0.
        /// </summary>
        [
            DataMember(IsRequired=false)
        ]
        public Boolean AutoIncrement
        {
            get
            {
                return this.autoIncrement;
            }
            set
            {
                this.autoIncrement = value;
            }
        }
        
        [
            DataMember(IsRequired=false)
        ]
        public Int32 IncrementStart
        {
            get
            {
                return this.incrementStart;
            }
            set
            {
                this.incrementStart = value;
            }
        }
        
        [
            DataMember(IsRequired=false)
        ]
        public Int32 IncrementStep
        {
            get
            {
                return this.incrementStep;
            }
            set
            {
                this.incrementStep = value;
            }
        }
        
        [
            DataMember(IsRequired=false)
        ]
        public Int32 IncrementStop
        {
            get
            {
                return this.incrementStop;
            }
            set
            {
                this.incrementStop = value;
            }
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Chains through the ISerializationInfo constructor, which in turn chains to CustomID's,
        /// so the framework entry point restores both the base fields and the added fields.
        /// </summary>
        protected CustomIDConfiguration(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Overrides CustomID's SerializationInfo method. Wrapping the info and calling the virtual
        /// overload reaches the override above, which writes the base keys and then the four
        /// settings.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }
        #endregion
    }

    /// <summary>
    /// A collection stores <see cref="CustomIDConfiguration"/> objects.
    /// </summary>
    [
        Guid("1ABB3B3D-3056-4C7f-918A-045DD46F7A79"),
        ComVisible(true),
        ClassInterface(ClassInterfaceType.None),
        ComDefaultInterface(typeof(ICustomIDConfigurationCollectionCom)),
        CollectionDataContract,
        Serializable
    ]
    public class CustomIDConfigurationCollection : Collection<CustomIDConfiguration>, ICloneable, ISerializableInfo, IDeserializationCallback, ICustomIDConfigurationCollectionCom, ISerializable
    {
        #region Public Member Variables
        /// <summary>
        /// Holds the array read during deserialization until OnDeserialization adds its items.
        /// </summary>
        [NonSerialized()]
        private CustomIDConfiguration[] loadedItems;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of this class with all of the members set to their defaults.
        /// </summary>
        public CustomIDConfigurationCollection()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomIDConfigurationCollection"/> class start with a specific list of <see cref="CustomIDConfiguration"/> objects.
        /// </summary>
        /// <param name="list">
        /// A list of <see cref="CustomIDConfiguration"/> objects that should be added to the collection
        /// </param>
        public CustomIDConfigurationCollection(IList<CustomIDConfiguration> list) : base(list)
        {
        }

        [CLSCompliant(false)]
        protected CustomIDConfigurationCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Items are added later in OnDeserialization, after the formatter has finished the
            // elements of the array.
            this.loadedItems = (CustomIDConfiguration[])info.GetValue("items", typeof(CustomIDConfiguration[]));
        }
        #endregion

        #region IDeserializationCallback Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            // Clearing loadedItems afterwards keeps a repeated callback from adding the items a
            // second time.
            if (this.loadedItems != null)
            {
                foreach (CustomIDConfiguration value in this.loadedItems)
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
            // Writes the items as one array in list order under the same items key that the
            // constructor reads.
            CustomIDConfiguration[] array = new CustomIDConfiguration[this.Count];
            this.CopyTo(array, 0);
            info.AddValue("items", array);
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            CustomIDConfigurationCollection clone = new CustomIDConfigurationCollection();
            // Each item is cloned through its virtual Clone. A null item fails the ICloneable test
            // and is copied as null.
            foreach (CustomIDConfiguration item in this.Items)
            {
                ICloneable iclone = item as ICloneable;
                if (iclone != null)
                {
                    clone.Add((CustomIDConfiguration)iclone.Clone());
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
        System.Collections.IEnumerator ICustomIDConfigurationCollectionCom.GetEnumerator()
        {
            // COM-facing enumerator over the same items as the normal generic enumerator.
            return base.GetEnumerator();
        }

        #endregion

        #region ISerializable Members
        protected CustomIDConfigurationCollection(SerializationInfo info, StreamingContext context)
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
