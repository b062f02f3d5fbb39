/*
 * Tracks which director should be active and pushes changes to an activation controller while one
 * is attached. EnableActivation attaches the controller and activates the current director, or
 * falls back to the browser's first entry. After that, an applied selection that differs from the
 * current ID updates the ID and, if a controller is attached, activates it. Every activation is
 * bracketed by BeginDirectorChange and EndDirectorChange, and the controller is attached, detached
 * and driven under m_accessLock.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbApplicationDirectorActivationProcessor : DbObjectProcessor, IDbApplicationDirectorActivationProcessor, IDirectorActivationModel
    {
        public DbApplicationDirectorActivationProcessor(IDirectorIDBrowser directorIDDatabaseBrowser)
        {
            m_directorIDDatabaseBrowser = directorIDDatabaseBrowser;
        }

        #region IDbApplicationDirectorActivationProcessor members

        public void EnableActivation(IDirectorActivationController activationController)
        {
            lock (m_accessLock)
            {
                // Enabling a second time, or with a null controller, is rejected before any field
                // changes.
                Guard.ThrowIfParamNotNull(m_directorActivationController, "We're already enabled !!!!");
                Guard.ThrowIfParamNull(activationController, "activationController must not be null !!");
                
                m_directorActivationController = activationController;

                // Try to keep current director id on enable, if fails, just enable the first one available
                if (!m_directorIDDatabaseBrowser.ContainsDirector(m_currentDirectorID))
                {
                    m_currentDirectorID = m_directorIDDatabaseBrowser.Count > 0 ? m_directorIDDatabaseBrowser[0] : null;                    
                }

                // The Begin, Activate and End calls run in this order, the same sequence
                // OnApplyCurrentSelection uses.
                m_directorActivationController.BeginDirectorChange();

                m_directorActivationController.ActivateDirector(m_currentDirectorID);

                m_directorActivationController.EndDirectorChange();
            }
        }

        public void DisableActivation()
        {
            lock (m_accessLock)
            {
                // Disabling without an attached controller is rejected. After a successful
                // disable, applied selections only update the stored ID.
                Guard.ThrowIfParamNull(m_directorActivationController, "We're NOT enabled !!!!");                                
                m_directorActivationController = null;
            }
        }

        #endregion


        #region IOrganizationUnitSelectionModelListener members

        /// <summary>
        /// These listener callbacks do nothing; only OnApplyCurrentSelection reacts to selection.
        /// </summary>
        public void OnSelected(OrganizationID senderId, UnitType targetType)
        {
        }

        public void OnSynchronized(OrganizationID senderId, UnitType targetType)
        {
        }

        public void OnDeselected(OrganizationID senderId, UnitType targetType)
        {
        }

        public void OnPreApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {
        }

        public void OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {            
            // A null sender is rejected, and an ID equal to the current one triggers no
            // activation.
            Guard.ThrowIfParamNull(senderId, "Can't apply an unknown Id in ApplicationDirectorActivationModel.");

            if (m_currentDirectorID != senderId)
            {
                lock (m_accessLock)
                {
                    // If modified, ask for changing Director activation.
                    m_currentDirectorID = senderId;

                    // If processor is enabled
                    if (m_directorActivationController != null)
                    {                                      
                        m_directorActivationController.BeginDirectorChange();

                        m_directorActivationController.ActivateDirector(m_currentDirectorID);

                        m_directorActivationController.EndDirectorChange();
                    }
                }
            }
        }

        /// <summary>
        /// These checks never block a select, deselect or apply.
        /// </summary>
        public bool VerifyIfCanSelect(OrganizationID senderId, UnitType targetType)
        {
            return true;
        }
        public bool VerifyIfCanDeselect(OrganizationID senderId, UnitType targetType)
        {
            return true;
        }
        public bool VerifyIfCanApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {
            return true;
        }

        #endregion

        #region ILocalDirectorActivationModel Members

        /// <summary>
        /// This only stores the ID and does not take the lock. The ID is kept on the next
        /// EnableActivation if the browser contains it.
        /// </summary>
        public void SetDefaultDirectorToActivate(OrganizationID organizationID)
        {
            m_currentDirectorID = organizationID;
        }

        #endregion
        #region private section

        /// <summary>
        /// Serializes attaching, detaching and driving the controller, together with updates to the
        /// current ID in those paths.
        /// </summary>
        private readonly object m_accessLock = new object();
        private OrganizationID m_currentDirectorID;
        private IDirectorActivationController m_directorActivationController;
        private readonly IDirectorIDBrowser m_directorIDDatabaseBrowser;

        #endregion
    }
}
