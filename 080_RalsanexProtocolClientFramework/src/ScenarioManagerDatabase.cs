/*
 * Stores scenario managers keyed by organization ID in a sorted list and shows them through
 * several interfaces: one that adds and removes, and browsers that look them up by key or by
 * sorted position. The same stored objects come back either as IScenarioManager or as
 * IClientUnitServiceAccess. Positions follow the sorted key order, so an index from IndexOfKey
 * matches the index-based indexers.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class ScenarioManagerDatabase : 
        IScenarioManagerDatabasePublisher,
        IScenarioManagerDatabaseBrowser,
        IScenarioManagerControllerDatabaseBrowser,
        IScenarioManagerServiceAccessDatabaseBrowser
    {
        /// <summary>
        /// Ordered by the default comparer of OrganizationID; inserting shifts the positions of
        /// later entries.
        /// </summary>
        private readonly SortedList<OrganizationID, IScenarioManager> m_scenarioManagerSortedList =
            new SortedList<OrganizationID, IScenarioManager>();


        #region IScenarioManagerDatabaseActions Members

        /// <summary>
        /// SortedList.Add throws ArgumentException on a duplicate key and ArgumentNullException on
        /// a null key.
        /// </summary>
        public void Add(OrganizationID key, IScenarioManager scenarioManager)
        {
            m_scenarioManagerSortedList.Add(key, scenarioManager);
        }

        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public void Remove(OrganizationID key)
        {
            m_scenarioManagerSortedList.Remove(key);
        }

        public void Clear()
        {
            m_scenarioManagerSortedList.Clear();
        }
        #endregion
        #region IScenarioManagerDatabaseBrowser Members

        public int Count
        {
            get { return m_scenarioManagerSortedList.Count; }
        }

        public bool ContainsScenarioManager(OrganizationID key)
        {
            return m_scenarioManagerSortedList.ContainsKey(key);
        }

        /// <summary>
        /// Returns -1 when the key is absent.
        /// </summary>
        public int IndexOfKey(OrganizationID key)
        {
            return m_scenarioManagerSortedList.IndexOfKey(key);
        }

        #endregion

        #region IScenarioManagerControllerDatabaseBrowser Members

        /// <summary>
        /// Throws KeyNotFoundException for a missing key.
        /// </summary>
        IScenarioManager IScenarioManagerControllerDatabaseBrowser.this[OrganizationID key]
        {
            get { return m_scenarioManagerSortedList[key]; }
        }

        IScenarioManager IScenarioManagerControllerDatabaseBrowser.this[int index]
        {
            // Index counts in sorted key order; an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            get { return m_scenarioManagerSortedList.Values[index]; }
        }
        
        #endregion

        #region IScenarioManagerServiceAccessDatabaseBrowser Members

        IClientUnitServiceAccess IScenarioManagerServiceAccessDatabaseBrowser.this[OrganizationID key]
        {
            get { return m_scenarioManagerSortedList[key]; }
        }

        IClientUnitServiceAccess IScenarioManagerServiceAccessDatabaseBrowser.this[int index]
        {
            get { return m_scenarioManagerSortedList.Values[index]; }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Enumerates the live list, so an Add or Remove during that enumeration makes the next
            // MoveNext throw InvalidOperationException.
            return m_scenarioManagerSortedList.GetEnumerator();
        }

        #endregion

        #region IEnumerable<KeyValuePair<OrganizationID,IScenarioManager> Members
        
        IEnumerator<KeyValuePair<OrganizationID, IScenarioManager>> IEnumerable<KeyValuePair<OrganizationID, IScenarioManager>>.GetEnumerator()
        {
            // Enumerates a copy with the same comparer, so callers may change the database while
            // iterating.
            var sortedList = new SortedList<OrganizationID, IScenarioManager>(m_scenarioManagerSortedList.Comparer);

            foreach (var item in m_scenarioManagerSortedList)
            {
                sortedList.Add(item.Key, item.Value);
            }

            return sortedList.GetEnumerator();
        }

        #endregion

        #region IEnumerable<KeyValuePair<OrganizationID,IClientUnitServiceAccess> Members
        
        IEnumerator<KeyValuePair<OrganizationID, IClientUnitServiceAccess>> IEnumerable<KeyValuePair<OrganizationID, IClientUnitServiceAccess>>.GetEnumerator()
        {
            // The same copy is made here, with each manager viewed as IClientUnitServiceAccess.
            var sortedList = new SortedList<OrganizationID, IClientUnitServiceAccess>(m_scenarioManagerSortedList.Comparer);

            foreach (var item in m_scenarioManagerSortedList)
            {
                sortedList.Add(item.Key, item.Value);
            }

            return sortedList.GetEnumerator();
        }

        #endregion
    }
}
