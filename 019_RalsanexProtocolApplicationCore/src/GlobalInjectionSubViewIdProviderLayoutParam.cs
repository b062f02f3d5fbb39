/*
 * Keeps a map from layer organization IDs to sub-view IDs. AddLayer and RemoveLayer fill and trim
 * it, and GetLayers hands it out.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public class GlobalInjectionSubViewIdProviderLayoutParam 
        : IGlobalInjectionSubViewIdProviderLayoutParam
    {
        private Dictionary<OrganizationID, ViewID> m_layersViewIdsDict = new Dictionary<OrganizationID, ViewID>();

        #region IGlobalInjectionSubViewIdProviderLayoutParam Members
        public void AddLayer(OrganizationID layerId, ViewID subViewId)
        {
            // Dictionary.Add throws ArgumentException when the layer ID is already present.
            m_layersViewIdsDict.Add(layerId, subViewId);
        }

        public void RemoveLayer(OrganizationID layerId)
        {
            // Removing an ID that is not in the map does nothing.
            m_layersViewIdsDict.Remove(layerId);
        }

        #endregion

        #region ILayoutParameterProvider Members

        public IDictionary<OrganizationID, ViewID> GetLayers()
        {
            // Returns the live dictionary rather than a copy, so callers see later adds and
            // removes and can change the map themselves.
            return m_layersViewIdsDict;
        }

        #endregion
    }
}
