/*
 * Holds committees, finds one by key, and searches every committee's standards for a standard key.
 * Committees are visited in list order, so the first committee that holds a key wins. Sort
 * reorders the committees in place using the element type's default comparer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsanex.Otdr.Threshold.Standard
{
    [Serializable]
    public class CommitteeCollection : System.Collections.ObjectModel.Collection<Committee>
    {
        public CommitteeCollection()
        {
        }

        public CommitteeCollection(IList<Committee> list)
            : base(list)
        {
        }

        /// <summary>
        /// Returns the first committee whose Key equals key by ordinal string equality, or null
        /// when none matches.
        /// </summary>
        public Committee this[string key]
        {
            get
            {
                return this.Items.FirstOrDefault(i => i.Key == key);
            }
        }

        public Standard FindStandardByKey(string key)
        {
            foreach (Committee committee in this.Items)
            {
                Standard standard = committee.Standards[key];
                if (standard != null)
                {
                    return standard;
                }
            }
            return null;
        }

        public bool StandardKeyExists(string key)
        {
            foreach (Committee committee in this.Items)
            {
                if (committee.Standards.KeyExists(key))
                    return true;
            }
            return false;
        }

        public void Sort()
        {
            List<Committee> list = new List<Committee>(this.Items);
            list.Sort();
            // Clearing and refilling the underlying Items list bypasses the Collection<T> insert
            // and clear hooks.
            this.Items.Clear();
            foreach (Committee e in list)
            {
                this.Items.Add(e);
            }
        }
    }
}
