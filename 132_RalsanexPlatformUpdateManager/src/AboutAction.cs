/*
 * Shows an About dialog as a modal window, choosing one of three form variants by the device type
 * in the product information. Execute creates a deck workspace builder if none exists. Unless a
 * form was passed to the constructor or set through AboutWorkSpace, it then builds the form from
 * the work context and that builder. After the dialog closes, the form is disposed and both fields
 * are cleared, so every later call builds new objects and a supplied form is shown only once.
 */
using System;
using Ralsanex.Kernos.UI.Framework;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Provides an About dialog.
    /// </summary>
    public class AboutAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        private DeckWorkspaceBuilder m_builder;
        private SingleWorkspaceForm m_aboutWorkSpace;     
        private readonly IWorkContext m_workContext;

        /// <summary>
        /// Create the Action.
        /// </summary>
        public AboutAction(IWorkContext workContext)
            : this(workContext, null)
        {
        }

        /// <summary>
        /// Create the Action.
        /// </summary>
        public AboutAction(IWorkContext workContext, SingleWorkspaceForm popup)
        {
            // Rejects a null work context before storing it, so WorkContext never returns null.
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;

            // May be null, in which case Execute creates the form itself.
            m_aboutWorkSpace = popup;

        }


        /// <summary>
        /// Display the About modal dialog box.
        /// </summary>
        public override void Execute()
        {
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace),
                              new ViewContext("Popup")), false, false);
            }

            if (m_aboutWorkSpace == null)
            {
                // The v2 device constant selects AboutForm_v2 and the FTB1 constant selects
                // AboutForm_FTB1. Any other device type falls back to AboutForm.
                if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2)
                {
                    m_aboutWorkSpace = new AboutForm_v2(WorkContext, m_builder);
                    m_aboutWorkSpace.Text = Resources.About_UpdateManager;
                }
                else if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
                {
                    m_aboutWorkSpace = new AboutForm_FTB1(WorkContext, m_builder);
                    m_aboutWorkSpace.Text = Resources.About_UpdateManager;
                }
                else
                {
                    m_aboutWorkSpace = new AboutForm(WorkContext, m_builder);
                    m_aboutWorkSpace.Text = Resources.About_UpdateManager;
                }
            }
            m_aboutWorkSpace.ShowDialog();
            m_aboutWorkSpace.Dispose();
            // Clearing both fields after disposal keeps the next Execute from reusing a disposed
            // form.
            m_aboutWorkSpace = null;
            m_builder = null;
        }


        #region Properties
        /// <summary>
        /// A form set here before Execute replaces the one Execute would build, and Execute clears
        /// it afterwards.
        /// </summary>
        public SingleWorkspaceForm AboutWorkSpace
        {
            get { return m_aboutWorkSpace; }
            set { m_aboutWorkSpace = value; }
        }

        /// <summary>
        /// The WorkContext that created this Action.
        /// </summary>
        public IWorkContext WorkContext
        {
            get
            {
                return m_workContext;
            }
        }

        #endregion

    }
}
