/*
 * Keeps scenarios keyed by organization ID in a SortedList ordered by the default comparer for
 * that ID. One publishing interface adds, removes and clears entries, and several browsing views
 * read the same list. The two typed indexers return the same scenario, once as IScenario and once
 * as IClientUnitServiceAccess. Each typed enumeration builds a fresh sorted copy, so callers walk
 * a snapshot rather than the live list.
 */
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Responsible of holding the Scenarios.
    /// </summary>
    internal sealed class ScenarioDatabase :
        // Publishing access.
        IScenarioDatabasePublisher,
        // Browsing accesses.
        IScenarioDatabaseBrowser,
        IScenarioControllerDatabaseBrowser,
        IEnumerable<KeyValuePair<OrganizationID, IScenario>>,
        IScenarioServiceAccessDatabaseBrowser,
        IEnumerable<KeyValuePair<OrganizationID, IClientUnitServiceAccess>>
    {
        #region IScenarioDatabasePublisher

        /// <summary>
        /// Add the specified element to the database.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="scenario">The element.</param>
        public void Add(OrganizationID key, IScenario scenario)
        {
            // SortedList.Add throws on a duplicate or null key, so each organization ID can be
            // published only once until it is removed.
            m_scenarioSortedList.Add(key, scenario);
        }

        /// <summary>
        /// Remove the element of the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        public void Remove(OrganizationID key)
        {
            // Removing a key that is not present does nothing, since the bool returned by
            // SortedList.Remove is discarded.
            m_scenarioSortedList.Remove(key);
        }

        /// <summary>
        /// Remove all elements.
        /// </summary>
        public void Clear()
        {
            m_scenarioSortedList.Clear();
        }

        #endregion

        #region IScenarioDatabaseBrowser

        /// <summary>
        /// Returns the count of element in this database.
        /// </summary>
        public int Count
        {
            get { return m_scenarioSortedList.Count; }
        }

        #endregion

        #region IScenarioControllerDatabaseBrowser

        IScenario IScenarioControllerDatabaseBrowser.this[OrganizationID key]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown key, so callers unsure of presence
                // should check ContainsKey first.
                return m_scenarioSortedList[key];
            }
        }

        /// <summary>
        /// Indicates whether the specified key is present.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True if the key is present.</returns>
        public bool ContainsKey(OrganizationID key)
        {
            return m_scenarioSortedList.ContainsKey(key);
        }

        #endregion

        #region IScenarioServiceAccessDatabaseBrowser

        IClientUnitServiceAccess IScenarioServiceAccessDatabaseBrowser.this[OrganizationID key]
        {
            get
            {
                // Same lookup as the scenario indexer, handing the scenario back through its
                // service-access interface.
                return m_scenarioSortedList[key];
            }
        }
        #endregion

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Unlike the two typed enumerators, this one walks the live list, so adding or
            // removing entries during the walk makes it throw.
            return m_scenarioSortedList.GetEnumerator();
        }

        IEnumerator<KeyValuePair<OrganizationID, IScenario>> IEnumerable<KeyValuePair<OrganizationID, IScenario>>.GetEnumerator()
        {
            // Copies every entry into a new SortedList with the same comparer, so keys come out in
            // the same order and later Add or Remove calls cannot break an enumeration in
            // progress.
            SortedList<OrganizationID, IScenario> sortedList = new SortedList<OrganizationID, IScenario>(m_scenarioSortedList.Comparer);
            foreach (var keyVal in m_scenarioSortedList)
            {
                sortedList.Add(keyVal.Key, keyVal.Value);
            }
            return sortedList.GetEnumerator();
        }
        #endregion

        #region IEnumerable<IClientUnitServiceAccess>
        IEnumerator<KeyValuePair<OrganizationID, IClientUnitServiceAccess>> IEnumerable<KeyValuePair<OrganizationID, IClientUnitServiceAccess>>.GetEnumerator()
        {
            // Same snapshot as the scenario enumeration, typed as service accesses.
            SortedList<OrganizationID, IClientUnitServiceAccess> sortedList = new SortedList<OrganizationID, IClientUnitServiceAccess>(m_scenarioSortedList.Comparer);
            foreach (var keyVal in m_scenarioSortedList)
            {
                sortedList.Add(keyVal.Key, keyVal.Value);
            }
            return sortedList.GetEnumerator();
        }
        #endregion

        #region Members

        /// <summary>
        /// Created without an explicit comparer, so key order and equality rest on how
        /// OrganizationID compares itself.
        /// </summary>
        private readonly SortedList<OrganizationID, IScenario> m_scenarioSortedList = new SortedList<OrganizationID, IScenario>();
        #endregion
    }
}
