/*
 * Builds and drives the right-click menus and small toolbars of the single-direction OTDR graph
 * from one shared instance that GetInstance returns. The constructor creates every menu item and
 * the four Y-spacing buttons once. GetContextMenuItems refills the host's graph context menu from
 * those items on each open and then calls UpdateContextMenu to copy check and enable states from
 * OtdrPlugSettings and the ribbon. Click handlers write the chosen option back to the settings,
 * mirror it on the ribbon and the host toolbars, and then call into OtdrSingleDirectionGraph. The
 * zoom-level item names also serve as stored ZoomOption values and toolbar button names, so these
 * strings must stay identical everywhere they appear.
 */
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.Kernos;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// Only one instance exists: the constructor is private, the static field creates it, and
    /// GetInstance returns it, so every caller shares the same menu items and their handlers.
    /// </summary>
    internal class OtdrGraphicViewContextMenu
    {
        // Set the instance
        private static readonly OtdrGraphicViewContextMenu GraphicViewContextMenu = new OtdrGraphicViewContextMenu();

        /// <summary>
        /// These event items are created once and reused each time BuildSelectedEventContextMenu
        /// fills a strip. Their Click handlers are wired in the constructor.
        /// </summary>
        internal ToolStripMenuItem MenuSetAsSpanStart { get; } = new ToolStripMenuItem(Resource.Menu_Text_SetAsSpanStart);
        internal ToolStripMenuItem MenuDelete { get; } = new ToolStripMenuItem(Resource.Menu_Text_Delete);
        public ToolStripMenuItem MenuSetAsSpanEnd { get; } = new ToolStripMenuItem(Resource.Menu_Text_SetAsSpanEnd);
        internal ToolStripMenuItem MenuAddToOtherMeasurement { get; } = new ToolStripMenuItem(Resource.Menu_Text_AddToOtherMeasurement);
        internal ToolStripMenuItem MenuProperties { get; } = new ToolStripMenuItem(Resource.Menu_Text_Properties);
        internal ToolStripMenuItem MenuModifyEventMarkers { get; } = new ToolStripMenuItem(Resource.Menu_Text_ModifyEventMarkerUnderEvent);

        /// <summary>
        /// These graph-menu items are assigned only by the constructor, each from its
        /// Get...MenuItem factory. GetContextMenuItems adds the same objects to the graph context
        /// menu each time it runs.
        /// </summary>
        private ToolStripMenuItem HundredPercentage { get; }
        private ToolStripMenuItem HorizontalZoom { get; }
        private ToolStripMenuItem VerticalZoom { get; }
        private ToolStripMenuItem HorizontalVerticalZoom { get; }
        private ToolStripMenuItem UndoZoom { get; }
        private ToolStripMenuItem Level1Zoom { get; }
        private ToolStripMenuItem ZoomWith4Markers { get; }
        private ToolStripMenuItem Level2Zoom { get; }
        private ToolStripMenuItem SelectedEventsFromFile { get; }
        private ToolStripMenuItem ManualZoomFromFile { get; }
        private ToolStripMenuItem Marker { get; }
        private ToolStripMenuItem InvertAxis { get; }
        /// <summary>
        /// The Y-spacing buttons are public so the host can place them on its own toolbar. Their
        /// enabled state is set once in the constructor and refreshed by
        /// EnableDisableYSpacingToolBar.
        /// </summary>
        public ToolStripButton ToolStripButtonActivateYSpacing { get; } = new ToolStripButton();
        public ToolStripButton ToolStripButtonIncreaseYSpacing { get; } = new ToolStripButton();
        public ToolStripButton ToolStripButtonDecreaseYSpacing { get; } = new ToolStripButton();
        public ToolStripButton ToolStripButtonRemoveYSpacing { get; } = new ToolStripButton();

        // For One Way Graph View

        private static readonly HashSet<string> ZoomMenuItems = new HashSet<string>
        {
            "ButtonA1", "ButtonA2", "Button4Markers", "ButtonFromFile"
        };

        /// <summary>
        /// The measurement model obtained in the constructor. The delete, properties, add-to-other,
        /// marker toolbar and toolbar-state code all read it or call into it.
        /// </summary>
        private readonly MeasurementManagementModel measurementManagement;

        /// <summary>
        ///     Construtor
        /// </summary>
        private OtdrGraphicViewContextMenu()
        {
            // The constructor also reads the ribbon and OtdrPlugSettings through the factory
            // methods below. Both must therefore be usable when this type's static instance is
            // first created.
            measurementManagement = MeasurementManagementModel.CreateInstance();

            // Each Y-spacing button shows its image only, with the text given as a tooltip. Its
            // Enabled value comes from IsYSpacingAllowed at construction time and stays until
            // EnableDisableYSpacingToolBar runs again.
            ToolStripButtonIncreaseYSpacing.AccessibleDescription = null;
            ToolStripButtonIncreaseYSpacing.AccessibleName = null;
            ToolStripButtonIncreaseYSpacing.BackgroundImage = null;
            ToolStripButtonIncreaseYSpacing.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButtonIncreaseYSpacing.Image = Properties.Resources.Increase_YSpacing_Image;
            ToolStripButtonIncreaseYSpacing.Name = "ButtonIncreaseYSpacing";
            ToolStripButtonIncreaseYSpacing.Enabled = IsYSpacingAllowed();
            ToolStripButtonIncreaseYSpacing.ToolTipText = Resource.ToolTipTextIncreaseYSpacing;
            ToolStripButtonIncreaseYSpacing.Click += btnIncreaseYSpacing_Click;

            ToolStripButtonDecreaseYSpacing.AccessibleDescription = null;
            ToolStripButtonDecreaseYSpacing.AccessibleName = null;
            ToolStripButtonDecreaseYSpacing.BackgroundImage = null;
            ToolStripButtonDecreaseYSpacing.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButtonDecreaseYSpacing.Image = Properties.Resources.Decrease_YSpacing_Image;
            ToolStripButtonDecreaseYSpacing.Name = "ButtonDecreaseYSpacing";
            ToolStripButtonDecreaseYSpacing.Enabled = IsYSpacingAllowed();
            ToolStripButtonDecreaseYSpacing.ToolTipText = Resource.ToolTipTextDecreaseYSpacing;
            ToolStripButtonDecreaseYSpacing.Click += btnDecreaseYSpacing_Click;

            ToolStripButtonRemoveYSpacing.AccessibleDescription = null;
            ToolStripButtonRemoveYSpacing.AccessibleName = null;
            ToolStripButtonRemoveYSpacing.BackgroundImage = null;
            ToolStripButtonRemoveYSpacing.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButtonRemoveYSpacing.Image = Properties.Resources.Remove_YSpacing_Image;
            ToolStripButtonRemoveYSpacing.Name = "ButtonRemoveYSpacing";
            ToolStripButtonRemoveYSpacing.Enabled = IsYSpacingAllowed();
            ToolStripButtonRemoveYSpacing.ToolTipText = Resource.ToolTipTextRemoveYSpacing;
            ToolStripButtonRemoveYSpacing.Click += btnRemoveYSpacing_Click;

            ToolStripButtonActivateYSpacing.AccessibleDescription = null;
            ToolStripButtonActivateYSpacing.AccessibleName = null;
            ToolStripButtonActivateYSpacing.BackgroundImage = null;
            ToolStripButtonActivateYSpacing.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButtonActivateYSpacing.Image = Properties.Resources.YSpaceBlack;
            ToolStripButtonActivateYSpacing.Name = "ButtonActivateYSpacing";
            ToolStripButtonActivateYSpacing.Enabled = IsYSpacingAllowed();
            ToolStripButtonActivateYSpacing.ToolTipText = Resource.ToolTipTextActivateYSpacing;
            ToolStripButtonActivateYSpacing.Click += btnActivateYSpacing_Click;

            // Refresh Every Time that context gets initiated
            MenuSetAsSpanStart.Click -= menuSetAsSpanStart_Click;
            // Because each handler is removed before it is added, it stays attached exactly once
            // and one click runs the action only once.
            MenuSetAsSpanEnd.Click -= menuSetAsSpanEnd_Click;
            MenuAddToOtherMeasurement.Click -= menuAddToOtherMeasurement_Click;
            MenuDelete.Click -= menuDelete_Click;
            MenuProperties.Click -= menuProperties_Click;
            MenuModifyEventMarkers.Click -= menuModifyEventMarkers_Click;

            // Subscribe the event "Click" for each one of the context menu items
            MenuSetAsSpanStart.Click += menuSetAsSpanStart_Click;
            MenuSetAsSpanEnd.Click += menuSetAsSpanEnd_Click;
            MenuAddToOtherMeasurement.Click += menuAddToOtherMeasurement_Click;
            MenuDelete.Click += menuDelete_Click;
            MenuProperties.Click += menuProperties_Click;

            // Get individual menu items ready for use

            //Graph Ribbon

            Marker = GetMarkersMenuItem();
            // Each factory gives its item a Name and attaches its click handler. Several factories
            // also copy their starting check or enable state from the settings or the ribbon.
            HundredPercentage = GetHundredPercentageZoomMenuItem();
            HorizontalZoom = GetHorizontalZoomMenuItem();
            VerticalZoom = GetVerticalZoomMenuItem();
            HorizontalVerticalZoom = GetHorizontalVerticalZoomMenuItem();
            UndoZoom = GetUndoZoomMenuItem();
            InvertAxis = GetInvertAxisMenuItem();

            // The level items named ButtonA1, ButtonA2, Button4Markers and ButtonFromFile start
            // checked when their name equals the saved ZoomOption. UpdateContextMenu later
            // reapplies the same rule.
            ZoomWith4Markers = GetZoomWith4MarkersMenuItem();
            Level1Zoom = GetLevel1ZoomMenuItem();
            Level2Zoom = GetLevel2ZoomMenuItem();
            SelectedEventsFromFile = GetSelectedEventFromFileMenuItem();
            ManualZoomFromFile = GetManualZoomFromFileMenuItem();

            // The modify-event-markers handler is attached here, after the items are built, and is
            // not paired with a removal like the five above.
            MenuModifyEventMarkers.Click += menuModifyEventMarkers_Click;
        }

        /// <summary>
        ///     Get Markers MenuItem
        /// </summary>
        /// <returns></returns>
        public ToolStripMenuItem GetMarkersMenuItem()
        {
            // Because CheckOnClick is true, Checked has already toggled by the time
            // markersItem_Click runs, and that handler reads the new value.
            var menuItem = new ToolStripMenuItem(Resource.Markers)
            {
                CheckOnClick = true,
                Name = "Marker"
            };
            // Building this item also sets the ribbon's markers button from the saved setting, so
            // both controls start out the same.
            PlugServices.OtdrRibbon.ribBtnOTDRMarkers.Checked = OtdrFileProcessing.OtdrPlugSettings.Markers;
            menuItem.Click += markersItem_Click;
            menuItem.Checked = OtdrFileProcessing.OtdrPlugSettings.Markers;
            return menuItem;
        }

        /// <summary>
        ///     Get hundredPercentageZoomItem MenuItem
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetHundredPercentageZoomMenuItem()
        {
            // Zoom commands such as this one leave CheckOnClick false. They act as plain commands
            // and keep no checked state.
            var menuItem = new ToolStripMenuItem(Resource.Hundred_Percentage)
            {
                Name = "ButtonZoom100",
                Image = Properties.Resources.ButtonZoom100_Image,
                CheckOnClick = false
            };
            menuItem.Click += hundredPercentageZoomItem_Click;
            return menuItem;
        }

        /// <summary>
        ///     Get horizontalZoomItem Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetHorizontalZoomMenuItem()
        {
            var menuItem = new ToolStripMenuItem(Resource.Horizontal_Zoom)
            {
                Name = "ButtonHorizontalZoom",
                Image = Properties.Resources.ButtonZoomHorizontal_Image,
                CheckOnClick = false
            };
            menuItem.Click += horizontalZoomItem_Click;
            return menuItem;
        }

        /// <summary>
        ///     Get verticalZoomItem Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetVerticalZoomMenuItem()
        {
            var menuItem = new ToolStripMenuItem(Resource.Vertical_Zoom)
            {
                Name = "ButtonVerticalZoom",
                Image = Properties.Resources.ButtonZoomVertical_Image,
                CheckOnClick = false
            };
            menuItem.Click += verticalZoomItem_Click;
            return menuItem;
        }

        /// <summary>
        /// Builds the combined horizontal-and-vertical zoom item, which calls
        /// horizontalVerticalZoomItem_Click.
        /// </summary>
        private ToolStripMenuItem GetHorizontalVerticalZoomMenuItem()
        {
            var menuItem = new ToolStripMenuItem(Resource.Horizontal_Vertical_Zoom)
            {
                Name = "ButtonHorizontalVerticalZoom",
                Image = Properties.Resources.ButtonZoomHorizontalVertical_Image,
                CheckOnClick = false
            };
            menuItem.Click += horizontalVerticalZoomItem_Click;
            return menuItem;
        }

        /// <summary>
        ///     Get undoZoom Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetUndoZoomMenuItem()
        {
            // The undo item copies its Enabled value from the ribbon's undo-zoom button.
            // UpdateContextMenu copies it again each time the menu opens.
            var toolItem = new ToolStripMenuItem(Resource.UndoZoom)
            {
                Name = "ButtonUndoZoom",
                Image = Properties.Resources.Previous_zoom,
                Enabled = PlugServices.OtdrRibbon.ribBtnOTDRZoomUndoZoom.Enabled,
                CheckOnClick = false
            };
            toolItem.Click += undoZoom_Click;
            return toolItem;
        }

        /// <summary>
        ///     Get invertAxis Menu Item
        /// </summary>
        /// <returns></returns>
        public ToolStripMenuItem GetInvertAxisMenuItem()
        {
            // The item's Name contains spaces and an arrow. No lookup by name in this class uses
            // it.
            var menuItem = new ToolStripMenuItem(Resource.InvertBtoAdBAxis)
            {
                CheckOnClick = true,
                Name = "Invert B->A dB Axis"
            };
            menuItem.Click += invertAxisItem_Click;
            menuItem.Checked = OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis;
            return menuItem;
        }

        /// <summary>
        ///     Get Zoom1 Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetLevel1ZoomMenuItem()
        {
            // The Name doubles as the ZoomOption value and as the matching button name on the zoom
            // toolbar, so it must not change independently.
            var toolItem = new ToolStripMenuItem(Resource.Zoom_Level_1)
            {
                Name = "ButtonA1"
            };
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonA1")
            {
                toolItem.CheckState = CheckState.Checked;
            }

            toolItem.Click += Level1ZoomItem_Click;
            return toolItem;
        }

        /// <summary>
        /// Handles a click on zoom level 1. The item does not check on click, so
        /// SetEnableDisableToolStripMenuItem performs the toggle itself, and every later step reads
        /// the toggled state.
        /// </summary>
        private void Level1ZoomItem_Click(object sender, System.EventArgs e)
        {
            // With an AXS measurement selected, the handler only flips this item's check mark and
            // returns. Settings, toolbar, ribbon and graph zoom are left unchanged.
            if (AxsFileValidation.IsAxsMeasurementSelected())
            {
                var item = sender as ToolStripMenuItem;
                item.Checked = !item.Checked;
                return;
            }

            // The order matters: the toggle happens first, so that UpdateZoomToolBar and the
            // ribbon call see the new Checked value. For example, clicking an unchecked Level 1
            // checks it, unchecks the other three level items, checks the toolbar's ButtonA1 and
            // saves ZoomOption as ButtonA1.
            SetEnableDisableToolStripMenuItem(sender);
            OtdrSingleDirectionGraph.CreateInstance().DeactivateMakerModification();
            UpdateZoomToolBar(sender);
            // When the item ends up checked, the ribbon is given the event-splice button, and
            // CheckUncheckOtherZoomButtons receives it. When the item ends up unchecked, it
            // receives null.
            PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(((ToolStripMenuItem)sender).Checked ? PlugServices.OtdrRibbon.ribBtnOTDRZoomEventSplice : null);
            // Event zoom is applied only when the item is now checked. Unchecking it changes the
            // settings and the controls but leaves the graph's zoom type as it is.
            if (((ToolStripMenuItem)sender).CheckState != CheckState.Unchecked)
            {
                OtdrSingleDirectionGraph.CreateInstance().ZoomType = OtdrEnums.ZoomType.Event;
                OtdrSingleDirectionGraph.CreateInstance().ZoomOptionChanged(true, "ButtonA1");
            }
        }

        /// <summary>
        ///     Get Zoom2 Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetLevel2ZoomMenuItem()
        {
            var toolItem = new ToolStripMenuItem(Resource.Zoom_Level_2)
            {
                Name = "ButtonA2"
            };
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonA2")
            {
                toolItem.CheckState = CheckState.Checked;
            }

            toolItem.Click += Level2ZoomItem_Click;
            return toolItem;
        }

        /// <summary>
        /// Handles zoom level 2 with the same toggle-then-sync pattern as level 1. It differs in
        /// that marker modification is deactivated before the toggle, and ZoomOptionChanged runs
        /// before ZoomType is set to Event.
        /// </summary>
        private void Level2ZoomItem_Click(object sender, System.EventArgs e)
        {
            // With an AXS measurement selected, the handler only flips the check mark and returns.
            // Nothing else is changed.
            if (AxsFileValidation.IsAxsMeasurementSelected())
            {
                var item = sender as ToolStripMenuItem;
                item.Checked = !item.Checked;
                return;
            }

            OtdrSingleDirectionGraph.CreateInstance().DeactivateMakerModification();
            SetEnableDisableToolStripMenuItem(sender);
            UpdateZoomToolBar(sender);
            // A checked level 2 maps to the ribbon's event-reflectance zoom button. An unchecked
            // one passes null.
            if (((ToolStripMenuItem)sender).Checked)
            {
                PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(PlugServices.OtdrRibbon.ribBtnOTDRZoomEventReflectance);
            }
            else
            {
                PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(null);
            }

            // Only a checked item triggers the graph's ZoomOptionChanged with ButtonA2 and sets
            // event zoom.
            if (((ToolStripMenuItem)sender).CheckState != CheckState.Unchecked)
            {
                OtdrSingleDirectionGraph.CreateInstance().ZoomOptionChanged(true, "ButtonA2");
                OtdrSingleDirectionGraph.CreateInstance().ZoomType = OtdrEnums.ZoomType.Event;
            }
        }

        /// <summary>
        /// Copies the clicked menu item's state onto the host zoom toolbar and into the saved
        /// ZoomOption. Callers must toggle the item first, because this method reads sender.Checked
        /// as the final state.
        /// </summary>
        private void UpdateZoomToolBar(object sender)
        {
            // Only Control entries named zoomToolStripMenuItem are used. The break at the end of
            // the loop body means that only the first such toolbar is updated.
            foreach (var control in ServiceRepository.HaViewControllerService.ToolStripContainerItemList.Cast<object>()
                .Where(control => control is Control).Select(control => control as Control)
                .Where(toolStrip1 => toolStrip1.Name == "zoomToolStripMenuItem"))
            {
                // Each button on that toolbar is treated as a ToolStripButton. Buttons are matched
                // to the menu item by Name.
                foreach (ToolStripButton toolStripButton in ((ToolStrip)control).Items)
                {
                    if (toolStripButton.Name == ((ToolStripMenuItem)sender).Name)
                    {
                        // The matching button is checked only when the menu item is checked and
                        // its name is one of the four level names. Every other button on the
                        // toolbar is unchecked, so at most one stays checked.
                        if (((ToolStripMenuItem)sender).Checked && ZoomMenuItems.Contains(toolStripButton.Name))
                        {
                            toolStripButton.Checked = true;
                        }
                        else
                        {
                            toolStripButton.Checked = false;
                        }
                    }
                    else
                    {
                        toolStripButton.Checked = false;
                    }
                }

                break;
            }

            // ZoomOption always takes the sender's name, but it is saved to disk only inside the
            // branch below, when the name is one of the four level names.
            OtdrFileProcessing.OtdrPlugSettings.ZoomOption = ((ToolStripMenuItem)sender).Name;

            if (ZoomMenuItems.Contains(((ToolStripMenuItem)sender).Name))
            {
                // Unchecking a level item stores an empty option. That value matches no case in
                // UpdateContextMenu's switch, so when the menu opens again no level item is
                // checked.
                if (!((ToolStripMenuItem)sender).Checked)
                {
                    OtdrFileProcessing.OtdrPlugSettings.ZoomOption = "";
                }

                OtdrFileProcessing.OtdrPlugSettings.Save();
            }
        }

        /// <summary>
        /// Makes the four level items act as a toggleable radio group inside the sender's owner
        /// strip. If the sender is not a level item, the Where filter is false for every item and
        /// nothing changes.
        /// </summary>
        private static void SetEnableDisableToolStripMenuItem(object sender)
        {
            // Only items whose Name is in ZoomMenuItems are visited, and then only when the
            // sender's own name is in that set as well.
            foreach (var toolStripMenuItem in ((ToolStripMenuItem)sender).Owner.Items.Cast<ToolStripItem>()
                .Where(toolStripMenuItem =>
                    ZoomMenuItems.Contains(toolStripMenuItem.Name) &&
                    ZoomMenuItems.Contains(((ToolStripMenuItem)sender).Name)))
            {
                // Other level items are always unchecked. The sender takes the opposite of its
                // current state. For example, a checked Level 2 that is clicked becomes unchecked,
                // which leaves no level item checked.
                if (toolStripMenuItem.Name != ((ToolStripMenuItem)sender).Name)
                {
                    ((ToolStripMenuItem)toolStripMenuItem).CheckState = CheckState.Unchecked;
                }
                else
                {
                    ((ToolStripMenuItem)toolStripMenuItem).CheckState =
                        ((ToolStripMenuItem)sender).Checked ? CheckState.Unchecked : CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Clears and refills the host's graph context menu each time it opens. The result depends
        /// on whether an AXS measurement is selected and on the restricted-functionality setting.
        /// </summary>
        public void GetContextMenuItems()
        {
            // An AXS measurement anywhere in the selection counts. For such selections, the smart
            // template, outside-span, marker and invert items are left out.
            var isAxsMeasurementSelected = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement);

            //Clear every time that is opened
            var commonMenuItems = OtdrCommonViewContextMenu.GetInstance();
            // The view handlers are detached while the Checked values are set from the settings,
            // so these programmatic changes do not run CableViewAndFiberView_CheckedChanged. They
            // are attached again at the end of this method.
            commonMenuItems.FiberView.CheckedChanged -= commonMenuItems.CableViewAndFiberView_CheckedChanged;
            commonMenuItems.GraphView.CheckedChanged -= commonMenuItems.CableViewAndFiberView_CheckedChanged;
            // Clearing the menu first keeps items from piling up across openings, because the same
            // item objects are added again each time.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Clear();

            //COMMON MENU

            //Copy
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(
                OtdrCommonViewContextMenu.GetInstance().CopyMenuItem);

            //Divider
            if (!isAxsMeasurementSelected && !ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                // The separator and the smart-template item are added only when no AXS measurement
                // is selected and restricted functions are not hidden.
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());

                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(
                    OtdrCommonViewContextMenu.GetInstance().MenuSmartTemplate);
            }

            //Existing view options
            OtdrCommonViewContextMenu.GetInstance().GraphView.Checked = OtdrFileProcessing.OtdrPlugSettings.GraphView;

            //Divider
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());

            // Graph view and fiber view are always offered. Each has its check mark set from the
            // saved setting just before it is added.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(
                OtdrCommonViewContextMenu.GetInstance().GraphView);

            OtdrCommonViewContextMenu.GetInstance().FiberView.Checked = OtdrFileProcessing.OtdrPlugSettings.FiberView;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(
                OtdrCommonViewContextMenu.GetInstance().FiberView);

            // In this branch the outside-span setting is copied to both the menu item and the
            // ribbon button before the item is added, so the two controls agree.
            if (!isAxsMeasurementSelected)
            {
                OtdrCommonViewContextMenu.GetInstance().OutSideSpanItem.Checked =
                    OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
                // The ribbon's outside-spans button is synced here as well, but only when no AXS
                // measurement is selected.
                PlugServices.OtdrRibbon.ribBtnOTDROutsideSpans.Checked =
                    OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;

                //Divider
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());

                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(
                    OtdrCommonViewContextMenu.GetInstance().OutSideSpanItem);

                //GRAPH MENU
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(Marker);
                ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(InvertAxis);
            }

            //Divider
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());

            // The zoom commands and the event-from-file item are added for every selection type.
            // Undo zoom takes its Enabled value later in UpdateContextMenu.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(HundredPercentage);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(HorizontalZoom);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(VerticalZoom);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(HorizontalVerticalZoom);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(UndoZoom);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(SelectedEventsFromFile);

            //Divider
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());

            // The four level items come last. UpdateContextMenu then checks the one that matches
            // the saved ZoomOption.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ManualZoomFromFile);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(Level1Zoom);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(Level2Zoom);
            ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ZoomWith4Markers);

            // UpdateContextMenu runs before the handlers are reattached, so its Checked changes on
            // the shared items do not fire them either.
            UpdateContextMenu();

            // Reattaching here leaves exactly one subscription of each handler on the view items
            // after every opening.
            commonMenuItems.FiberView.CheckedChanged += commonMenuItems.CableViewAndFiberView_CheckedChanged;
            commonMenuItems.GraphView.CheckedChanged += commonMenuItems.CableViewAndFiberView_CheckedChanged;
        }

        /// <summary>
        ///     Get ZoomWith4Markers Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetZoomWith4MarkersMenuItem()
        {
            // The Name Button4Markers is shared with ZoomMenuItems, the zoom toolbar button and
            // the saved ZoomOption.
            var toolItem = new ToolStripMenuItem(Resource.Zoom_4_Markers)
            {
                Name = "Button4Markers"
            };
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "Button4Markers")
            {
                toolItem.CheckState = CheckState.Checked;
            }

            toolItem.Click += ZoomWith4MarkersItem_Click;
            return toolItem;
        }

        /// <summary>
        /// Handles the four-marker zoom item with the same steps as level 1. When checked, it maps
        /// to the ribbon's 4-markers zoom button and passes Button4Markers to ZoomOptionChanged.
        /// </summary>
        private void ZoomWith4MarkersItem_Click(object sender, System.EventArgs e)
        {
            // With an AXS measurement selected, the handler only flips the check mark and returns.
            if (AxsFileValidation.IsAxsMeasurementSelected())
            {
                var item = sender as ToolStripMenuItem;
                item.Checked = !item.Checked;
                return;
            }

            SetEnableDisableToolStripMenuItem(sender);
            OtdrSingleDirectionGraph.CreateInstance().DeactivateMakerModification();
            UpdateZoomToolBar(sender);
            PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(((ToolStripMenuItem)sender).Checked ? PlugServices.OtdrRibbon.ribBtnOTDRZoom4Markers : null);
            if (((ToolStripMenuItem)sender).CheckState != CheckState.Unchecked)
            {
                OtdrSingleDirectionGraph.CreateInstance().ZoomType = OtdrEnums.ZoomType.Event;
                OtdrSingleDirectionGraph.CreateInstance().ZoomOptionChanged(true, "Button4Markers");
            }
        }

        /// <summary>
        ///     Get selectedEventFromFile Menu Item
        /// </summary>
        /// <returns></returns>
        public ToolStripMenuItem GetSelectedEventFromFileMenuItem()
        {
            var toolItem = new ToolStripMenuItem(Resource.Selected_Event_From_File)
            {
                Name = "ButtonSelectEventFromFile",
                Image = Properties.Resources.ButtonSelectEventFromFile_Image,
                CheckOnClick = false
            };
            toolItem.Click += selectedEventFromFileItem_Click;
            return toolItem;
        }

        /// <summary>
        /// Handles the event-from-file item. It is not one of the four level names, so no toggle or
        /// toolbar sync happens here, and its Checked value only changes if something sets it.
        /// </summary>
        private void selectedEventFromFileItem_Click(object sender, System.EventArgs e)
        {
            // A checked item hands the ribbon's event-from-file button to
            // CheckUncheckOtherZoomButtons. Otherwise null is passed.
            if (((ToolStripMenuItem)sender).Checked)
            {
                PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(PlugServices.OtdrRibbon.ribBtnOTDREventFromFile);
            }
            else
            {
                PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(null);
            }

            // When the item is checked, the method returns after the ribbon step. Only an
            // unchecked item goes on to apply event zoom.
            if (((ToolStripMenuItem)sender).CheckState == CheckState.Checked)
            {
                return;
            }

            // Sets event zoom and reports the change to the graph under the name
            // ButtonSelectEventFromFile. ZoomOption is not saved for this item.
            OtdrSingleDirectionGraph.CreateInstance().ZoomType = OtdrEnums.ZoomType.Event;
            OtdrSingleDirectionGraph.CreateInstance().ZoomOptionChanged(true, "ButtonSelectEventFromFile");
        }

        /// <summary>
        ///     Get manualZoomFromFile Menu Item
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem GetManualZoomFromFileMenuItem()
        {
            // The Name ButtonFromFile is one of the four level names, so it takes part in the
            // radio behaviour and the toolbar sync.
            var toolItem = new ToolStripMenuItem(Resource.Manua_Zoom_From_File)
            {
                Name = "ButtonFromFile"
            };
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonFromFile")
            {
                toolItem.CheckState = CheckState.Checked;
            }

            toolItem.Click += manualZoomFromFileItem_Click;
            return toolItem;
        }

        /// <summary>
        /// Handles the manual-zoom-from-file item with the toggle-then-sync pattern. It does not
        /// call DeactivateMakerModification.
        /// </summary>
        private void manualZoomFromFileItem_Click(object sender, System.EventArgs e)
        {
            if (AxsFileValidation.IsAxsMeasurementSelected())
            {
                var item = sender as ToolStripMenuItem;
                item.Checked = !item.Checked;
                return;
            }

            // Toggling first means the Checked test below sees the new state. For example, a click
            // on an unchecked item passes ribBtnOTDRManualZoomfromFile to the ribbon and applies
            // event zoom with ButtonFromFile.
            SetEnableDisableToolStripMenuItem(sender);
            UpdateZoomToolBar(sender);

            // A checked item maps to the ribbon's manual-zoom-from-file button. Otherwise null is
            // passed.
            if (((ToolStripMenuItem)sender).Checked)
            {
                PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(PlugServices.OtdrRibbon.ribBtnOTDRManualZoomfromFile);
            }
            else
            {
                PlugServices.OtdrRibbon.CheckUncheckOtherZoomButtons(null);
            }

            if (((ToolStripMenuItem)sender).CheckState != CheckState.Unchecked)
            {
                OtdrSingleDirectionGraph.CreateInstance().ZoomType = OtdrEnums.ZoomType.Event;
                OtdrSingleDirectionGraph.CreateInstance().ZoomOptionChanged(true, "ButtonFromFile");
            }
        }

        /// <summary>
        /// Copies the saved settings and ribbon states onto the shared menu items.
        /// GetContextMenuItems calls it each time the menu opens.
        /// </summary>
        internal void UpdateContextMenu()
        {
            // Smart template is enabled on both the menu item and the ribbon from the same
            // OtdrFileProcessing.AllowSmartTemplate value.
            OtdrCommonViewContextMenu.GetInstance().OutSideSpanItem.Checked = OtdrFileProcessing.OtdrPlugSettings.OutsideSpan;
            OtdrCommonViewContextMenu.GetInstance().MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

            PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
            Marker.Checked = OtdrFileProcessing.OtdrPlugSettings.Markers;
            InvertAxis.Checked = OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis;
            // All four level items are cleared first, so at most one is checked after the switch.
            // For example, a ZoomOption of Button4Markers leaves only ZoomWith4Markers checked,
            // and any other value leaves all four unchecked.
            Level1Zoom.Checked = false;
            Level2Zoom.Checked = false;
            ZoomWith4Markers.Checked = false;
            ManualZoomFromFile.Checked = false;
            UndoZoom.Enabled = PlugServices.OtdrRibbon.ribBtnOTDRZoomUndoZoom.Enabled;

            switch (OtdrFileProcessing.OtdrPlugSettings.ZoomOption)
            {
                case "ButtonA1":
                    Level1Zoom.Checked = true;
                    break;
                case "ButtonA2":
                    Level2Zoom.Checked = true;
                    break;
                case "Button4Markers":
                    ZoomWith4Markers.Checked = true;
                    break;
                case "ButtonFromFile":
                    ManualZoomFromFile.Checked = true;
                    break;
            }

            // Any zoom type other than Event is reset through SetZoomNone each time the menu is
            // refreshed.
            if (OtdrSingleDirectionGraph.CreateInstance().ZoomType != OtdrEnums.ZoomType.Event)
            {
                OtdrSingleDirectionGraph.CreateInstance().SetZoomNone();
            }
        }

        /// <summary>
        /// Runs after CheckOnClick has toggled the item, so Checked already holds the new markers
        /// choice. The choice is saved and mirrored on the ribbon before the toolbars are
        /// refreshed.
        /// </summary>
        private void markersItem_Click(object sender, System.EventArgs e)
        {
            // The setting is written and saved before the toolbar updates below, because
            // UpdateMarkersToolBar and EnableDisableMarkersToolBar read OtdrPlugSettings.Markers.
            OtdrFileProcessing.OtdrPlugSettings.Markers = ((ToolStripMenuItem)sender).Checked;
            PlugServices.OtdrRibbon.ribBtnOTDRMarkers.Checked = OtdrFileProcessing.OtdrPlugSettings.Markers;
            PlugServices.OtdrRibbon.OtdrMarkerEnableDisable();
            OtdrFileProcessing.OtdrPlugSettings.Save();

            // Marker display is applied only when at least one selected measurement has direction
            // AB or BA. The loop stops at the first one it finds.
            var enableApplyMarker = false;

            foreach (var measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (measurement.Direction != MeasurementDirection.AB &&
                    measurement.Direction != MeasurementDirection.BA)
                {
                    continue;
                }

                enableApplyMarker = true;
                break;
            }

            // ShowMarkers and the marker tab page depend only on the direction check, not on
            // whether markers were just turned on or off.
            if (enableApplyMarker)
            {
                OtdrSingleDirectionGraph.CreateInstance().ShowMarkers();
                OtdrFileProcessing.ShowMarkerTabPage(true);
            }

            // These refreshes run in every case, including an empty selection.
            UpdateMarkersToolBar();
            EnableDisableMarkersToolBar();
            OtdrFileProcessing.SetMeasurementWindow();

            measurementManagement.SetToolbarItemsState();

            // Turning markers off also ends any marker modification that is in progress on the
            // graph.
            if (!OtdrFileProcessing.OtdrPlugSettings.Markers)
            {
                OtdrSingleDirectionGraph.CreateInstance().DeactivateMakerModification();
            }
        }

        /// <summary>
        /// CheckOnClick has already toggled the item. The new value is saved, mirrored on the
        /// ribbon, and the graph is redrawn so the axis change takes effect.
        /// </summary>
        private void invertAxisItem_Click(object sender, System.EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis = ((ToolStripMenuItem)sender).Checked;
            PlugServices.OtdrRibbon.ribBtnOTDRInvertBAAxis.Checked = OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis;
            OtdrFileProcessing.OtdrPlugSettings.Save();
            OtdrSingleDirectionGraph.CreateInstance().DrawGraph(true);
        }

        /// <summary>
        /// With an AXS measurement in the selection, the element-type change of the AXS element
        /// grid runs instead of the properties dialog, and the trial limit is not checked.
        /// </summary>
        private void menuProperties_Click(object sender, System.EventArgs e)
        {
            // The AXS test comes before the trial test, so an AXS selection never shows the trial
            // dialog from this item.
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement))
            {
                OtdrAxsElementGridMenuItems.GetInstance().ChangeElementType();
                return;
            }

            //It is not possible to change the properties for more than one measurement in the trial version.
            if (ServiceRepository.FeatureController.Mode == OperatingMode.Trial && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            measurementManagement.ShowProperties();
        }

        /// <summary>
        /// In trial mode, deleting more than one selected measurement at a time shows the
        /// activation dialog instead. One or zero selected measurements pass through.
        /// </summary>
        private void menuDelete_Click(object sender, System.EventArgs e)
        {
            //It is not possible to delete more than one measurement in the trial version.
            if (ServiceRepository.FeatureController.Mode == OperatingMode.Trial && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            // Deletion is delegated with the flags true and false. Their meaning is defined by
            // DeleteFromMeasurements.
            measurementManagement.DeleteFromMeasurements(true, false);
        }

        /// <summary>
        /// This applies the same trial rule as delete: more than one selected measurement in trial
        /// mode shows the activation dialog and stops.
        /// </summary>
        private void menuAddToOtherMeasurement_Click(object sender, System.EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == OperatingMode.Trial && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            measurementManagement.AddToOtherMeasurements();
        }

        /// <summary>
        /// The span end is set by the graph itself, using its own current event or position.
        /// </summary>
        private void menuSetAsSpanEnd_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().SetSpanEnd();
        }

        private void menuSetAsSpanStart_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().SetSpanStart();
        }

        /// <summary>
        /// The hundred-percent zoom first sets the zoom type to Event, so UpdateContextMenu will
        /// not reset it through SetZoomNone.
        /// </summary>
        private void hundredPercentageZoomItem_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().ZoomType = OtdrEnums.ZoomType.Event;
            OtdrSingleDirectionGraph.CreateInstance().HundredPercentZoom();
        }

        /// <summary>
        /// Any non-event zoom switches the graph's right-click menu to its non-event strip and then
        /// starts the chosen zoom mode.
        /// </summary>
        private void horizontalZoomItem_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().ContextMenuStrip =
                OtdrSingleDirectionGraph.CreateInstance().NonEventContextMenuStrip;
            OtdrSingleDirectionGraph.CreateInstance().SetZoomType(OtdrEnums.ZoomType.Horizontal, true);
        }

        /// <summary>
        /// The vertical zoom sets the zoom type before swapping the context menu strip, the reverse
        /// of the horizontal and combined handlers.
        /// </summary>
        private void verticalZoomItem_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().SetZoomType(OtdrEnums.ZoomType.Vertical, true);

            OtdrSingleDirectionGraph.CreateInstance().ContextMenuStrip =
                OtdrSingleDirectionGraph.CreateInstance().NonEventContextMenuStrip;
        }

        /// <summary>
        /// The combined zoom switches to the non-event menu and starts horizontal-and-vertical
        /// zoom.
        /// </summary>
        private void horizontalVerticalZoomItem_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().ContextMenuStrip =
                OtdrSingleDirectionGraph.CreateInstance().NonEventContextMenuStrip;
            OtdrSingleDirectionGraph.CreateInstance().SetZoomType(OtdrEnums.ZoomType.HorizontalAndVertical, true);
        }

        /// <summary>
        /// Undo is delegated to the graph. The Enabled state of this item mirrors the ribbon's undo
        /// button.
        /// </summary>
        private void undoZoom_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().UndoZoomOperation();
        }

        /// <summary>
        /// Display Manage the Y spacing tool bar buttons
        /// </summary>
        /// <returns></returns>
        internal bool IsYSpacingAllowed()
        {
            // If the service or its selection is null, the null-conditional chain yields false for
            // the AXS part instead of throwing.
            var isAxsMeasurementSelected = ServiceRepository.MeasurementWindowServices?.SelectedMeasurements?.Any(measurement => measurement is AxsMeasurement) ?? false;
            // The result is true in graph view when the selected type passes isOnlyOtdrOrBdrType
            // and more than one measurement is selected, or whenever an AXS measurement is
            // selected. For example, two qualifying OTDR traces in graph view give true, and a
            // single one gives false.
            return (OtdrFileProcessing.OtdrPlugSettings.GraphView &&
                    OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(((ISelectionService)ServiceRepository.MeasurementWindowServices).SelectedType) &&
                    OtdrBaseFileProcessing.SelectedMeasurements.Count > 1) || isAxsMeasurementSelected;
        }

        /// <summary>
        /// Switches the graph into marker modification mode. DeactivateMakerModification in the
        /// zoom and markers handlers ends that mode.
        /// </summary>
        private void menuModifyEventMarkers_Click(object sender, System.EventArgs e)
        {
            OtdrSingleDirectionGraph.CreateInstance().ActivateMarkerModification();
        }

        /// <summary>
        /// Adds the shared event items to the strip the caller passes in. A ToolStripItem belongs
        /// to only one ToolStrip at a time, so adding these reused items here takes them off any
        /// strip that held them before.
        /// </summary>
        internal void BuildSelectedEventContextMenu(ContextMenuStrip selectedEventContextMenuStrip, bool isAxsMeasurementSelected)
        {
            // A non-AXS selection gets delete, the span commands, add-to-other, modify-markers and
            // separators. An AXS selection gets only span start and span end.
            if (!isAxsMeasurementSelected)
            {
                selectedEventContextMenuStrip.Items.Add(MenuDelete);
                selectedEventContextMenuStrip.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                selectedEventContextMenuStrip.Items.Add(MenuSetAsSpanStart);
                selectedEventContextMenuStrip.Items.Add(MenuSetAsSpanEnd);
                selectedEventContextMenuStrip.Items.Add(MenuAddToOtherMeasurement);
                selectedEventContextMenuStrip.Items.Add(MenuModifyEventMarkers);
                selectedEventContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            else
            {
                selectedEventContextMenuStrip.Items.Add(MenuSetAsSpanStart);
                selectedEventContextMenuStrip.Items.Add(MenuSetAsSpanEnd);
            }

            // Properties is added last in both cases.
            selectedEventContextMenuStrip.Items.Add(MenuProperties);
        }

        /// <summary>
        /// The Y-spacing buttons act only when the factory's graph is an OtdrSingleDirectionGraph.
        /// For any other graph, or a null one, the click does nothing.
        /// </summary>
        private void btnRemoveYSpacing_Click(object sender, System.EventArgs e)
        {
            (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.RemoveYSpacing();
        }

        private void btnActivateYSpacing_Click(object sender, System.EventArgs e)
        {
            (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.ActivateYSpacing();
        }

        private void btnDecreaseYSpacing_Click(object sender, System.EventArgs e)
        {
            (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.DecreaseYSpacing();
        }
        private void btnIncreaseYSpacing_Click(object sender, System.EventArgs e)
        {
            (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.IncreaseYSpacing();
        }
        /// <summary>
        /// Returns the one instance created by the static field, so all callers share its items,
        /// handlers and measurement model.
        /// </summary>
        internal static OtdrGraphicViewContextMenu GetInstance()
        {
            return GraphicViewContextMenu;
        }

        /// <summary>
        /// Lock changes apply only in graph view. The sender may be the menu item or the toolbar
        /// button, and its Checked value becomes the new LockAll setting.
        /// </summary>
        internal void LockAllCheckedChanged(object sender)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                // Only the menu-item path refreshes the markers toolbar. The button path saves
                // without the refresh.
                if (sender is ToolStripMenuItem)
                {
                    OtdrFileProcessing.OtdrPlugSettings.LockAll = ((ToolStripMenuItem)sender).Checked;
                    OtdrFileProcessing.OtdrPlugSettings.Save();
                    UpdateMarkersToolBar();
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.LockAll = ((ToolStripButton)sender).Checked;
                    OtdrFileProcessing.OtdrPlugSettings.Save();
                }

                // The ribbon is updated to match, and the graph is told about the change if it is
                // a single-direction graph.
                PlugServices.OtdrRibbon.ribBtnLockAll.Checked = OtdrFileProcessing.OtdrPlugSettings.LockAll;
                (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.LockAllChanged();
            }
        }

        /// <summary>
        /// Applies the same pattern as LockAllCheckedChanged for the LockaA setting and the
        /// ribbon's Lock_aA button.
        /// </summary>
        internal void LockAaCheckedChanged(object sender)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                if (sender is ToolStripMenuItem)
                {
                    OtdrFileProcessing.OtdrPlugSettings.LockaA = ((ToolStripMenuItem)sender).Checked;
                    OtdrFileProcessing.OtdrPlugSettings.Save();
                    UpdateMarkersToolBar();
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.LockaA = ((ToolStripButton)sender).Checked;
                    OtdrFileProcessing.OtdrPlugSettings.Save();
                }

                PlugServices.OtdrRibbon.ribBtnLock_aA.Checked = OtdrFileProcessing.OtdrPlugSettings.LockaA;
                (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.LockAaChanged();
            }
        }

        /// <summary>
        /// Applies the same pattern for LockBb, which is mirrored on the ribbon button named
        /// ribBtnLockBA.
        /// </summary>
        internal void LockBbCheckedChanged(object sender)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                if (sender is ToolStripMenuItem)
                {
                    OtdrFileProcessing.OtdrPlugSettings.LockBb = ((ToolStripMenuItem)sender).Checked;
                    OtdrFileProcessing.OtdrPlugSettings.Save();
                    UpdateMarkersToolBar();
                }
                else
                {
                    OtdrFileProcessing.OtdrPlugSettings.LockBb = ((ToolStripButton)sender).Checked;
                    OtdrFileProcessing.OtdrPlugSettings.Save();
                }

                PlugServices.OtdrRibbon.ribBtnLockBA.Checked = OtdrFileProcessing.OtdrPlugSettings.LockBb;
                (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.LockBbChanged();
            }
        }

        /// <summary>
        /// Ribbon variant that takes the state directly. It saves the setting, refreshes the
        /// markers toolbar and notifies the graph, but does not touch the ribbon button.
        /// </summary>
        internal void LockRibbonAllCheckedChanged(bool status)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrFileProcessing.OtdrPlugSettings.LockAll = status;
                OtdrFileProcessing.OtdrPlugSettings.Save();
                UpdateMarkersToolBar();
                (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.LockAllChanged();
            }
        }

        /// <summary>
        /// Ribbon variant for LockaA that follows the same steps as LockRibbonAllCheckedChanged.
        /// </summary>
        internal void LockRibbonAaCheckedChanged(bool status)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrFileProcessing.OtdrPlugSettings.LockaA = status;
                OtdrFileProcessing.OtdrPlugSettings.Save();
                UpdateMarkersToolBar();
                (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.LockAaChanged();
            }
        }

        /// <summary>
        /// Ribbon variant for LockBb that follows the same steps as LockRibbonAllCheckedChanged.
        /// </summary>
        internal void LockRibbonBbCheckedChanged(bool status)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrFileProcessing.OtdrPlugSettings.LockBb = status;
                OtdrFileProcessing.OtdrPlugSettings.Save();
                UpdateMarkersToolBar();
                (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.LockBbChanged();
            }
        }

        /// <summary>
        /// Enables an event-marker button only when markers can be displayed, graph view is on,
        /// markers are on, and every selected type is OTDR or BDR. In all other cases it is
        /// disabled.
        /// </summary>
        private void EnableDisableEventRelatedToolBar(ToolStripButton toolStripButton)
        {
            if (OtdrFileProcessing.DisplayMarker())
            {
                if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
                {
                    if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                    {
                        // SelectedType is a comma-separated list. The first entry that is neither
                        // OTDR nor BDR disables the button and returns. For example, a selection
                        // typed OTDR,BDR leaves the button enabled.
                        var selectedTypeList = ((ISelectionService)ServiceRepository.MeasurementWindowServices).SelectedType.Split(',');
                        foreach (var item in selectedTypeList)
                        {
                            if (item != "OTDR" && item != "BDR")
                            {
                                toolStripButton.Enabled = false;
                                return;
                            }

                            toolStripButton.Enabled = true;
                        }
                    }
                    else
                    {
                        toolStripButton.Enabled = false;
                    }
                }
                else
                {
                    toolStripButton.Enabled = false;
                }
            }
            else
            {
                toolStripButton.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes the marker and OTDR toolbars in graph view only. Outside graph view nothing is
        /// changed. Unlike its callers, this method does not check the container list for null
        /// itself.
        /// </summary>
        internal void EnableDisableMarkersToolBar()
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                foreach (var control in ServiceRepository.HaViewControllerService.ToolStripContainerItemList.Cast<object>()
                    .Where(control => control is Control).Select(control => control as Control))
                {
                    // Every button on the toolStripMarkers toolbar is enabled exactly when
                    // DisplayMarker returns true.
                    if (control.Name == "toolStripMarkers")
                    {
                        var status = OtdrFileProcessing.DisplayMarker();
                        foreach (ToolStripButton toolStripButton in ((ToolStrip)control).Items)
                        {
                            toolStripButton.Enabled = status;
                        }
                    }

                    // On the OTDR toolbar each button is handled by its Name. Buttons with other
                    // names are left as they are.
                    if (control.Name == "OTDR")
                    {
                        foreach (ToolStripButton toolStripButton in ((ToolStrip)control).Items)
                        {
                            // The add-event-with-marker buttons use the OTDR/BDR type rule in
                            // EnableDisableEventRelatedToolBar.
                            if (toolStripButton.Name == "btnAddEventMarkerA" || toolStripButton.Name == "btnAddEventAllMarkers")
                            {
                                EnableDisableEventRelatedToolBar(toolStripButton);
                            }
                            else if (toolStripButton.Name == "btnMarkersFromFile")
                            {
                                // Markers-from-file is enabled only when the main measurement's
                                // trace type is OTDR and markers are on. Any null along the chain
                                // disables it.
                                if (measurementManagement != null && measurementManagement.MainMeasurement != null &&
                                    measurementManagement.MainMeasurement.TraceMeasurement != null &&
                                    measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType ==
                                    "OTDR" &&
                                    OtdrFileProcessing.OtdrPlugSettings.Markers)
                                {
                                    toolStripButton.Enabled = true;
                                }
                                else
                                {
                                    toolStripButton.Enabled = false;
                                }
                            }
                            else if (toolStripButton.Name == "btnModifyEventMarker")
                            {
                                // Modify-event-marker requires displayable markers and a selected
                                // physical event. If either is missing, the button and both
                                // add-event menu items are disabled.
                                if (OtdrFileProcessing.DisplayMarker() && measurementManagement != null &&
                                    measurementManagement.SelectedEventType == SelectedEventType.PhysicalEvent)
                                {
                                    // In this branch the add-event menu items are enabled, even if
                                    // the modify button itself ends up disabled below.
                                    ServiceRepository.GetService<PlugServices>().MenuAddEventWithMarkerA.Enabled = true;
                                    ServiceRepository.GetService<PlugServices>().MenuAddEventWithAllMarker.Enabled = true;

                                    // isMarkerEvent becomes true only when a selected-event key
                                    // matches the main measurement by file name, measurement id
                                    // and trace direction.
                                    var isMarkerEvent = false;
                                    if (measurementManagement.SelectedEvents != null &&
                                        measurementManagement.SelectedEvents.Keys != null &&
                                        measurementManagement.MainMeasurement != null &&
                                        measurementManagement.MainMeasurement.TraceMeasurement != null)
                                    {
                                        // Any exception during the scan is swallowed. Since the
                                        // loop breaks as soon as a match is found, an exception
                                        // can only happen before one, so isMarkerEvent stays false
                                        // and the button is disabled.
                                        try
                                        {
                                            foreach (var measurementTrace in measurementManagement.SelectedEvents.Keys)
                                            {
                                                if (measurementTrace.TraceMeasurement.TestFile.FileName ==
                                                    measurementManagement.MainMeasurement.TraceMeasurement.TestFile
                                                        .FileName
                                                    && measurementTrace.TraceMeasurement.MeasurementWindowInfo
                                                        .MeasurementId ==
                                                    measurementManagement.MainMeasurement.TraceMeasurement
                                                        .MeasurementWindowInfo.MeasurementId
                                                    && measurementTrace.TraceDirection ==
                                                    measurementManagement.MainMeasurement.TraceDirection)
                                                {
                                                    isMarkerEvent = true;
                                                    break;
                                                }
                                            }
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }

                                    // The button is enabled only for a matching event when
                                    // SelectedEvents has entries and at most one value. Graph view
                                    // and markers are checked again here.
                                    if (isMarkerEvent && measurementManagement.SelectedEvents != null &&
                                        measurementManagement.SelectedEvents.Count > 0 &&
                                        measurementManagement.SelectedEvents.Values.Count() <= 1 &&
                                        OtdrFileProcessing.OtdrPlugSettings.GraphView &&
                                        OtdrFileProcessing.OtdrPlugSettings.Markers)
                                    {
                                        toolStripButton.Enabled = true;
                                    }
                                    else
                                    {
                                        toolStripButton.Enabled = false;
                                    }
                                }
                                else
                                {
                                    toolStripButton.Enabled = false;
                                    ServiceRepository.GetService<PlugServices>().MenuAddEventWithMarkerA.Enabled = false;
                                    ServiceRepository.GetService<PlugServices>().MenuAddEventWithAllMarker.Enabled =
                                        false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-evaluates IsYSpacingAllowed for every button on the toolbar named
        /// YSpacingToolStripMenuItem. A null container list skips the update.
        /// </summary>
        internal void EnableDisableYSpacingToolBar()
        {
            if (ServiceRepository.HaViewControllerService.ToolStripContainerItemList != null)
            {
                foreach (var control in ServiceRepository.HaViewControllerService.ToolStripContainerItemList.Cast<object>()
                    .Where(control => control is Control).Select(control => control as Control))
                {
                    if (control.Name == "YSpacingToolStripMenuItem")
                    {
                        foreach (ToolStripButton toolStripButton in ((ToolStrip)control).Items)
                        {
                            toolStripButton.Enabled = IsYSpacingAllowed();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables the marker toolbar buttons from DisplayMarker and sets the three lock buttons
        /// from the saved settings, then runs EnableDisableMarkersToolBar.
        /// </summary>
        internal void UpdateMarkersToolBar()
        {
            // With no container list, this returns at once, and EnableDisableMarkersToolBar is
            // skipped as well.
            if (ServiceRepository.HaViewControllerService.ToolStripContainerItemList == null)
            {
                return;
            }

            foreach (var control in ServiceRepository.HaViewControllerService.ToolStripContainerItemList.Cast<object>()
                .Where(control => control is Control).Select(control => control as Control))
            {
                // Only the toolStripMarkers toolbar is updated here. The OTDR toolbar is handled
                // by EnableDisableMarkersToolBar afterwards.
                if (control.Name != "toolStripMarkers")
                {
                    continue;
                }

                // The check states of ButtonLockAll, ButtonLockaA and ButtonLockBb follow their
                // settings. Any other button only takes the Enabled value.
                var status = OtdrFileProcessing.DisplayMarker();
                foreach (ToolStripButton toolStripButton in ((ToolStrip)control).Items)
                {
                    toolStripButton.Enabled = status;
                    switch (toolStripButton.Name)
                    {
                        case "ButtonLockAll":
                            toolStripButton.Checked = OtdrFileProcessing.OtdrPlugSettings.LockAll;
                            break;
                        case "ButtonLockaA":
                            toolStripButton.Checked = OtdrFileProcessing.OtdrPlugSettings.LockaA;
                            break;
                        case "ButtonLockBb":
                            toolStripButton.Checked = OtdrFileProcessing.OtdrPlugSettings.LockBb;
                            break;
                    }
                }
            }

            // In graph view this also sets the marker toolbar's Enabled state again, and it
            // updates the OTDR toolbar buttons.
            EnableDisableMarkersToolBar();
        }

        /// <summary>
        /// In graph view this asks the graph from the factory to load markers from the file. It
        /// casts the graph directly to OtdrSingleDirectionGraph rather than using the as/?. pattern
        /// of the Y-spacing handlers.
        /// </summary>
        public void MarkersFromFile_Click(object sender, System.EventArgs e)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                ((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).GetMarkersFromFile();
            }
        }
    }
}
