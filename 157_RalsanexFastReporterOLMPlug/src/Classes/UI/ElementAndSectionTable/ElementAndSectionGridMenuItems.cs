/*
 * Builds the right-click menus of the element and section grid from one shared instance. The
 * constructor creates every menu item once, sets its check mark from saved settings, and wires its
 * click to the grid's handlers or to local ones. Callers choose a layout through one of the
 * Get/Show methods. Most of these append a set of the items to the grid's ContextMenuStrip, refill
 * the View submenu, then recompute which items are enabled from the current selection in
 * ElementSectionManagementModel. Several items belong to the graph view's context menu, so enable
 * states are copied between the two menus. Column toggles write to Settings.Default and save at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Olm;
using Enums = Ralsanex.FastReporter.OtdrOlm.Enums;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using Settings = Ralsanex.FastReporter.OlmPlug.Properties.Settings;


namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    /// <summary>
    /// Only one instance exists, reached through GetInstance. Each menu build reuses the same item
    /// objects instead of creating new ones, so an item's Checked, Enabled and Text carry over from
    /// one showing to the next.
    /// </summary>
    internal class ElementAndSectionGridMenuItems
    {
        /// <summary>
        /// Built on first use of the type. That also runs the field initialisers below, which fetch
        /// the graph menu and grid instances.
        /// </summary>
        private static readonly ElementAndSectionGridMenuItems MenuItems = new ElementAndSectionGridMenuItems();
        /// <summary>
        /// Shared with the graph view. Items taken from it, such as delete, set A/B and add
        /// element, appear in this grid's menus, and its enable checks are reused here.
        /// </summary>
        private readonly OlmCommonViewContextMenu graphContextMenu = OlmCommonViewContextMenu.GetOlmGraphInstance();
        private readonly ToolStripMenuItem viewColumnMenuItem = new ToolStripMenuItem();
        /// <summary>
        /// Parent item of the View submenu. Each layout method clears its drop-down and refills it,
        /// so toggles from the previous layout do not stay behind.
        /// </summary>
        private readonly ToolStripMenuItem viewMenuItem = new ToolStripMenuItem();
        /// <summary>
        /// Separators are reused across layouts. A ToolStripItem has only one owner, so adding one
        /// to another strip takes it out of its previous parent.
        /// </summary>
        private readonly ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripUnderViewSeparator = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripBeforeDisplaySeparator = new ToolStripSeparator();
        /// <summary>
        /// Number of checked fixed-column items (identifiers, direction, diagnostics, status,
        /// wavelength, results). The constructor sets it and FixedColumnMenuItem_Click keeps it
        /// current, so the last visible fixed column can't be hidden.
        /// </summary>
        private int numberOfCheckedColumn;
        private readonly ToolStripMenuItem addElementMenuItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem changeElementTypeMenuItem = new ToolStripMenuItem();
        /// <summary>
        /// These two items are kept mutually exclusive by displayElementType_Click, and the choice
        /// is saved as the string "Icon" or "Text".
        /// </summary>
        internal readonly ToolStripMenuItem DisplayElementTypeAsTextMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem DisplayElementTypeAsIconMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// Fixed-column items. FixedColumnMenuItem_Click uses each item's Name as the key into
        /// grid.Cols, so the Name must match a grid column.
        /// </summary>
        internal readonly ToolStripMenuItem IdentifierColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem DirectionColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem DiagnosticsColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem StatusColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem WavelengthColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ResultColumnMenuItem = new ToolStripMenuItem();
        /// <summary>
        /// Element and section column toggles use CheckOnClick and hand their clicks to the grid's
        /// ContextMenuItem_Click, which acts on the already flipped state.
        /// </summary>
        internal readonly ToolStripMenuItem ElementColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem PositionColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ElementLossMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ReflectanceMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem SectionColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ElementSectionStatisticsColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem FiberStatisticsColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem GroupColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem LengthColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem SectionLossMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem AttenuationMenuItem = new ToolStripMenuItem();
        /// <summary>
        /// Its Text switches between set and clear reference in GetFixedColumnCellMenu. The click
        /// itself goes to the grid.
        /// </summary>
        private readonly ToolStripMenuItem setAsReferenceMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem ViewFailElementsMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ViewBidirDetailsMenuItem = new ToolStripMenuItem();
        /// <summary>
        /// The smart template and unbalanced splitter items take their text from resources at
        /// creation. Their Enabled state is set each time a menu is built.
        /// </summary>
        private readonly ToolStripMenuItem smartTemplateMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Smart_Template);
        private readonly ToolStripMenuItem unbalancedSplitterMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Unbalanced_Splitter);
        private readonly ToolStripMenuItem groupLeftMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Group_Left);
        private readonly ToolStripMenuItem groupRightMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Group_Right);
        private readonly ToolStripMenuItem unGroupMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Ungroup);
        /// <summary>
        /// The grid whose ContextMenuStrip every layout method fills and whose columns the
        /// fixed-column toggles show or hide.
        /// </summary>
        private readonly ElementAndSectionGrid grid = ElementAndSectionGrid.GetInstance();
        
        /// <summary>
        /// Sets each item's text and check from Settings.Default and wires its click. No item is
        /// placed in a menu here; that happens in the Get/Show methods.
        /// </summary>
        private ElementAndSectionGridMenuItems()
        {
            this.viewColumnMenuItem.Text = Resources.View_MenuItem;
            this.viewMenuItem.Text = Resources.View_MenuItem;
            this.ElementColumnMenuItem.Text = Resources.Element_MenuItem;
            this.ElementColumnMenuItem.Checked = Settings.Default.DisplayElements;
            // With CheckOnClick, a ToolStripMenuItem flips its own check before it raises Click,
            // so the grid handler sees the new state.
            this.ElementColumnMenuItem.CheckOnClick = true;
            this.ElementColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.ElementColumnMenuItem.Name = "Element";
            this.GroupColumnMenuItem.Text = Resources.GroupDetails_MenuItem;
            this.GroupColumnMenuItem.Checked = Settings.Default.DisplayGroup;
            this.GroupColumnMenuItem.CheckOnClick = true;
            this.GroupColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.PositionColumnMenuItem.Text = Resources.Position_MenuItem;
            this.PositionColumnMenuItem.Checked = Settings.Default.DisplayPosition;
            this.PositionColumnMenuItem.CheckOnClick = true;
            this.PositionColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.ElementLossMenuItem.Text = Resources.ElementLoss_MenuItem;
            this.ElementLossMenuItem.Name = "ElementLoss";
            this.ElementLossMenuItem.Checked = Settings.Default.DisplayElementLoss;
            this.ElementLossMenuItem.CheckOnClick = true;
            this.ElementLossMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.ReflectanceMenuItem.Text = Resources.Reflectance_MenuItem;
            this.ReflectanceMenuItem.Checked = Settings.Default.DisplayRelfectance;
            this.ReflectanceMenuItem.CheckOnClick = true;
            this.ReflectanceMenuItem.Click += this.grid.ContextMenuItem_Click;

            this.DisplayElementTypeAsTextMenuItem.Text = Resources.DisplayElementTypeasText;
            // Checked only when the saved string is exactly "Text". Any other saved value leaves
            // both display items unchecked until the user picks one.
            this.DisplayElementTypeAsTextMenuItem.Checked = Settings.Default.DisplayElementType == "Text";
            this.DisplayElementTypeAsTextMenuItem.CheckOnClick = true;
            this.DisplayElementTypeAsTextMenuItem.Click += this.displayElementType_Click;

            this.DisplayElementTypeAsIconMenuItem.Text = Resources.DisplayElementTypeasIcon;
            this.DisplayElementTypeAsIconMenuItem.Checked = Settings.Default.DisplayElementType == "Icon";
            this.DisplayElementTypeAsIconMenuItem.CheckOnClick = true;
            this.DisplayElementTypeAsIconMenuItem.Click += this.displayElementType_Click;

            this.addElementMenuItem.Text = Resources.AddElement;
            this.addElementMenuItem.Click += AddElementMenuItem_Click;

            this.changeElementTypeMenuItem.Text = Resources.ChangeElementType;
            this.changeElementTypeMenuItem.Click += ChangeElementTypeMenuItem_Click;

            this.smartTemplateMenuItem.Click += SmartTemplateMenuItem_Click;

            // Group left, group right and ungroup sit under the unbalanced splitter item.
            // EnableDisableUnbalancedSplitterMergingMenuItems sets their Enabled flags each time
            // the element menu is built.
            this.unbalancedSplitterMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.groupLeftMenuItem, this.groupRightMenuItem, this.unGroupMenuItem });
            this.groupLeftMenuItem.Click += GroupLeftMenuItem_Click;
            this.groupRightMenuItem.Click += GroupRightMenuItem_Click;
            this.unGroupMenuItem.Click += UnGroupMenuItem_Click;

            // The fixed-column items below have no CheckOnClick. Their check changes only inside
            // FixedColumnMenuItem_Click, which can refuse to hide the last visible column.
            this.IdentifierColumnMenuItem.Text = Resources.Identifiers;
            this.IdentifierColumnMenuItem.Name = "Identifiers";
            this.IdentifierColumnMenuItem.Checked = Settings.Default.ShowIdentifiersColumn;
            // Starts the visible fixed-column count. For example, identifiers and status saved as
            // shown with the other four hidden gives 2.
            this.numberOfCheckedColumn += this.IdentifierColumnMenuItem.Checked ? 1 : 0;
            this.IdentifierColumnMenuItem.Click += this.FixedColumnMenuItem_Click;

            this.DirectionColumnMenuItem.Checked = Settings.Default.ShowDirectionColumn;
            this.DirectionColumnMenuItem.Text = ServiceRepository.ResourceManager.GetString("Direction");
            this.DirectionColumnMenuItem.Name = "Direction";
            this.numberOfCheckedColumn += this.DirectionColumnMenuItem.Checked ? 1 : 0;
            this.DirectionColumnMenuItem.Click += this.FixedColumnMenuItem_Click;

            this.DiagnosticsColumnMenuItem.Checked = Settings.Default.ShowDiagnosticsColumn;
            this.DiagnosticsColumnMenuItem.Text = Resources.Diagnostics;
            this.DiagnosticsColumnMenuItem.Name = "MeasurementDiagnostics";
            this.numberOfCheckedColumn += this.DiagnosticsColumnMenuItem.Checked ? 1 : 0;
            this.DiagnosticsColumnMenuItem.Click += this.FixedColumnMenuItem_Click;

            this.StatusColumnMenuItem.Checked = Settings.Default.ShowStatusColumn;
            this.StatusColumnMenuItem.Text = Resources.PassFailStatus;
            this.StatusColumnMenuItem.Name = "Status";
            this.numberOfCheckedColumn += this.StatusColumnMenuItem.Checked ? 1 : 0;
            this.StatusColumnMenuItem.Click += this.FixedColumnMenuItem_Click;

            this.WavelengthColumnMenuItem.Checked = Settings.Default.ShowWavelengthColumn;
            this.WavelengthColumnMenuItem.Text = Resources.Wavelength;
            this.WavelengthColumnMenuItem.Name = "Wavelength";
            this.numberOfCheckedColumn += this.WavelengthColumnMenuItem.Checked ? 1 : 0;
            this.WavelengthColumnMenuItem.Click += this.FixedColumnMenuItem_Click;

            this.ResultColumnMenuItem.Checked = Settings.Default.ShowResultsColumn;
            this.ResultColumnMenuItem.Text = Resources.Results;
            // The Name is used as the grid column key, so this item shows or hides the column
            // called "Title".
            this.ResultColumnMenuItem.Name = "Title";
            this.numberOfCheckedColumn += this.ResultColumnMenuItem.Checked ? 1 : 0;
            this.ResultColumnMenuItem.Click += this.FixedColumnMenuItem_Click;

            this.setAsReferenceMenuItem.Text = Resources.Menu_Text_SetAsRefrence;
            this.setAsReferenceMenuItem.Name = "SetAsAReferance";
            // Set-as-reference is handled by the grid rather than here. This item is only added to
            // a menu in GetFixedColumnCellMenu.
            this.setAsReferenceMenuItem.Click += this.grid.SetAsReferance_Click;

            this.ElementSectionStatisticsColumnMenuItem.Text = Resources.ElementOrSectionStatistics_MenuItem;
            this.ElementSectionStatisticsColumnMenuItem.Checked = Settings.Default.DisplayElementOrSectionStatistics;
            this.ElementSectionStatisticsColumnMenuItem.CheckOnClick = true;
            this.ElementSectionStatisticsColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.FiberStatisticsColumnMenuItem.Text = Resources.FiberStatistics_MenuItem;
            this.FiberStatisticsColumnMenuItem.Checked = Settings.Default.DisplayFiberStatistics;
            this.FiberStatisticsColumnMenuItem.CheckOnClick = true;
            this.FiberStatisticsColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.ViewFailElementsMenuItem.Text = Resources.ViewFailElements;
            this.ViewFailElementsMenuItem.Checked = Settings.Default.DisplayFailElements;
            this.ViewFailElementsMenuItem.CheckOnClick = true;
            this.ViewFailElementsMenuItem.Click += this.grid.ContextMenuItem_Click;

            this.ViewBidirDetailsMenuItem.Text = ServiceRepository.ResourceManager.GetString("BiDirectional_Details");
            this.ViewBidirDetailsMenuItem.Checked = Settings.Default.DisplayBidirDetails;
            this.ViewBidirDetailsMenuItem.CheckOnClick = true;
            this.ViewBidirDetailsMenuItem.Click += this.grid.ContextMenuItem_Click;

            this.SectionColumnMenuItem.Text = Resources.Section_MenuItem;
            this.SectionColumnMenuItem.Checked = Settings.Default.DisplaySections;
            this.SectionColumnMenuItem.CheckOnClick = true;
            this.SectionColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.LengthColumnMenuItem.Text = Resources.Length_MenuItem;
            this.LengthColumnMenuItem.Checked = Settings.Default.DisplayLength;
            this.LengthColumnMenuItem.CheckOnClick = true;
            this.LengthColumnMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.SectionLossMenuItem.Text = Resources.SectionLoss_MenuItem;
            this.SectionLossMenuItem.Name = "SectionLoss";
            this.SectionLossMenuItem.Checked = Settings.Default.DisplaySectionLoss;
            this.SectionLossMenuItem.CheckOnClick = true;
            this.SectionLossMenuItem.Click += this.grid.ContextMenuItem_Click;
            this.AttenuationMenuItem.Text = Resources.Attenuation_MenuItem;
            this.AttenuationMenuItem.Checked = Settings.Default.DisplayAttnuation;
            this.AttenuationMenuItem.CheckOnClick = true;
            this.AttenuationMenuItem.Click += this.grid.ContextMenuItem_Click;

        }

        /// <summary>
        /// The click handlers below ignore sender and only call static operations. Those operations
        /// act on the current selection.
        /// </summary>
        private static void UnGroupMenuItem_Click(object sender, EventArgs e)
        {
            UnbalancedSplitterMergingOperations.UnGroupFromUnbalancedSplitter();
        }

        private static void GroupRightMenuItem_Click(object sender, EventArgs e)
        {
            UnbalancedSplitterMergingOperations.GroupWithUnbalancedSplitterRight();
        }

        private static void GroupLeftMenuItem_Click(object sender, EventArgs e)
        {
            UnbalancedSplitterMergingOperations.GroupWithUnbalancedSplitterLeft();
        }

        private static void SmartTemplateMenuItem_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.ApplySmartTemplate();
        }

        private static void ChangeElementTypeMenuItem_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.ChangeElementType();
        }

        private static void AddElementMenuItem_Click(object sender, EventArgs e)
        {
            OlmFileProcessing.AddElement();
        }

        /// <summary>
        /// Switches the element type display between text and icon, keeps the two items opposite,
        /// saves the choice and redraws the grid.
        /// </summary>
        private void displayElementType_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem toolStripMenuItem)
            {

                // CheckOnClick has already flipped the clicked item, so its partner gets the
                // opposite state. Clicking the checked Text item therefore unchecks it and checks
                // Icon, so one of the two is always left on.
                if (toolStripMenuItem.Equals(this.DisplayElementTypeAsTextMenuItem))
                {
                    this.DisplayElementTypeAsIconMenuItem.Checked = !toolStripMenuItem.Checked;
                }
                else
                {
                    this.DisplayElementTypeAsTextMenuItem.Checked = !toolStripMenuItem.Checked;
                }
            }

            // A checked Icon item decides the saved value. If sender is not a menu item, the value
            // is still rewritten from the current checks.
            Settings.Default.DisplayElementType = this.DisplayElementTypeAsIconMenuItem.Checked ? "Icon" : "Text";
            // SetRowHeight runs before Refresh so the redraw uses the row height for the new
            // display mode.
            ElementAndSectionGrid.GetInstance().SetRowHeight();
            ElementAndSectionGrid.GetInstance().Refresh();
            Settings.Default.Save();
        }

        /// <summary>
        /// Shows or hides one fixed column and saves its setting. At least one of the six fixed
        /// columns always stays visible.
        /// </summary>
        private void FixedColumnMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem clickedColumnMenuItem))
            {
                return;
            }
            // These items lack CheckOnClick, so CheckState still holds the state before the click.
            // An unchecked item is about to be shown, so the count goes up; otherwise it goes
            // down.
            if (clickedColumnMenuItem.CheckState == CheckState.Unchecked)
            {
                this.numberOfCheckedColumn++;
            }
            else
            {
                this.numberOfCheckedColumn--;
            }
            // Flip only while at least one fixed column stays visible. Example: status is the only
            // checked column (count 1); clicking it drops the count to 0, so the else branch
            // restores 1 and the item stays checked.
            if (this.numberOfCheckedColumn > 0)
            {
                switch (clickedColumnMenuItem.CheckState)
                {
                    case CheckState.Unchecked:
                        clickedColumnMenuItem.CheckState = CheckState.Checked;
                        clickedColumnMenuItem.Checked = true;
                        break;
                    case CheckState.Checked:
                        clickedColumnMenuItem.CheckState = CheckState.Unchecked;
                        clickedColumnMenuItem.Checked = false;
                        break;
                }
            }
            else
            {
                // Undoes the decrement for the refused hide, so the count again matches the one
                // column still checked.
                this.numberOfCheckedColumn = 1;
            }
            // Read after the flip, so this is the new visibility. The item's Name picks the grid
            // column to change.
            var columnVisibility = clickedColumnMenuItem.Checked;
            this.grid.Cols[clickedColumnMenuItem.Name].Visible = columnVisibility;
            // Only the six fixed-column items have a setting here. The matching one is written and
            // then all settings are saved.
            if (clickedColumnMenuItem == this.IdentifierColumnMenuItem)
            {
                Settings.Default.ShowIdentifiersColumn = columnVisibility;
            }
            else if (clickedColumnMenuItem == this.DirectionColumnMenuItem)
            {
                Settings.Default.ShowDirectionColumn = columnVisibility;
            }
            else if (clickedColumnMenuItem == this.DiagnosticsColumnMenuItem)
            {
                Settings.Default.ShowDiagnosticsColumn = columnVisibility;
            }
            else if (clickedColumnMenuItem == this.StatusColumnMenuItem)
            {
                Settings.Default.ShowStatusColumn = columnVisibility;
            }
            else if (clickedColumnMenuItem == this.WavelengthColumnMenuItem)
            {
                Settings.Default.ShowWavelengthColumn = columnVisibility;
            }
            else if (clickedColumnMenuItem == this.ResultColumnMenuItem)
            {
                Settings.Default.ShowResultsColumn = columnVisibility;
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// Access point for the shared instance. Nothing else can construct one because the
        /// constructor is private.
        /// </summary>
        internal static ElementAndSectionGridMenuItems GetInstance()
        {
            return MenuItems;
        }

        /// <summary>
        /// Appends the column toggles for the fixed-column header menu without clearing the strip
        /// first. Adding the element or section items here takes them out of any View submenu that
        /// held them.
        /// </summary>
        internal void GetFixedColumnHeaderMenu()
        {
            this.grid.ContextMenuStrip.Items.Add(this.ElementColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.SectionColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.ElementSectionStatisticsColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.FiberStatisticsColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.ViewBidirDetailsMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.ViewFailElementsMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.toolStripSeparator);
            this.grid.ContextMenuStrip.Items.Add(this.DiagnosticsColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.IdentifierColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.DirectionColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.StatusColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.WavelengthColumnMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.ResultColumnMenuItem);
        }

        /// <summary>
        /// Builds the menu for a cell in the element area. It shows View with the element column
        /// toggles, plus the editing items when restricted functions are not hidden, then updates
        /// enable states.
        /// </summary>
        internal void GetElementColumnMenu()
        {
            // Clears the View submenu left from the previous layout before it is refilled below.
            this.viewMenuItem.DropDownItems.Clear();
            var model = ElementSectionManagementModel.CreateInstance();
            if (model != null)
            {
                var elementsList = model.SelectionDetails.SelectedElementList;
                if (null != elementsList && (elementsList.Count > 0))
                {
                    // First add-element state, judged from the first selected element's span only.
                    // GetElementColumnMenuStatus at the end may overwrite it.
                    this.addElementMenuItem.Enabled = this.graphContextMenu.AddElementCondition(model.SelectionDetails.SelectedElementList[0].SpanInfo);
                }
            }
            this.smartTemplateMenuItem.Enabled = OlmFileProcessing.EnableDisableSmartTemplateMenu();
            this.grid.ContextMenuStrip.Items.Add(this.toolStripSeparator);
            this.grid.ContextMenuStrip.Items.Add(this.viewMenuItem);
            // Editing items are added only when the application does not hide restricted
            // functions. Otherwise the menu has only the separator and View.
            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                this.grid.ContextMenuStrip.Items.Add(this.toolStripUnderViewSeparator);
                this.grid.ContextMenuStrip.Items.Add(this.addElementMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.unbalancedSplitterMenuItem);
                // Called after the splitter item is added, so its sub-items have current Enabled
                // flags when the menu opens.
                this.EnableDisableUnbalancedSplitterMergingMenuItems();
                this.grid.ContextMenuStrip.Items.Add(this.smartTemplateMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.DeleteElementMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.changeElementTypeMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.SetElementsAsAMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.SetElementsAsBMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.AddToOtherMeasurements);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.BidirElementDetails);
            }
            this.viewMenuItem.DropDownItems.Add(this.ElementColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.toolStripSeparator);
            this.viewMenuItem.DropDownItems.Add(this.PositionColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.ElementLossMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.ReflectanceMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.toolStripBeforeDisplaySeparator);
            this.viewMenuItem.DropDownItems.Add(this.DisplayElementTypeAsTextMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.DisplayElementTypeAsIconMenuItem);
            // Recomputes add, delete, change-type and related states for the current selection
            // after the items are in place.
            this.GetElementColumnMenuStatus();
        }

        /// <summary>
        /// Asks the splitter operations which merges apply to the current selection and sets the
        /// three sub-items from the three out flags.
        /// </summary>
        private void EnableDisableUnbalancedSplitterMergingMenuItems()
        {
            UnbalancedSplitterMergingOperations.CheckIfUnbalancedSplitterMergingPossible(out bool isGroupLeftEnabled,
                out bool isGroupRightEnabled, out bool isUnGroupEnabled);
            this.groupLeftMenuItem.Enabled = isGroupLeftEnabled;
            this.groupRightMenuItem.Enabled = isGroupRightEnabled;
            this.unGroupMenuItem.Enabled = isUnGroupEnabled;
        }
        /// <summary>
        /// Decides whether add element is allowed for the current selection, then syncs the shared
        /// graph menu items and toolbar. Both the element cell menu and the element header menu
        /// call it.
        /// </summary>
        internal void GetElementColumnMenuStatus()
        {
            var model = ElementSectionManagementModel.CreateInstance();
            if (model != null)
            {
                // Applies to a non-empty selection that is not a section selection. The span check
                // on the first selected element must pass before the zone rules below are tried.
                if (null != model.SelectionDetails.SelectedElementList && model.SelectionDetails.SelectedElementList.Count > 0 &&
                    model.SelectionDetails.SelectionType != Ralsanex.FastReporter.OtdrOlm.Enums.ElementTableSelectionType.Section)
                {
                    if (this.graphContextMenu.AddElementCondition(model.SelectionDetails.SelectedElementList[0].SpanInfo))
                    {
                        // The element zone always qualifies. The fixed-column zone qualifies only
                        // when the first element's node has an element number other than -1.
                        if (model.SelectionZone == SelectionZone.Element ||
                            (model.SelectionZone == SelectionZone.FixedColumn &&
                            model.SelectionDetails.SelectedElementList[0].CableElementDetails.Node.Value.ElementNumber != -1))
                        {
                            if (model.SelectionZone == SelectionZone.Element)
                            {
                                // Add is allowed only if no selected element's primary measurement
                                // has link elements. A measurement that is not an OlmMeasurement,
                                // or has no topology, counts as having none, because the
                                // null-conditional chain makes the comparison false.
                                bool noLinkElements = true;
                                foreach (var element in model.SelectionDetails.SelectedElementList)
                                {
                                    var measurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                                    if (measurement?.Topology?.LinkElements?.Count > 0)
                                    {
                                        noLinkElements = false;
                                        break;
                                    }
                                }
                                this.addElementMenuItem.Enabled = noLinkElements;
                            }
                            else
                            {
                                // From the fixed-column zone, add stays off while an unbalanced
                                // splitter measurement is selected.
                                this.addElementMenuItem.Enabled = !OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();
                            }
                        }
                        else
                        {
                            this.addElementMenuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        this.addElementMenuItem.Enabled = false;
                    }
                }
                else if (model.SelectionDetails.SelectionType == Ralsanex.FastReporter.OtdrOlm.Enums.ElementTableSelectionType.Fiber)
                {
                    this.addElementMenuItem.Enabled = false;
                }
            }

            // Refreshes the graph menu's own states first, then copies them across. The graph add
            // item follows ours, and our change-type item follows the graph's, which is why
            // ChangeTypeMenuEnabled runs before that copy.
            this.graphContextMenu.DeleteMenuEnabled();
            this.graphContextMenu.EnableDisableAddToOtherMeasurement();
            this.graphContextMenu.SetLinkStartEndEnabled();
            OlmCommonViewContextMenu.GetOlmGraphInstance().ChangeTypeMenuEnabled();
            this.graphContextMenu.AddElementMenuItem.Enabled = this.addElementMenuItem.Enabled;
            this.changeElementTypeMenuItem.Enabled = this.graphContextMenu.ChangeElementsTypeMenuItem.Enabled;
            // Brings the toolbar buttons in line with the states just computed.
            this.graphContextMenu.EnableDisableToolbarButtonsiOlm();
        }

        /// <summary>
        /// Builds the menu for the element column header. It has show-before-A and show-after-B,
        /// group details in View, and the plural delete-elements item instead of single delete.
        /// </summary>
        internal void ShowContextMenuForElementHeader()
        {
            this.smartTemplateMenuItem.Enabled = OlmFileProcessing.EnableDisableSmartTemplateMenu();
            this.viewMenuItem.DropDownItems.Clear();
            this.grid.ContextMenuStrip.Items.Add(this.viewMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.ShowElementsBeforeAMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.ShowElementsAfterBMenuItem);
            this.grid.ContextMenuStrip.Items.Add(this.toolStripUnderViewSeparator);
            
            // Smart template is the only item in this menu that hiding restricted functions
            // removes.
            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                this.grid.ContextMenuStrip.Items.Add(this.smartTemplateMenuItem);
            }
            // Adding the shared graph item here moves it out of the graph view's menu, since it
            // can have only one owner.
            this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.DeleteElementsMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.ElementColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.toolStripSeparator);
            this.viewMenuItem.DropDownItems.Add(this.GroupColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.PositionColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.ElementLossMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.ReflectanceMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.toolStripBeforeDisplaySeparator);
            this.viewMenuItem.DropDownItems.Add(this.DisplayElementTypeAsTextMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.DisplayElementTypeAsIconMenuItem);
            this.graphContextMenu.DeleteMenuEnabled();
            this.GetElementColumnMenuStatus();
        }

        /// <summary>
        /// Builds the section header menu with just View and the section column toggles, then
        /// updates enable states.
        /// </summary>
        internal void ShowContextMenuForSectionHeader()
        {
            this.viewMenuItem.DropDownItems.Clear();
            // Lets the graph menu reset its add-element option for the section context before the
            // status checks below.
            this.graphContextMenu.EnableAddElementOption();
            this.grid.ContextMenuStrip.Items.Add(this.viewMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.SectionColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.toolStripSeparator);
            this.viewMenuItem.DropDownItems.Add(this.LengthColumnMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.SectionLossMenuItem);
            this.viewMenuItem.DropDownItems.Add(this.AttenuationMenuItem);
            this.GetSectionColumnMenuStatus();
        }

        /// <summary>
        /// Builds the menu for a cell in the section area. With restricted functions hidden, the
        /// strip gets only View, and View's submenu stays empty because it is filled only inside
        /// the second restricted block after the clear above.
        /// </summary>
        internal void GetSectionColumnMenu()
        {
            this.viewMenuItem.DropDownItems.Clear();
            this.graphContextMenu.EnableAddElementOption();
            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                this.grid.ContextMenuStrip.Items.Add(this.toolStripSeparator);
            }
            this.grid.ContextMenuStrip.Items.Add(this.viewMenuItem);
            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                this.grid.ContextMenuStrip.Items.Add(this.toolStripUnderViewSeparator);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.AddElementMenuItem);
                this.grid.ContextMenuStrip.Items.Add(this.graphContextMenu.ElementProperties);
                this.viewMenuItem.DropDownItems.Add(this.SectionColumnMenuItem);
                this.viewMenuItem.DropDownItems.Add(this.toolStripSeparator);
                this.viewMenuItem.DropDownItems.Add(this.LengthColumnMenuItem);
                this.viewMenuItem.DropDownItems.Add(this.SectionLossMenuItem);
                this.viewMenuItem.DropDownItems.Add(this.AttenuationMenuItem);
            }
            this.GetSectionColumnMenuStatus();
        }

        /// <summary>
        /// Sets delete, change-type and A/B states for section menus and updates the toolbar.
        /// </summary>
        internal void GetSectionColumnMenuStatus()
        {
            var selectedElementList = ElementSectionManagementModel.CreateInstance().SelectionDetails;
            // Delete is enabled only for a non-empty section selection. For example, one selected
            // section gives true, and a selection of elements gives false.
            if (selectedElementList != null
                && selectedElementList.SelectionType == Ralsanex.FastReporter.OtdrOlm.Enums.ElementTableSelectionType.Section
                && selectedElementList.SelectedElementList != null
                && selectedElementList.SelectedElementList.Count > 0)
            {
                this.graphContextMenu.DeleteElementMenuItem.Enabled = true;
            }
            else
            {
                this.graphContextMenu.DeleteElementMenuItem.Enabled = false;
            }
            this.graphContextMenu.ChangeTypeMenuEnabled();
            // Change type here follows the graph's ElementProperties item, not the change-type
            // item used by the element menus.
            this.changeElementTypeMenuItem.Enabled = graphContextMenu.ElementProperties.Enabled;
            // Setting elements as A or B is never offered while a section menu is built.
            this.graphContextMenu.SetElementsAsAMenuItem.Enabled = false;
            this.graphContextMenu.SetElementsAsBMenuItem.Enabled = false;
            this.graphContextMenu.EnableDisableToolbarButtonsiOlm();
        }

        /// <summary>
        /// Adjusts the fixed-column cell menu for the measurement in the clicked row.
        /// Set-as-reference appears only for a real measurement and, when a reference exists, reads
        /// as clear when the row is already the reference.
        /// </summary>
        internal void GetFixedColumnCellMenu(int row, int col)
        {
            this.viewMenuItem.DropDownItems.Clear();
            // Moves the grid's selection end column to the clicked cell's column before the row is
            // read.
            this.grid.ColSel = col;
            var selectedRowMeasure = this.grid[row, "Measurement_Object"] as ContractLayer.IMeasurement;
            // Matches by reference against the row's reader object. With no measurement in the
            // cell, the predicate is false for every pair, so no pair is found and the method
            // returns with nothing added.
            var measurementPair = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.Find(result => selectedRowMeasure != null && result.PrimaryMeasurement == selectedRowMeasure.MeasurementReaderObject);
            if (measurementPair == null)
            {
                return;
            }
            // A virtual measurement can't be a reference, so the item is taken out of the strip if
            // an earlier call left it there.
            if (measurementPair.PrimaryMeasureDetails.Virtual)
            {
                this.grid.ContextMenuStrip.Items.Remove(this.setAsReferenceMenuItem);
            }
            else
            {
                if (selectedRowMeasure != null)
                {
                    if (ElementSectionManagementModel.CreateInstance().ReferenceMeasurement != null)
                    {
                        // When a reference exists, the label reads clear for the row that is the
                        // current reference file and set for any other row. With no reference, it
                        // always reads set.
                        this.setAsReferenceMenuItem.Text = selectedRowMeasure.TestFile.Equals(ServiceRepository.FilesWindowServices.RefrenceFile) ? Resources.Clear_Reference_File : Resources.Menu_Text_SetAsRefrence;
                    }
                    else
                    {
                        this.setAsReferenceMenuItem.Text = Resources.Menu_Text_SetAsRefrence;
                    }
                    // The item is added only when restricted functions are shown, so with them
                    // hidden this cell menu gets no reference item.
                    if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
                    {
                        this.grid.ContextMenuStrip.Items.Add(this.setAsReferenceMenuItem);
                    }
                }
            }
        }
    }
}
