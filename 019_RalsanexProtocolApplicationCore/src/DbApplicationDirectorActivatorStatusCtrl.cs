/*
 * Keeps a controller model in step with an IDirectorActivatorStatus by handling that status
 * object's change-begin and change-done events. The handlers are attached in the constructor and
 * detached on dispose. A begin event marks the director as changing. A done event copies the
 * currently activated director and clears the flag. Each event ends by raising ObjectChanged.
 * While models are connected, the same updates are also forwarded to an active-unit-monitor
 * processor taken from the dependencies provider.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class DbApplicationDirectorActivatorStatusCtrl :
         DbModelObjectController<IDbApplicationDirectorActivatorStatusDependenciesProvider, IDbApplicationDirectorActivatorStatus, DbApplicationDirectorActivatorStatus>,
            IDbApplicationDirectorActivatorStatusCtrl
    {
        #region Constructors

        /// <summary>
        /// The handlers are attached here, before models are connected. An event that arrives
        /// earlier updates only the model, because the processor field is still null.
        /// </summary>
        public DbApplicationDirectorActivatorStatusCtrl(IDirectorActivatorStatus activatorStatus, IDbObjectID modelID, IDbObjectBinaryFormatter<DbApplicationDirectorActivatorStatus> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, modelID, binaryFormatter, persistencyDescription, clientDbManager)
        {
            m_activatorStatus = activatorStatus;
            m_activatorStatus.DirectorChangeBeginEvent += activatorStatus_DirectorChangeBeginEvent;
            m_activatorStatus.DirectorChangeDoneEvent += activatorStatus_DirectorChangeDoneEvent;
        }

        #endregion

        #region Private Attributes

        private readonly IDirectorActivatorStatus m_activatorStatus;

        /// <summary>
        /// Assigned on connect and set back to null on disconnect. A null value means updates are
        /// not forwarded.
        /// </summary>
        private IDbActiveUnitMonitorProcessor m_dbActiveUnitMonitorProcessor;

        #endregion

        #region Private Methods

        private void activatorStatus_DirectorChangeBeginEvent(object sender, EventArgs e)
        {
            this.Model.IsDirectorChanging.Value = true;

            if (m_dbActiveUnitMonitorProcessor != null)
            {
                m_dbActiveUnitMonitorProcessor.SetIsDirectorChangingState(true);
            }

            this.RaiseObjectChanged();
        }

        /// <summary>
        /// The new director is stored before the changing flag is cleared, in both the processor
        /// and the model. An observer that sees the flag go false therefore already has the new
        /// director.
        /// </summary>
        private void activatorStatus_DirectorChangeDoneEvent(object sender, EventArgs e)
        {
            this.Model.CurrentlyActivatedDirector.Value = m_activatorStatus.CurrentlyActivatedDirector;

            if (m_dbActiveUnitMonitorProcessor != null)
            {
                m_dbActiveUnitMonitorProcessor.SetCurrentDirector(m_activatorStatus.CurrentlyActivatedDirector);            
                m_dbActiveUnitMonitorProcessor.SetIsDirectorChangingState(false);
            }

            this.Model.IsDirectorChanging.Value = false;

            this.RaiseObjectChanged();
        }

        #endregion        

        #region Override Methods

        protected override void OnApplicationConnectModels(IDbApplicationDirectorActivatorStatusDependenciesProvider modelProvider)
        {
            m_dbActiveUnitMonitorProcessor = modelProvider.ActiveUnitMonitorOperation;
            // The processor receives the current director as soon as it is connected, so it does
            // not wait for the next change-done event.
            m_dbActiveUnitMonitorProcessor.SetCurrentDirector(m_activatorStatus.CurrentlyActivatedDirector);
        }

        protected override void OnApplicationDisconnectModels()
        {
            m_dbActiveUnitMonitorProcessor = null;
        }

        protected override void OnDbObjectControllerDispose()
        {
            // Detaching both handlers means the status object no longer keeps a reference to this
            // controller after dispose.
            m_activatorStatus.DirectorChangeBeginEvent -= activatorStatus_DirectorChangeBeginEvent;
            m_activatorStatus.DirectorChangeDoneEvent -= activatorStatus_DirectorChangeDoneEvent;
        }

        protected override void InitializeModelToDefault()
        {
            // The model starts Unavailable and its data Unavailable until the first director event fills them.
            this.Model.State = ObjectState.Unavailable;

            this.Model.CurrentlyActivatedDirector.State = DataState.Unavailable;

            this.Model.IsDirectorChanging.State = DataState.Unavailable;
        }

        #endregion
    }
}
