/*
 * Shows the selected OLM measurements as grid rows, with element and section detail objects in
 * columns whose names contain "Element" or "Section", plus statistics rows and statistics columns
 * that are drawn by hand. One static instance is built once and handed out by GetInstance.
 * SetDataSource binds the data, and RefreshData reapplies layout and styles in a fixed order.
 * Context menu clicks write display flags to Settings.Default, save them, refresh, and put back
 * the earlier selection. Selection state in ElementSectionManagementModel.SelectionDetails is
 * shared with the graph, which this grid both reads and drives, while edits go to
 * OlmFileProcessing.
 */
using Ralsanex.CalculationLibrary;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Enums;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.FastReporter.OLMPlug.Interfaces;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Report_Holder;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.IDPSystem;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    /// <summary>
    /// Grid of element and section details that also implements IEditFeatures. Of the edit
    /// operations only Delete has a body; it forwards to OlmFileProcessing.DeleteElement, the same
    /// call the Delete key triggers. The private constructor allows only the static Grid instance.
    /// </summary>
    internal sealed class ElementAndSectionGrid : OtdrOlmElementGridBase, IEditFeatures
    {
        /// <summary>
        /// Starts as None and is replaced by OlmFileProcessing.EditDeleteMenuEnabled on a
        /// left-button mouse-up and in the parameterless menu handler, so a read before any such
        /// event returns None.
        /// </summary>
        public EditableFeatureType EditableType { get; private set; } = EditableFeatureType.None;

        /// <summary>
        /// Created once for the life of the grid and handed out by
        /// GetBrushAndFontForFixedColumnCells for the reference row, instead of a new Font on every
        /// cell paint.
        /// </summary>
        private readonly Font referenceRowFont = new Font("TAHOMA", 8.25f, FontStyle.Regular);

        /// <summary>
        /// Private, so the static Grid field is the only instance. The base receives the OLM
        /// settings, measurement window services, a fresh OlmProperties instance and the
        /// application setting as they stand in the service repositories when the type is first
        /// used.
        /// </summary>
        private ElementAndSectionGrid()
            : base(BaseServiceRepository.OlmSettings, MeasurementWindowServices, OlmProperties.CreateInstance(), ApplicationSetting)
        {
        }

        protected override Image GetElementTypeImage(IElement baseElement, bool isLinkStart, bool isLinkEnd)
        {
            // An image from the base class always wins; the custom data image is only a fallback.
            var result = base.GetElementTypeImage(baseElement, isLinkStart, isLinkEnd);
            if (result != null)
            {
                return result;
            }

            // The null-conditional means a null element, or one without custom data, ends at the
            // final null.
            if (baseElement?.CustomElementData != null)
            {
                // The image is decoded from the element's custom data and passed to ResizeImage
                // with 23 and 20 so it fits the element type cell.
                return CustomElementDataUtility.ResizeImage(CustomElementDataUtility.GetImageFromData(baseElement.CustomElementData), 23, 20);
            }

            return null;
        }

        /// <summary>
        /// Returns the same object on every call; the static readonly field is set up before first
        /// use and never replaced.
        /// </summary>
        internal static ElementAndSectionGrid GetInstance()
        {
            return Grid;
        }

        /// <summary>
        /// Puts the grid selection back on the first selected section or element after a display
        /// flag changes. Sections are tried first, and only while they are displayed. If that list
        /// is null or empty, control falls through to elements. Only item [0] of either list is
        /// selected, so a multi-selection collapses to its first entry.
        /// </summary>
        internal void ReselectElementOrSection()
        {
            List<IElement> iElements;
            if (Settings.Default.DisplaySections)
            {
                // The list is read again after the display flag test, so the value captured before
                // the flag changed does not matter.
                iElements = ElementSectionManagementModel.SelectionDetails.SelectedSectionList;
                if (iElements != null && iElements.Count > 0)
                {
                    SelectElementCellInGrid(ElementSectionManagementModel.SelectionDetails.SelectedSectionList[0], SelectionType.Section);
                    return;
                }
            }

            if (Settings.Default.DisplayElements)
            {
                iElements = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
                if (iElements != null && iElements.Count > 0)
                {
                    SelectElementCellInGrid(ElementSectionManagementModel.SelectionDetails.SelectedElementList[0], SelectionType.Element);
                }
            }
        }

        /// <summary>
        /// Decides whether the smart template action should be enabled. It builds a merged
        /// reference table, groups non-group elements at position 0 or more by their "Element"
        /// column, and records the earliest link-end position and how many link ends exist. If that
        /// count differs from the number of selected measurements the answer is false. Otherwise,
        /// true means some column reaches the earliest link end and either holds a non-link-end
        /// element at exactly that position or holds a different number of elements than there are
        /// measurements. Example: 3 measurements, link ends at 1200, 1250, 1300, and "Element5"
        /// with elements at 800 and 810 only gives 2 ≠ 3, so true.
        /// </summary>
        public bool EnableSmartTemplateOperation()
        {
            try
            {
                var referenceMeasurementDataTable = ElementAndSectionTableInstance.GetMergeTable(false, false, OlmBaseFileProcessing.SelectedOlmMeasurements,
                    ServiceRepository.OlmSettings, MeasurementWindowServices, OlmProperties.CreateInstance(),
                    FilesWindowServices?.RefrenceFile, BaseServiceRepository.ReportSettings);

                // When the first build yields nothing, or the smart template menu flag asks for a
                // rebuild, the table is built again with the first argument true. The flag is then
                // cleared so the next call starts with the first form again.
                if (referenceMeasurementDataTable == null || OlmFileProcessing.UpdateSmartTemplateMenu)
                {
                    referenceMeasurementDataTable = ElementAndSectionTableInstance.GetMergeTable(true, false, OlmBaseFileProcessing.SelectedOlmMeasurements,
                        ServiceRepository.OlmSettings, MeasurementWindowServices, OlmProperties.CreateInstance(),
                        FilesWindowServices?.RefrenceFile, BaseServiceRepository.ReportSettings);

                    OlmFileProcessing.UpdateSmartTemplateMenu = false;
                }

                if (referenceMeasurementDataTable != null)
                {
                    // Starts at double.MaxValue so the first link-end element found sets it. It
                    // stays at MaxValue if no link-end element exists.
                    var minLinkEndPosition = double.MaxValue;
                    DataTable dataTable = referenceMeasurementDataTable;
                    // One list per element column, keyed by column name, with one entry per row
                    // whose cell passed every filter below.
                    var elementsDictionaryCol = new Dictionary<string, List<IElement>>();
                    var lnkEndCount = 0;

                    for (var i = 0; i < dataTable.Columns.Count; i++)
                    {
                        // A substring test, so any column whose name contains "Element" anywhere
                        // is scanned.
                        if (dataTable.Columns[i].ColumnName.Contains("Element"))
                        {
                            foreach (DataRow row in dataTable.Rows)
                            {
                                // Rows without a measurement object and empty cells are skipped,
                                // so they add nothing to the counts.
                                if (row["Measurement_Object"] != DBNull.Value && row[i] != DBNull.Value)
                                {
                                    var elementDetail = row[dataTable.Columns[i].ColumnName] as OtdrOlm.Element_And_Section_Table.ElementDetails;

                                    // The property pattern rejects null as well, so a cell that is
                                    // not an ElementDetails is skipped along with group elements.
                                    if (elementDetail is { IsGroupElement: false })
                                    {
                                        // Elements at negative positions take no part in either
                                        // the link-end minimum or the column lists.
                                        if (elementDetail.Element.Position.Value >= 0)
                                        {
                                            if (elementDetail.IsLinkEndElement)
                                            {
                                                // Keeps the smallest link-end position over all
                                                // columns and rows; lnkEndCount counts link-end
                                                // elements across the whole table, not per
                                                // measurement.
                                                minLinkEndPosition = minLinkEndPosition < elementDetail.Element.Position.Value ? minLinkEndPosition : elementDetail.Element.Position.Value;
                                                lnkEndCount++;
                                            }

                                            if (elementsDictionaryCol.ContainsKey(dataTable.Columns[i].ColumnName))
                                            {
                                                elementsDictionaryCol[dataTable.Columns[i].ColumnName].Add(elementDetail.Element);
                                            }
                                            else
                                            {
                                                elementsDictionaryCol.Add(dataTable.Columns[i].ColumnName, new List<IElement> { elementDetail.Element });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The total number of link-end elements must match the number of selected
                    // measurements before any column is judged.
                    if (lnkEndCount != MeasurementWindowServices.SelectedMeasurements.Count)
                    {
                        return false;
                    }

                    foreach (var kvp in elementsDictionaryCol)
                    {
                        var refElements = kvp.Value;
                        // Only columns with at least one element at or before the earliest link
                        // end are considered.
                        if (refElements.Any(a => a.Position.Value <= minLinkEndPosition))
                        {
                            if (refElements.Any(a => a.Position.Value == minLinkEndPosition))
                            {
                                // A column that touches the earliest link end but whose elements
                                // are not all link ends, checked through each element's
                                // OriginalLinkElement, is enough to enable the action.
                                if (!refElements.All(a => OtdrOlmElementsOperations.IsLinkEndElement(a.Element.OriginalLinkElement)))
                                {
                                    return true;
                                }
                            }

                            // A column holding fewer or more elements than there are selected
                            // measurements also enables it, for example 2 entries when 3
                            // measurements are selected.
                            if (refElements.Count != MeasurementWindowServices.SelectedMeasurements.Count)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached when the table is null, when no column qualifies, or after an exception,
            // which the empty catch turns into false.
            return false;
        }

        /// <summary>
        /// Handles the display toggles of the grid context menu. The "Element" item is matched by
        /// Name and every other item by its Text against resource strings, so the first match wins.
        /// The item's Checked state is stored in Settings.Default. The element and section toggles
        /// also reselect at once, so the selection follows the new flag.
        /// </summary>
        internal void ContextMenuItem_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            var refreshView = false;
            if (item != null)
            {
                if (item.Name == "Element")
                {
                    Settings.Default.DisplayElements = item.Checked;
                    refreshView = true;
                    // Runs after the flag is written, so ReselectElementOrSection already sees the
                    // new value of DisplayElements.
                    ReselectElementOrSection();
                }
                else if (item.Text == Resource.GroupDetails_MenuItem)
                {
                    Settings.Default.DisplayGroup = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.Position_MenuItem)
                {
                    Settings.Default.DisplayPosition = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.ElementLoss_MenuItem)
                {
                    Settings.Default.DisplayElementLoss = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.SectionLoss_MenuItem)
                {
                    Settings.Default.DisplaySectionLoss = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.Reflectance_MenuItem)
                {
                    Settings.Default.DisplayRelfectance = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.Section_MenuItem)
                {
                    Settings.Default.DisplaySections = item.Checked;
                    refreshView = true;
                    // Same order as for elements: the new DisplaySections value is in place before
                    // reselection reads it.
                    ReselectElementOrSection();
                }
                else if (item.Text == Resource.Length_MenuItem)
                {
                    Settings.Default.DisplayLength = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.Attenuation_MenuItem)
                {
                    Settings.Default.DisplayAttnuation = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.ElementOrSectionStatistics_MenuItem)
                {
                    Settings.Default.DisplayElementOrSectionStatistics = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.FiberStatistics_MenuItem)
                {
                    Settings.Default.DisplayFiberStatistics = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == Resource.ViewFailElements)
                {
                    Settings.Default.DisplayFailElements = item.Checked;
                    refreshView = true;
                }
                else if (item.Text == ServiceRepository.ResourceManager.GetString("BiDirectional_Details"))
                {
                    Settings.Default.DisplayBidirDetails = item.Checked;
                    refreshView = true;
                }
            }

            // Settings are saved even when the sender is not a menu item or no text matched.
            Settings.Default.Save();
            // The selection is captured before RefreshData rebuilds headers, styles and column
            // order, and is reapplied afterwards only if it is still a valid range.
            CellRange currentSelection = Selection;

            if (refreshView)
            {
                RefreshData();
                Refresh();
            }

            if (currentSelection.IsValid)
            {
                Select(currentSelection, true);
            }
        }

        /// <summary>
        /// Sets or clears the reference measurement depending on the clicked item's text. Any text
        /// other than the "set as reference" resource clears the reference. In trial mode an
        /// activation dialog is shown and nothing else happens. The measurement comes from the
        /// grid's current row. Rows without a measurement object are ignored, and measurements
        /// whose file type is "JOB" in any letter case are refused with an information box.
        /// </summary>
        internal void SetAsReferance_Click(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Text == Resource.Menu_Text_SetAsRefrence)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState)
                {
                    var controlDisplayMessage = new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    controlDisplayMessage.ShowMessage();
                    return;
                }

                // The grid row is bound to a DataRowView, so its underlying DataRow exposes the
                // hidden Measurement_Object column.
                var rowIndexValue = ((DataRowView)Rows[Row].DataSource).Row;
                if (rowIndexValue["Measurement_Object"] != DBNull.Value)
                {
                    var measurement = (IMeasurement)rowIndexValue["Measurement_Object"];
                    // Compared with InvariantCultureIgnoreCase, so "job" and "Job" are refused
                    // too.
                    if (measurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                    {
                        MessageBox.Show(ServiceRepository.MainformService, Resource.Message_OperationNotAllowed,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    OlmFileProcessing.ChangeReferenceFile(measurement);
                }
            }
            else
            {
                OlmFileProcessing.ClearReferenceFile();
            }
        }

        protected override void OnBeforeDragColumn(DragRowColEventArgs e)
        {
            // Any drag whose target position is at or past Cols.Frozen is cancelled before the
            // base class sees it, so columns move only within the frozen area.
            if (e.Position >= Cols.Frozen)
            {
                e.Cancel = true;
                return;
            }

            base.OnBeforeDragColumn(e);
        }

        protected override void OnAfterDragColumn(DragRowColEventArgs e)
        {
            // The base runs first, so Cols is already in its new order when SaveColumnOrder walks
            // it.
            base.OnAfterDragColumn(e);
            // Saved after the drag completes so the stored order reflects the drag.
            SaveColumnOrder();
        }

        protected override void GetElementColumnMenuStatus()
        {
            // Forwards to the shared ElementAndSectionGridMenuItems instance, which holds the menu
            // state for element columns.
            ElementAndSectionGridMenuItems.GetInstance().GetElementColumnMenuStatus();
        }

        protected override void GetSectionColumnMenuStatus()
        {
            // Same forwarding for section columns.
            ElementAndSectionGridMenuItems.GetInstance().GetSectionColumnMenuStatus();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Every key goes to the base handler, but only releasing Delete removes the selected
            // element.
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            OlmFileProcessing.DeleteElement();
        }

        /// <summary>
        /// Double-clicking a data cell changes the element type. In element columns this needs the
        /// graph's ChangeElementsTypeMenuItem to be enabled and the cell to hold ElementDetails. In
        /// any other column the cell must hold SectionDetails. Header rows do nothing.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            var rowNumber = RowSel;
            var columnNumber = ColSel;

            // Covers grids with fewer rows than the fixed header rows, and clicks on the header
            // rows.
            if (Rows.Count < GrdFixedRow || rowNumber < GrdFixedRow)
            {
                return;
            }

            // Substring match, the same rule that decides which columns hold element details
            // elsewhere.
            if (Cols[columnNumber].Name.Contains("Element"))
            {
                if (OlmCommonViewContextMenu.GetOlmGraphInstance().ChangeElementsTypeMenuItem.Enabled && this[rowNumber, columnNumber] is OtdrOlm.Element_And_Section_Table.ElementDetails)
                {
                    OlmFileProcessing.ChangeElementType();
                }
            }
            else if (this[rowNumber, columnNumber] is OtdrOlm.Element_And_Section_Table.SectionDetails)
            {
                OlmFileProcessing.ChangeElementType();
            }
        }

        protected override void ManageContextMenuOnMouseUp(MouseEventArgs e, HitTestInfo hti)
        {
            // Only the left button refreshes EditableType, and it does so before base handling
            // builds the menu.
            if (e.Button == MouseButtons.Left)
            {
                EditableType = OlmFileProcessing.EditDeleteMenuEnabled();
            }

            base.ManageContextMenuOnMouseUp(e, hti);
        }

        /// <summary>
        /// Overload without mouse data. It always recomputes EditableType, lets the base handle the
        /// menu, and then asks the OLM ribbon tab to show or hide its options. The ?. skips that
        /// last step when the view controller services are not the OLM type.
        /// </summary>
        protected override void ManageContextMenuOnMouseUp()
        {
            EditableType = OlmFileProcessing.EditDeleteMenuEnabled();

            base.ManageContextMenuOnMouseUp();
            (ServiceRepository.GetService<PlugServices>().ViewControllerServices as OlmPlug.ViewControllerServices)?.OlmRibbonTab.ShowHideOptions();
        }

        protected override void ShowFixedColumnContextMenu(int mouseRow, int mouseCol)
        {
            // Rows above GrdFixedRow are header rows and get the header menu; data rows get the
            // cell menu for the clicked row and column.
            if (mouseRow < GrdFixedRow)
            {
                ElementAndSectionGridMenuItems.GetInstance().GetFixedColumnHeaderMenu();
            }
            else
            {
                ElementAndSectionGridMenuItems.GetInstance().GetFixedColumnCellMenu(mouseRow, mouseCol);
            }

            // Without selection details the fixed-column menu is shown but no element or section
            // status is applied.
            if (ElementSectionManagementModel.SelectionDetails == null)
            {
                return;
            }

            var elementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;

            // An element selection takes priority; section status is applied only when no element
            // is selected.
            if (elementList is { Count: > 0 })
            {
                ElementAndSectionGridMenuItems.GetInstance().GetElementColumnMenuStatus();
                return;
            }

            elementList = ElementSectionManagementModel.SelectionDetails.SelectedSectionList;

            if (elementList is { Count: > 0 })
            {
                ElementAndSectionGridMenuItems.GetInstance().GetSectionColumnMenuStatus();
            }
        }

        /// <summary>
        /// Picks the context menu for the current selection, elements before sections. A selection
        /// made in the graph zone gets the column menu; any other zone gets the header menu. Only
        /// the element path also refreshes menu status. With no selection details, or empty lists,
        /// nothing is done.
        /// </summary>
        protected override void SetOptionsForSelection()
        {
            if (ElementSectionManagementModel.SelectionDetails == null)
            {
                return;
            }

            var elementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;

            if (elementList is { Count: > 0 })
            {
                if (ElementSectionManagementModel.SelectionZone == SelectionZone.GraphZone)
                {
                    ElementAndSectionGridMenuItems.GetInstance().GetElementColumnMenu();
                }
                else
                {
                    ElementAndSectionGridMenuItems.GetInstance().ShowContextMenuForElementHeader();
                }

                ElementAndSectionGridMenuItems.GetInstance().GetElementColumnMenuStatus();
                return;
            }

            elementList = ElementSectionManagementModel.SelectionDetails.SelectedSectionList;
            if (elementList is { Count: > 0 })
            {
                if (ElementSectionManagementModel.SelectionZone == SelectionZone.GraphZone)
                {
                    ElementAndSectionGridMenuItems.GetInstance().GetSectionColumnMenu();
                }
                else
                {
                    ElementAndSectionGridMenuItems.GetInstance().ShowContextMenuForSectionHeader();
                }
            }
        }

        /// <summary>
        /// Scrolls horizontally to xposition, keeping the vertical scroll, but only when the
        /// selected column is one of the five named fixed columns. Callers pass 0, which scrolls to
        /// the left edge.
        /// </summary>
        private void ScrollToVisibleCell(int xposition)
        {
            if (Cols[ColSel].Name == "Identifiers" || Cols[ColSel].Name == "MeasurementDiagnostics" || Cols[ColSel].Name == "Status" || Cols[ColSel].Name == "Title" || Cols[ColSel].Name == "Wavelength")
            {
                Grid.ScrollPosition = new Point(xposition, Grid.ScrollPosition.Y);
            }
        }

        /// <summary>
        /// Custom paint for data rows; the base draws first and the header rows are left to it.
        /// Rows whose IsContainsStatistics is false are measurement rows: the diagnostics column
        /// gets an icon and "Statistics" columns get the statistics blocks. Every other row is
        /// painted as a statistics row. Exceptions raised while painting a cell are caught here and
        /// go no further.
        /// </summary>
        protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
        {
            try
            {
                base.OnOwnerDrawCell(e);

                if (e.Row < GrdFixedRow)
                {
                    return;
                }

                var bounds = e.Bounds;

                // Equals(false) is true only for a boxed false, so a DBNull or true value sends
                // the row to DrawStatisticsForRows.
                if (Rows[e.Row]["IsContainsStatistics"].Equals(false))
                {
                    if (Cols[e.Col].Name == "MeasurementDiagnostics")
                    {
                        e.DrawCell(DrawCellFlags.Background);
                        e.DrawCell(DrawCellFlags.Border);

                        // The icon is drawn only when the cell has text; an empty diagnostics cell
                        // keeps just its background and border.
                        if (!string.IsNullOrEmpty(e.Text))
                        {
                            // Puts the image's top-left corner 8 px left of and above the cell
                            // centre, clamped at 0. Example: Left 100, Width 40, Top 50, Height 20
                            // gives (112, 52).
                            var left = bounds.Left + ((bounds.Width / 2) - 8);
                            var top = bounds.Top + ((bounds.Height / 2) - 8);
                            if (left < 0)
                            {
                                left = 0;
                            }
                            if (top < 0)
                            {
                                top = 0;
                            }
                            e.Graphics.DrawImage(DiagnosedImage, new Point(left, top));
                        }
                    }
                    else if (Cols[e.Col].Name.Contains("Statistics"))
                    {
                        DrawStatisticsForColumns(e, bounds);
                    }
                }
                else
                {
                    DrawStatisticsForRows(e, bounds);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds the Virtual label on its own line before the direction text when the row's
        /// measurement is the primary of a pair marked virtual. The pair is matched by comparing
        /// the primary with the row measurement's reader object, so a row without a measurement
        /// finds no pair and keeps its text.
        /// </summary>
        private void SetVirtualBidirText(OwnerDrawCellEventArgs e)
        {
            var rowIndexValue = ((DataRowView)Rows[e.Row].DataSource).Row;
            IMeasurement rowMeasurement = rowIndexValue["Measurement_Object"] as IMeasurement;
            var measurementPairs = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.
                Find(result => rowMeasurement != null && result.PrimaryMeasurement == rowMeasurement.MeasurementReaderObject);
            if (measurementPairs?.PrimaryMeasureDetails != null && measurementPairs.PrimaryMeasureDetails.Virtual)
            {
                var setText = new StringBuilder();
                setText.Append(Resource.Virtual);
                setText.AppendLine();
                setText.Append(e.Text);
                e.Text = setText.ToString();
            }
        }

        protected override OtdrOlm.UI.Interfaces.IOtdrOlmGraphBase GetGraph()
        {
            return OlmGraphFactory.GetInstance().GetGraph() as OtdrOlm.UI.Interfaces.IOtdrOlmGraphBase;
        }

        /// <summary>
        /// Sets the direction text of a cell. When FtTx creation is possible and the selection is
        /// of FtTx type, the cell always reads "OLT -&gt; ONT". Bidir text gets the Virtual prefix
        /// only when virtual bidir display is on and the OLM selection count differs from the
        /// measurement window's selection count; otherwise it is left unchanged. Any other
        /// direction is formatted by the base.
        /// </summary>
        protected override void GetDirection(OwnerDrawCellEventArgs e)
        {
            if (TargetMeasurementUtility.CanCreateFtTx(ServiceRepository.OlmSettings, OlmProperties.CreateInstance()) && TargetMeasurementUtility.IsFtTxCreationAllowed(OlmBaseFileProcessing.SelectedOlmMeasurements) == SelectedMeasurementsType.FtTx)
            {
                e.Text = "OLT -> ONT";
                return;
            }

            if (e.Text == MeasureDirection.Bidir.ToString())
            {
                if (OlmProperties.CreateInstance().DisplayVirtualBdr && OlmBaseFileProcessing.SelectedOlmMeasurements.Count != MeasurementWindowServices.SelectedMeasurements.Count)
                {
                    SetVirtualBidirText(e);
                }
            }
            else
            {
                base.GetDirection(e);
            }
        }

        /// <summary>
        /// Fail cells take the shared FailStyle; Pass cells get a green fore colour through
        /// StyleNew; any other verdict leaves the cell style alone.
        /// </summary>
        private void SetVerdictCellStyle(int row, int column, Verdict verdict)
        {
            var cellStyle = GetCellRange(row, column);

            if (verdict == Verdict.Fail)
            {
                cellStyle.Style = GridStyles.FailStyle;
            }
            else if (verdict == Verdict.Pass)
            {
                cellStyle.StyleNew.ForeColor = Color.Green;
            }
        }

        private void SaveColumnOrder()
        {
            // Rebuilt from scratch in the current visual order. Only draggable columns are kept,
            // so fixed columns never appear in the saved order.
            OlmElementSectionConfiguration.ColumnsInOrder.Clear();
            foreach (Column column in Cols)
            {
                if (column.AllowDragging)
                {
                    OlmElementSectionConfiguration.ColumnsInOrder.Add(column);
                }
            }
        }

        /// <summary>
        /// Public refresh that keeps the user's selection: it captures it, rebuilds, repaints, and
        /// reselects only if the range is still valid.
        /// </summary>
        internal void UpdateGrid()
        {
            CellRange currentSelection = Selection;
            RefreshData();
            Refresh();
            if (currentSelection.IsValid)
            {
                Select(currentSelection, true);
            }
        }

        /// <summary>
        /// Reapplies the whole layout inside BeginInit/EndInit. The steps run only when the data
        /// source is a DataTable with at least one row, but Refresh and EndInit always run.
        /// SetRowHeight is called both before RestoreColumnOrder and again after
        /// SetColumnAlignmentAndFormatting, and SetHasReferenceMeasurement runs ahead of
        /// SetReferenceRow and the style steps.
        /// </summary>
        private void RefreshData()
        {
            BeginInit();
            var dataTable = DataSource as DataTable;

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                SetHeaders();
                SetRowHeight();
                SetHasReferenceMeasurement(OlmBaseFileProcessing.SelectedOlmMeasurements);
                RestoreColumnOrder();
                ShowOrHideStatisticsData();
                SetColumnAlignmentAndFormatting(OlmBaseFileProcessing.SelectedOlmMeasurements);
                SetRowHeight();
                ShowFailElements();
                SetReferenceRow();
                ApplyCellStyle();
                AssignColorToFixedCells();
            }

            Refresh();
            EndInit();
        }

        /// <summary>
        /// Chooses paint resources for a cell. The reference row is row GrdFixedRow, the first data
        /// row, and it counts only while HasReferenceMeasurement is true. A selected cell uses the
        /// selected brush, plus the reference font on the reference row. An unselected reference
        /// row gets FailBackgroundBrush with the reference font. Every other cell gets BlackBrush,
        /// and the font defaults to the grid's Font.
        /// </summary>
        private void GetBrushAndFontForFixedColumnCells(int rowNumber, int columnNumber, out Brush brush, out Font font)
        {
            brush = null;
            font = Font;

            if (IsCellSelected(rowNumber, columnNumber))
            {
                brush = SelectedCellDefaultBrush;
                if (HasReferenceMeasurement && rowNumber == GrdFixedRow)
                {
                    // One shared Font is used for the reference row.
                    font = referenceRowFont; //FontFamily = Tahoma, FontSize = 8.25, FontStyle = Regular
                }
            }
            else
            {
                if (HasReferenceMeasurement && rowNumber == GrdFixedRow)
                {
                    brush = FailBackgroundBrush;
                    font = referenceRowFont;
                }
                else
                {
                    brush = BlackBrush;
                }
            }
        }

        /// <summary>
        /// Binds the selected OLM measurements; when FilesWindowServices is null the reference file
        /// passed is null.
        /// </summary>
        public void SetDataSource()
        {
            base.SetDataSource(OlmBaseFileProcessing.SelectedOlmMeasurements, FilesWindowServices?.RefrenceFile);
        }

        /// <summary>
        /// Called when the graph selects a fiber. It locates and selects the matching grid cell as
        /// a graph-originated selection, then moves the selection one cell to the right.
        /// </summary>
        public void SelectFixedRowFromOlmGraph(MeasurementPair measurementPairs)
        {
            var graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
            var elementSectionManagementModel = OtdrOlm.Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
            GetRowAndColumnCell(measurementPairs, elementSectionManagementModel, graph, true);
            SelectNextCell(CellSelection.Right);
        }

        /// <summary>
        /// Finds the grid row for a measurement pair and selects its first element or section cell,
        /// keeping the graph in step. The row is the first one whose MeasurementID equals the
        /// pair's index in MeasurementPairs. With pairs [A, B, C], passing B looks for
        /// MeasurementID 1. An index of -1 matches no row, so nothing is selected. With an element
        /// selection the first ElementDetails column is used; otherwise the first SectionDetails
        /// column.
        /// </summary>
        private void GetRowAndColumnCell(MeasurementPair measurementPairs, OtdrOlm.Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel, IOlmGraph graph, bool isSelectionFromGraph)
        {
            var rowSelectionIndex = -1;
            // Element selection takes precedence; sections are handled only when no element is
            // selected.
            var isElementSelection = elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0;
            var measurementIndex = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(measurementPairs);
            if (!isSelectionFromGraph)
            {
                // The graph is scrolled only when the request comes from the grid, since a
                // graph-originated selection is already visible there.
                graph.ScrollFiberIntoView(measurementPairs);
            }

            for (int rowIndex = GrdFixedRow; rowIndex < Rows.Count; rowIndex++)
            {
                // Rows with no MeasurementID, such as DBNull cells, are skipped before
                // Convert.ToInt32 runs.
                if (Rows[rowIndex]["MeasurementID"] != DBNull.Value && measurementIndex.Equals(Convert.ToInt32(Rows[rowIndex]["MeasurementID"])))
                {
                    rowSelectionIndex = rowIndex;
                    break;
                }
            }

            if (rowSelectionIndex != -1)
            {
                var columnSelectionIndex = -1;
                foreach (Column column in Cols)
                {
                    if (isElementSelection)
                    {
                        // The first column holding ElementDetails in that row is chosen, whichever
                        // element the model had selected.
                        var elementDetails = Rows[rowSelectionIndex][column.Index] as OtdrOlm.Element_And_Section_Table.ElementDetails;
                        if (elementDetails == null)
                        {
                            continue;
                        }

                        var element = elementDetails.Element;
                        if (isSelectionFromGraph)
                        {
                            // From the graph: select the cell, mark the graph zone unless the
                            // mouse went down in a header, mirror the element to the graph and
                            // rebuild the element column menu.
                            columnSelectionIndex = column.Index;
                            Select(rowSelectionIndex, columnSelectionIndex, true);
                            if (!IsMouseDownInHeader)
                            {
                                elementSectionManagementModel.SelectionZone = SelectionZone.GraphZone;
                                SelectionMode = SelectionModeEnum.CellRange;
                            }

                            ((OtdrOlm.UI.Interfaces.IOtdrOlmGraphBase)graph).SelectElementFromGraph(new List<IElement> { element });
                            ElementAndSectionGridMenuItems.GetInstance().GetElementColumnMenu();
                            if (Settings.Default.DisplayElements)
                            {
                                break;
                            }

                            // When element columns are hidden, the grid selection is cleared with
                            // Select(-1, -1) and the method ends without touching sections.
                            Select(-1, -1);
                            return;
                        }

                        if (!IsMouseDownInHeader)
                        {
                            elementSectionManagementModel.SelectionZone = SelectionZone.GraphZone;
                            SelectionMode = SelectionModeEnum.CellRange;
                        }

                        ((OtdrOlm.UI.Interfaces.IOtdrOlmGraphBase)graph).SelectElementFromGraph(new List<IElement> { element });
                        // From the grid: after the graph is updated the view scrolls back to the
                        // left edge if a fixed identifier column is selected.
                        ScrollToVisibleCell(0);

                        break;
                    }

                    var sectionDetails = Rows[rowSelectionIndex][column.Index] as OtdrOlm.Element_And_Section_Table.SectionDetails;
                    if (sectionDetails != null)
                    {
                        var section = sectionDetails.Element;
                        if (isSelectionFromGraph)
                        {
                            // Sections always set the graph zone and range mode, whether or not
                            // the mouse went down in a header; only graph-originated requests
                            // select the grid cell.
                            columnSelectionIndex = column.Index;
                            Select(rowSelectionIndex, columnSelectionIndex, true);
                            graph.SetSelectionZone(SelectionZone.GraphZone);
                            SelectionMode = SelectionModeEnum.CellRange;
                            ((OtdrOlm.UI.Interfaces.IOtdrOlmGraphBase)graph).SelectSectionFromGraph(new List<IElement> { section });
                        }
                        else
                        {
                            graph.SetSelectionZone(SelectionZone.GraphZone);
                            SelectionMode = SelectionModeEnum.CellRange;
                            ((OtdrOlm.UI.Interfaces.IOtdrOlmGraphBase)graph).SelectSectionFromGraph(new List<IElement> { section });
                            ScrollToVisibleCell(0);
                        }

                        // Runs for both section paths before the column scan stops at the first
                        // section cell.
                        GetPreviousAndCurrentElement(elementSectionManagementModel);
                        break;
                    }
                }
            }
        }

        public void Copy()
        {
        }

        public void Cut()
        {
        }

        /// <summary>
        /// Same action as releasing the Delete key in the grid.
        /// </summary>
        public void Delete()
        {
            OlmFileProcessing.DeleteElement();
        }

        public void Paste()
        {
        }

        /// <summary>
        /// Paints a cell of a statistics row. Element and section columns are matched by ordinal
        /// prefix and drawn by their own helpers. The Title column gets a label: position rows are
        /// found by adding their StatisticsRows offset to GrdFixedRow, and other rows are looked up
        /// by offset to choose a loss or reflectance/attenuation label. Example: GrdFixedRow 2 and
        /// Position_Min at offset 0 put the Min label on row 2.
        /// </summary>
        private void DrawStatisticsForRows(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            Brush brush;
            Font font;
            GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out brush, out font);

            if (Cols[e.Col].Name.StartsWith("Element", StringComparison.Ordinal))
            {
                drawStatisticsForRows_Elements(e, bounds);
            }
            else if (Cols[e.Col].Name.StartsWith("Section", StringComparison.Ordinal))
            {
                drawStatisticsForRows_Section(e, bounds);
            }
            else if (Cols[e.Col].Name == "Title")
            {
                e.DrawCell(DrawCellFlags.Background);
                // The position/length suffix is fetched once and shared by the three position
                // labels.
                var posOrlenStr = GetPosOrLenString();
                var stringDrawPoint = bounds.Top;

                if (e.Row == GrdFixedRow + ElementAndSectionTableInstance.StatisticsRows["Position_Min"])
                {
                    DrawStringWithoutRectangle(e, bounds, $@"{iOLM.Properties.Resources.Min}{posOrlenStr}:", ref stringDrawPoint, brush);
                }
                else if (e.Row == GrdFixedRow + ElementAndSectionTableInstance.StatisticsRows["Position_Max"])
                {
                    DrawStringWithoutRectangle(e, bounds, $@"{iOLM.Properties.Resources.Max}{posOrlenStr}:", ref stringDrawPoint, brush);
                }
                else if (e.Row == GrdFixedRow + ElementAndSectionTableInstance.StatisticsRows["Position_Avg"])
                {
                    DrawStringWithoutRectangle(e, bounds, $@"{iOLM.Properties.Resources.Avg}{posOrlenStr}:", ref stringDrawPoint, brush);
                }
                else
                {
                    // First throws when no statistics key has this row's offset; that exception
                    // ends in the catch of OnOwnerDrawCell.
                    var rowNumberKey = ElementAndSectionTableInstance.StatisticsRows.First(val => val.Value == e.Row - GrdFixedRow).Key;

                    if (rowNumberKey.Contains("Loss_Min"))
                    {
                        // The trailing false is passed to all six loss and reflectance/attenuation
                        // label calls in this method.
                        FillLossString(e, ref bounds, iOLM.Properties.Resources.Min, ref stringDrawPoint, brush, font, false);
                    }
                    else if (rowNumberKey.Contains("Loss_Max"))
                    {
                        FillLossString(e, ref bounds, iOLM.Properties.Resources.Max, ref stringDrawPoint, brush, font, false);
                    }
                    else if (rowNumberKey.Contains("Loss_Avg"))
                    {
                        FillLossString(e, ref bounds, iOLM.Properties.Resources.Avg, ref stringDrawPoint, brush, font, false);
                    }
                    else if (rowNumberKey.Contains("ReflOrAtt_Min"))
                    {
                        FillReflOrAttString(e, ref bounds, iOLM.Properties.Resources.Min, ref stringDrawPoint, brush, font, false);
                    }
                    else if (rowNumberKey.Contains("ReflOrAtt_Max"))
                    {
                        FillReflOrAttString(e, ref bounds, iOLM.Properties.Resources.Max, ref stringDrawPoint, brush, font, false);
                    }
                    else if (rowNumberKey.Contains("ReflOrAtt_Avg"))
                    {
                        FillReflOrAttString(e, ref bounds, iOLM.Properties.Resources.Avg, ref stringDrawPoint, brush, font, false);
                    }
                }
            }
        }

        /// <summary>
        /// Paints an element column cell in a statistics row. Rows whose display flag is off are
        /// painted blank, with background and border only. Otherwise, text holding '|' shows only
        /// the part after the first '|', so "A|B" draws "B". Text without '|' gets nothing drawn
        /// here beyond what the base already drew.
        /// </summary>
        private void drawStatisticsForRows_Elements(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            var rowNumberKey = ElementAndSectionTableInstance.StatisticsRows.First(val => val.Value == e.Row - GrdFixedRow).Key;

            // The row's key decides which setting applies; any one of the three hide rules blanks
            // the cell.
            if (ShouldHideLossStats(rowNumberKey) || ShouldHideReflectanceStats(rowNumberKey) || ShouldHidePositionStats(rowNumberKey))
            {
                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                return;
            }

            if (!string.IsNullOrEmpty(e.Text) && e.Text.Contains('|'))
            {
                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                var cells = e.Text.Split('|');
                var stringDrawPoint = bounds.Top;
                DrawStringWithoutRectangle(e, bounds, cells[1], ref stringDrawPoint, BlackBrush);
            }
        }

        /// <summary>
        /// Hides element loss statistics rows while DisplayElementLoss is off; the key test is a
        /// substring match.
        /// </summary>
        private bool ShouldHideLossStats(string key)
        {
            return (key.Contains("Loss_Avg") || key.Contains("Loss_Min") || key.Contains("Loss_Max"))
                   && !Settings.Default.DisplayElementLoss;
        }

        /// <summary>
        /// Element reflectance statistics rows follow DisplayRelfectance.
        /// </summary>
        private bool ShouldHideReflectanceStats(string key)
        {
            return (key.Contains("ReflOrAtt_Avg") || key.Contains("ReflOrAtt_Min") || key.Contains("ReflOrAtt_Max"))
                   && !Settings.Default.DisplayRelfectance;
        }

        /// <summary>
        /// Element position statistics rows follow DisplayPosition.
        /// </summary>
        private bool ShouldHidePositionStats(string key)
        {
            return (key.Contains("Position_Avg") || key.Contains("Position_Min") || key.Contains("Position_Max"))
                   && !Settings.Default.DisplayPosition;
        }

        /// <summary>
        /// Section counterpart of drawStatisticsForRows_Elements, with the same blanking and '|'
        /// rule but section display flags.
        /// </summary>
        private void drawStatisticsForRows_Section(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            var rowNumberKey = ElementAndSectionTableInstance.StatisticsRows.First(val => val.Value == e.Row - GrdFixedRow).Key;

            if (ShouldHideLossStatsForSectionRow(rowNumberKey) || ShouldHideAttenuationStatsForSectionRow(rowNumberKey) || ShouldHidePositionStatsForSectionRow(rowNumberKey))
            {
                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                return;
            }

            if (!string.IsNullOrEmpty(e.Text) && e.Text.Contains('|'))
            {
                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                var cells = e.Text.Split('|');
                var stringDrawPoint = bounds.Top;
                DrawStringWithoutRectangle(e, bounds, cells[1], ref stringDrawPoint, BlackBrush);
            }
        }

        /// <summary>
        /// Section loss statistics rows follow DisplaySectionLoss instead of the element loss flag.
        /// </summary>
        private bool ShouldHideLossStatsForSectionRow(string key)
        {
            return (key.Contains("Loss_Avg") || key.Contains("Loss_Min") || key.Contains("Loss_Max"))
                   && !Settings.Default.DisplaySectionLoss;
        }

        /// <summary>
        /// For sections the ReflOrAtt rows are attenuation and follow DisplayAttnuation.
        /// </summary>
        private bool ShouldHideAttenuationStatsForSectionRow(string key)
        {
            return (key.Contains("ReflOrAtt_Avg") || key.Contains("ReflOrAtt_Min") || key.Contains("ReflOrAtt_Max"))
                   && !Settings.Default.DisplayAttnuation;
        }

        /// <summary>
        /// For sections the position rows show length and follow DisplayLength.
        /// </summary>
        private bool ShouldHidePositionStatsForSectionRow(string key)
        {
            return (key.Contains("Position_Avg") || key.Contains("Position_Min") || key.Contains("Position_Max"))
                   && !Settings.Default.DisplayLength;
        }

        /// <summary>
        /// Draws one boxed value per splice statistics detail, stacked downward. The first box
        /// starts below the header lines: 17 px for icons, 17 px for text element type (20 px
        /// otherwise), and 17 px when length or position is shown. Example: icons on, text type,
        /// position with elements gives Top + 51. Each box is 17 px per visible loss or
        /// reflectance/attenuation line, so with both visible the next detail starts 34 px lower.
        /// </summary>
        private void drawStatisticsForColumns_Splice(OwnerDrawCellEventArgs e)
        {
            var spliceStats = this[e.Row, e.Col] as MeasurementSpliceStatistics;
            if (spliceStats != null)
            {
                var bounds = e.Bounds;
                Point point = new Point(bounds.Left, bounds.Top);
                var y = point.Y;

                GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out var brush, out var font);

                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                if (Settings.Default.DisplayIcons)
                {
                    y += 17;
                }

                if (Settings.Default.DisplayElementType == "Text")
                {
                    y += 17;
                }
                else
                {
                    y += 20;
                }

                // Only one 17 px step is added even when length and position are both displayed.
                if (Settings.Default.DisplayLength && Settings.Default.DisplaySections)
                {
                    y += 17;
                }
                else if (Settings.Default.DisplayPosition && Settings.Default.DisplayElements)
                {
                    y += 17;
                }

                foreach (var detail in spliceStats.Details)
                {
                    var statisticsString = string.Empty;
                    if (Cols[e.Col].Name.Equals("Statistics_Splice_Minimum"))
                    {
                        statisticsString = detail.Value.FormattedMinLoss;
                    }
                    else if (Cols[e.Col].Name.Equals("Statistics_Splice_Maximum"))
                    {
                        statisticsString = detail.Value.FormattedMaxLoss;
                    }
                    else if (Cols[e.Col].Name.Equals("Statistics_Splice_Average"))
                    {
                        statisticsString = detail.Value.FormattedAvgLoss;
                    }

                    // The width is measured with the grid's Font, even though the text is drawn
                    // with the font chosen for the cell.
                    var formattedArea = e.Graphics.MeasureString(statisticsString, Font);

                    int rectHeight = 0;
                    // With both loss and reflectance/attenuation hidden, rectHeight stays 0, so
                    // every detail is drawn at the same y.
                    if ((Settings.Default.DisplayElementLoss && Settings.Default.DisplayElements) ||
                        (Settings.Default.DisplaySectionLoss && Settings.Default.DisplaySections))
                    {
                        rectHeight = 17;
                    }

                    if ((Settings.Default.DisplayRelfectance && Settings.Default.DisplayElements) ||
                        (Settings.Default.DisplayAttnuation && Settings.Default.DisplaySections))
                    {
                        rectHeight += 17;
                    }

                    e.Graphics.DrawRectangle(BorderPen, bounds.Left, y, bounds.Width - 1, rectHeight);
                    // Right-aligned with a 3 px margin. Example: Right 200 and text width 40 put
                    // the text at x 157.
                    e.Graphics.DrawString(statisticsString, font, brush, new Point(bounds.Right - ((int)formattedArea.Width + 3), y));
                    y += rectHeight;
                }
            }
        }

        private void DrawStatisticsForColumns(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            // Dispatch by substring of the column name; any statistics column that is neither
            // splice nor connector is treated as a section column.
            if (Cols[e.Col].Name.Contains("Statistics_Splice"))
            {
                drawStatisticsForColumns_Splice(e);
            }
            else if (Cols[e.Col].Name.Contains("Statistics_Connector"))
            {
                drawStatisticsForColumns_Connector(e, bounds);
            }
            else // Statistics_Section
            {
                drawStatisticsForColumns_Section(e, bounds);
            }
        }

        /// <summary>
        /// Draws connector statistics one detail at a time, starting below the same header offsets
        /// as the splice column. Per detail, a loss line is drawn when elements and element loss
        /// are shown. Otherwise an empty line is drawn when sections and section loss are shown.
        /// The reflectance line follows the same pattern with DisplayRelfectance and
        /// DisplayAttnuation. The empty entries go through DrawString, which receives y by
        /// reference just like real values.
        /// </summary>
        private void drawStatisticsForColumns_Connector(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            var connectorStats = this[e.Row, e.Col] as MeasurementConnectorStatistics;
            if (connectorStats != null)
            {
                var bounds2 = e.Bounds;
                Point point = new Point(bounds2.Left, bounds2.Top);
                var y = point.Y;

                GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out var brush, out var font);

                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                if (Settings.Default.DisplayIcons)
                {
                    y += 17;
                }

                if (Settings.Default.DisplayElementType == "Text")
                {
                    y += 17;
                }
                else
                {
                    y += 20;
                }

                if (Settings.Default.DisplayLength && Settings.Default.DisplaySections)
                {
                    y += 17;
                }
                else if (Settings.Default.DisplayPosition && Settings.Default.DisplayElements)
                {
                    y += 17;
                }

                // drawElementAttLoss is declared inside the loop, so each detail starts with it
                // false.
                foreach (var detail in connectorStats.Details)
                {
                    var statisticsString = string.Empty;
                    var drawElementAttLoss = false;
                    if (Settings.Default.DisplayElements && Settings.Default.DisplayElementLoss)
                    {
                        if (Cols[e.Col].Name.Equals("Statistics_Connector_Minimum"))
                        {
                            statisticsString = detail.Value.FormattedMinLoss;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Connector_Maximum"))
                        {
                            statisticsString = detail.Value.FormattedMaxLoss;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Connector_Average"))
                        {
                            statisticsString = detail.Value.FormattedAvgLoss;
                            drawElementAttLoss = true;
                        }
                        if (drawElementAttLoss)
                        {
                            DrawString(e, bounds, statisticsString, ref y, brush, font);
                            drawElementAttLoss = false;
                        }
                    }
                    else if (Settings.Default.DisplaySections && Settings.Default.DisplaySectionLoss)
                    {
                        // An empty entry is drawn when only the section loss line is visible.
                        DrawString(e, bounds, string.Empty, ref y, brush, font);
                    }

                    if (Settings.Default.DisplayElements && Settings.Default.DisplayRelfectance)
                    {
                        if (Cols[e.Col].Name.Equals("Statistics_Connector_Minimum"))
                        {
                            statisticsString = detail.Value.FormattedMinReflOrAtt;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Connector_Maximum"))
                        {
                            statisticsString = detail.Value.FormattedMaxRefOrAtt;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Connector_Average"))
                        {
                            statisticsString = detail.Value.FormattedAvgRefOrAtt;
                            drawElementAttLoss = true;
                        }

                        if (drawElementAttLoss)
                        {
                            DrawString(e, bounds, statisticsString, ref y, brush, font);
                        }
                    }
                    else if (Settings.Default.DisplaySections && Settings.Default.DisplayAttnuation)
                    {
                        DrawString(e, bounds, string.Empty, ref y, brush, font);
                    }
                }
            }
        }

        /// <summary>
        /// Draws section statistics, starting below the icon and element type offsets. When there
        /// are details, a length line comes first. A matching column with DisplayLength on draws
        /// its min, max or average length; otherwise 17 px are skipped when length with sections,
        /// or position with elements, is shown. Per detail, loss and attenuation lines are drawn
        /// when section flags allow. Otherwise empty entries are drawn when the matching element
        /// loss or reflectance flags are on.
        /// </summary>
        private void drawStatisticsForColumns_Section(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            var sectionStats = this[e.Row, e.Col] as MeasurementSectionStatistics;
            if (sectionStats != null)
            {
                var bounds2 = e.Bounds;
                Point point = new Point(bounds2.Left, bounds2.Top);
                var y = point.Y;

                GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out var brush, out var font);

                e.DrawCell(DrawCellFlags.Background);
                e.DrawCell(DrawCellFlags.Border);
                if (Settings.Default.DisplayIcons)
                {
                    y += 17;
                }

                if (Settings.Default.DisplayElementType == "Text")
                {
                    y += 17;
                }
                else
                {
                    y += 20;
                }

                // With no details, neither the length line nor any loss or attenuation line is
                // drawn; only the background, border and header offsets apply.
                if (sectionStats.Details.Count > 0)
                {
                    if (Cols[e.Col].Name == "Statistics_Section_Minimum" && Settings.Default.DisplayLength)
                    {
                        DrawString(e, bounds, sectionStats.FormattedMinSectionLength, ref y, brush, font);
                    }
                    else if (Cols[e.Col].Name == "Statistics_Section_Maximum" && Settings.Default.DisplayLength)
                    {
                        DrawString(e, bounds, sectionStats.FormattedMaxSectionLength, ref y, brush, font);
                    }
                    else if (Cols[e.Col].Name == "Statistics_Section_Average" && Settings.Default.DisplayLength)
                    {
                        DrawString(e, bounds, sectionStats.FormattedAvgSectionLength, ref y, brush, font);
                    }
                    else if (Settings.Default.DisplayLength && Settings.Default.DisplaySections)
                    {
                        // Reached by a section column whose name matched none of the three, or
                        // when DisplayLength is off; the space of the length line is still kept.
                        y += 17;
                    }
                    else if (Settings.Default.DisplayPosition && Settings.Default.DisplayElements)
                    {
                        y += 17;
                    }
                }

                foreach (var detail in sectionStats.Details)
                {
                    var statisticsString = string.Empty;
                    var drawElementAttLoss = false;
                    // Section flags come first; the element-loss branch only fills the slot with
                    // an empty entry.
                    if (Settings.Default.DisplaySections && Settings.Default.DisplaySectionLoss)
                    {
                        if (Cols[e.Col].Name.Equals("Statistics_Section_Minimum"))
                        {
                            statisticsString = detail.Value.FormattedMinLoss;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Section_Maximum"))
                        {
                            statisticsString = detail.Value.FormattedMaxLoss;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Section_Average"))
                        {
                            statisticsString = detail.Value.FormattedAvgLoss;
                            drawElementAttLoss = true;
                        }
                        if (drawElementAttLoss)
                        {
                            DrawString(e, bounds, statisticsString, ref y, brush, font);
                            drawElementAttLoss = false;
                        }
                    }
                    else if (Settings.Default.DisplayElements && Settings.Default.DisplayElementLoss)
                    {
                        DrawString(e, bounds, string.Empty, ref y, brush, font);
                    }

                    // Attenuation values need sections and DisplayAttnuation; otherwise an empty
                    // entry is drawn when element reflectance is shown.
                    if (Settings.Default.DisplaySections && Settings.Default.DisplayAttnuation)
                    {
                        if (Cols[e.Col].Name.Equals("Statistics_Section_Minimum"))
                        {
                            statisticsString = detail.Value.FormattedMinReflOrAtt;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Section_Maximum"))
                        {
                            statisticsString = detail.Value.FormattedMaxRefOrAtt;
                            drawElementAttLoss = true;
                        }
                        else if (Cols[e.Col].Name.Equals("Statistics_Section_Average"))
                        {
                            statisticsString = detail.Value.FormattedAvgRefOrAtt;
                            drawElementAttLoss = true;
                        }

                        if (drawElementAttLoss)
                        {
                            DrawString(e, bounds, statisticsString, ref y, brush, font);
                        }
                    }
                    else if (Settings.Default.DisplayElements && Settings.Default.DisplayRelfectance)
                    {
                        DrawString(e, bounds, string.Empty, ref y, brush, font);
                    }
                }
            }
        }

        #region Singleton

        /// <summary>
        /// Created at type initialisation through the private constructor, so the service
        /// repository values read at that moment are the ones passed to the base, and GetInstance
        /// returns this object for the life of the process.
        /// </summary>
        private static readonly ElementAndSectionGrid Grid = new ElementAndSectionGrid();

        #endregion Singleton
    }
}
