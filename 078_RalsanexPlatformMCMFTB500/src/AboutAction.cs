/*
 * Shows an About dialog that depends on the current device type. Execute creates a popup deck
 * workspace builder if none exists. It then uses the form supplied through the constructor or
 * AboutWorkSpace, or else builds a device-specific form. It shows that form modally, then disposes
 * it and clears both fields so the next call starts fresh.
 */
using Ralsanex.Kernos.UI.Framework;
using LicenseInstrument.FTB500;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class AboutAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        private DeckWorkspaceBuilder m_builder;
        private SingleWorkspaceForm m_aboutWorkSpace;
        private readonly IWorkContext m_workContext;
        private string m_deviceType;
        
        public AboutAction(IWorkContext workContext)
            :this(workContext, null)
        {
		}

		/// <summary>
		/// An injected popup is used by the first Execute only, because Execute clears the field
		/// afterwards.
		/// </summary>
		public AboutAction(IWorkContext workContext, AboutForm popup)
		{
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_aboutWorkSpace = popup;
		}

		public override void Execute()
		{
            m_deviceType = MaintenanceContractManagerConstants.GetCurrentDeviceType();
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),false, false);
            }

            if (m_aboutWorkSpace == null)
            {
                // Any device type other than these two falls back to the base AboutForm.
                if (m_deviceType == MaintenanceContractManagerConstants.DeviceFTB200v2)
                {
                    m_aboutWorkSpace = new AboutForm_v2(WorkContext, m_builder);
                    m_aboutWorkSpace.Text = Properties.Resources.About_MaintenanceContractManager;
                }
                else if (m_deviceType == MaintenanceContractManagerConstants.DeviceFTB1)
                {
                    m_aboutWorkSpace = new AboutForm_FTB1(WorkContext, m_builder);
                    m_aboutWorkSpace.Text = Properties.Resources.About_MaintenanceContractManager;
                }
                else
                {
                    m_aboutWorkSpace = new AboutForm(WorkContext, m_builder);
                    m_aboutWorkSpace.Text = Properties.Resources.About_MaintenanceContractManager;
                }
            }
            
            m_aboutWorkSpace.ShowDialog();
            // Clearing the form afterwards keeps the next Execute from showing a disposed form.
            m_aboutWorkSpace.Dispose();
            m_aboutWorkSpace = null;
            m_builder = null;
		}

        /// <summary>
        /// A form set here replaces the device-based choice for the next Execute only.
        /// </summary>
        public SingleWorkspaceForm AboutWorkSpace
        {
            get { return m_aboutWorkSpace; }
            set { m_aboutWorkSpace = value; }
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }
    }
}
