/*
 * Shows the test configuration management dialog modally over the main form. A deck workspace
 * builder is created first and passed to the dialog, which builds its content from it. The using
 * block disposes the form after it closes.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using RC = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Action called to manage the test configuration
    /// </summary>
    public class ShowTestConfigManageAction : Action
    {
        private IWorkContext workContext;

        public ShowTestConfigManageAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            ViewID viewId = new ViewID(typeof(DeckWorkspace), new ViewContext("DeckWS"));
            DeckWorkspaceBuilder DeckworkspaceBuilder = new DeckWorkspaceBuilder(viewId);

            using (TestConfigManageDialog fm = new TestConfigManageDialog(this.workContext, DeckworkspaceBuilder))
            {
                fm.Text = RC.TC_TEST_CONFIG_MANAGE;
                fm.ShowInTaskbar = false;
                // Execution stops here until the dialog closes. With the main form as its owner,
                // the dialog stays above that form.
                fm.ShowDialog(workContext.Services.GetService<IMainFormService>().GetMainForm());
            }
        }
    }
}
