/*
 * Switches the application to the bidirectional view by setting the trace manager's
 * ApplicationView, with a wait cursor during the change. The constructor fetches its services once
 * from the work context. Any exception goes to the exception dialog, where Abort closes the main
 * form, and the finally block restores the default cursor.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Service;

#endregion

namespace Ralsanex.Otdr.F200.UI.Action
{
	[CLSCompliant(false)]
	public class SetBidirectionalView : Kernos.Framework.Core.Action
	{
		private IWorkContext mainContext;
		private ApplicationMode applicationMode;
		private TraceManager traceManager;
		private Factory presenterFactory;

		[CLSCompliant(false)]
		public SetBidirectionalView(IWorkContext mainContext)
		{
			this.mainContext = mainContext;
			applicationMode = this.mainContext.Services.GetService<ApplicationMode>(Service.Name.ApplicationMode);
			traceManager = this.mainContext.Services.GetService<TraceManager>(Service.Name.TraceManager);
			presenterFactory = this.mainContext.Services.GetService<Service.Factory>(Service.Name.PresenterFactory);
		}

		public override void Execute()
		{
			try
			{
				// Set inside the try so the finally block resets it even when the switch throws.
				Cursor.Current = Cursors.WaitCursor;
				traceManager.ApplicationView = ApplicationView.Bidirectional;
			}
			catch (Exception ex)
			{
				using (ThreadExceptionDialog exceptionDlg = new ThreadExceptionDialog(mainContext, ex))
				{
					if (exceptionDlg.ShowDialog() == DialogResult.Abort)
					{
						mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Close();
					}
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
