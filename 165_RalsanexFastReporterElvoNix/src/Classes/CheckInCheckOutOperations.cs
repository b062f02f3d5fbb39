/*
 * Wraps check-out, check-in, discard, read-only download, export and upload of measurement files
 * behind one shared instance. The permission and status queries each ask a new ECOperations for
 * the checked-out records that match a file name and inspect them. The action methods open a modal
 * ECOperationForm, passing a local folder and the name-to-value map of files, and return the file
 * names the form reports as processed once it closes. Most actions use the per-user folder built
 * by SetDirectory. Export instead uses the export folder saved in the application settings and
 * saves the folder the form reports back.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Helper_Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.ElvoNix.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix.Classes
{
  /// <summary>
  /// Sealed with a private constructor, so the only way to get an object is GetInstance.
  /// </summary>
  public sealed class CheckInCheckOutOperations : ICheckInCheckOutOperations
  {
    #region Fields
    /// <summary>
    /// Shared instance, created lazily on the first GetInstance call and reused afterwards.
    /// </summary>
    private static CheckInCheckOutOperations instance;
    #endregion Fields

    #region Properties

    /// <summary>
    /// Per-user folder from the last GetInstance call; empty when SetDirectory could not build it.
    /// </summary>
    public string ElvoNixFilesPath { get; set; } = string.Empty;

    #endregion Properties

    #region Constructor
    private CheckInCheckOutOperations() { }
    #endregion Constructor

    #region Methods
    /// <summary>
    /// Returns the single shared instance, creating it on first use. The per-user folder is
    /// resolved again on every call, so ElvoNixFilesPath follows the current user name and may
    /// become empty.
    /// </summary>
    public static CheckInCheckOutOperations GetInstance()
    {

      if (instance == null)
      {
        instance = new CheckInCheckOutOperations();
      }

      instance.ElvoNixFilesPath = instance.SetDirectory();

      return instance;
    }

    /// <summary>
    /// True unless some checked-out record for the name lacks alloweddiscardcheckout; a null or
    /// empty record list also gives true. Example: two records where the second lacks the
    /// permission gives false.
    /// </summary>
    public bool AllowDiscardCheckOut(string str)
    {
      bool discardCheckOutAllow = true;
      var objECOperations = new ECOperations();
      List<MeasurementFile> fileList = objECOperations.GetCheckOutFilesListByFileName(str);
      if (fileList != null && fileList.Count > 0)
      {
        foreach (MeasurementFile file in fileList)
        {
          // The first record without the permission decides the result, so the loop stops there.
          if (!file.permission.Contains(Permissions.alloweddiscardcheckout))

          {
            discardCheckOutAllow = false;
            break;
          }
        }
      }
      return discardCheckOutAllow;
    }
    /// <summary>
    /// Same rule as AllowDiscardCheckOut, applied to the allowedcheckin permission.
    /// </summary>
    public bool AllowCheckIn(string str)
    {
      bool checkinallowed = true;
      var objECOperations = new ECOperations();
      List<MeasurementFile> fileList = objECOperations.GetCheckOutFilesListByFileName(str);
      if (fileList != null && fileList.Count > 0)
      {
        foreach (MeasurementFile file in fileList)
        {
          if (!file.permission.Contains(Permissions.allowedcheckin))

          {
            checkinallowed = false;
            break;
          }
        }
      }
      return checkinallowed;
    }

    /// <summary>
    /// Passes str unchanged to the lookup, then requires a record whose FileName equals the name
    /// part of str. For "C:\x\a.dat" it is true only if a returned record is named "a.dat".
    /// </summary>
    public bool IsFileCheckOut(string str)
    {
      var objECOperations = new ECOperations();
      List<MeasurementFile> fileList = objECOperations.GetCheckOutFilesListByFileName(str);
      if (fileList != null && fileList.Where(p => p.FileName == Path.GetFileName(str)).ToList().Count > 0)
      {
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Strips the directory before the lookup and returns the testinstanceids of the first matching
    /// record, or an empty string when there is none.
    /// </summary>
    public string GetInstanceId(string str)
    {
      string instanceId = string.Empty;
      var objECOperations = new ECOperations();
      List<MeasurementFile> fileList = objECOperations.GetCheckOutFilesListByFileName(Path.GetFileName(str));
      if (fileList != null && fileList.Count > 0)
      {
        instanceId = fileList[0].testinstanceids;
      }
      return instanceId;
    }

    /// <summary>
    /// A null or empty map returns an empty list without showing any UI. If the per-user folder is
    /// empty, the method shows a warning and returns an empty list.
    /// </summary>
    public List<string> CheckOut(Dictionary<string, string> objCheckOutList, Form mainForm)
    {
      List<string> fileCheckedOut = new List<string>();
      if (objCheckOutList != null && objCheckOutList.Count > 0)
      {
        string path = SetDirectory();

        if (!string.IsNullOrEmpty(path))
        {
          var form = new ECOperationForm(path, objCheckOutList, ECEnums.ECOperationType.CheckOut, false, false);
          // ShowDialog blocks until the form closes, so the processed list read next is complete.
          form.ShowDialog(mainForm);
          fileCheckedOut = form.SuccessFullyProcessedFiles;
          // The list is read before Dispose so the result is still available.
          form.Dispose();

        }
        else
        {
          string message = "Check out Folder path is not accessible";
          MessageBox.Show(mainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      return fileCheckedOut;
    }

    /// <summary>
    /// Unlike CheckOut, the path is not tested here, so the form receives whatever SetDirectory
    /// returns, even an empty string. closeOnCheckin is passed straight through to the form.
    /// </summary>
    public List<string> CheckIn(Dictionary<string, string> filesToBeCheckedIn, Form mainForm, bool closeOnCheckin)
    {
      List<string> fileCheckedIn = new List<string>();
      if (filesToBeCheckedIn != null && filesToBeCheckedIn.Count > 0)
      {
        var form = new ECOperationForm(SetDirectory(), filesToBeCheckedIn, ECEnums.ECOperationType.CheckIn, closeOnCheckin, false);
        form.ShowDialog(mainForm);
        fileCheckedIn = form.SuccessFullyProcessedFiles;
        form.Dispose();
      }
      return fileCheckedIn;
    }

    /// <summary>
    /// isFileModified goes to the form as its last argument; every other action method passes false
    /// there.
    /// </summary>
    public List<string> DiscardCheckout(Dictionary<string, string> discardCheckOutFiles, Form mainForm, bool isFileModified)
    {
      List<string> fileDiscarded = new List<string>();
      if (discardCheckOutFiles != null && discardCheckOutFiles.Count > 0)
      {
        var form = new ECOperationForm(SetDirectory(), discardCheckOutFiles, ECEnums.ECOperationType.DiscardCheckOut, false, isFileModified);
        form.ShowDialog(mainForm);
        fileDiscarded = form.SuccessFullyProcessedFiles;
        form.Dispose();
      }
      return fileDiscarded;
    }


    /// <summary>
    /// Builds Personal\DORLEREX\ElvoNix\Internal Repository\&lt;user&gt;, creating each level that
    /// is missing. It returns an empty string if any level fails the write check or if the user
    /// name is empty.
    /// </summary>
    public string SetDirectory()
    {
      string returnValue = "";

      string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      // If the Personal folder cannot be resolved, the drive root is used as the starting point.
      if (string.IsNullOrEmpty(path))
      {
        path = "C:\\";
      }

      if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(path)) &&
                  path.Split(@"\".ToCharArray()).Length >= 1)
      {
        // An empty user name leaves the result empty, because the last folder level is named after
        // the user.
        string userName = ECInformation.GetInstance().UserName;
        if (!string.IsNullOrEmpty(userName))
        {
          string internalRepositoryDirPath = Path.Combine(path, "DORLEREX");
          // Each level is write-checked before it is created and nested under the previous check,
          // so one failing level stops the chain with an empty result.
          if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(internalRepositoryDirPath)))
          {
            if (!Directory.Exists(internalRepositoryDirPath))
              Directory.CreateDirectory(internalRepositoryDirPath);


            string internalElvoNixDirPath = Path.Combine(internalRepositoryDirPath, "ElvoNix");
            if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(internalElvoNixDirPath)))
            {
              if (!Directory.Exists(internalElvoNixDirPath))
                Directory.CreateDirectory(internalElvoNixDirPath);

              string directoryName = Path.Combine(internalElvoNixDirPath, "Internal Repository");
              if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(directoryName)))
              {
                if (!Directory.Exists(directoryName))
                {
                  Directory.CreateDirectory(directoryName);
                }

                string internalRepositoryDirectory = Path.Combine(directoryName, userName);
                if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(internalRepositoryDirectory)))
                {

                  if (!Directory.Exists(internalRepositoryDirectory))
                  {
                    Directory.CreateDirectory(internalRepositoryDirectory);
                  }

                  // Reached only when every level passed its write check.
                  returnValue = internalRepositoryDirectory;
                }
              }
            }
          }
        }
      }

      return returnValue;
    }


    /// <summary>
    /// Joins each name to the per-user folder and keeps paths of files that exist, once each.
    /// Returns null rather than an empty array when none exist. Example: ["a","a","b"] where only
    /// "a" exists gives a one-element array.
    /// </summary>
    public string[] GetFileLists(List<string> objCheckOutList)
    {
      List<string> fileLists = new List<string>();
      string[] files = null;
      string filePath = SetDirectory();
      for (int i = 0; i < objCheckOutList.Count; i++)
      {
        string pathToSave = Path.Combine(filePath, objCheckOutList[i]);
        if (File.Exists(pathToSave))
        {
          if (!fileLists.Contains(pathToSave))
            fileLists.Add(pathToSave);
        }
      }

      if (fileLists.Count > 0)
        files = fileLists.ToArray();

      return files;
    }

    /// <summary>
    /// Same flow as CheckOut, but it runs the form with the Download operation type.
    /// </summary>
    public List<string> ViewReadOnly(Dictionary<string, string> objViewList, Form mainForm)
    {
      List<string> fileCheckedOut = new List<string>();
      if (objViewList != null && objViewList.Count > 0)
      {
        string path = SetDirectory();
        if (!string.IsNullOrEmpty(path))
        {
          var form = new ECOperationForm(path, objViewList, ECEnums.ECOperationType.Download, false, false);
          form.ShowDialog(mainForm);
          fileCheckedOut = form.SuccessFullyProcessedFiles;
          form.Dispose();
        }
        else
        {
          string message = "View (Read Only) Folder path is not accessible";
          MessageBox.Show(mainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      return fileCheckedOut;
    }

    /// <summary>
    /// Uses the saved export folder, falling back to the Personal folder when the setting is empty
    /// or the folder no longer exists.
    /// </summary>
    public List<string> Export(Dictionary<string, string> objViewList, Form mainForm)
    {
      List<string> fileCheckedOut = new List<string>();
      if (objViewList != null && objViewList.Count > 0)
      {
        string path = Settings.Default.ExportPath;
        if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
        {
          path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        if (!string.IsNullOrEmpty(path) && IoHelper.HasWritePermissionOnDir(Path.GetFullPath(path)))
        {
          var form = new ECOperationForm(path, objViewList, ECEnums.ECOperationType.Export, false, false);
          form.ShowDialog(mainForm);
          fileCheckedOut = form.SuccessFullyProcessedFiles;
          // The folder the form reports is saved so the next export starts there. It is read
          // before Dispose and persisted by Save.
          Settings.Default.ExportPath = form.GetExportPath;
          form.Dispose();
          Settings.Default.Save();
        }
        else
        {
          string message = "Export Folder path is not accessible";
          MessageBox.Show(mainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      return fileCheckedOut;
    }

    /// <summary>
    /// removeFiles is always assigned; it stays an empty list when nothing is passed.
    /// </summary>
    public List<string> UploadFile(Dictionary<string, string> filesToBeCheckedIn, Form mainForm, out List<string> removeFiles)
    {
      removeFiles = new List<string>();
      List<string> fileCheckedIn = new List<string>();
      if (filesToBeCheckedIn != null && filesToBeCheckedIn.Count > 0)
      {
        var ecForm = new ECOperationForm(SetDirectory(), filesToBeCheckedIn, ECEnums.ECOperationType.Upload, false, false);
        ecForm.ShowDialog(mainForm);
        fileCheckedIn = ecForm.SuccessFullyProcessedFiles;
        // Files the form reports as removed after the upload, handed back to the caller through
        // the out parameter.
        removeFiles = ecForm.RemovedFilesAfterUpload;
        ecForm.Dispose();
      }
      return fileCheckedIn;
    }
    #endregion Methods


  }
}
