/*
 * Serializable and cloneable root of the auto-naming settings. It holds a list of
 * AutoNamingCustomIDConfigurationList profiles, written and read under the
 * "customIDConfigurationList" key. Clone returns a deep copy that clones each profile.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    [Serializable]
    public class AutoNamingConfiguration : ISerializableInfo, ICloneable
    {
        #region Constructor
        /// <summary>
        /// Starts with an empty list, so the property is not null on a freshly built instance.
        /// </summary>
        public AutoNamingConfiguration()
        {
            CustomIDConfigurationList = new List<AutoNamingCustomIDConfigurationList>();
        }
        #endregion

        #region Properties
        public List<AutoNamingCustomIDConfigurationList> CustomIDConfigurationList { get; private set; }
        #endregion

        #region Serialisation
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        protected AutoNamingConfiguration(ISerializationInfo info, StreamingContext context) : this()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A SerializationException here is swallowed. Because this constructor chains to the
            // default one, the list then stays empty instead of null.
            try
            {
                CustomIDConfigurationList = (List<AutoNamingCustomIDConfigurationList>)info.GetValue("customIDConfigurationList", typeof(List<AutoNamingCustomIDConfigurationList>));
            }
            catch (SerializationException) { }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("customIDConfigurationList", CustomIDConfigurationList);
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns>A cloned object</returns>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual object Clone()
        {
            // MemberwiseClone copies only the list reference. CloneReferenceMembers then runs on
            // the clone, so the clone swaps in its own list and this instance is left untouched.
            var clone = (AutoNamingConfiguration) MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            // Here the instance is the clone, which still holds the source's list. That list is
            // read before the property is replaced with a new list of cloned profiles.
            var configList = CustomIDConfigurationList;
            CustomIDConfigurationList = new List<AutoNamingCustomIDConfigurationList>();
            foreach (var config in configList)
            {
                CustomIDConfigurationList.Add((AutoNamingCustomIDConfigurationList)config.Clone());
            }
        }
        #endregion
    }
}
