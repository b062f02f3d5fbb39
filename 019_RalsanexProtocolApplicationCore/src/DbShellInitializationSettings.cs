using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides an implementation that serializes/deserializes including Ralsanex objects in instances of type DbShellInitializationSettings.
    /// </summary>
    [Serializable]
    public class DbShellInitializationSettings : Instrument.DatabaseTypes.DbObject, IDbShellInitializationSettings
    {
        /// <summary>
        /// All three data fields are created in the constructor, so the getters never return null.
        /// </summary>
        private Instrument.DatabaseTypes.DbData<bool> m_restoreFactoryDefaults;
        private Instrument.DatabaseTypes.DbData<bool> m_confirmationRequiredBeforeRestore;
        private Instrument.DatabaseTypes.DbData<OrganizationID> m_directorToActivate;

        public DbShellInitializationSettings()
        {
            m_restoreFactoryDefaults = new Instrument.DatabaseTypes.DbData<bool>();
            m_confirmationRequiredBeforeRestore = new Instrument.DatabaseTypes.DbData<bool>();
            m_directorToActivate = new Instrument.DatabaseTypes.DbData<OrganizationID>();
        }
        
        /// <summary>
        /// Get shell initialization settings restore factory defaults.
        /// </summary>
        public Instrument.DatabaseTypes.DbData<bool> RestoreFactoryDefaults
        {
            get { return m_restoreFactoryDefaults; }
        }
              
        /// <summary>
        /// Get shell initialization settings confirmation required before restore.
        /// </summary>
        public Instrument.DatabaseTypes.DbData<bool> ConfirmationRequiredBeforeRestore
        {
            get { return m_confirmationRequiredBeforeRestore; }
        }

        /// <summary>
        /// Get shell initialization settings director to activate.
        /// </summary>
        public Instrument.DatabaseTypes.DbData<OrganizationID> DirectorToActivate
        {
            // The public properties return the concrete DbData type; the explicit interface
            // members below return the same instances as IDbData.
            get { return m_directorToActivate; }
        }

        /// <summary>
        /// Get shell initialization settings restore factory defaults.
        /// </summary>
        Instrument.DatabaseTypes.IDbData<bool> IDbShellInitializationSettings.RestoreFactoryDefaults
        {
            // This is the same field as the public property, so changes made through either one
            // are seen by both.
            get { return m_restoreFactoryDefaults; }
        }
                
        /// <summary>
        /// Get shell initialization settings confirmation required before restore.
        /// </summary>
        Instrument.DatabaseTypes.IDbData<bool> IDbShellInitializationSettings.ConfirmationRequiredBeforeRestore
        {
            get { return m_confirmationRequiredBeforeRestore; }
        }

        /// <summary>
        /// Get shell initialization settings director to activate.
        /// </summary>
        Instrument.DatabaseTypes.IDbData<OrganizationID> IDbShellInitializationSettings.DirectorToActivate
        {
            get { return m_directorToActivate; }
        }
    }
}
