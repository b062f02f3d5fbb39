/*
 * Moves the trace manager to the previous wavelength when the action is enabled, with a wait
 * cursor during the call. An exception goes to the exception dialog, where Abort closes the main
 * form. The finally block resets the cursor in every case.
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
	public class SetPreviousWavelength : Kernos.Framework.Core.Action
	{
		private IWorkContext mainContext;
		private TraceManager traceManager;
		private Factory presenterFactory;
        /// <summary>
        /// Defaults to true. When false, Execute returns before touching the cursor or the trace
        /// manager.
        /// </summary>
        private bool enable = true;

		[CLSCompliant(false)]
		public SetPreviousWavelength(IWorkContext mainContext)
		{
			this.mainContext = mainContext;
			traceManager = this.mainContext.Services.GetService<TraceManager>(Service.Name.TraceManager);
			presenterFactory = this.mainContext.Services.GetService<Service.Factory>(Service.Name.PresenterFactory);
		}

		public override void Execute()
		{
			if (!enable)
			{
				return;
			}

			try
			{
				// Set inside the try so the finally block always restores the default cursor.
				Cursor.Current = Cursors.WaitCursor;
				traceManager.PreviousWavelength();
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

        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
            }
        }
	}
}
