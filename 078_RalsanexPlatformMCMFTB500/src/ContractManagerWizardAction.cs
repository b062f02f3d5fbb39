/*
 * Opens the contract manager workspace as a modal dialog each time Execute runs. If no builder
 * exists, it makes one for the "Popup" view context, and if no workspace exists, it creates one
 * from the stored work context. Once the dialog closes, both are dropped so the next run builds
 * them again.
 */
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.MCM.FTB500.Properties;
using System;
using System.Windows.Forms;

namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// Defines a class to launch the contract manager process...
    /// </summary>
    public class ContractManagerWizardAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject 
    {
        // Sets up and manages the contract manager work space 
        private DeckWorkspaceBuilder m_builder;
        private ContractManagerWorkSpace m_contractManagerWorkSpace;
        private readonly IWorkContext m_workContext;
        public ContractManagerWizardAction(IWorkContext workContext)
            : this(workContext, null)
        {
        }

        public ContractManagerWizardAction(IWorkContext workContext, ContractManagerWorkSpace popup)                       
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext=workContext;
            m_contractManagerWorkSpace = popup;
        }
        public override void Execute()
        {         
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),
                                                     false, false);
            }

            // A workspace passed to the constructor is shown as it is; only a newly created one
            // gets the header text.
            if (m_contractManagerWorkSpace == null)
            {
                m_contractManagerWorkSpace = new ContractManagerWorkSpace( WorkContext, m_builder);
                
            m_contractManagerWorkSpace.Text = Resources.ActivationViewHeader;
            }
            m_contractManagerWorkSpace.ShowDialog();
            m_contractManagerWorkSpace.Dispose();
            // Clearing both fields means an injected workspace is used for the first Execute only,
            // and later calls build new ones.
            m_contractManagerWorkSpace = null;
            m_builder = null;
        }


        #region IContextualObject Members

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        #endregion
    }
}
