/*
 * Collects the settings for one persistable model through a fluent builder. Each setup method
 * stores one formatter or callback in a DbPersistableModelDescription and returns the same
 * instance, so calls can be chained. The object ID and the filled description are then read back
 * through ID and Description. Calling a setup method twice overwrites the earlier value, and
 * anything never set stays at its default, which is null for the callbacks.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class DbPersistableModelRegistrationSetup<TFormatter> : IDbPersistableModelRegistrationSetup<TFormatter>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly DbPersistableModelDescription<TFormatter> m_description;

        public DbPersistableModelRegistrationSetup(IDbObjectID objectID)
        {
            m_dbObjectID = objectID;
            // The description is created once here and handed out by reference through
            // Description, so chained calls made later still show up in it.
            m_description = new DbPersistableModelDescription<TFormatter>();
        }

        #region IDbPersistableModelRegistrationSetup<TFormatter> Members

        public IDbPersistableModelRegistrationSetup<TFormatter> Formatter(TFormatter formatter)
        {
            m_description.Formatter = formatter;
            return this;
        }

        public IDbPersistableModelRegistrationSetup<TFormatter> OnSaveRequested(Action<ISaveableModel> saveRequestedCallback)
        {
            m_description.SaveRequestedCallback = saveRequestedCallback;
            return this;
        }

        public IDbPersistableModelRegistrationSetup<TFormatter> OnLoadRequested(Action<ILoadableModel> loadRequestedCallback)
        {
            m_description.LoadRequestedCallback = loadRequestedCallback;
            return this;
        }

        public IDbPersistableModelRegistrationSetup<TFormatter> OnRestoreDefault(Action restoreDefaultCallback)
        {
            m_description.RestoreDefaultCallback = restoreDefaultCallback;
            return this;
        }

        public IDbPersistableModelRegistrationSetup<TFormatter> OnRestoreDefaultCompleted(Action restoreDefaultCompletedCallback)
        {
            m_description.RestoreDefaultCompletedCallback = restoreDefaultCompletedCallback;
            return this;
        }

        #endregion

        #region IDbPersistableModelRegistration<TFormatter> Members

        public IDbObjectID ID
        {
            get { return m_dbObjectID; }
        }

        public IDbPersistableModelDescription<TFormatter> Description
        {
            get { return m_description; }
        }

        #endregion
    }

    /// <summary>
    /// A plain property bag with public setters. It does no validation, so a null formatter or
    /// callback is stored as given.
    /// </summary>
    public class DbPersistableModelDescription<TFormatter> : IDbPersistableModelDescription<TFormatter>
    {
        public TFormatter Formatter { get; set; }
        public Action<ISaveableModel> SaveRequestedCallback { get; set; }
        public Action<ILoadableModel> LoadRequestedCallback { get; set; }
        public Action RestoreDefaultCallback { get; set; }
        public Action RestoreDefaultCompletedCallback { get; set; }
    }

}
