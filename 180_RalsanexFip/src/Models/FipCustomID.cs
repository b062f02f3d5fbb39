/*
 * Adds an original field number and a read-only-name flag to CustomID and supports two
 * serialization routes. The ISerializationInfo members do the reading and writing. The standard
 * ISerializable members wrap the runtime's SerializationInfo in SerializationInfoWrapper and
 * forward to them, so both routes use the same keys. A null name or value found after formatter
 * deserialization is replaced with an empty string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class FipCustomID : CustomID, ICloneable, ISerializableInfo, ISerializable
    {
        private int originalField;
        private bool readOnlyName;

        #region Constructors

        public FipCustomID()
            : base()
        {
        }

        /// <summary>
        /// No exception is caught here, so a failing read of either key aborts the whole object.
        /// </summary>
        protected FipCustomID(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            originalField = info.GetInt32("originalField");
            this.readOnlyName = info.GetBoolean("readOnlyName");
        }

        public FipCustomID(string name, string value, int level, int originalField)
            : base(name, value)
        {
            Level = level;
            this.originalField = originalField;
        }

        /// <summary>
        /// Chains through the four-argument constructor and then copies ReadOnlyName, which that
        /// constructor does not take.
        /// </summary>
        public FipCustomID(FipCustomIDConfiguration config)
            : this(config.Name,
                   config.Value,
                   config.Level,
                   config.OriginalField)
        {
            this.readOnlyName = config.ReadOnlyName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes a shallow copy first, which is enough for the two value-type fields here, and then
        /// calls CloneReferenceMembers on the copy. The IDispatch marshaling applies when the clone
        /// is returned to COM callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public override object Clone()
        {
            FipCustomID cloned = (FipCustomID)base.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("originalField", originalField);
            info.AddValue("readOnlyName", readOnlyName);
        }

        #endregion

        #region Properties

        [DataMember(IsRequired = false)]
        public int OriginalField { get { return originalField; } set { originalField = value; } }

        [DataMember(IsRequired = false)]
        public bool ReadOnlyName { get { return readOnlyName; } set { readOnlyName = value; } }

        #endregion

        /// <summary>
        /// This is the constructor the runtime formatter uses, and the wrapper lets the
        /// ISerializationInfo constructor do the reading.
        /// </summary>
        protected FipCustomID(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Demands the serialization-formatter permission before forwarding the wrapped info.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>
        /// The runtime calls this after formatter deserialization, and it turns a null Name or
        /// Value into an empty string so later string use needs no null check.
        /// </summary>
        [OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
        {
            if (Name == null)
            {
                Name = string.Empty;
            }
            if (Value == null)
            {
                Value = string.Empty;
            }
        }
    }
}
