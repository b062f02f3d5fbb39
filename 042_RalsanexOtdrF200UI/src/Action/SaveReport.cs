/*
 * Writes a report for the active trace to a file the user picks. Execute opens a save dialog in
 * the last report folder, prefilled with the active file's name under the report extension. It
 * then builds the report with a formatter fed from the trace manager and main configuration, and
 * saves it behind a wait dialog. The saved report's folder is written back to the storage
 * configuration, so the next run starts there. Known file-system errors become message boxes, and
 * other errors go to the exception dialog.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

#endregion

namespace Ralsanex.Otdr.F200.UI.Action
{
	[CLSCompliant(false)]
	public class SaveReport : Kernos.Framework.Core.Action
	{
		private IWorkContext mainContext;
		private TraceManager traceManager;
		private bool cancel;

		[CLSCompliant(false)]
		public SaveReport(IWorkContext mainContext)
		{
			this.mainContext = mainContext;
			traceManager = this.mainContext.Services.GetService<TraceManager>(Service.Name.TraceManager);
		}

		public override void Execute()
		{
            Form mainForm = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();	

            try
			{
				cancel = false;

				// With no active trace nothing happens and Cancel stays false.
				if (traceManager.ActiveTraceFile != null)
				{
					ConfigurationStorage configurationStorage = mainContext.Services.GetService<ConfigurationStorage>(Service.Name.ConfigurationStorage);
					Configuration.Storage storageConfiguration = configurationStorage.MainConfiguration.Storage;

                    string filename = string.Empty;
                    string fileExtension = Resources.BidirectionalReportFileExtension;

					using (SaveFileDialog fileSave = new SaveFileDialog())
					{
						fileSave.Filter = Resources.BidirectionalReportFileFilter;
						fileSave.FilterIndex = 1;
                        fileSave.InitialDirectory = storageConfiguration.ReportPath;
                        fileSave.FileName = new FileInfo(traceManager.ActiveTraceFile.Filename).Name;
                        // Path.ChangeExtension swaps the trace file's extension for the report
                        // one, so run1 with any extension becomes run1 with the report extension.
                        fileSave.FileName = Path.ChangeExtension(fileSave.FileName, fileExtension);

                        // Cancelling the dialog is the only path that sets Cancel. The errors
                        // caught below leave it false.
                        if (fileSave.ShowDialog() == DialogResult.Cancel)
						{
							cancel = true;
							return;
						}

                        filename = fileSave.FileName;
                        FileInfo info = new FileInfo(filename);

                        // Case-insensitive check; the extension is added to the local name only, not
                        // to the dialog.
                        if (string.IsNullOrEmpty(info.Extension) || !info.Extension.Equals(fileExtension, StringComparison.OrdinalIgnoreCase))
                        {
                            // A name typed as report.txt is saved as report.txt followed by the
                            // report extension.
                            filename += fileExtension;
                        }
					}

					mainForm.Refresh();
					Cursor.Current = Cursors.WaitCursor;

					using (WaitDialog waitDlg = new WaitDialog())
					{
                        waitDlg.Owner = mainForm;
						waitDlg.Message = Resources.MessageSaveBidirectionalMeasurementReport;
						waitDlg.Show();
						waitDlg.Refresh();
						// The formatter is given the trace manager and main configuration before
						// GenerateReport runs, and the static Save then writes the result to the
						// chosen name.
						Reporting.ReportFormatter formatter = new Reporting.ReportFormatter();
						formatter.TraceManager = traceManager;
						formatter.MainConfiguration = configurationStorage.MainConfiguration;
						formatter.GenerateReport();
						Reporting.ReportFormatter.Save(formatter, filename);
						waitDlg.Close();
                    }

					// Reached only when the save succeeds. This folder becomes the dialog's
					// starting directory on the next run.
					storageConfiguration.ReportPath = new DirectoryInfo(filename).Parent.FullName;
					configurationStorage.SaveConfiguration();
				}
			}
			catch(UnauthorizedAccessException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessageUnauthorizedAccessException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(PathTooLongException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessagePathTooLongException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(DirectoryNotFoundException ex)
			{
				MessageBox.ShowWithKeypadNavigation(ex.Message, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(IOException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessageIOException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				// Choosing Abort in the exception dialog closes the main form.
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
		
		public bool Cancel
		{
			get
			{
				return cancel;
			}
		}
	}
}
