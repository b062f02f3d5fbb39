/*
 * A serializable data object that holds the current organization selection and a list of
 * organization IDs, each wrapped in a database data holder created once in the constructor. The
 * public properties expose the concrete holder types, while the explicit IDbUnitSelectionModel
 * properties return the same two instances through the interface types.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    [Serializable]
    public class DbUnitSelectionModel : DbObject, IDbUnitSelectionModel
    {
        #region Member Variables
        private DbData<OrganizationID> m_currentSelection;
        private DbDataList<OrganizationID> m_infoList;
        #endregion
        
        #region Construction
        public DbUnitSelectionModel()
        {
            m_currentSelection = new DbData<OrganizationID>();
            m_infoList = new DbDataList<OrganizationID>();
        }
        #endregion
        
        #region IDbUnitSelectionModel Members
        public DbData<OrganizationID> CurrentSelection
        {
            get { return m_currentSelection; }
        }

        public DbData<List<OrganizationID>> InfoList
        {
            // The list field is returned as DbData<List<OrganizationID>> here and as
            // IDbData<IList<OrganizationID>> below, so both views share one instance.
            get { return m_infoList; }
        }
        #endregion

        #region IDbObject Members

        IDbData<OrganizationID> IDbUnitSelectionModel.CurrentSelection
        {
            get { return m_currentSelection; }
        }

        IDbData<IList<OrganizationID>> IDbUnitSelectionModel.InfoList
        {
            get { return m_infoList; }
        }

        #endregion
}
}
