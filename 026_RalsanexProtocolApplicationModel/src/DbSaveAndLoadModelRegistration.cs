using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Action = System.Action;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Startup entry point for the fluent registration.
    /// </summary>
    public static class DbSaveAndLoadModelRegistration
    {
        /// <summary>
        /// Entry point to register a new save and load model to the root of this object.
        /// </summary>
        /// <param name="objectID">The object ID of the model.</param>
        /// <returns>The registration setup.</returns>
        public static IDbSaveAndLoadModelRegistrationSetup<IDbTextFormatter> For(IDbObjectID objectID)
        {
            // The formatter type is always fixed to IDbTextFormatter through this entry point.
            return new DbSaveAndLoadModelRegistrationSetup<IDbTextFormatter>(objectID);
        }
    }

    /// <summary>
    /// A Db save and load model registration part.
    /// </summary>
    internal sealed class DbSaveAndLoadModelRegistrationSetup<TFormatter> : IDbSaveAndLoadModelRegistrationSetup<TFormatter>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly DbSaveAndLoadModelDescription<TFormatter> m_description;

        /// <summary>
        /// Each fluent setter overwrites its field in the description, so when a setter is called
        /// more than once the last call wins. Setters that are never called leave their field at
        /// its default.
        /// </summary>
        public DbSaveAndLoadModelRegistrationSetup(IDbObjectID objectID)
        {
            m_dbObjectID = objectID;
            m_description = new DbSaveAndLoadModelDescription<TFormatter>();
        }

        public IDbSaveAndLoadModelRegistrationSetup<TFormatter> Formatter(TFormatter formatter)
        {
            m_description.Formatter = formatter;
            return this;
        }

        public IDbSaveAndLoadModelRegistrationSetup<TFormatter> OnSaveRequested(Action<ISaveableModel> saveRequestedCallback)
        {
            m_description.SaveRequestedCallback = saveRequestedCallback;
            return this;
        }

        public IDbSaveAndLoadModelRegistrationSetup<TFormatter> OnLoadRequested(Action<ILoadableModel> loadRequestedCallback)
        {
            m_description.LoadRequestedCallback = loadRequestedCallback;
            return this;
        }

        public IDbSaveAndLoadModelRegistrationSetup<TFormatter> OnLoadCompleted(Action loadCompletedCallback)
        {
            m_description.LoadCompletedCallback = loadCompletedCallback;
            return this;
        }

        #region IDbSaveAndLoadModelRegistration<TFormatter> Members

        public IDbObjectID ID
        {
            get { return m_dbObjectID; }
        }

        public IDbSaveAndLoadModelDescription<TFormatter> Description
        {
            get { return m_description; }
        }

        #endregion
    }

    /// <summary>
    /// An implementation of IDbSaveAndLoadModelDescription.
    /// </summary>
    public class DbSaveAndLoadModelDescription<TFormatter> : IDbSaveAndLoadModelDescription<TFormatter>
    {
        /// <summary>
        /// The formatter used by the model.
        /// </summary>
        public TFormatter Formatter { get; set; }

        /// <summary>
        /// The method to invoke after transmission of the database contents.
        /// </summary>
        public Action LoadCompletedCallback { get; set; }

        /// <summary>
        /// The method to execute when the model is asked to go and save itself.
        /// </summary>
        public Action<ISaveableModel> SaveRequestedCallback { get; set; }

        /// <summary>
        /// The method to execute when the model is asked to go and load itself.
        /// </summary>
        public Action<ILoadableModel> LoadRequestedCallback { get; set; }
    }
}
