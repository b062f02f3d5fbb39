/*
 * Keeps two string-keyed registries of client resource controllers, one for units and one for
 * support providers. They are filled through the publisher methods and read back through the
 * provider methods. A lookup with an unknown key throws ArgumentException instead of returning
 * null. ClearResources first checks that every entry in both maps is empty and only then empties
 * them, so a single non-empty entry leaves both registries as they were.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;

    internal sealed class ClientResourcesDatabase : IResourcesProvider,
                                                    IResourcesPublisher
    {
        #region Implementation of IResourcesPublisher
            public void AddUnitResources(string resourceKey, IClientResourcesCtrl unitResources)
            {
                // Dictionary.Add throws ArgumentException on a duplicate key, so each unit key can
                // be published only once until ClearResources runs.
                m_resources.Add(resourceKey, unitResources);
            }

            public void AddSupportProviderResources(string resourceKey, IClientResourcesCtrl supportProviderResources)
            {
                m_supportProviderResources.Add(resourceKey, supportProviderResources);
            }

            public void ClearResources()
            {
                // Every entry in both maps is validated before either Clear runs, so one failure
                // leaves all registrations in place.
                foreach (IClientResourcesCtrl resources in m_resources.Values)
                {
                    ValidateEmptyResources(resources);
                }
                foreach (IClientResourcesCtrl supportProviderResources in m_supportProviderResources.Values)
                {
                    ValidateEmptyResources(supportProviderResources);
                }
                m_resources.Clear();
                m_supportProviderResources.Clear();
            }
        #endregion

        #region Private methods
            private static void ValidateEmptyResources(IClientResourcesCtrl resources)
            {
                // The cast requires each controller to be a ClientResources; any other
                // implementation makes this throw InvalidCastException before the emptiness check.
                Guard.ThrowIfFalse(((ClientResources) resources).IsEmpty, new ApplicationException("Cannot unload this resource: " + resources + ", it's not empty."));
            }
        #endregion

        #region Implementation of IResourcesProvider
            public IClientResourcesCtrl GetSupportProviderResources(string resourcesID)
            {
                IClientResourcesCtrl result;
                // TryGetValue keeps a missing key from surfacing as KeyNotFoundException, so
                // callers always get ArgumentException with the key in the message.
                if(m_supportProviderResources.TryGetValue(resourcesID, out result))
                {
                    return result;
                }
                throw new ArgumentException("There is no ressource for this key: " + resourcesID);
            }

            public IClientResourcesCtrl GetUnitResources(string resourcesID)
            {
                IClientResourcesCtrl result;
                if (m_resources.TryGetValue(resourcesID, out result))
                {
                    return result;
                }
                throw new ArgumentException("There is no ressource for this key: " + resourcesID);
            }
        #endregion

        #region Private data
            private IDictionary<string, IClientResourcesCtrl> m_supportProviderResources = new Dictionary<string, IClientResourcesCtrl>();
            private IDictionary<string, IClientResourcesCtrl> m_resources = new Dictionary<string, IClientResourcesCtrl>();
        #endregion
    }
}
