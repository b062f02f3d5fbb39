/*
 * Configuration counterpart of FipCustomID: it adds the same original field number and
 * read-only-name flag to CustomIDConfiguration alongside the auto-increment settings. The shorter
 * constructors fill in defaults and end in the nine-argument one, which sets every value through
 * properties. Serialization uses the same two routes as FipCustomID. The runtime SerializationInfo
 * is wrapped and forwarded to the ISerializationInfo members, which use the keys "originalField"
 * and "readOnlyName".
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class FipCustomIDConfiguration : CustomIDConfiguration, ISerializable
    {
        private int originalField;
        private bool readOnlyName;

        #region Constructors

        public FipCustomIDConfiguration()
            : base()
        {
        }

        public FipCustomIDConfiguration(string name, string value,
            int level, int originalField)
            : this(name, value, level, originalField, false)
        {
        }

        /// <summary>
        /// Supplies the defaults: no auto-increment, counting from 1 in steps of 1 up to 99. The
        /// four-argument form also ends here, with readOnlyName false.
        /// </summary>
        public FipCustomIDConfiguration(string name, string value,
            int level, int originalField, bool readOnlyName)
            : this(name, value, level, originalField, readOnlyName, false, 1, 1, 99)
        {
        }

        /// <summary>
        /// Does not chain to another constructor, so only the implicit base constructor runs before
        /// these assignments.
        /// </summary>
        public FipCustomIDConfiguration(string name, string value,
            int level, int originalField, bool readOnlyName,
            bool autoIncrement, int start, int step, int stop)
        {
            Name = name;
            Value = value;
            Level = level;
            OriginalField = originalField;
            ReadOnlyName = readOnlyName;
            AutoIncrement = autoIncrement;
            IncrementStart = start;
            IncrementStep = step;
            IncrementStop = stop;
        }

        protected FipCustomIDConfiguration(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // A null info raises ArgumentNullException instead of a null dereference on the reads
            // below.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            originalField = info.GetInt32("originalField");
            readOnlyName = info.GetBoolean("readOnlyName");
        }

        #endregion

        #region Methods

        public override void GetObjectData(ISerializationInfo info, StreamingContext context)    
        {
            // The same guard runs before anything is written.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
            info.AddValue("originalField", originalField);
            info.AddValue("readOnlyName", readOnlyName);
        }

        #endregion

        #region Properties

        [DataMember(IsRequired = false)]
        public int OriginalField { get { return originalField; } set { originalField = value; } }

        /// <summary>
        /// With IsRequired set to false, data-contract reading accepts input that lacks these
        /// members.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ReadOnlyName { get { return readOnlyName; } set { readOnlyName = value; } }

        #endregion

        /// <summary>
        /// The wrapped info goes to the ISerializationInfo constructor, which does the null check
        /// and the reads.
        /// </summary>
        protected FipCustomIDConfiguration(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
