/*
 * Opens the setup dialog modally over the main form and hands it a tab workspace builder. Abort
 * from the setup dialog closes the main form. So does Abort from the exception dialog that a
 * failure opens.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;

#endregion

namespace Ralsanex.Otdr.F200.UI.Action
{
	[CLSCompliant(false)]
	public class ShowSetup : Kernos.Framework.Core.Action
	{
		private IWorkContext mainContext;

		[CLSCompliant(false)]
		public ShowSetup(IWorkContext mainContext)
		{
			this.mainContext = mainContext;
		}

		public override void Execute()
		{
            Form mainForm = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();	

            try
			{
                // The builder is created from this view id and given to the setup dialog's
                // constructor below.
                ViewID tabWorkspaceViewId = new ViewID(typeof(TabWorkspace), 1);
				TabWorkspaceBuilder tabWorkspaceBuilder = new TabWorkspaceBuilder(
					tabWorkspaceViewId, true, false,
					TabBarPosition.Top,
					Kernos.UI.Framework.Controls.TabBarStyle.Button,
					null,
					BorderStyle.FixedSingle,
					null,
					1);

				using (SetupDialog setupDlg = new SetupDialog(mainContext, tabWorkspaceBuilder))
				{
					// The builder is passed to the dialog's constructor before it has a zone
					// activation manager. That manager comes from the dialog's own workspace root,
					// so it can only be assigned after construction.
					tabWorkspaceBuilder.ZoneActivationManager = setupDlg.WorkspaceRoot.ZoneActivationManager;
					setupDlg.Owner = mainForm; 

					if (setupDlg.ShowDialog() == DialogResult.Abort)
					{
						mainForm.Close();
					}
				}
			}
			catch (Exception ex)
			{
				using (ThreadExceptionDialog exceptionDlg = new ThreadExceptionDialog(mainContext, ex))
				{
					if (exceptionDlg.ShowDialog() == DialogResult.Abort)
					{
						mainForm.Close();
					}
				}
			}
		}
	}
}
