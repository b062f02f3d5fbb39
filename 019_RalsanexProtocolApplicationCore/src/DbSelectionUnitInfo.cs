/*
 * Serializable database record describing one selectable unit: its organization ID, name,
 * availability, selection state and unit type. Each value sits in its own DbData holder created in
 * the constructor. The concrete and interface properties return the same holder instances, so a
 * change made through either view reaches the same data.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    [Serializable]
    public class DbSelectionUnitInfo : DbObject, IDbSelectionUnitInfo
    {
        private DbData<OrganizationID> m_organizationID;
        private DbData<string> m_name;
        private DbData<bool> m_isAvailable;
        private DbData<bool> m_isSelected;
        private DbData<UnitType> m_unitType;

        /// <summary>
        /// All holders are created here and are not reassigned anywhere else, so the properties do
        /// not return null.
        /// </summary>
        public DbSelectionUnitInfo()
        {
            m_organizationID = new DbData<OrganizationID>();
            m_name = new DbData<string>();
            m_isAvailable = new DbData<bool>();
            m_isSelected = new DbData<bool>();
            m_unitType = new DbData<UnitType>();
        }

        public DbData<OrganizationID> OrganizationID
        {
            get { return m_organizationID; }
        }

        public DbData<string> Name
        {
            get { return m_name; }
        }

        public DbData<bool> IsAvailable
        {
            get { return m_isAvailable; }
        }

        public DbData<bool> IsSelected
        {
            get { return m_isSelected; }
        }

        public DbData<UnitType> UnitType
        {
            get { return m_unitType; }
        }

        /// <summary>
        /// Explicit interface members expose the holders as IDbData, so interface callers do not
        /// see the concrete DbData type.
        /// </summary>
        IDbData<OrganizationID> IDbSelectionUnitInfo.OrganizationID
        {
            get { return m_organizationID; }
        }

        IDbData<string> IDbSelectionUnitInfo.Name
        {
            get { return m_name; }
        }

        IDbData<bool> IDbSelectionUnitInfo.IsAvailable
        {
            get { return m_isAvailable; }
        }

        IDbData<bool> IDbSelectionUnitInfo.IsSelected
        {
            get { return m_isSelected; }
        }

        IDbData<UnitType> IDbSelectionUnitInfo.UnitType
        {
            get { return m_unitType; }
        }
    }
}
