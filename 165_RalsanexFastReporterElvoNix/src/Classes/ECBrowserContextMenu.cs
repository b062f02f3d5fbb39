/*
 * Builds the right-click menu of the file browser. Each Click handler resolves IElvoNixServices
 * from ECServiceRepository at click time and forwards one call, either a named action or an
 * ECAdvancedOperation value. Two sets of action items are created. The bulk items are wired to
 * handlers and added to Items. The single-row items are only exposed through properties, with no
 * handlers attached here. Action and paging items start disabled, while the selection and refresh
 * items start enabled.
 */
using Ralsanex.FastReporter.ElvoNix.Properties;
using System;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ElvoNix.Classes
{
  internal class ECBrowserContextMenu : ContextMenuStrip
  {
    /// <summary>
    /// Single-row item; it is not added to this menu's Items, so whoever reads the property decides
    /// where it appears.
    /// </summary>
    internal ToolStripMenuItem CheckOutMenuItem { get; private set; }

    internal ToolStripMenuItem DiscardCheckOutMenuItem { get; private set; }

    internal ToolStripMenuItem CheckInMenuItem { get; private set; }

    internal ToolStripMenuItem DownloadMenuItem { get; private set; }

    internal ToolStripMenuItem ExportMenuItem { get; private set; }
    public ECBrowserContextMenu()
    {
      // Bulk check-in item, which calls CheckInToECBrowser(true) when clicked.
      ToolStripMenuItem menuCheckIn = new ToolStripMenuItem(Resources.CheckIn);
      menuCheckIn.Name = "CheckIn";
      menuCheckIn.Enabled = false;
      menuCheckIn.Image = Resources.CheckIn_Icon;
      menuCheckIn.Click += CheckInMenu_Click;


      // The view read-only item is wired to DownloadFiles.
      ToolStripMenuItem menuViewReadOnly = new ToolStripMenuItem(Resources.ViewReadOnly);
      menuViewReadOnly.Name = "ViewReadOnly";
      menuViewReadOnly.Enabled = false;
      menuViewReadOnly.Image = Resources.DownloadEC;
      menuViewReadOnly.Click += ViewReadMenu_Click;


      ToolStripMenuItem menuCheckOut = new ToolStripMenuItem(Resources.CheckOutandEdit);
      menuCheckOut.Name = "CheckOut";
      menuCheckOut.Enabled = false;
      menuCheckOut.Image = Resources.CheckOut1;
      menuCheckOut.Click += CheckOutEditMenu_Click;


      ToolStripMenuItem menuDiscardCheckOut = new ToolStripMenuItem(Resources.DiscardCheckOut);
      menuDiscardCheckOut.Name = "DiscardCheckOut";
      menuDiscardCheckOut.Enabled = false;
      menuDiscardCheckOut.Image = Resources.DiscardCheckOut_Icon;
      menuDiscardCheckOut.Click += DiscardMenu_Click;


      // This separator is placed between the selection group and the Select item when Items are
      // filled.
      ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
      ToolStripMenuItem menuExport = new ToolStripMenuItem(Resources.Export);
      menuExport.Name = "ExportEC";
      menuExport.Enabled = false;
      menuExport.Image = Resources.MakeCopyEC;
      menuExport.Click += ExportMenu_Click;


      // The selection items start enabled, unlike the action items.
      ToolStripMenuItem menuSelectAll = new ToolStripMenuItem(Resources.SelectAllMenu);
      menuSelectAll.Name = "SelectAll";
      menuSelectAll.Enabled = true;
      menuSelectAll.Click += SelectAllMenu_Click;


      ToolStripMenuItem menuSelectNone = new ToolStripMenuItem(Resources.SelectNoneMenu);
      menuSelectNone.Name = "SelectNone";
      menuSelectNone.Enabled = true;
      menuSelectNone.Click += SelectNoneMenu_Click;

      ToolStripMenuItem menuInvertSelection = new ToolStripMenuItem(Resources.InvertSelectionMenu);
      menuInvertSelection.Name = "InvertSelection";
      menuInvertSelection.Enabled = true;
      menuInvertSelection.Click += InvertSelectionMenu_Click;

      ToolStripMenuItem menuSelect = new ToolStripMenuItem(Resources.SelectMenu);
      menuSelect.Name = "Select";
      menuSelect.Enabled = true;
      menuSelect.Click += SelectMenu_Click;

      // Single rows select context menu itmes ======================

      ToolStripMenuItem menuCheckInSingleRowSelected = new ToolStripMenuItem(Resources.CheckIn);
      // Names end in SingleSelected, which keeps them distinct from the bulk items' names.
      menuCheckInSingleRowSelected.Name = "CheckInSingleSelected";
      menuCheckInSingleRowSelected.Enabled = false;
      // No Click handler is attached to the single-row items, so their behaviour must be wired
      // through these properties.
      CheckInMenuItem = menuCheckInSingleRowSelected;
      menuCheckInSingleRowSelected.Image = Resources.CheckIn_Icon;

      ToolStripMenuItem menuViewReadOnlySingleRowSelected = new ToolStripMenuItem(Resources.ViewReadOnly);
      menuViewReadOnlySingleRowSelected.Name = "ViewReadOnlySingleSelected";
      menuViewReadOnlySingleRowSelected.Enabled = false;
      DownloadMenuItem = menuViewReadOnlySingleRowSelected;
      menuViewReadOnlySingleRowSelected.Image = Resources.DownloadEC;

      ToolStripMenuItem menuCheckOutSingleRowSelected = new ToolStripMenuItem(Resources.CheckOutandEdit);
      menuCheckOutSingleRowSelected.Name = "CheckOutEditSingleSelected";
      menuCheckOutSingleRowSelected.Enabled = false;
      CheckOutMenuItem = menuCheckOutSingleRowSelected;
      menuCheckOutSingleRowSelected.Image = Resources.CheckOut1;

      ToolStripMenuItem menuDiscardCheckOutSingleRowSelected = new ToolStripMenuItem(Resources.DiscardCheckOut);
      menuDiscardCheckOutSingleRowSelected.Name = "DiscardCheckOutSingleSelected";
      menuDiscardCheckOutSingleRowSelected.Enabled = false;
      DiscardCheckOutMenuItem = menuDiscardCheckOutSingleRowSelected;
      menuDiscardCheckOutSingleRowSelected.Image = Resources.DiscardCheckOut_Icon;

      ToolStripMenuItem menuExportSingleRowSelected = new ToolStripMenuItem(Resources.Export);
      menuExportSingleRowSelected.Name = "ExportSingleSelected";
      menuExportSingleRowSelected.Enabled = false;
      ExportMenuItem = menuExportSingleRowSelected;
      menuExportSingleRowSelected.Image = Resources.MakeCopyEC;

      // The paging items start disabled; their handlers send the matching ECOperationsFormat
      // value.
      ToolStripMenuItem menuLoadFirst = new ToolStripMenuItem(Resources.LoadFirstPageMenu);
      menuLoadFirst.Name = "LoadFirstPage";
      menuLoadFirst.Enabled = false;
      menuLoadFirst.Image = Resources.Start;
      menuLoadFirst.Click += LoadFirstPageMenu_Click;

      ToolStripMenuItem menuLoadLast = new ToolStripMenuItem(Resources.LoadLastPageMenu);
      menuLoadLast.Name = "LoadLastPage";
      menuLoadLast.Enabled = false;
      menuLoadLast.Image = Resources.End;
      menuLoadLast.Click += LoadLastPageMenu_Click;

      ToolStripMenuItem menuLoadNext = new ToolStripMenuItem(Resources.LoadNextPageMenu);
      menuLoadNext.Name = "LoadNextPage";
      menuLoadNext.Enabled = false;
      menuLoadNext.Image = Resources.Next;
      menuLoadNext.Click += LoadNextPageMenu_Click;

      ToolStripMenuItem menuLoadPrevious = new ToolStripMenuItem(Resources.LoadPreviousPageMenu);
      menuLoadPrevious.Name = "LoadPreviousPage";
      menuLoadPrevious.Enabled = false;
      menuLoadPrevious.Image = Resources.Previous;
      menuLoadPrevious.Click += LoadPreviousPageMenu_Click;

      // Refresh starts enabled and sends RefreshData.
      ToolStripMenuItem menuRefreshData = new ToolStripMenuItem(Resources.RefreshDataMenu);
      menuRefreshData.Name = "RefreshData";
      menuRefreshData.Enabled = true;
      menuRefreshData.Image = Resources.Refresh;
      menuRefreshData.Click += RefreshDataMenu_Click;

      ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
      ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
      // Only this separator gets a Name, so it can be found in Items by "seprator3".
      toolStripSeparator2.Name = "seprator3";
      ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();

      // The order of the Add calls sets the display order: select all, none and invert; a
      // separator; Select; the five bulk actions; a separator; the four paging items; a separator;
      // then refresh.
      Items.Add(menuSelectAll);
      Items.Add(menuSelectNone);
      Items.Add(menuInvertSelection);
      Items.Add(toolStripSeparator1);
      Items.Add(menuSelect);
      Items.Add(menuCheckIn);
      Items.Add(menuViewReadOnly);
      Items.Add(menuCheckOut);
      Items.Add(menuDiscardCheckOut);
      Items.Add(menuExport);
      Items.Add(toolStripSeparator2);
      Items.Add(menuLoadFirst);
      Items.Add(menuLoadLast);
      Items.Add(menuLoadNext);
      Items.Add(menuLoadPrevious);
      Items.Add(toolStripSeparator3);
      Items.Add(menuRefreshData);
    }

    /// <summary>
    /// Each handler reads the static provider at click time. If FastReporterHaService has not been
    /// assigned, the call throws NullReferenceException.
    /// </summary>
    private void RefreshDataMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.RefreshData);
    }

    private void LoadPreviousPageMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.LoadPreviousPage);
    }

    private void LoadNextPageMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.LoadNextPage);
    }

    private void LoadLastPageMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.LoadLastPage);
    }

    private void LoadFirstPageMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.LoadFirstPage);
    }

    private void SelectMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.Select);
    }

    private void InvertSelectionMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.InvertSelection);
    }

    private void SelectNoneMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.SelectNone);
    }

    private void SelectAllMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.SelectAll);
    }

    private void ExportMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ExportFiles();
    }

    private void DiscardMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().DiscardCheckOutFiles();
    }

    private void CheckOutEditMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().CheckOutFiles();
    }

    private void ViewReadMenu_Click(object sender, EventArgs e)
    {
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().DownloadFiles();
    }

    private void CheckInMenu_Click(object sender, EventArgs e)
    {
      // Passes true to CheckInToECBrowser, unlike the other actions, which take no argument.
      ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().CheckInToECBrowser(true);
    }
  }
}
