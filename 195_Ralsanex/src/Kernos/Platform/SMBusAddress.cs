/*
 * Stores an SMBus location as three integers (channel, slave address, platform id) fixed at
 * construction, and gives it value equality, hashing, cloning and serialization. Serialization is
 * written once against ISerializationInfo. The standard SerializationInfo constructor and
 * GetObjectData wrap their argument in SerializationInfoWrapper and delegate to those versions, so
 * both paths use the same keys.
 */
using Ralsanex.Platform;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform
{
    [Serializable]
    public class SMBusAddress : ICloneable, ISerializableInfo, ISerializable
    {
        private Int32 channel;
        private Int32 slaveAddress;
        private Int32 platformId;

        public SMBusAddress(Int32 channel, Int32 slaveAddress, Int32 platformId)
        {
            this.channel = channel;
            this.slaveAddress = slaveAddress;
            this.platformId = platformId;
        }

        private SMBusAddress(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }

            channel = info.GetInt32("channel");
            slaveAddress = info.GetInt32("slaveAddress");
            // The key "platformID" differs in case from the field name, and it must match the key
            // written in GetObjectData.
            platformId = info.GetInt32("platformID");
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("channel", channel);
            info.AddValue("slaveAddress", slaveAddress);
            info.AddValue("platformID", platformId);
        }

        public object Clone()
        {
            // MemberwiseClone copies all three integer fields, and the copy then calls
            // CloneReferenceMembers, which a subclass can override to copy its own reference
            // fields.
            SMBusAddress result = (SMBusAddress)this.MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        #region Public Properties
        public Int32 Channel
        {
            get
            {
                return channel;
            }
        }

        public Int32 SlaveAddress
        {
            get
            {
                return slaveAddress;
            }
        }

        public Int32 PlatformId
        {
            get
            {
                return platformId;
            }
        }

        #endregion

        #region Equality Members
        public override Boolean Equals(Object obj)
        {
            SMBusAddress p = obj as SMBusAddress;
            // The as-cast yields null for null or a non-SMBusAddress argument, so either case
            // returns false.
            return null != p && p.channel.Equals(this.channel) && p.slaveAddress.Equals(this.slaveAddress) && p.platformId.Equals(this.platformId);
        }

        public static Boolean Equals(SMBusAddress obj1, SMBusAddress obj2)
        {
            // This also covers two null arguments, which count as equal.
            if (Object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            return null != obj1 && obj1.Equals(obj2);
        }

        public static Boolean operator ==(SMBusAddress obj1, SMBusAddress obj2)
        {
            return SMBusAddress.Equals(obj1, obj2);
        }

        public static Boolean operator !=(SMBusAddress obj1, SMBusAddress obj2)
        {
            return !SMBusAddress.Equals(obj1, obj2);
        }
        #endregion

        public override Int32 GetHashCode()
        {
            // Equal addresses give equal hashes, but different ones can collide. For example,
            // (1,2,3) gives 1^2^3 = 0, the same as (0,0,0).
            return this.channel ^ this.slaveAddress ^ this.platformId;
        }

        public override string ToString()
        {
            // The values are joined with no separator, so (1,23,4) and (12,3,4) both format as
            // "1234".
            return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", this.channel, this.slaveAddress, this.platformId);
        }

        /// <summary>
        /// The runtime calls this constructor when it deserializes an ISerializable type.
        /// </summary>
        private SMBusAddress(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
