/*
 * Runs an add-product dialog as an action. Execute builds a popup deck workspace builder on first
 * use, creates the dialog unless one was supplied, shows it modally, disposes it, then starts
 * UpdateUMService on a new thread. The builder is kept across runs, but the dialog reference is
 * cleared after each one.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.Licensing;

namespace Ralsanex.Platform.UpdateManager
{


    public class AddProductWizardAction : Action, IContextualObject
    {
        #region Private Fields

        /// <summary>
        /// Created on the first Execute and reused by every later dialog.
        /// </summary>
        private DeckWorkspaceBuilder    m_builder   = null;
        private AddProductWorkSpace     m_addProduct = null;
		private readonly IWorkContext 	m_workContext;

        #endregion


        #region Contructors (D/L)

        public AddProductWizardAction(IWorkContext workContext) :
            this(workContext, null)
		{
        #endregion
        }

        /// <summary>
        /// With a null popup, Execute creates its own dialog. A supplied popup is shown once and
        /// then disposed.
        /// </summary>
        public AddProductWizardAction(IWorkContext workContext, AddProductWorkSpace popup)
        {
            // Ensures WorkContext is never null when Execute passes it to a new dialog.
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_addProduct = popup;

        }
        #region Protected Methods

        public override void Execute()
        {
            if (m_builder == null)
            {
                ViewID deckWorkspaceID =
                  new ViewID(typeof(DeckWorkspace), new ViewContext("Popup"));
                m_builder = new DeckWorkspaceBuilder(deckWorkspaceID, false, false);
            }

            if (m_addProduct == null)
            {
                m_addProduct = new AddProductWorkSpace(WorkContext, m_builder);
                m_addProduct.Text = Resources.AddWizard_AddProduct;
            }

            if (m_addProduct != null)
            {
                // ShowDialog blocks until the dialog closes, so disposal and the thread start
                // happen only after that.
                m_addProduct.ShowDialog();
                m_addProduct.Dispose();
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateUMService));
                t.Start();
            }

            // Dropping the disposed dialog makes the next Execute build a fresh one.
            m_addProduct = null;

        }

        #endregion

        private void UpdateUMService()
        {
        }


        #region Public Properties

        public AddProductWorkSpace AddProduct
        {
            get { return m_addProduct; }
            set { m_addProduct = value; }
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }


        #endregion

    }
}
