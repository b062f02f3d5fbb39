/*
 * Lets the user choose a bidirectional trace file and loads it through the trace manager in place
 * of the current active trace. The file is picked before any save prompt, so cancelling the open
 * dialog changes nothing. A trace with unsaved changes is then offered for saving through
 * SaveActiveTrace, and backing out there sets Cancel and stops the open. After loading, the
 * previous trace is closed, and the toolbar and menu items, the bidirectional view and the event
 * and graphic pages are refreshed. The folder of the opened file is remembered in configuration.
 * Invalid-file and missing-file errors show a message, while others open an exception dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Kernos.UI.Framework.Controls;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Otdr.F200.UI.Action
{
  [CLSCompliant(false)]
  public class OpenBidirectionalTrace : Kernos.Framework.Core.Action
  {
    /// <summary>
    /// Set true only when the save prompt is dismissed or the save it starts is cancelled; read
    /// through Cancel.
    /// </summary>
    private bool cancel;
    private IWorkContext mainContext;
    private Factory presenterFactory;

    /// <summary>
    /// Resolved once from services; it owns the active trace that is replaced and closed here.
    /// </summary>
    private TraceManager traceManager;

    [CLSCompliant(false)]
    public OpenBidirectionalTrace(IWorkContext mainContext)
    {
      this.mainContext = mainContext;

      this.traceManager = 
        this.mainContext.Services.GetService<TraceManager>(Name.TraceManager);

      this.presenterFactory = 
        this.mainContext.Services.GetService<Factory>(Name.PresenterFactory);
    }

    public override void Execute()
    {
      Form mainForm
        = this.mainContext.Services.GetService<IMainFormService>(
          ApplicationServices.MainFormService).GetMainForm();

      try
      {
        ConfigurationStorage configStorage
          = this.mainContext.Services.GetService<ConfigurationStorage>(
            Name.ConfigurationStorage);

        Configuration.Storage storage = configStorage.MainConfiguration.Storage;

        string filename = string.Empty;

        using (OpenFileDialog openFileDialog = new OpenFileDialog())
        {
          openFileDialog.Filter = Resources.BidirectionalOpenFileFilter;
          openFileDialog.FilterIndex = 1;
          // Starts in the folder remembered from the last successful open.
          openFileDialog.InitialDirectory = storage.BidirectionalPath;
          openFileDialog.FileName = string.Empty;

          // Returning here happens before any prompt or load and leaves Cancel untouched.
          if (openFileDialog.ShowDialog() == DialogResult.Cancel)
            return;

          filename = openFileDialog.FileName;
        }

        if (this.traceManager.ActiveTraceFile != null)
        {
          if (this.traceManager.ActiveTraceFile.IsDirty)
          {
            // Unlike closing a trace, this prompt always offers Cancel.
            DialogResult dialogResult 
              = MessageBox.ShowWithKeypadNavigation(
                  string.Format(Resources.MessageFileNotSave, 
                    new FileInfo(
                      this.traceManager.ActiveTraceFile.Filename).Name),
                      this.mainContext.Services.GetService<IMainFormService>(
                        ApplicationServices.MainFormService).GetMainForm().Text,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

            // Yes saves first, No discards the changes, and anything else aborts the open and
            // keeps the current trace.
            switch (dialogResult)
            {
              case DialogResult.No :
                break;

              case DialogResult.Yes :
                SaveActiveTrace saveTrace = new SaveActiveTrace(mainContext);
                saveTrace.Execute();

                if (saveTrace.Cancel)
                {
                  cancel = true;
                  return;
                }
                break;

              default :
                cancel = true;
                return;
            }
          }
        }

        // Repaints the main form so the area under the closed dialogs is drawn before the blocking
        // load.
        mainForm.Refresh();

        using (WaitDialog waitDialog = new WaitDialog())
        {
          Cursor.Current = Cursors.WaitCursor;
          waitDialog.Owner = mainForm;
          waitDialog.Message 
            = Resources.MessageOpenBidirectionalMeasurement;
          waitDialog.Show();
          waitDialog.Refresh();

          // The current trace is captured before loading because loading changes which trace is
          // active. CloseTraceFile runs only after the load returns, so a load that throws skips
          // closing the old trace.
          TraceFile closeTraceFile = this.traceManager.ActiveTraceFile;
          this.traceManager.LoadBidirectionalTraceFile(filename);
          this.traceManager.CloseTraceFile(closeTraceFile);

          // Runs while the wait dialog is still shown, so switching views and loading pages also
          // happen under the wait message.
          RefreshUserInterface();

          DirectoryInfo parentDirectory = new DirectoryInfo(filename).Parent;

          // The folder is stored and saved only when the opened path has a parent directory.
          if (parentDirectory != null)
          {
            storage.BidirectionalPath = parentDirectory.FullName;
            configStorage.SaveConfiguration();
          }

          // Skipped on exceptions; the using block disposes the dialog instead.
          waitDialog.Close();
        }
      }
      catch (InvalidBidirectionalTraceFileException ibfte)
      {
        // Both file-format exceptions carry their own text, which is shown unchanged.
        MessageBox.ShowWithKeypadNavigation(ibfte.Message, mainForm.Text,
          MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (UnknownFileTypeException ukfte)
      {
        MessageBox.ShowWithKeypadNavigation(ukfte.Message, mainForm.Text,
          MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (FileNotFoundException)
      {
        // A missing file shows a fixed resource message rather than the exception text.
        MessageBox.ShowWithKeypadNavigation(Resources.MessageFileNotFound, 
          mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      catch (Exception e)
      {
        // Other failures open an exception dialog owned by the main form, and choosing Abort
        // closes that form.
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
        // Resets the cursor on every exit, including the early returns after cancelling.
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

    /// <summary>
    /// Called right after the load, so the checks see the newly loaded trace. Previous and Next are
    /// enabled only for more than one wavelength, and the save-as, report and export items only
    /// while a trace is active.
    /// </summary>
    private void RefreshUserInterface()
    {
      bool multiWavelength = false;
      if ((this.traceManager.ActiveTraceFile != null) 
        && (this.traceManager.ActiveTraceFile.WavelengthCount > 1))
      {
        multiWavelength = true;
      }

      IToolBarItemService toolBarService 
        = this.mainContext.Services.GetService<IToolBarItemService>(
          ApplicationServices.ToolBarItemService);

      ToolBarItemID toolBarPreviousItemID
        = new ToolBarItemID("ToolBarPrevious");

      ToolBarItemID toolBarNextItemID = new ToolBarItemID("ToolBarNext");

      IActionExecutingToolBarItem toolBarPreviousItem
        = toolBarService.GetItem(toolBarPreviousItemID);

      toolBarPreviousItem.Enabled = multiWavelength;

      IActionExecutingToolBarItem toolBarNextItem 
        = toolBarService.GetItem(toolBarNextItemID);

      toolBarNextItem.Enabled = multiWavelength;

      IMenuItemService menuService 
        = this.mainContext.Services.GetService<IMenuItemService>(
          ApplicationServices.MenuItemService);

      MenuItemID saveAsItemID 
        = new MenuItemID("Home/File/MenuSaveAs");

      IActionExecutingMenuItem saveAsItem 
        = menuService.GetMenuItem(saveAsItemID);

      saveAsItem.Enabled = (this.traceManager.ActiveTraceFile != null);

      MenuItemID reportItemID
        = new MenuItemID("Home/Export/MenuReport");

      IActionExecutingMenuItem reportItem
        = menuService.GetMenuItem(reportItemID);

      reportItem.Enabled = (this.traceManager.ActiveTraceFile != null);

      MenuItemID exportABItemID
        = new MenuItemID("Home/Export/MenuExportAB");

      IActionExecutingMenuItem exportABItem
        = menuService.GetMenuItem(exportABItemID);

      exportABItem.Enabled = (this.traceManager.ActiveTraceFile != null);

      MenuItemID exportBAItemID
        = new MenuItemID("Home/Export/MenuExportBA");

      IActionExecutingMenuItem exportBAItem 
        = menuService.GetMenuItem(exportBAItemID);

      exportBAItem.Enabled = (this.traceManager.ActiveTraceFile != null);

      IPageFolderItemService pageFolderItemService 
        = this.mainContext.Services.GetService<IPageFolderItemService>(
          ApplicationServices.PageFolderItemService);

      // Switches the page folder to its first entry before the bidirectional view is set and the
      // pages are loaded.
      pageFolderItemService.SelectedIndex = 0;

      SetBidirectionalView setBidirectionalView 
        = new SetBidirectionalView(this.mainContext);
      setBidirectionalView.Execute();

      IViewActivationService viewActivationService 
        = this.mainContext.Services.GetService<IViewActivationService>(
          ApplicationServices.ViewActivationService);

      // The event and graphic pages are loaded by type, each with a fixed view context name.
      viewActivationService.LoadView(new ViewID(typeof(EventPage),
        new ViewContext("eventPageViewId")));

      viewActivationService.LoadView(new ViewID(typeof(GraphicPage), 
        new ViewContext("graphicPageViewId")));
    }
  }
}
