/*
 * Copies a list of files into a target folder one at a time and, when a copy throws, shows a
 * dialog chosen by the error code and acts on the button picked. Three static fields hold the
 * state for one run: the "to all" answers remembered per error code, whether more than one file
 * was passed, and whether every file was copied. StartImportOperation resets them before the loop.
 * StartImport recurses for Retry and for overwriting. ConfirmTheResponse records "to all" answers
 * so later failures with the same code skip the dialog, and Perform turns a button text into
 * continue or stop.
 */
using FastReporter.BL;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.HostApplication.ErrorHandler;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Job_Validator
{
    public class ImportJobComplianceTemplate
    {
        /// <summary>
        /// Maps an error code to the remembered "to all" answer: true for OK to all or Yes to all,
        /// false for No to all; once a code is present, no dialog is shown again for it during this
        /// run.
        /// </summary>
        private static Dictionary<int, bool> dictionaryError;
        private static bool multipleFileFlag;
		private static bool operationSuccess;
		internal static bool StartImportOperation(string[] fileNames, string targetPath)
		{
			string stPath = string.Empty;
			dictionaryError = new Dictionary<int, bool>();
			// With a single file the dialogs offer no "to all" buttons, so nothing can be added to
			// dictionaryError.
			multipleFileFlag = (fileNames.Count() > 1) ? true : false;
			operationSuccess = true;
			foreach (string stFilename in fileNames)
			{
				// Only the file name part of the source is kept, so "C:\a\t.xml" with targetPath
				// "D:\T" is copied to "D:\T\t.xml".
				stPath = Path.Combine(targetPath, Path.GetFileName(stFilename));
				// A false result comes from Cancel or an unhandled button text; it stops the loop,
				// and the remaining files are not copied.
				if (!StartImport(stFilename, stPath))
					return false;
			}
			// Still true only if no file was skipped along the way.
			return operationSuccess;
		}

		/// <summary>
		/// The first attempt is made with isOverWrite false, so an existing target makes File.Copy
		/// throw; the overwrite path calls back in with true.
		/// </summary>
		private static bool StartImport(string filename, string targetFileName, bool isOverWrite = default(bool))
        {
            try
            {
                File.Copy(filename, targetFileName, isOverWrite);
            }
            catch (Exception ex)
            {
                string strFile = Path.GetFileName(filename);
                // Shortens long names for the dialog: a 25-character name keeps its first 17
                // characters plus "...", which makes 20.
                if (strFile.Length > 20)
                {
                    strFile = strFile.Remove(17) + "...";
                }
				string strResult = string.Empty;
				int errorCode = ex.HResultPublic();
				switch (errorCode)
				{
					case 5:
						if (!dictionaryError.Keys.Contains(errorCode))
						{
							var buttonTexts = multipleFileFlag ?
								new[] { Resources.Retry, Resources.OK, Resources.OKtoAll, Resources.Cancel } :
								new[] { Resources.Retry, Resources.OK, Resources.Cancel };
							strResult = ConfirmTheResponse(strFile, SystemIcons.Error, errorCode,
								string.Format(Resources.AccessDenied, strFile), buttonTexts);
						}
						else
						{
							// For this code only OK to all can be remembered, so any stored answer
							// skips the dialog and treats the file as skipped.
							strResult = Resources.OKtoAll;
						}
						break;

					// The code shown with the "template already exists" message: Yes or Yes to all
					// retries with overwrite, Cancel stops the batch, and other answers skip the
					// file.
					case 80:
						if (!dictionaryError.Keys.Contains(errorCode))
						{
							var buttonTexts = multipleFileFlag ?
							   new[] { Resources.Yes, Resources.YesToAll, Resources.No, Resources.NoToAll, Resources.Cancel } :
							   new[] { Resources.Yes, Resources.No, Resources.Cancel };
							strResult = ConfirmTheResponse(strFile, SystemIcons.Question, errorCode,
							   Resources.ImportJCTmplTemplateAlreadyExists, buttonTexts);
							// An empty answer, No and No to all all fall through to the skip
							// below.
							if (!string.IsNullOrEmpty(strResult))
							{
								if (strResult.Equals(Resources.Cancel))
									return false;
								else if (strResult.Equals(Resources.Yes) || strResult.Equals(Resources.YesToAll))
									return StartImport(filename, targetFileName, true);
							}
						}
						else
						{
							// A remembered Yes to all (true) overwrites without asking, and a
							// remembered No to all (false) skips the file.
							if (dictionaryError[errorCode])
								return StartImport(filename, targetFileName, true);
						}
						// A skipped file marks the run as not fully successful, but returning true
						// lets the batch go on.
						operationSuccess = false;
						return true;

					case 112:
						if (!dictionaryError.Keys.Contains(errorCode))
						{
							var buttonTexts = multipleFileFlag ?
								new[] { Resources.Retry, Resources.OK, Resources.OKtoAll, Resources.Cancel } :
								new[] { Resources.Retry, Resources.OK, Resources.Cancel };
							strResult = ConfirmTheResponse(strFile, SystemIcons.Error, errorCode,
								Resources.DISK_FULL_ERROR, buttonTexts);
						}
						else
						{
							strResult = Resources.OKtoAll;
						}
						break;

					case 206:
						if (!dictionaryError.Keys.Contains(errorCode))
						{
							var buttonTexts = multipleFileFlag ?
								new[] { Resources.Retry, Resources.OK, Resources.OKtoAll, Resources.Cancel } :
								new[] { Resources.Retry, Resources.OK, Resources.Cancel };
							strResult = ConfirmTheResponse(strFile, SystemIcons.Error, errorCode,
								string.Format(Resources.ImportJCTmplFileNameTooLong, strFile), buttonTexts);
						}
						else
						{
							strResult = Resources.OKtoAll;
						}
						break;

					default:
						if (!dictionaryError.Keys.Contains(errorCode))
						{
							var buttonTexts = multipleFileFlag ?
								new[] { Resources.Retry, Resources.OK, Resources.OKtoAll, Resources.Cancel } :
								new[] { Resources.Retry, Resources.OK, Resources.Cancel };
							strResult = ConfirmTheResponse(strFile, SystemIcons.Error, errorCode,
								ex.Message, buttonTexts);
						}
						else
						{
							strResult = Resources.OKtoAll;
						}
						break;
				}
                // Every branch except code 80 ends here, so the answer is applied by Perform.
                return Perform(strResult, filename, targetFileName, isOverWrite);
            }
            // Reached only when the copy did not throw.
            return true;
        }

        /// <summary>
        /// Shows the dialog and returns the text of the clicked button; for a "to all" answer on a
        /// code not yet stored, it also records the answer so later files with this code are
        /// handled without asking.
        /// </summary>
        private static string ConfirmTheResponse(string file, Icon icon, int errorCode, string errorMessage, string[] requiredButtons)
        {
            string result = HandleExceptions(file, icon, errorMessage, requiredButtons);
            if (!dictionaryError.Keys.Contains(errorCode))
            {
                if (!string.IsNullOrEmpty(result) &&
                    (result.Equals(Resources.OKtoAll) || result.Equals(Resources.YesToAll) || result.Equals(Resources.NoToAll)))
                {
                    bool allMode = false;
                    if (result.Equals(Resources.OKtoAll) || result.Equals(Resources.YesToAll))
                    {
                        allMode = true;
                    }
                    else if (result.Equals(Resources.NoToAll))
                    {
                        allMode = false;
                    }

                    dictionaryError.Add(errorCode, allMode);
                }
            }

            return result;
        }

        /// <summary>
        /// Retry repeats the copy with the same overwrite flag, as often as the user keeps choosing
        /// it; OK and OK to all mark the run unsuccessful but continue; Cancel and any other text
        /// return false and stop the batch.
        /// </summary>
        private static bool Perform(string result, string filename, string targetFileName, bool isOverWrite)
        {
            if (result.Equals(Resources.Retry))
            {
                return StartImport(filename, targetFileName, isOverWrite);
            }
			else if (result.Equals(Resources.OK) || result.Equals(Resources.OKtoAll))
			{
				operationSuccess = false;
				return true;
			}
            else if (result.Equals(Resources.Cancel))
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Opens a modal MessageDialog owned by the main form, which is fetched from the service
        /// locator, and returns the selected button's text after it closes.
        /// </summary>
        private static string HandleExceptions(string file, Icon icon, string errorTypeMassge, string[] requiredButtons)
        {
            using (var dlg = new MessageDialog(icon, Application.ProductName, errorTypeMassge, Resources.Cancel, requiredButtons))
            {
                dlg.ShowDialog(FastReporterServices.FastReporterHaServices.CreateInstance().GetService<MainForm>());
                return dlg.SelectedButtonText;
            }
        }

    }
}
