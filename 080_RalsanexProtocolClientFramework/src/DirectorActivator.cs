/*
 * Switches the active director between directors looked up by OrganizationID in the director
 * database and a fallback default director. Enable stores an activation model and hands this
 * object to it. The model is then expected to call ActivateDirector through the controller
 * interface, and Enable throws unless some director ends up active. Enabled means only that a
 * model is stored, so DefaultDirector must be set before Enable and cannot change while enabled.
 * Each real switch, including the teardown in Disable, is bracketed by DirectorChangeBeginEvent
 * and DirectorChangeDoneEvent.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Types;

    internal sealed class DirectorActivator : IDirectorActivator 
                                            , IDirectorActivationController
                                            , IDirectorActivatorStatus
    {
        #region Construction
            public DirectorActivator(IDirectorControllerDatabaseBrowser directorDatabaseBrowser)
            {
                Guard.ThrowIfParamNull(directorDatabaseBrowser, "directorDatabaseBrowser");
                m_directorDatabaseBrowser = directorDatabaseBrowser;
            }
        #endregion

        #region Implementation of IDirectorActivatorStatus
            public event EventHandler DirectorChangeBeginEvent;
            public event EventHandler DirectorChangeDoneEvent;
        #endregion

        #region Implementation of IDirectorActivator
            public IDefaultDirector DefaultDirector
            {
                set
                {
                    // The setter is blocked while enabled because ActivateDirector may activate or
                    // deactivate the default at any time. Assigning null here during Shell
                    // teardown therefore requires Disable to have run first.
                    Guard.ThrowIfTrue(Enabled, new ApplicationException("Cannot change the DefaultDirector once enabled !!!"));
                    m_defaultDirector = value;
                }
            }

            public void Enable(IDirectorActivationModel directorActivationModel)
            {
                Guard.ThrowIfParamNull(directorActivationModel, "directorActivationModel");
                Guard.ThrowIfTrue(Enabled, new ApplicationException("Trying to enable the DirectorActivator but it is already enabled !"));
                // The default is required up front because any unknown or null director id falls
                // back to it.
                Guard.ThrowIfParamNull(m_defaultDirector, "m_defaultDirector");

                // The model is stored before EnableActivation so Enabled is already true during
                // the callback, letting the model's ActivateDirector call pass its guard.
                m_directorActivationModel = directorActivationModel;
                m_directorActivationModel.EnableActivation(this);

                // Catches a model whose EnableActivation returned without activating anything,
                // which would leave no director active while enabled.
                Guard.ThrowIfFalse(CurrentlyActivatedDirector != null || m_defaultDirectorActivated, new ApplicationException("The call to EnableActivation on the ActivationModel MUST activate a Director !!!"));
            }
            public void Disable()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("Trying to disable the ScenarioActivator but it was not enabled !"));
                // The model stops first, then the active director is torn down, and the model is
                // cleared last. Clearing it earlier would make Enabled false too soon.
                m_directorActivationModel.DisableActivation();
                DeactivateDirector();
                m_directorActivationModel = null;
            }

            public OrganizationID CurrentlyActivatedDirector { get; private set; }
        #endregion

        #region Implementation of IDirectorActivationController
            /// <summary>
            /// Begin and End only check the enabled state and raise no events. The change events
            /// come from the actual switch in ActivateDirector.
            /// </summary>
            void IDirectorActivationController.BeginDirectorChange()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The DirectorActivator must be enabled before calling this method !"));
            }
            void IDirectorActivationController.ActivateDirector(OrganizationID directorIdToActivate)
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The DirectorActivator must be enabled before calling this method !"));
                ActivateDirector(directorIdToActivate);
            }
            void IDirectorActivationController.EndDirectorChange()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The DirectorActivator must be enabled before calling this method !"));

            }
        #endregion

        #region Director activation/deactivation
            private void ActivateDirector(OrganizationID directorIdToActivate)
            {
                // The requested id is remembered even when it is null or unknown, and the
                // comparison below is made against it.
                m_directorIdDToActivate = directorIdToActivate;
                ActivateDirector();
            }

            private void ActivateDirector()
            {
                // There are two no-op cases: a null request while the default is already active,
                // and a request for the director that is already current. A null request while a
                // director is active, or an id request while the default is active, still goes on
                // to switch.
                if ((m_directorIdDToActivate == null && m_defaultDirectorActivated) || 
                    (m_directorIdDToActivate != null && CurrentlyActivatedDirector == m_directorIdDToActivate))
                {
                    return;
                }
                else
                {
                    if(DirectorChangeBeginEvent != null) DirectorChangeBeginEvent(this, null);
                    // The old director is deactivated before the new one is activated, so at most
                    // one is active at a time.
                    if (CurrentlyActivatedDirector != null)
                    {
                        IClientUnitController oldActivatedDirector = m_directorDatabaseBrowser[CurrentlyActivatedDirector];
                        oldActivatedDirector.Deactivate();
                        CurrentlyActivatedDirector = null;
                    }
                    if(m_defaultDirectorActivated)
                    {
                        m_defaultDirector.Deactivate();
                        m_defaultDirectorActivated = false;
                    }

                    // An id that is not in the database falls back to the default. For example, an
                    // unknown X activates the default and leaves CurrentlyActivatedDirector null.
                    // Requesting X again then finds null not equal to X, so the default is
                    // deactivated and reactivated, with both events.
                    if (m_directorIdDToActivate != null && m_directorDatabaseBrowser.ContainsDirector(m_directorIdDToActivate))
                    {
                        IClientUnitController newActivatedDirector = m_directorDatabaseBrowser[m_directorIdDToActivate];
                        // The current id is recorded before Activate is called.
                        CurrentlyActivatedDirector = m_directorIdDToActivate;
                        newActivatedDirector.Activate();
                    }
                    else
                    {
                        m_defaultDirector.Activate();
                        m_defaultDirectorActivated = true;
                    }

                    if (DirectorChangeDoneEvent != null) DirectorChangeDoneEvent(this, null);
                }
            }

            private void DeactivateDirector()
            {
                // Both events fire even when nothing was active, so listeners can see a Begin/Done
                // pair that has no actual change in it.
                if (DirectorChangeBeginEvent != null) DirectorChangeBeginEvent(this, null);
                if (CurrentlyActivatedDirector != null)
                {
                    IClientUnitController oldActivatedDirector = m_directorDatabaseBrowser[CurrentlyActivatedDirector];
                    oldActivatedDirector.Deactivate();
                    CurrentlyActivatedDirector = null;
                }
                if (m_defaultDirectorActivated)
                {
                    m_defaultDirector.Deactivate();
                    m_defaultDirectorActivated = false;
                }
                if (DirectorChangeDoneEvent != null) DirectorChangeDoneEvent(this, null);
            }
        #endregion

        #region Private properties
            private bool Enabled
            {
                get { return m_directorActivationModel != null; }
            }
        #endregion

        #region Private data
            private readonly IDirectorControllerDatabaseBrowser m_directorDatabaseBrowser;
            private bool m_defaultDirectorActivated;
            private IDirectorActivationModel m_directorActivationModel;
            /// <summary>
            /// Holds the last requested id, not necessarily the one that was activated.
            /// </summary>
            private OrganizationID m_directorIdDToActivate;
            private IDefaultDirector m_defaultDirector;
        #endregion
    }
}
