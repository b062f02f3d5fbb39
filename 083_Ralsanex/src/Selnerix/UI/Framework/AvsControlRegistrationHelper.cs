using System;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Helps with the registration of controls in the Avs environment.
    /// </summary>
    internal class AvsControlRegistrationHelper
    {
        private IAvsControlRegistration m_avsControlRegistration;

        /// <summary>
        /// Initializes a new instance of the <see cref="Ralsanex.Selnerix.UI.Framework.AvsControlRegistrationHelper"/> class.
        /// </summary>
        /// <param name="avsControlRegistration">The avs control registration.</param>
        public AvsControlRegistrationHelper(IAvsControlRegistration avsControlRegistration)
        {
            m_avsControlRegistration = avsControlRegistration;
        }

        /// <summary>
        /// Generates control IDs.
        /// </summary>
        /// <param name="controlCollection">The control collection.</param>
        /// <param name="prefix">The prefix.</param>
        public void GenerateControlIds(Control.ControlCollection controlCollection, string prefix)
        {
            // Walks only the given collection; nested children are reached through recursion in
            // GenerateControlId.
            foreach (Control control in controlCollection)
            {
                GenerateControlId(control, prefix);
            }
        }

        /// <summary>
        /// Generates a given control's control ID.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="prefix">The prefix.</param>
        private void GenerateControlId(Control control, string prefix)
        {
            // IDs are set only on controls that are both a registration entry and an IAvsControl;
            // any other control is only looked through for children.
            if (control is IAvsControlRegistrationEntry && control is IAvsControl)
            {
                IAvsControlRegistrationEntry avsControl = control as IAvsControlRegistrationEntry;
                IAvsControl identifiableControl = control as IAvsControl;
                // An excluded control skips its whole subtree, not just itself.
                if (avsControl.AvsExcluded)
                {
                    return;
                }
                // Children get their IDs before the parent, and the name check below runs after
                // them.
                GenerateControlIds(control.Controls, prefix);
                if (string.IsNullOrEmpty(avsControl.AvsRegistrationName))
                {
                    Guard.Throw(new ApplicationException("AVS Registration Name is not set for Control <" + control + ">"));
                }
                // Example: prefix "Main" and name "Ok" give the ID "Main.Ok"; the prefix is the
                // same at every depth, so nesting is not reflected in the ID.
                identifiableControl.ControlID = new AvsControlID(string.Format("{0}.{1}", prefix, avsControl.AvsRegistrationName));
            }
            else
            {
                GenerateControlIds(control.Controls, prefix);
            }
        }

        /// <summary>
        /// Registers the controls.
        /// </summary>
        /// <param name="controlCollection">The control collection.</param>
        public void RegisterControls(Control.ControlCollection controlCollection)
        {
            foreach (Control control in controlCollection)
            {
                RegisterControl(control);
            }
        }

        /// <summary>
        /// Registers a given control.
        /// </summary>
        /// <param name="control">The control.</param>
        private void RegisterControl(Control control)
        {
            if (control is IAvsControlRegistrationEntry)
            {
                IAvsControlRegistrationEntry avsControl = control as IAvsControlRegistrationEntry;
                // Excluded entries hide all their descendants from registration, which matches the
                // exclusion rule used when IDs are generated.
                if (avsControl.AvsExcluded)
                {
                    return;
                }
                // Children register before their parent, giving a bottom-up order.
                RegisterControls(control.Controls);
                avsControl.Register(m_avsControlRegistration);
            }
            else
            {
                RegisterControls(control.Controls);
            }
        }

        /// <summary>
        /// Unregisters the controls.
        /// </summary>
        /// <param name="controlCollection">The control collection.</param>
        public void UnregisterControls(Control.ControlCollection controlCollection)
        {
            foreach (Control control in controlCollection)
            {
                UnregisterControl(control);
            }
        }

        /// <summary>
        /// Unregisters a given control.
        /// </summary>
        /// <param name="control">The control.</param>
        private void UnregisterControl(Control control)
        {
            if (control is IAvsControlRegistrationEntry)
            {
                IAvsControlRegistrationEntry avsControl = control as IAvsControlRegistrationEntry;
                // Skips the same subtrees that registration skipped, so unregistration mirrors it.
                if (avsControl.AvsExcluded)
                {
                    return;
                }
                // Children unregister before the parent, the same bottom-up order as registration.
                UnregisterControls(control.Controls);
                avsControl.Unregister(m_avsControlRegistration);
            }
            else
            {
                UnregisterControls(control.Controls);
            }
        }
        #region Properties

        #region Protected Properties
        /// <summary>
        /// Gets the AVS control registration.
        /// </summary>
        /// <value>The AVS control registration.</value>
        protected IAvsControlRegistration AvsControlRegistration
        {
            get { return m_avsControlRegistration; }
        }  
        #endregion

        #endregion
    }
}
