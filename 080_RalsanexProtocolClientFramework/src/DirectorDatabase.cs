/*
 * Keeps directors in one dictionary keyed by OrganizationID and exposes it through several
 * interfaces. The publisher side adds, removes and clears entries, while the browser sides look a
 * director up by ID, read the ID at a position, or enumerate the entries. The generic enumerators
 * hand out snapshot copies, so a caller iterating them is unaffected by later changes to the
 * database.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class DirectorDatabase : IDirectorDatabase, IDirectorDatabasePublisher, IDirectorDatabaseBrowser, IDirectorControllerDatabaseBrowser, IDirectorServiceAccessDatabaseBrowser, IDirectorIDBrowser
    {
        private readonly IDictionary<OrganizationID, IDirector> m_directorDictionary = new Dictionary<OrganizationID, IDirector>();

        #region IDatabase members

        public void Add(OrganizationID key, IDirector testDirector)
        {
            // Dictionary.Add throws ArgumentException when the key is already present, so one
            // OrganizationID maps to at most one director.
            m_directorDictionary.Add(key, testDirector);
        }

        public void Remove(OrganizationID key)
        {
            // Removing an absent key does nothing; the false result is discarded.
            m_directorDictionary.Remove(key);
        }

        public void Clear()
        {
            m_directorDictionary.Clear();
        }

        public int Count
        {
            get
            {
                return m_directorDictionary.Count;
            }
        }

        #endregion

        #region IDirectorDatabaseBrowser method members

        public bool ContainsDirector(OrganizationID key)
        {
            return m_directorDictionary.ContainsKey(key);
        }

        #endregion

        #region IDirectorIDBrowser member

        public OrganizationID this[int key]
        {
            // ElementAt walks the key collection to the given position, so 2 yields the third key.
            // An index below zero or at or past Count throws ArgumentOutOfRangeException, and
            // positions follow the dictionary's enumeration order.
            get { return this.m_directorDictionary.Keys.ElementAt(key); }
        }

        #endregion

        #region IDirectorControllerDatabaseBrowser member

        IDirector IDirectorControllerDatabaseBrowser.this[OrganizationID key]
        {
            get
            {
                // An unknown key throws KeyNotFoundException, so ContainsDirector can be checked
                // first.
                return this.m_directorDictionary[key];
            }
        }

        #endregion

        //IDirectorServiceAccessDatabaseBrowser member
        IClientUnitServiceAccess IDirectorServiceAccessDatabaseBrowser.this[OrganizationID key]
        {
            get
            {
                return this.m_directorDictionary[key];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Unlike the generic enumerators below, this returns the live dictionary enumerator,
            // so changing the database while iterating it throws InvalidOperationException.
            return this.m_directorDictionary.GetEnumerator();
        }

        // IDirectorServiceAccessDatabaseBrowser member
        System.Collections.Generic.IEnumerator<KeyValuePair<OrganizationID, IDirector>> System.Collections.Generic.IEnumerable<KeyValuePair<OrganizationID, IDirector>>.GetEnumerator()
        {
            // This operator is part of the public interface and subsequently, modifications made by any clients of the public interface
            // to the returned collection would not modify the official database
            IDictionary<OrganizationID, IDirector> dictionaryClone = new Dictionary<OrganizationID, IDirector>();
            foreach (KeyValuePair<OrganizationID, IDirector> kvp in m_directorDictionary)
            {
                dictionaryClone.Add(kvp.Key, kvp.Value);
            }
            return dictionaryClone.GetEnumerator();
        }

        // IDirectorServiceAccessDatabaseBrowser member
        System.Collections.Generic.IEnumerator<KeyValuePair<OrganizationID, IClientUnitServiceAccess>> System.Collections.Generic.IEnumerable<KeyValuePair<OrganizationID, IClientUnitServiceAccess>>.GetEnumerator()
        {
            // This operator is part of the public interface and subsequently, modifications made by any clients of the public interface
            // to the returned collection would not modify the official database
            IDictionary<OrganizationID, IClientUnitServiceAccess> dictionaryClone = new Dictionary<OrganizationID, IClientUnitServiceAccess>();
            // Each IDirector is stored as IClientUnitServiceAccess, an implicit conversion the
            // indexer above also relies on.
            foreach (KeyValuePair<OrganizationID, IDirector> kvp in m_directorDictionary)
            {
                dictionaryClone.Add(kvp.Key, kvp.Value);
            }
            return dictionaryClone.GetEnumerator();
        }
    }
}
