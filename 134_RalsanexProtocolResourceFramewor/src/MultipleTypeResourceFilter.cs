/*
 * Accepts a resource when its type is one of a fixed set, whatever the acquirer.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    public class MultipleTypeResourceFilter : IResourceFilter
    {
        /// <summary>
        /// Used as a set keyed by type; passing the same type twice to the constructor makes
        /// Dictionary.Add throw an ArgumentException.
        /// </summary>
        private Dictionary<IResourceType, IResourceType> m_types = new Dictionary<IResourceType, IResourceType>();

        public MultipleTypeResourceFilter(IEnumerable<IResourceType> types)
        {
            foreach (IResourceType type in types)
            {
                m_types.Add(type, type);
            }
        }

        #region IResourceFilter Members

        public bool IsAccepted(IResourceAcquirer acquirer, IResourceType type)
        {
            return m_types.ContainsKey(type);
        }

        public List<IResourceType> GetResourceTypes()
        {
            // A new list is built on each call, so callers cannot change the filter through it.
            List<IResourceType> types = new List<IResourceType>();
            foreach (IResourceType type in m_types.Values)
            {
                types.Add(type);
            }

            return types;
        }

        public IResourceFilter Clone()
        {
            MultipleTypeResourceFilter filter = new MultipleTypeResourceFilter(m_types.Values);
            return filter;
        }

        #endregion
    }
}
