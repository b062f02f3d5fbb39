/*
 * Writes the active trace's BA export through the trace manager's ExportBA to a file picked in a
 * save dialog. The proposed name takes the trace's filename, replaces its last extension with a BA
 * suffix plus the unidirectional extension, and the dialog starts in the folder stored as the B
 * path. That folder is updated to the exported file's folder and saved to configuration only when
 * ExportBA completes. Enable turns Execute into a no-op, Cancel reports a dismissed save dialog,
 * known disk and path errors show message boxes and anything else opens an exception dialog.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Otdr.F200.UI.Action
{
  [CLSCompliant(false)]
  public class ExportBATrace : Kernos.Framework.Core.Action
  {
    private bool cancel;
    /// <summary>
    /// True by default; when false, Execute returns immediately and leaves Cancel as it was.
    /// </summary>
    private bool enable = true;
    private IWorkContext mainContext;

    /// <summary>
    /// Taken from the services once in the constructor and used for both the active trace and the
    /// export.
    /// </summary>
    private TraceManager traceManager;

    [CLSCompliant(false)]
    public ExportBATrace(IWorkContext mainContext)
    {
      this.mainContext = mainContext;

      this.traceManager = 
        this.mainContext.Services.GetService<TraceManager>(Name.TraceManager);
    }

    public override void Execute()
    {
      if (!enable)
        return;

      Form mainForm = this.mainContext.Services.GetService<IMainFormService>(
        ApplicationServices.MainFormService).GetMainForm();

      try
      {
        cancel = false;

        // No active trace means nothing is exported and no dialog appears.
        if (this.traceManager.ActiveTraceFile != null)
        {
          ConfigurationStorage configStorage
            = this.mainContext.Services.GetService<ConfigurationStorage>(
              Name.ConfigurationStorage);

          Configuration.Storage storage = configStorage.MainConfiguration.Storage;
          
          TraceFile activeTraceFile = this.traceManager.ActiveTraceFile;

          string unidirectionalExtension = Resources.DorlerexFileExtension;
          string filename = activeTraceFile.Filename;

          using (SaveFileDialog saveFileDialog = new SaveFileDialog())
          {
            FileInfo fileInfo = new FileInfo(activeTraceFile.Filename);
            if (!string.IsNullOrEmpty(fileInfo.Extension))
            {
              // Only the trailing extension is swapped for the suffix and unidirectional extension.
              filename = filename.Substring(0, 
                filename.Length - fileInfo.Extension.Length)
                + Resources.UnidirectionalSaveBASuffix 
                + unidirectionalExtension;
            }
            else
            {
              // Without an extension only the BA suffix is added here, and the extension follows
              // from the check after the dialog. For example, "fiber" becomes "fiber" plus the BA
              // suffix, and then gets the extension.
              filename += Resources.UnidirectionalSaveBASuffix;
            }

            saveFileDialog.Filter = Resources.UnidirectionalSaveFileFilter;
            saveFileDialog.FilterIndex = 1;
            // Just the file name is prefilled, because the starting folder is taken from the
            // stored B path.
            saveFileDialog.FileName = new FileInfo(filename).Name;
            saveFileDialog.InitialDirectory = storage.UnidirectionalBPath;

            // A cancelled dialog sets Cancel and returns before any export or configuration
            // change.
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
              cancel = true;
              return;
            }

            // If the extension is missing or different, the unidirectional extension is appended,
            // so "out.txt" ends up as "out.txt" plus that extension.
            FileInfo saveFileInfo = new FileInfo(saveFileDialog.FileName);
            // The comparison ignores case, so a differently cased extension is kept as it is.
            if(string.IsNullOrEmpty(saveFileInfo.Extension) 
              || (!saveFileInfo.Extension.Equals(unidirectionalExtension,
                StringComparison.OrdinalIgnoreCase)))
            {
              saveFileDialog.FileName 
                = saveFileDialog.FileName + unidirectionalExtension;
            }

            filename = saveFileDialog.FileName;
          }

          mainForm.Refresh();

          Cursor.Current = Cursors.WaitCursor;
          using (WaitDialog waitDialog = new WaitDialog())
          {
            waitDialog.Owner = mainForm;
            waitDialog.Message = Resources.MessageExportUnidirectionalBATrace;

            // The refresh right after Show makes the message visible before the blocking ExportBA
            // call.
            waitDialog.Show();
            waitDialog.Refresh();

            this.traceManager.ExportBA(filename);

            // Skipped when ExportBA throws; disposal by the using block then removes the dialog.
            waitDialog.Close();
          }

          // The new folder is stored only after a successful export, so the next BA export starts
          // where this one was written.
          storage.UnidirectionalBPath 
            = new DirectoryInfo(filename).Parent.FullName;

          configStorage.SaveConfiguration();
        }
      }
      catch (COMException comException)
      {
        // This single error code gets the not-enough-space message. Other COM errors are rethrown
        // past the remaining catch clauses to the caller, with the finally block still restoring
        // the cursor.
        if (comException.ErrorCode == -2147024784)
        {
          MessageBox.ShowWithKeypadNavigation(Resources.MessageNotEnoughSpace, 
            mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        else
          throw;
      }
      catch (UnauthorizedAccessException)
      {
        MessageBox.ShowWithKeypadNavigation(
          Resources.MessageUnauthorizedAccessException,
          mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (PathTooLongException)
      {
        // These two exception types are subclasses of IOException and must stay ahead of its catch
        // clause.
        MessageBox.ShowWithKeypadNavigation(
          Resources.MessagePathTooLongException,
          mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (DirectoryNotFoundException directoryException)
      {
        MessageBox.ShowWithKeypadNavigation(directoryException.Message,
          mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (IOException)
      {
        MessageBox.ShowWithKeypadNavigation(Resources.MessageIOException,
          mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (Exception e)
      {
        // Unhandled failures go to an exception dialog owned by the main form, and Abort closes
        // the main form.
        using (ThreadExceptionDialog ted
          = new ThreadExceptionDialog(this.mainContext, e))
        {
          ted.Owner = mainForm;

          if (ted.ShowDialog() == DialogResult.Abort)
          {
            mainForm.Close();
          }
        }
      }
      finally
      {
        // Restores the normal cursor whether the export succeeded, was cancelled or failed.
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

    public bool Cancel
    {
      get
      {
        return cancel;
      }
    }
  }
}
