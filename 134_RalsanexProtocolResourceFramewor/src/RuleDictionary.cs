/*
 * Maps each resource type to the rules that must be asked and notified for it, filled as rules are
 * added to the portal.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Resource.FrameworkTypes;

namespace Ralsanex.Protocol.Resource.Framework
{
    internal class RuleDictionary
    {
        private Dictionary<IResourceType, List<IRule>> m_dictionary = new Dictionary<IResourceType, List<IRule>>();

        public List<IRule> GetRulesForType(IResourceType resourceType)
        {
            List<IRule> rules;
            m_dictionary.TryGetValue(resourceType, out rules);
            // Null when no rule was registered for the type; callers check for it.
            return rules;
        }

        public void Add(IResourceType resourceType, IRule rule)
        {
            List<IRule> rules;
            if (!m_dictionary.TryGetValue(resourceType, out rules))
            {
                rules = new List<IRule>();
                m_dictionary.Add(resourceType, rules);
            }

            rules.Add(rule);
        }
    }
}
