/*
 * Stores unit presentations by OrganizationID in a single dictionary. Through explicit
 * implementations it exposes that dictionary as two browser views, one typed as
 * IUnitPresentationController and one as IUnitPresentationAccess, each with its own indexer and
 * enumerator. Add throws on a duplicate key, Remove ignores a missing key, and both indexers throw
 * KeyNotFoundException for a missing key.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System.Collections;
    using System.Collections.Generic;
    using Types;

    internal sealed class UnitPresentationDatabase : IUnitPresentationDatabase
                                                   , IUnitPresentationDatabaseBrowser
    {
        #region Implementation of IUnitPresentationDatabase
            public void Add(OrganizationID key, IUnitPresentation unitPresentation)
            {
                m_unitPresentationDictionary.Add(key, unitPresentation);
            }

            public void Remove(OrganizationID key)
            {
                // Dictionary.Remove returns false for a missing key, and that result is discarded.
                m_unitPresentationDictionary.Remove(key);
            }

            public void Clear()
            {
                m_unitPresentationDictionary.Clear();
            }
            
            public int Count
            {
                get { return m_unitPresentationDictionary.Count; }
            }
            
            public bool ContainsUnitPresentation(OrganizationID key)
            {
                return m_unitPresentationDictionary.ContainsKey(key);
            }
        #endregion

        #region Implementation of IUnitPresentationDatabaseBrowser
            /// <summary>
            /// The view is chosen by the interface type of the caller's reference, and both views
            /// return the same stored object.
            /// </summary>
            IUnitPresentationController IUnitPresentationControllerDatabaseBrowser.this[OrganizationID key]
            {
                get { return m_unitPresentationDictionary[key]; }
            }
            
            IUnitPresentationAccess IUnitPresentationAccessDatabaseBrowser.this[OrganizationID key]
            {
                get { return m_unitPresentationDictionary[key]; }
            }

            #region IEnumerable<KeyValuePair<OrganizationID,IUnitPresentationController>> Members
                IEnumerator<KeyValuePair<OrganizationID,IUnitPresentationController>> IEnumerable<KeyValuePair<OrganizationID,IUnitPresentationController>>.GetEnumerator()
                {
                    // Entries are copied into a new dictionary before enumeration, so iteration
                    // works on a snapshot and the database may be changed meanwhile. The cost is a
                    // full copy on every enumeration.
                    IDictionary<OrganizationID, IUnitPresentationController> supportedUnitDic = new Dictionary<OrganizationID, IUnitPresentationController>();
                    foreach (KeyValuePair<OrganizationID, IUnitPresentation> kvp in m_unitPresentationDictionary)
                    {
                        supportedUnitDic.Add(kvp.Key, kvp.Value);
                    }
                    return supportedUnitDic.GetEnumerator();
                }
            #endregion

            #region IEnumerable<KeyValuePair<OrganizationID,IUnitPresentationAccess>> Members
                IEnumerator<KeyValuePair<OrganizationID, IUnitPresentationAccess>> IEnumerable<KeyValuePair<OrganizationID, IUnitPresentationAccess>>.GetEnumerator()
                {
                    // This is the same snapshot copy as the controller view, with values typed as
                    // IUnitPresentationAccess.
                    IDictionary<OrganizationID, IUnitPresentationAccess> supportedUnitDic = new Dictionary<OrganizationID, IUnitPresentationAccess>();
                    foreach (KeyValuePair<OrganizationID, IUnitPresentation> kvp in m_unitPresentationDictionary)
                    {
                        supportedUnitDic.Add(kvp.Key, kvp.Value);
                    }
                    return supportedUnitDic.GetEnumerator();
                }
            #endregion

            #region IEnumerable Members
                IEnumerator IEnumerable.GetEnumerator()
                {
                    // The non-generic enumerator walks the live dictionary, yielding KeyValuePair
                    // of OrganizationID and IUnitPresentation. Changing the database during that
                    // walk throws InvalidOperationException.
                    return m_unitPresentationDictionary.GetEnumerator();
                }
            #endregion
        #endregion

        #region Private data
            private readonly IDictionary<OrganizationID, IUnitPresentation> m_unitPresentationDictionary = new Dictionary<OrganizationID, IUnitPresentation>();
        #endregion
    }
}
