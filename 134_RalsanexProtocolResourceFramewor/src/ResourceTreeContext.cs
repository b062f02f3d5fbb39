/*
 * Holds the state shared by every node of one tree: the rule dictionary, the resource factory and
 * a per-type counter of the next instance id.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class ResourceTreeContext
    {
        private readonly RuleDictionary m_ruleDictionary = new RuleDictionary();
        private readonly AcquiredResourceFactory m_factory = new AcquiredResourceFactory();
        private readonly Dictionary<IResourceType, int> m_nextInstanceId = new Dictionary<IResourceType, int>();

        internal ResourceTreeContext()
        {
        }

        /// <summary>
        /// Copies the pairs, so the new tree's counters advance separately from the source's.
        /// </summary>
        internal ResourceTreeContext(IEnumerable<KeyValuePair<IResourceType, int>> nextInstanceId)
        {
            foreach (KeyValuePair<IResourceType, int> pair in nextInstanceId)
            {
                m_nextInstanceId.Add(pair.Key, pair.Value);
            }
        }

        public RuleDictionary RuleDictionary
        {
            get { return m_ruleDictionary; }
        }

        public AcquiredResourceFactory Factory
        {
            get { return m_factory; }
        }

        public Dictionary<IResourceType, int> NextIntanceId
        {
            get { return m_nextInstanceId; }
        }

        public int GetNextInstanceId(IResourceType resourceType)
        {
            int nextId;
            // On a miss, TryGetValue leaves nextId at 0, so the first id for a type is 0; the
            // post-increment returns 0 and stores 1, and the next call returns 1.
            if (!m_nextInstanceId.TryGetValue(resourceType, out nextId))
            {
                m_nextInstanceId.Add(resourceType, nextId);
            }

            return m_nextInstanceId[resourceType]++;
        }
    }
}
