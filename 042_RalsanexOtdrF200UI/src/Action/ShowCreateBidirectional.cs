/*
 * Shows the create-bidirectional dialog modally, owned by the main form, and closes the main form
 * if that dialog returns Abort. Exceptions raised while building or showing it go to the exception
 * dialog, where Abort also closes the main form.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

#endregion

namespace Ralsanex.Otdr.F200.UI.Action
{
	[CLSCompliant(false)]
	public class ShowCreateBidirectional : Kernos.Framework.Core.Action
	{
		private IWorkContext mainContext;

		[CLSCompliant(false)]
		public ShowCreateBidirectional(IWorkContext mainContext)
		{
			this.mainContext = mainContext;
		}

		public override void Execute()
		{
			// Fetched outside the try so both the dialog owner and the error path use the same
			// form.
			Form mainForm = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();

			try
			{
				using (CreateBidirectionalDialog createBidirectionalDlg = new CreateBidirectionalDialog(mainContext))
				{
					createBidirectionalDlg.Owner = mainForm;

					if (createBidirectionalDlg.ShowDialog() == DialogResult.Abort)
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
