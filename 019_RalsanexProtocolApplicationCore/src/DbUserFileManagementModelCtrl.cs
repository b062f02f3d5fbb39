namespace Ralsanex.Protocol.Application.Core
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;

	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Protocol.Application.Core.Properties;
	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
	using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
	using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

	/// <summary>
	/// 	Provide a concrete implementation of the IDbUserFileManagementModelCtrl.
	/// </summary>
	public sealed class DbUserFileManagementModelCtrl : DbModelObjectController<IDbUserFileManagementModelProvider, IDbUserFileManagementModel, DbUserFileManagementModel>,
                                                        IDbUserFileManagementModelCtrl
	{
		/// <summary>
		/// Set once in the constructor and used by InitializeModelToDefault to find the drive that
		/// holds the user documents folder.
		/// </summary>
		private IClientApplicationInfo ApplicationInfo { get; set; }

		/// <summary>
		/// Shared by the begin and end handlers of both copy and delete, so only one such operation
		/// can have its progress dialog open at a time.
		/// </summary>
		private WaitProgressMessageBoxForm m_waitForm;
		/// <summary>
		/// The end handler to run again once the wait form's modal loop has returned.
		/// </summary>
		private System.Action m_waitFormEnd;
		/// <summary>
		/// Posts dialog work from the worker threads back onto the UI thread, since forms may only
		/// be touched there.
		/// </summary>
		private readonly IInvokable        m_invoker;

		#region Constructor

		/// <summary>
		/// 	Initializes a new instance of the <see cref="DbUserFileManagementModelCtrl" /> class.
		/// </summary>
		/// <param name = "modelDistributionManagerFactory">The model distribution manager factory.</param>
		/// <param name = "modelID">The object ID of the model.</param>
		/// <param name = "binaryFormatter">The binary formatter to be used.</param>
		/// <param name = "textFormatter">The text formatter to be used.</param>
		/// <param name = "persistencyDescription">Describe the DbObject class.</param>
		/// <param name = "clientDbManager">The client DB manager.</param>
		/// <param name = "persistableModelManager">Manage the persistence of several models as a whole.</param>
		/// <param name = "applicationInfo">The general information about the application.</param>
		/// <param name = "invoker">The invoker.</param>
		public DbUserFileManagementModelCtrl(IModelDistributionManagerFactory      modelDistributionManagerFactory, IDbObjectID modelID,
		                                     IDbObjectBinaryFormatter<DbUserFileManagementModel> binaryFormatter, IDbObjectTextFormatter<DbUserFileManagementModel> textFormatter,
		                                     IDbObjectPersistencyDescription persistencyDescription,
		                                     IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager,
		                                     IClientApplicationInfo applicationInfo, IInvokable invoker)
			: base(modelDistributionManagerFactory, modelID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager)
		{
			Guard.ThrowIfParamNull(applicationInfo, "applicationInfo");
			Guard.ThrowIfParamNull(invoker,         "invoker");

			ApplicationInfo = applicationInfo;
			m_invoker       = invoker;
		}

		#endregion

		#region DbModelObjectController<IDbUserFileManagementModelProvider,IDbUserFileManagementModel,DbUserFileManagementModel> Members

		/// <summary>
		/// 	See base class for details.
		/// </summary>
		/// <remarks>
		/// 	Tasks:
		///     - initialize all attributes to their default value.
		/// </remarks>
		protected override void InitializeModelToDefault()
		{
			// States are made editable before the value is written, so the first assignment of
			// drive details is accepted.
			Model.DetailsOfChangedDrive.State = DataState.Editable;
			Model.State                       = ObjectState.Editable;
            DbDriveDetailsModel details       = new DbDriveDetailsModel();
            // create the drive details for the internal flash since it will not change
            DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(ApplicationInfo.UserDocumentsPath));
            details.DriveName             .Value = LanguageResources.InternalFlash;
            details.DriveType             .Value = DriveType.Fixed;
            details.RootDirectoryFullName .Value = driveInfo.RootDirectory.FullName;
            // Captured once when the model is initialized; the figure is not refreshed here as the
            // flash fills up.
            details.AvailableFreeSpace    .Value = driveInfo.AvailableFreeSpace;
            Model.DetailsOfChangedDrive   .Value = details;
		}

		/// <summary>
		/// 	See base class for details.
		/// </summary>
		/// <remarks>
		/// 	Tasks:
		///     - initialize all model communications.
		/// </remarks>
		protected override void OnApplicationConnectModels(IDbUserFileManagementModelProvider modelProvider)
		{
			// Drive detection results arrive by polling and are forwarded to
			// OnDriveDetectionModelHandler, which replaces these default internal flash details.
			ModelDistributionOrder.Add(Distribution                                   .Of(modelProvider.DriveDetectionModelID)
											              .To(OnDriveDetectionModelHandler) .At(DeliveryRate.Instant));
		}

		#endregion

		#region IDbUserFileManagementModelCtrl Members

		/// <summary>
		/// 	Commands to copy a list of files to a destination folder.
		/// </summary>
		/// <param name = "listOfFilesToCopy">List of files to copy.</param>
		/// <param name = "destinationFolder">Desintation foldder.</param>
		/// <param name = "msgWhenEngagingCopyProcess">Message to be displayed when operation is in progress.</param>
		/// <param name = "destinationDrive">Drive of the destination folder.</param>
		public void Copy(IList<String> listOfFilesToCopy, String destinationFolder, String msgWhenEngagingCopyProcess,IDbDriveDetailsModel destinationDrive)
		{
			// An empty list does nothing and shows no message.
			if (listOfFilesToCopy.Count > 0)
			{
				// The folder must exist and lie on the same root as the chosen drive; otherwise
				// the free space figure checked below would belong to another drive.
				if (Directory.Exists(destinationFolder) && Path.GetPathRoot(destinationFolder).Equals(Path.GetPathRoot(destinationDrive.RootDirectoryFullName.Value)))
				{
					Int64 fileSize = 0;
					Boolean isDestinationFolderExist = false;
					Boolean isReadOnlyFile           = false;
					Boolean isOkayToCopy             = true;

					// compute total size of the files to copy
					foreach (String fileName in listOfFilesToCopy)
					{
						String destinationFileName = Path.Combine(destinationFolder, Path.GetFileName(fileName));

						// Total size of all sources; files already present at the destination
						// still count in full even though they will be overwritten.
						fileSize             += DriveUtility.GetFileSize(fileName);
						isReadOnlyFile        = isReadOnlyFile || DriveUtility.IsFileReadOnly(fileName);
						// Set when any source file's name already exists in the destination
						// folder, not when the folder itself exists.
						isDestinationFolderExist = isDestinationFolderExist || File.Exists(destinationFileName);
					}

					// check if there is enough space to copy our file(s)
					if (destinationDrive.AvailableFreeSpace.Value <= fileSize)
					{
						MessageBox.ShowWithKeypadNavigation(LanguageResources.NotEnoughSpaceToCopy,LanguageResources.CannotCopyFileTitle,MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
					
					// The overwrite question comes before the read-only check, so the user may
					// answer it and still have the copy refused.
					if(isDestinationFolderExist)
					{
						// ask the user to overwrite existing files if any
						DialogResult dlgResult = MessageBox.ShowWithKeypadNavigation(LanguageResources.AskToOverwriteFiles,LanguageResources.OverwriteFilesTitle,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						isOkayToCopy = dlgResult == DialogResult.Yes ? true : false;
					}
					
					if(isOkayToCopy)
					{
						if (isReadOnlyFile)
						{
							// one of the files to copy is readonly
							MessageBox.ShowWithKeypadNavigation(LanguageResources.CannotCopyReadOnlyFile,LanguageResources.CannotCopyFileTitle,MessageBoxButtons.OK,MessageBoxIcon.Stop);
							isOkayToCopy = false;
						}
					}
					
					if (isOkayToCopy)
					{
						// if not one of the file to copy is ReadOnly 
						// then proceed normally with copy operation
						// freeze GUI and display the progress dialog
						Action<String> waitFormDelegate = BeginCopyProcess;
						// BeginInvoke returns at once while ShowDialog blocks the UI thread in a
						// modal loop, so the worker below starts with the dialog up.
						m_invoker.BeginInvoke(waitFormDelegate, new object[] {msgWhenEngagingCopyProcess});
						
						// proceed with copy
						new Thread(delegate()
								       {
									       // Any failure stops the remaining files; files already
									       // copied stay at the destination.
									       Boolean isSuccess = true;

									       try
									       {
										       foreach (String currentFile in listOfFilesToCopy)
										       {
											       String targetFile = Path.Combine(destinationFolder, Path.GetFileName(currentFile));
											       // The true argument overwrites existing files, which
											       // the user agreed to above.
											       File.Copy(currentFile, targetFile, true);
                                                   // An html report keeps its resources in a sibling
                                                   // folder named after the file plus "_files"; e.g.
                                                   // report.html uses report_files. Only the top level
                                                   // of that folder is copied.
                                                   if (Path.GetExtension(currentFile).Equals(String.Format(".{0}", "html")))
                                                   {
                                                       String folderName = String.Format("{0}{1}", Path.GetFileNameWithoutExtension(currentFile), "_files");
                                                       String folderFullPath = Path.Combine(Path.GetDirectoryName(currentFile), folderName); 
                                                       if (Directory.Exists(folderFullPath))
                                                       {
                                                           String outPut = Path.Combine(destinationFolder, folderName); 
                                                           if (!Directory.Exists(outPut))
                                                           {
                                                               Directory.CreateDirectory(outPut);
                                                           }
                                                           foreach (String inFileName in Directory.GetFiles(folderFullPath))
                                                           {
                                                               String outFileName = Path.Combine(outPut, Path.GetFileName(inFileName));
                                                               File.Copy(inFileName, outFileName, true);
                                                           }
                                                       }
                                                   }
										       }
									       }
									       catch (Exception ex)
									       {
										       isSuccess = false;
										       Guard.Warn(ex);
									       }
									       finally
									       {
										       Action<Boolean> waitFormFinishDelegate = EndCopyProcess;
										       // Runs in finally so the dialog is always closed and
										       // a result shown, even after an exception.
										       m_invoker.BeginInvoke(waitFormFinishDelegate, new Object[] {isSuccess});
									       }
								       }).Start();
					}
				}
				else
				{
					// Reached both when the folder is missing and when it is not on the given
					// drive.
					MessageBox.ShowWithKeypadNavigation(LanguageResources.DestinationFolderNotFound, LanguageResources.CopyOperationFailed, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

		}
		
		/// <summary>
		/// 	Commands to delete a list of files.
		/// </summary>
		/// <param name = "listOfFileToDelete">List of fie to delete.</param>
		/// <param name = "msgWhenEngagingDeleteProcess">Message to be displayed when operation is in progress.</param>
		public void Delete(IList<String> listOfFileToDelete, String msgWhenEngagingDeleteProcess)
		{
			// An empty list does nothing and asks no question.
			if (listOfFileToDelete.Count > 0)
			{
				DialogResult dlgResult = MessageBox.ShowWithKeypadNavigation(LanguageResources.AskToDeleteFiles, LanguageResources.DeleteFilesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (dlgResult == DialogResult.Yes)
				{
					Action<String> waitFormDelegate = BeginDeleteProcess;
					m_invoker.BeginInvoke(waitFormDelegate, new object[] {msgWhenEngagingDeleteProcess});

					// proceed with delete
					new Thread(delegate()
					{
						Boolean isSuccess              = true;
						IList<String> fileNameReadOnly = new List<String>();
						IList<String> failedToDelete   = new List<String>();
						
						try
						{
							foreach (String currentFile in listOfFileToDelete)
							{
								// A file that no longer exists is listed as not deleted rather
								// than failing the whole run.
								if(File.Exists(currentFile)) 
								{
									Boolean isReadOnly = DriveUtility.IsFileReadOnly(currentFile); 
									// Read-only files are skipped and reported by name instead of
									// stopping the run.
									if(isReadOnly)
									{
										fileNameReadOnly.Add(Path.GetFileName(currentFile));
									}
									else
									{
                                        try
                                        {
                                            File.Delete(currentFile);
                                            // The "_files" resource folder of an html report is
                                            // emptied and removed after the report itself; only
                                            // its top level files are deleted, so Directory.Delete
                                            // fails if it holds subfolders.
                                            if (Path.GetExtension(currentFile).Equals(String.Format(".{0}", "html")))
                                            {
                                                // delete html folder
                                                String folderName = String.Format("{0}{1}", Path.GetFileNameWithoutExtension(currentFile), "_files");
                                                String folderFullPath = Path.Combine(Path.GetDirectoryName(currentFile), folderName); 
                                                if (Directory.Exists(folderFullPath))
                                                {
                                                    foreach (String fileFullPath in Directory.GetFiles(folderFullPath))
                                                    {
                                                        File.Delete(fileFullPath);
                                                    }
                                                    Directory.Delete(folderFullPath);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The name is recorded and the run goes on with the
                                            // remaining files; the end handler lists it.
                                            failedToDelete.Add(Path.GetFileName(currentFile));
                                            Guard.Warn(ex);
                                        }
									}
								}
								else
								{
									failedToDelete.Add(Path.GetFileName(currentFile));
								}
							}
						}
						catch (Exception ex)
						{
							isSuccess = false;
							Guard.Warn(ex);
						}
						finally
						{
							Action<Boolean,IList<String>,IList<String>> waitFormFinishDelegate = EndDeleteProcess;
							// Both name lists are handed to the UI thread with the overall result
							// to build the summary message.
							m_invoker.BeginInvoke(waitFormFinishDelegate, new Object[] {isSuccess,fileNameReadOnly,failedToDelete});
						}
					}).Start();
				}
			}
		}
		#endregion


		private void OnDriveDetectionModelHandler(IModelID modelID, IDbObject dataModel)
		{
			// The cast assumes the distribution only delivers drive detection models to this
			// handler.
			IDbDriveDetectionModel model = (IDbDriveDetectionModel)dataModel;
			DetailsOfChangedDrive        = model.AvailableDrivesDetails.Value;
		}

		private IDbDriveDetailsModel DetailsOfChangedDrive
		{
			set
			{
				// Writes are refused unless the model is editable.
				Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

				// only change and raise the event when there are changes
				if(Model.DetailsOfChangedDrive.Value != value)
				{
					// Cast to the concrete type the model stores; a different implementation of
					// the interface would throw here.
					Model.DetailsOfChangedDrive.Value = (DbDriveDetailsModel)value;
					RaiseObjectChanged();
				}
			}
		}

		private void BeginCopyProcess(String msgWhenEngagingCopyProcess)
		{
			// Marquee style shows activity without progress, so the 0 to 100 range is not
			// advanced.
			m_waitForm = new WaitProgressMessageBoxForm(msgWhenEngagingCopyProcess, 0, 100, 0)
			{
				Style       = ProgressBarStyle.Marquee,
				Text        = msgWhenEngagingCopyProcess,
			};

			// Modal; this call does not return until EndCopyProcess closes the form.
			ShowWaitForm();
		}

		/// <summary>
		/// Shows the wait form until an end handler closes it, then releases it and runs that end
		/// handler again, out of the form's modal loop: under Mono, a form disposed or a message box
		/// shown inside its own modal loop keeps ShowDialog from ever returning.
		/// </summary>
		private void ShowWaitForm()
		{
			m_waitForm.ShowDialog();
			// The field is cleared so a later operation creates a new one.
			m_waitForm.Dispose();
			m_waitForm = null;
			m_waitFormEnd();
		}

		/// <summary>
		/// Called by an end handler: while the wait form is open, closes it and keeps the handler
		/// to run once ShowDialog has returned (true); false once the form is gone.
		/// </summary>
		private Boolean CloseWaitForm(System.Action end)
		{
			if (m_waitForm == null)
			{
				return false;
			}
			m_waitFormEnd = end;
			m_waitForm.Close();
			return true;
		}

		private void EndCopyProcess(Boolean copyDoneSuccessfully)
		{
			// close the form; the result is shown once its modal loop has returned
			if (CloseWaitForm(() => EndCopyProcess(copyDoneSuccessfully)))
			{
				return;
			}

			if (copyDoneSuccessfully)
			{
				MessageBox.ShowWithKeypadNavigation(LanguageResources.CopySuccessful, LanguageResources.CopySuccessfulTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.ShowWithKeypadNavigation(LanguageResources.CopyOperationFailed, LanguageResources.CannotCopyFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			// Raised whatever the outcome, so views reload the file lists after partial copies
			// too.
			RaiseObjectChanged();
		}
		
		private void BeginDeleteProcess(String msgWhenEngagingDeleteProcess)
		{
			// The body uses a resume-operation text while the caption shows the given delete
			// message.
			m_waitForm = new WaitProgressMessageBoxForm(LanguageResources.ResumeOperation, 0, 100, 0)
			{
				Style       = ProgressBarStyle.Marquee,
				Text        = msgWhenEngagingDeleteProcess,
			};

			ShowWaitForm();
		}
		
		private void EndDeleteProcess(Boolean deleteDoneSuccessfully, IList<String> fileNameReadOnly, IList<String> fileNameFailedToDelete)
		{
			// close the form; the result is shown once its modal loop has returned
			if (CloseWaitForm(() => EndDeleteProcess(deleteDoneSuccessfully, fileNameReadOnly, fileNameFailedToDelete)))
			{
				return;
			}

			if (deleteDoneSuccessfully)
			{
				String fileReadOnly = String.Empty;
				foreach (String fileName in fileNameReadOnly)
				{
					// Each name goes on its own line; the result starts with a newline, which
					// places the first name under the heading.
					fileReadOnly = String.Format("{0}\n{1}", fileReadOnly, fileName);
				}
				String filesFailedToDelete = String.Empty;
				foreach (String fileName in fileNameFailedToDelete)
				{
					filesFailedToDelete = String.Format("{0}\n{1}", filesFailedToDelete, fileName);
				}
				String message = String.Empty;
				MessageBoxIcon type = MessageBoxIcon.Information;
				if(!fileReadOnly.Equals(String.Empty))
				{
					message = String.Format("{0}\n{1}{2}", LanguageResources.DeletingFileCompletedWithErrors, LanguageResources.FollowingFilesReadOnlyNotDeleted, fileReadOnly); 
					type    = MessageBoxIcon.Error;
				}
				if(!filesFailedToDelete.Equals(String.Empty))
				{
					// When both lists are present the read-only section is kept and the failed
					// section appended after it, under one heading.
					message = String.Format("{0}\n{1}{2}", (message.Equals(String.Empty) ? LanguageResources.DeletingFileCompletedWithErrors : message), LanguageResources.FollowingFilesNotDeleted, filesFailedToDelete); 
					type    = MessageBoxIcon.Error;
				}
				// Only with no read-only and no failed files is success reported, with the
				// information icon.
				if(message.Equals(String.Empty))
				{
					message = LanguageResources.DeleteSuccessful;
				}
				MessageBox.ShowWithKeypadNavigation(message, LanguageResources.DeleteDoneTitle, MessageBoxButtons.OK, type);
			}
			else
			{
				MessageBox.ShowWithKeypadNavigation(LanguageResources.DeleteOperationFailed, LanguageResources.DeleteOperationFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			// Raised after any outcome, since some files may have been deleted even when errors
			// occurred.
			RaiseObjectChanged();
		}
	}
}
