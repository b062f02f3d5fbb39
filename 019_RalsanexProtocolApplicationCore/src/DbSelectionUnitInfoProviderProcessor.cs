/*
 * Keeps a registry that pairs, per organization, a selection unit info processor with its model
 * ID. Entries are added and removed through the container interface and read back by
 * OrganizationID through the two lookup methods. Lookups index the dictionary directly, so an
 * organization must be added before it is queried.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    internal class DbSelectionUnitInfoProviderProcessor : DbObjectProcessor,
                                                        IDbSelectionUnitInfoContainerProcessor,
                                                        IDbSelectionUnitInfoProviderProcessor
    {
        #region Members

        /// <summary>
        /// One entry per organization; the key is the only way to reach its processor and model ID.
        /// </summary>
        private readonly Dictionary<OrganizationID, DbSelectionUnitInfoData> m_selectionUnitInfoList = new Dictionary<OrganizationID, DbSelectionUnitInfoData>();

        #endregion

        #region '.ctors'

        public DbSelectionUnitInfoProviderProcessor()
        {
        }
        #endregion

        #region Methods from SelectionUnitInfoProvider
        /// <summary>
        /// Throws KeyNotFoundException when the organization was never added or has been removed.
        /// </summary>
        public IModelID GetSelectionUnitInfoModelID(OrganizationID organizationID)
        {
            return m_selectionUnitInfoList[organizationID].SelectionUnitInfoModelID;
        }

        public IDbSelectionUnitInfoProcessor GetSelectionUnitInfoProcessor(OrganizationID organizationID)
        {
            return m_selectionUnitInfoList[organizationID].SelectionUnitInfoProcessor;
        }
        #endregion

        #region Methods from IDbSelectionUnitInfoContainerProcessor

        public void AddSelectionUnitInfo(OrganizationID organizationID, IModelID modelID, IDbSelectionUnitInfoProcessor selectionUnitInfoProcessor)
        {
            // Dictionary.Add throws ArgumentException for an organization already registered, so
            // an entry must be removed before it is replaced.
            m_selectionUnitInfoList.Add(organizationID,
                new DbSelectionUnitInfoData (selectionUnitInfoProcessor, modelID)
                );
        }

        public void RemoveSelectionUnitInfo(OrganizationID organizationID)
        {
            // Removing an absent organization just returns false, which is ignored, so repeated
            // removal is harmless.
            m_selectionUnitInfoList.Remove(organizationID);
        }

        #endregion

        /// <summary>
        /// Holds both values for one organization so both lookups share a single dictionary entry;
        /// its setters are private, so a stored pair cannot be changed.
        /// </summary>
        private class DbSelectionUnitInfoData
        {
            #region Properties

            public IDbSelectionUnitInfoProcessor SelectionUnitInfoProcessor { get; private set; }
            public IModelID SelectionUnitInfoModelID { get; private set; }

            #endregion

            #region '.ctors'
            public DbSelectionUnitInfoData(IDbSelectionUnitInfoProcessor selectionUnitInfoProcessor, IModelID selectionUnitInfoModelID)
            {
                SelectionUnitInfoProcessor = selectionUnitInfoProcessor;
                SelectionUnitInfoModelID = selectionUnitInfoModelID;
            }
            #endregion
        }
    }
}
