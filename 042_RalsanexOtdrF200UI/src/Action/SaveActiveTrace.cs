/*
 * Saves the active trace under a name the user picks, when that trace is bidirectional. Execute
 * opens a save dialog at the active file's own folder and name, forces the bidirectional
 * extension, and asks before overwriting the files the save will write. It then saves through the
 * trace manager behind a wait dialog, shows a message box for each save error, and stores the
 * chosen folder in the storage configuration. Cancel reports whether the run stopped early, and
 * Enable can turn Execute into a no-op.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

#endregion

namespace Ralsanex.Otdr.F200.UI.Action
{
	using File = System.IO.File;
	[CLSCompliant(false)]
	public class SaveActiveTrace : Kernos.Framework.Core.Action
	{
		private IWorkContext mainContext;
		private TraceManager traceManager;
		private bool cancel;
        /// <summary>
        /// Defaults to true. While it is false, Execute returns at once and Cancel keeps the value
        /// the previous run set.
        /// </summary>
        private bool enable = true;

		[CLSCompliant(false)]
		public SaveActiveTrace(IWorkContext mainContext)
		{
			this.mainContext = mainContext;
			traceManager = this.mainContext.Services.GetService<TraceManager>(Service.Name.TraceManager);
		}

		public override void Execute()
		{
            if (!enable)
            {
                return;
            }

            // Fetched before the try block so every catch can use the main form as owner and
            // title. A failure here leaves Execute unhandled.
            Form mainForm = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
			
			try
			{
				cancel = false;

				// With no active trace nothing happens and Cancel stays false.
				if (traceManager.ActiveTraceFile != null)
				{
					TraceFile activeTraceFile = traceManager.ActiveTraceFile;
					ConfigurationStorage configurationStorage = mainContext.Services.GetService<ConfigurationStorage>(Service.Name.ConfigurationStorage);
					Configuration.Storage storageConfiguration = configurationStorage.MainConfiguration.Storage;

					if (activeTraceFile is BidirectionalTraceFile)
					{
						BidirectionalTraceFile activeBidirectionalTraceFile = (BidirectionalTraceFile)activeTraceFile;

                        string bidirectionalTraceFilename = string.Empty;
                        string fileExtension = Resources.BidirectionalFileExtension;

						using (SaveFileDialog fileSave = new SaveFileDialog())
						{
							fileSave.Filter = Resources.BidirectionalSaveFileFilter;
							fileSave.FilterIndex = 1;
							fileSave.FileName = new FileInfo(activeTraceFile.Filename).Name;
							// DirectoryInfo on a file path makes Parent the folder that holds the
							// file, so for C:\Traces\run1 the dialog opens in C:\Traces.
							fileSave.InitialDirectory = new DirectoryInfo(activeTraceFile.Filename).Parent.FullName;
							bool accept = false;

							// Repeats the dialog until a name is accepted. Only a No answer to the
							// overwrite prompt sends control back here.
							do
							{
								if (fileSave.ShowDialog() == DialogResult.Cancel)
								{
									cancel = true;
									return;
								}

								FileInfo selected = new FileInfo(fileSave.FileName);

								// The extension test ignores case, so a name ending in any case
								// form of the extension keeps its name as typed.
								if (string.IsNullOrEmpty(selected.Extension) || !selected.Extension.Equals(fileExtension, StringComparison.OrdinalIgnoreCase))
								{
									// The name is written back into the dialog, so a repeated
									// dialog shows it with the extension. A name such as run1.txt
									// gets the extension added after .txt, which is not replaced.
									fileSave.FileName = fileSave.FileName + fileExtension;
								}

								bidirectionalTraceFilename = fileSave.FileName;

								string[] saveFiles = activeBidirectionalTraceFile.GetTargetFiles(bidirectionalTraceFilename);
								accept = true;

								// The overwrite check runs only when the save yields more than one
								// target file.
								if (saveFiles.Length > 1)
								{
									foreach (string filename in saveFiles)
									{
										if (File.Exists(filename))
										{
											DialogResult result = MessageBox.ShowWithKeypadNavigation(Resources.MessageReplaceBidirectionalFiles, mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

											switch (result)
											{
												case DialogResult.Yes: break;
												case DialogResult.No:
													accept = false;
													break;
												case DialogResult.Cancel:
													// Cancel here leaves the method and marks the
													// run as cancelled.
													cancel = true;
													return;
											};

											// Only the first existing file triggers the prompt,
											// and that one answer covers the whole set.
											break;
										}
									}
								}
							} while (!accept);
						}

						mainForm.Refresh();
						Cursor.Current = Cursors.WaitCursor;

						try
						{
							using (WaitDialog waitDlg = new WaitDialog())
							{
								waitDlg.Owner = mainForm;
								waitDlg.Message = Resources.MessageSaveBidirectionalMeasurement;
								waitDlg.Show();
								waitDlg.Refresh();
								// Refresh paints the wait dialog at once, because this call holds
								// the UI thread until the save returns.
								traceManager.SaveActiveTraceFile(bidirectionalTraceFilename);
								waitDlg.Close();
							}
						}
						catch (SaveBidirectionalTraceFileException ex)
						{
							foreach (SaveBidirectionalTraceFileErrorContent error in ex.Errors)
							{
								string message;

								// Path-too-long and directory-not-found derive from IOException,
								// so they are tested before the IOException branch, which would
								// also match them.
								if (error.Exception is UnauthorizedAccessException)
								{
									message = Resources.MessageUnauthorizedAccessException;
								}
								else	if (error.Exception is PathTooLongException)
								{
									message = Resources.MessagePathTooLongException;
								}
								else	if (error.Exception is DirectoryNotFoundException)
								{
									message = error.Exception.Message;
								}
								else	if (error.Exception is IOException)
								{
									message = Resources.MessageIOException;
								}
								else	if (error.Exception is System.Runtime.InteropServices.COMException)
								{
									System.Runtime.InteropServices.COMException comException = error.Exception as System.Runtime.InteropServices.COMException;
									
									// A COM error with this code shows the not-enough-space
									// message. Other COM errors show their own text.
									if (comException.ErrorCode == unchecked((int)0x80070070))
									{
										message = Resources.MessageNotEnoughSpace;
									}
									else
									{
										message = error.Exception.Message;
									}
								}
								else
								{
									message = error.Exception.Message;
								}

								MessageBox.ShowWithKeypadNavigation(message, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}

							// After any save error the configuration is left unchanged and the run
							// counts as cancelled.
							cancel = true;
							return;
						}

						// Reached only after a successful save. It records the folder holding the
						// saved file and persists the configuration.
						storageConfiguration.BidirectionalPath = new DirectoryInfo(bidirectionalTraceFilename).Parent.FullName;
						configurationStorage.SaveConfiguration();
					}
					else
					{
						throw new NotImplementedException("The unidirectional save of the active trace file has not been implemented.");
					}
				}
			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				// Any other COM error is rethrown out of Execute, past the generic handler below.
				if (ex.ErrorCode == unchecked((int)0x80070070))
				{
					MessageBox.ShowWithKeypadNavigation(Resources.MessageNotEnoughSpace, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					cancel = true;
				}
				else
				{
					throw;
				}
			}
			catch(UnauthorizedAccessException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessageUnauthorizedAccessException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				cancel = true;
			}
			catch(PathTooLongException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessagePathTooLongException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				cancel = true;
			}
			catch(DirectoryNotFoundException ex)
			{
				MessageBox.ShowWithKeypadNavigation(ex.Message, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				cancel = true;
			}
			catch(IOException)
			{
				MessageBox.ShowWithKeypadNavigation(Resources.MessageIOException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				cancel = true;
			}
			catch (Exception ex)
			{
				// Cancel is not set here. Choosing Abort closes the main form.
				using (ThreadExceptionDialog exceptionDlg = new ThreadExceptionDialog(mainContext, ex))
				{
					exceptionDlg.Owner = mainForm;

					if (exceptionDlg.ShowDialog() == DialogResult.Abort)
					{
						mainForm.Close();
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
		
		/// <summary>
		/// True after a cancelled file dialog or overwrite prompt, after any reported save error,
		/// and after the handled disk-space, access, path and IO errors.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return cancel;
			}
		}
	}
}
