/*
 * Closes the trace manager's active trace. If that trace has unsaved changes, the user is first
 * asked whether to save, and the save is handed to SaveActiveTrace, whose Cancel flag decides
 * whether closing goes on. After closing, the previous/next toolbar buttons and the save-as,
 * report and export menu items are enabled or disabled to match what remains active. Callers can
 * read Cancel after Execute to learn whether the user backed out, in which case the trace stays
 * open. Unexpected errors go to an exception dialog whose Abort choice closes the main form.
 */
using System;
using System.IO;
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
  public class CloseActiveTrace : Kernos.Framework.Core.Action
  {
    /// <summary>
    /// Reset to false at the start of each Execute and set true only when the user dismisses the
    /// prompt or the save it starts is cancelled; read back through Cancel.
    /// </summary>
    private bool cancel;
    private IWorkContext mainContext;
    private Factory presenterFactory;

    /// <summary>
    /// Resolved once from the context's services in the constructor; the dirty check, the close and
    /// the later enabling checks all go through it.
    /// </summary>
    private TraceManager traceManager;

    [CLSCompliant(false)]
    public CloseActiveTrace(IWorkContext mainContext)
    {
      this.mainContext = mainContext;

      this.traceManager = 
        this.mainContext.Services.GetService<TraceManager>(Name.TraceManager);

      this.presenterFactory = 
        this.mainContext.Services.GetService<Factory>(Name.PresenterFactory);
    }

    public override void Execute()
    {
      try 
      {
        cancel = false;

        // With no active trace there is nothing to close or refresh, and Cancel stays false.
        if (this.traceManager.ActiveTraceFile == null)
          return;

        // A trace with unsaved changes is first offered for saving; any trace is then closed and
        // the interface refreshed.
        if (this.traceManager.ActiveTraceFile.IsDirty)
        {
          MessageBoxButtons buttons;

          // When Program.QuitOnError is set, the prompt offers no Cancel button, so the user can
          // only save or discard.
          if (Program.QuitOnError)
            buttons = MessageBoxButtons.YesNo;
          else
            buttons = MessageBoxButtons.YesNoCancel;
          
          DialogResult result 
            = MessageBox.ShowWithKeypadNavigation(
                string.Format(Resources.MessageFileNotSave,
                  new FileInfo(this.traceManager.ActiveTraceFile.Filename).Name),
                this.mainContext.Services.GetService<IMainFormService>(
                  ApplicationServices.MainFormService).GetMainForm().Text,
                buttons, MessageBoxIcon.Warning);

          // Any result other than Yes or No is treated as backing out and leaves the trace open
          // with Cancel set.
          switch (result)
          {
            case DialogResult.Yes :
              SaveActiveTrace saveTrace = new SaveActiveTrace(mainContext);
              saveTrace.Execute();

              // If the save is cancelled, the close is abandoned so the unsaved changes are not
              // thrown away.
              if (saveTrace.Cancel)
              {
                cancel = true;
                return;
              }

              break;

            case DialogResult.No :
              break;

            default :
              cancel = true;
              return;
          }
        }

        // Reached after a successful save, after choosing No, or directly for a trace without
        // changes.
        this.traceManager.CloseActiveTraceFile();

        RefreshUserInterface();
      }
      catch (Exception e)
      {
        // Failures from the prompt, the save, the close or the refresh end up here; choosing Abort
        // closes the main form.
        using (ThreadExceptionDialog ted
          = new ThreadExceptionDialog(this.mainContext, e))
        {
          if (ted.ShowDialog() == DialogResult.Abort)
          {
            this.mainContext.Services.GetService<IMainFormService>(
              ApplicationServices.MainFormService).GetMainForm().Close();
          }
        }     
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
    /// Previous and Next are enabled only for a trace with more than one wavelength. A count of 2
    /// enables them, while a count of 1 or no active trace disables them. Save-as, report and both
    /// export items are enabled only while a trace is still active after the close.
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
    }
  }
}
