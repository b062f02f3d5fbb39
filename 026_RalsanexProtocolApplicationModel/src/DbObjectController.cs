/*
 * Owns one database model object and ties it into the client database manager and, as its
 * persistency description allows, into the persistable and save/load managers. Construction
 * registers the binary formatter and receives the model instance. Initialize checks that the
 * needed managers were supplied, sets the model to defaults, registers the load, save and restore
 * callbacks, and then calls OnInitialize. Dispose runs Uninitialize, then the derived cleanup,
 * then removes the formatter. m_isRaiseObjectChangedAllowed makes RaiseObjectChanged throw during
 * initialization, loads and default restores. Each allowed change notification also saves the
 * model through the persistable manager.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;

    using Ralsanex.Kernos.Framework.Core;

    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public abstract class DbObjectController<TIModel, TModel> :
        DbObjectProcessor,
        IDbObjectController,
        IInitializable
        where TIModel : class, IDbObject
        where TModel : DbObject, TIModel
    {
        #region Fields

        /// <summary>
        /// Set to null at the end of OnDispose.
        /// </summary>
        private IClientDbManager m_clientDbManager;
        /// <summary>
        /// The instance returned by the client database manager for this ID; the controller changes
        /// it in place and never replaces it.
        /// </summary>
        private readonly TModel m_model;
        private readonly IDbObjectID m_modelID;
        /// <summary>
        /// Non-null only if the model is persistable and a manager was passed. Uninitialize clears
        /// it, after which RaiseObjectChanged no longer saves.
        /// </summary>
        private IDbPersistableModelManager m_persistableModelManager;
        /// <summary>
        /// Non-null only if the model is portable and a manager was passed; Uninitialize clears it.
        /// </summary>
        private IDbSaveAndLoadModelManager m_saveAndLoadModelManager;
        private readonly IDbObjectTextFormatter<TModel> m_textFormatter;
        private readonly IDbObjectPersistencyDescription m_persistencyDescription;
        /// <summary>
        /// False until Initialize completes, and again for the length of each load and default
        /// restore.
        /// </summary>
        private bool m_isRaiseObjectChangedAllowed;

        #endregion // Fields

        #region Construction and Destruction

        /// <summary>
        /// Minimal form: text formatter and both model managers stay null, so Initialize throws if
        /// the description marks the model persistable or portable.
        /// </summary>
        protected DbObjectController(
            IDbObjectID modelID,
            IDbObjectBinaryFormatter<TModel> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager)
        {
            Guard.ThrowIfParamNull(modelID, "modelID");
            Guard.ThrowIfParamNull(binaryFormatter, "binaryFormatter");
            Guard.ThrowIfParamNull(persistencyDescription, "persistencyDescription");
            Guard.ThrowIfParamNull(clientDbManager, "clientDbManager");

            // The model object comes from the manager rather than being built here; IsAlwaysLive
            // is passed along with the formatter.
            m_model = clientDbManager.AddFormatter(
                modelID,
                persistencyDescription.IsAlwaysLive,
                binaryFormatter);

            m_modelID = modelID;
            m_clientDbManager = clientDbManager;
            m_persistencyDescription = persistencyDescription;
        }

        protected DbObjectController(
            IDbObjectID modelID,
            IDbObjectBinaryFormatter<TModel> binaryFormatter,
            IDbObjectTextFormatter<TModel> textFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            IDbPersistableModelManager persistableModelManager)
            : this(modelID, binaryFormatter, persistencyDescription, clientDbManager)
        {
            Guard.ThrowIfParamNull(textFormatter, "textFormatter");
            Guard.ThrowIfParamNull(persistableModelManager, "persistableModelManager");

            // The text formatter is stored even when neither manager is kept; the registrations in
            // Initialize use it.
            m_textFormatter = textFormatter;

            // only let us save/load on request by the db service, if this model is marked as persistable
            if (persistencyDescription.IsPersistable)
            {
                m_persistableModelManager = persistableModelManager;
            }
        }

        protected DbObjectController(
            IDbObjectID modelID,
            IDbObjectBinaryFormatter<TModel> binaryFormatter,
            IDbObjectTextFormatter<TModel> textFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            IDbPersistableModelManager persistableModelManager,
            IDbSaveAndLoadModelManager saveAndLoadModelManager)
            : this(
            modelID,
            binaryFormatter,
            textFormatter,
            persistencyDescription,
            clientDbManager,
            persistableModelManager)
        {
            // The manager must be non-null even when the model is not portable and it is
            // discarded.
            Guard.ThrowIfParamNull(saveAndLoadModelManager, "saveAndLoadModelManager");

            // only let us save/load on request by the db service, if this model is marked as portable
            if (persistencyDescription.IsPortable)
            {
                m_saveAndLoadModelManager = saveAndLoadModelManager;
            }
        }

        /// <summary>
        /// Uninitialize runs first so the managers unregister this model before derived cleanup,
        /// and the formatter is removed last, after derived code is done with the model.
        /// </summary>
        protected sealed override void OnDispose()
        {
            // uninitialize ourself
            Uninitialize();

            // let our descendants cleanup
            OnDbObjectControllerDispose();

            // notify the manager that we are done with our model
            m_clientDbManager.RemoveFormatter(m_modelID);

            m_clientDbManager = null;
        }

        #endregion // Construction and Destruction

        #region Properties

        protected TModel Model
        {
            get
            {
                return m_model;
            }
        }

        #endregion Properties

        #region IDbObjectController implementation

        [CoverageExcludeAttribute]
        protected virtual void OnDbObjectControllerDispose()
        {
        }

        #endregion // IDbObjectController implementation

        #region Methods

        /// <summary>
        /// Throws if disposed or if called while raising is blocked. Otherwise it notifies the
        /// client database manager and, for persistable models, saves the model at once.
        /// </summary>
        protected void RaiseObjectChanged()
        {
            Guard.ThrowIfTrue(
                IsDisposed,
                new ApplicationException("Hum ! This Model was disposed. You should have been told to get rid of it !!!"));
            Guard.ThrowIfFalse(
                m_isRaiseObjectChangedAllowed,
                new ApplicationException("Cannot call RaiseObjectChanged in Initialization/Load methods !!!"));

            m_clientDbManager.RaiseObjectChanged(m_modelID);

            if (m_persistableModelManager != null)
            {
                m_persistableModelManager.Save(m_modelID, m_model as IDbObject);
            }
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnUninitialize()
        {
        }

        protected virtual void OnLoadModel()
        {
        }

        #endregion

        #region IDbObjectController Members

        /// <summary>
        /// Raising is blocked from the start so InitializeModelToDefault and OnInitialize cannot
        /// call RaiseObjectChanged.
        /// </summary>
        public void Initialize()
        {
            m_isRaiseObjectChangedAllowed = false;

            // A persistable or portable model needs its manager, and the managers are only kept by
            // the longer constructors.
            Guard.ThrowIfTrue(
                m_persistencyDescription.IsPersistable && m_persistableModelManager == null,
                new ApplicationException("Cannot create this controller: " + GetType() + ". His model is marked as persistable but the controller didnt receive a text formatter and IDbPersistableModelManager"));

            Guard.ThrowIfTrue(
                m_persistencyDescription.IsPortable && m_saveAndLoadModelManager == null,
                new ApplicationException("Cannot create this controller: " + GetType() + ". His model is marked as portable but the controller didnt receive a text formatter and IDbSaveAndLoadModelManager"));

            // Defaults are applied before the managers are given the load callbacks.
            InitializeModelToDefault();

            if (m_saveAndLoadModelManager != null)
            {
                // The portable registration includes a load-completed callback but no
                // restore-default callbacks; the persistable one below has restore callbacks but
                // no load-completed callback.
                IDbSaveAndLoadModelRegistration<IDbTextFormatter> registration = DbSaveAndLoadModelRegistration.For(m_modelID)
                    .Formatter(m_textFormatter)
                    .OnLoadRequested(OnLoadRequested)
                    .OnLoadCompleted(OnLoadCompleted)
                    .OnSaveRequested(OnSaveRequested);

                m_saveAndLoadModelManager.AddModel(registration);
            }

            if (m_persistableModelManager != null)
            {
                IDbPersistableModelRegistration<IDbTextFormatter> registration = DbPersistableModelRegistration.For(m_modelID)
                    .Formatter(m_textFormatter)
                    .OnLoadRequested(OnLoadRequested)
                    .OnSaveRequested(OnSaveRequested)
                    .OnRestoreDefault(OnRestoreDefault)
                    .OnRestoreDefaultCompleted(OnRestoreDefaultCompleted);

                m_persistableModelManager.AddModel(registration);
            }

            OnInitialize();

            // Change notification becomes allowed only after derived initialization has finished.
            m_isRaiseObjectChangedAllowed = true;
        }

        /// <summary>
        /// OnUninitialize runs before the managers are unregistered. The managers are then nulled,
        /// so a second call only repeats OnUninitialize.
        /// </summary>
        public void Uninitialize()
        {
            OnUninitialize();

            if (m_saveAndLoadModelManager != null)
            {
                m_saveAndLoadModelManager.RemoveModel(m_modelID);
                m_saveAndLoadModelManager = null;
            }

            if (m_persistableModelManager != null)
            {
                m_persistableModelManager.RemoveModel(m_modelID);
                m_persistableModelManager = null;
            }
        }

        #endregion // IDbObjectController Members

        #region Private Methods

        /// <summary>
        /// Raising is blocked while loadProcessor writes into Model and OnLoadModel adjusts it. For
        /// the save/load manager the notification comes afterwards from OnLoadCompleted.
        /// </summary>
        private void OnLoadRequested(ILoadableModel loadProcessor)
        {
            m_isRaiseObjectChangedAllowed = false;

            loadProcessor.Load(Model);
            OnLoadModel();

            m_isRaiseObjectChangedAllowed = true;
        }

        private void OnSaveRequested(ISaveableModel saveProcessor)
        {
            saveProcessor.Save(Model);
        }

        /// <summary>
        /// Raises the change only after a load fully completes, which also saves the model if it is
        /// persistable.
        /// </summary>
        private void OnLoadCompleted()
        {
            RaiseObjectChanged();
        }

        /// <summary>
        /// Resets the model with raising blocked; OnRestoreDefaultCompleted then raises the single
        /// change notification.
        /// </summary>
        private void OnRestoreDefault()
        {
            m_isRaiseObjectChangedAllowed = false;

            InitializeModelToDefault();

            m_isRaiseObjectChangedAllowed = true;
        }

        private void OnRestoreDefaultCompleted()
        {
            RaiseObjectChanged();
        }

        /// <summary>
        /// Must set Model to its defaults; it is called with raising blocked, from Initialize and
        /// on default restore.
        /// </summary>
        protected abstract void InitializeModelToDefault();

        #endregion
    }
}
