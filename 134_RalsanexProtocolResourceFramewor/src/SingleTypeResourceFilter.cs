/*
 * Accepts exactly one resource type, whatever the acquirer, and reports that type as its only
 * relevant one.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    public class SingleTypeResourceFilter : IResourceFilter
    {
        private IResourceType m_type;
        
        public SingleTypeResourceFilter(IResourceType type)
        {
            m_type = type;
        }

        #region IResourceFilter Members

        public bool IsAccepted(IResourceAcquirer acquirer, IResourceType type)
        {
            // The comparison uses the Equals of the type being tested, so any custom equality on
            // resource types decides the match.
            return type.Equals(m_type);
        }

        public List<IResourceType> GetResourceTypes()
        {
            List<IResourceType> list = new List<IResourceType>();
            list.Add(m_type);
            return list;
        }

        public IResourceFilter Clone()
        {
            SingleTypeResourceFilter filter = new SingleTypeResourceFilter(m_type);
            return filter;
        }

        #endregion
    }
}
