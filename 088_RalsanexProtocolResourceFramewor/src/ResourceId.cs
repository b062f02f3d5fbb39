/*
 * Holds a resource type and instance number given at construction and treats two ids as equal when
 * both match.
 */
using System;

namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    public class ResourceId : IResourceId  
    {
        IResourceType m_type;
        int m_instanceId;

        public ResourceId(IResourceType type, int instanceId)
        {
            m_type = type;
            m_instanceId = instanceId;
        }

        public IResourceType Type
        {
            get { return m_type; }
        }

        public int InstanceId
        {
            get { return m_instanceId; }
        }

        #region IEquatable<IResourceId> Members

        public bool Equals(IResourceId other)
        {
            // Type equality uses the type's own Equals; a null other throws.
            return Type.Equals(other.Type) && InstanceId == other.InstanceId;
        }

        #endregion

        public override bool Equals(object other)
        {
            // Any IResourceId implementation can compare equal, not only ResourceId.
            return other is IResourceId && Equals((IResourceId)other);
        }

        public override int GetHashCode()
        {
            // Only the instance number is hashed; this stays consistent with Equals, since equal
            // ids share it.
            return m_instanceId.GetHashCode();
        }
    }
}
