/*
 * Shows the test configuration selection dialog modally over the main form. A wait cursor is shown
 * while the dialog and its deck workspace builder are created. It follows the same steps as
 * ShowTestConfigManageAction and differs only in the dialog type, its title and the cursor
 * handling.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using RC = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Action called to select the test configuration.
    /// </summary>
    public class ShowTestConfigSelectAction : Action
    {
        private IWorkContext workContext;

        public ShowTestConfigSelectAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            // Get Cursor to wait Cursors.WaitCursor
            Cursor.Current = Cursors.WaitCursor;

            // The DeckWorkspace type and the view context name "DeckWS" together make the view ID
            // for the builder that the dialog is built from.
            ViewID viewId = new ViewID(typeof(DeckWorkspace), new ViewContext("DeckWS"));
            DeckWorkspaceBuilder DeckworkspaceBuilder = new DeckWorkspaceBuilder(viewId);

            using (TestConfigSelectionDialog fm = new TestConfigSelectionDialog(this.workContext, DeckworkspaceBuilder))
            {
                fm.Text = RC.TC_TEST_CONFIG_SELECT;
                fm.ShowInTaskbar = false;
                fm.ShowDialog(workContext.Services.GetService<IMainFormService>().GetMainForm());
            }
            // Set Cursor to default Cursors.Default
            Cursor.Current = Cursors.Default;
        }
    }
}
