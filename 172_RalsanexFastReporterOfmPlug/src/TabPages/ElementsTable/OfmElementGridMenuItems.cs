/*
 * Builds and runs the right-click menus of the elements grid: one lists the five fixed columns and
 * the Element toggle, and another has a View submenu of element, group, position, loss and
 * reflectance options plus a change-element-type command. One shared instance owns every item, and
 * each item's starting check state is read from the saved settings. Click handlers apply the new
 * state to the grid, write it to the settings and save them. For the fixed columns, a running
 * count of checked items stops the user from hiding the last visible one.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Core;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable.EventHandlers;
using Settings = Ralsanex.FastReporter.OfmPlug.Properties.Settings;

namespace Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable
{
    internal sealed class OfmElementGridMenuItems
    {
        /// <summary>
        /// Static fields initialise in textual order, so this instance is built while
        /// OfmElementTable below is still null; the constructor must not touch OfmElementTable, and
        /// only the click handlers use it.
        /// </summary>
        private static readonly OfmElementGridMenuItems MenuItems = new OfmElementGridMenuItems();
        private static readonly OfmElementTable OfmElementTable = OfmElementTable.GetInstance();
        /// <summary>
        /// Counts only the five fixed-column items. It starts from their saved check states and
        /// FixedColumnMenuItem_Click keeps it in step, so it never drops below one.
        /// </summary>
        private int numberOfCheckedColumn;

        //Context menu for grid container
        internal static ContextMenuStrip ContextMenuStrip;

        internal static OfmElementGridMenuItems GetInstance()
        {
            return MenuItems;
        }
                
        private readonly ToolStripMenuItem changeElementTypeMenuItem = new ToolStripMenuItem();

        /// <summary>
        /// The separator is a single item that both menus add. A ToolStripItem has one owner at a
        /// time, so building one menu takes it out of the other.
        /// </summary>
        private readonly ToolStripSeparator toolStripSeparator = new ToolStripSeparator();

        /// <summary>
        /// Shown in the fixed-column header menu and in the View submenu. Like the separator,
        /// adding it to one removes it from the other.
        /// </summary>
        internal readonly ToolStripMenuItem ElementColumnMenuItem = new ToolStripMenuItem();

        //Context menu for fixed column
        internal readonly ToolStripMenuItem IdentifierColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem DirectionColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem StatusColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem WavelengthColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ResultColumnMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem GroupColumnMenuItem = new ToolStripMenuItem();

        //Context menu for variable column
        internal readonly ToolStripMenuItem PositionColumnMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ElementLossMenuItem = new ToolStripMenuItem();
        internal readonly ToolStripMenuItem ReflectanceMenuItem = new ToolStripMenuItem();

        private readonly ToolStripMenuItem viewMenuItem = new ToolStripMenuItem();

        private OfmElementGridMenuItems()
        {
            IdentifierColumnMenuItem.Text = Resources.Identifiers;
            IdentifierColumnMenuItem.Name = Resources.Identifiers;
            IdentifierColumnMenuItem.Checked = Settings.Default.ShowIdentifiersColumn;
            numberOfCheckedColumn += IdentifierColumnMenuItem.Checked ? 1 : 0;
            IdentifierColumnMenuItem.Click += FixedColumnMenuItem_Click;
            DirectionColumnMenuItem.Checked = Settings.Default.ShowDirectionColumn;
            DirectionColumnMenuItem.Text = Resources.Direction;
            // Each fixed item's Name is the key that FixedColumnMenuItem_Click looks up in
            // OfmElementTable.Cols, so it must match the grid's column name, not the display text.
            DirectionColumnMenuItem.Name = Resources.Direction_ShortName;
            numberOfCheckedColumn += DirectionColumnMenuItem.Checked ? 1 : 0;
            DirectionColumnMenuItem.Click += FixedColumnMenuItem_Click;
            StatusColumnMenuItem.Checked = Settings.Default.ShowStatusColumn;
            StatusColumnMenuItem.Text = Resources.PassFailStatusString;
            StatusColumnMenuItem.Name = Resources.Status;
            numberOfCheckedColumn += StatusColumnMenuItem.Checked ? 1 : 0;
            StatusColumnMenuItem.Click += FixedColumnMenuItem_Click;
            WavelengthColumnMenuItem.Checked = Settings.Default.ShowWavelengthColumn;
            WavelengthColumnMenuItem.Text = Resources.Wavelength;
            WavelengthColumnMenuItem.Name = "Wavelength";
            numberOfCheckedColumn += WavelengthColumnMenuItem.Checked ? 1 : 0;
            WavelengthColumnMenuItem.Click += FixedColumnMenuItem_Click;
            ResultColumnMenuItem.Checked = Settings.Default.ShowResultsColumn;
            ResultColumnMenuItem.Text = Resources.Results;
            ResultColumnMenuItem.Name = "Title";
            numberOfCheckedColumn += ResultColumnMenuItem.Checked ? 1 : 0;
            ResultColumnMenuItem.Click += FixedColumnMenuItem_Click;

            ElementColumnMenuItem.Text = Resources.Element;
            ElementColumnMenuItem.Checked = Settings.Default.DisplayElements;
            // With CheckOnClick, Checked already holds the toggled state by the time
            // ElementOptions_Click runs. The fixed-column items leave it off and toggle by hand.
            ElementColumnMenuItem.CheckOnClick = true;
            ElementColumnMenuItem.Name = "Element";
            ElementColumnMenuItem.Click += ElementOptions_Click;

            GroupColumnMenuItem.Text = Resources.GroupDetails;
            GroupColumnMenuItem.Checked = Settings.Default.DisplayGroup;
            GroupColumnMenuItem.CheckOnClick = true;
            GroupColumnMenuItem.Click += ElementOptions_Click;

            PositionColumnMenuItem.Text = Resources.Position;
            PositionColumnMenuItem.Checked = Settings.Default.DisplayPosition;
            // Length display is tied to position display: the saved length flag is overwritten
            // here and set together with position in ElementOptions_Click.
            Settings.Default.DisplayLength = Settings.Default.DisplayPosition;
            PositionColumnMenuItem.CheckOnClick = true;
            PositionColumnMenuItem.Click += ElementOptions_Click;

            ElementLossMenuItem.Text = Resources.ElementLoss;
            ElementLossMenuItem.Name = "ElementLoss";
            ElementLossMenuItem.Checked = Settings.Default.DisplayElementLoss;
            ElementLossMenuItem.CheckOnClick = true;
            ElementLossMenuItem.Click += ElementOptions_Click;

            ReflectanceMenuItem.Text = Resources.Reflectance;
            ReflectanceMenuItem.Checked = Settings.Default.DisplayRelfectance;
            ReflectanceMenuItem.CheckOnClick = true;
            ReflectanceMenuItem.Click += ElementOptions_Click;

            viewMenuItem.Text = Resources.View;

            changeElementTypeMenuItem.Text = Resources.ChangeElementType;
            changeElementTypeMenuItem.Click += ChangeElementTypeMenuItem_Click;

            ContextMenuStrip = new ContextMenuStrip();
        }
        
        /// <summary>
        /// Handles all five View options. The Element and Group items hide or show columns directly
        /// through the table; the other three only update settings. Every branch then calls
        /// UpdatesOnContextMenuChanges and saves the settings.
        /// </summary>
        private void ElementOptions_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem Element)) return;

            var IsDataDisplayed = Element.Checked;

            if (Element == ElementColumnMenuItem)
            {
                OfmElementTable.HideElementAndGroupColumns(IsDataDisplayed);
            }
            else if (Element == GroupColumnMenuItem)
            {
                OfmElementTable.HideGroupColumns(IsDataDisplayed);
            }
            else if (Element == PositionColumnMenuItem)
            {
                // One item drives both the position and the length flags.
                Settings.Default.DisplayPosition = Settings.Default.DisplayLength = IsDataDisplayed;
            }
            else if (Element == ElementLossMenuItem)
            {
                Settings.Default.DisplayElementLoss = IsDataDisplayed;
            }
            else if (Element == ReflectanceMenuItem)
            {
                Settings.Default.DisplayRelfectance = IsDataDisplayed;
            }

            OfmElementTable.UpdatesOnContextMenuChanges();
            Settings.Default.Save();
        }

        internal void GetFixedColumnHeaderMenu()
        {
            ContextMenuStrip.Items.Clear();
            ContextMenuStrip.Items.Add(ElementColumnMenuItem);
            ContextMenuStrip.Items.Add(toolStripSeparator);
            ContextMenuStrip.Items.Add(IdentifierColumnMenuItem);
            ContextMenuStrip.Items.Add(DirectionColumnMenuItem);
            ContextMenuStrip.Items.Add(StatusColumnMenuItem);
            ContextMenuStrip.Items.Add(WavelengthColumnMenuItem);
            ContextMenuStrip.Items.Add(ResultColumnMenuItem);
        }

        /// <summary>
        /// Toggles a fixed-column item by hand, so the counter can veto hiding the last visible
        /// column. Example: with two checked, clicking a checked one moves the count from 2 to 1,
        /// which stays above zero, so the item unchecks. With only one checked, clicking it gives
        /// 0; the count is reset to 1, a warning appears, and the item stays checked.
        /// </summary>
        private void FixedColumnMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem item)) return;

            // The count is changed before the check, so an Unchecked item adds one and any other
            // state subtracts one.
            numberOfCheckedColumn += (item.CheckState == CheckState.Unchecked) ? 1 : -1;
            if (numberOfCheckedColumn > 0)
            {
                switch (item.CheckState)
                {
                    case CheckState.Unchecked:
                        item.CheckState = CheckState.Checked;
                        item.Checked = true;
                        break;
                    case CheckState.Checked:
                        item.CheckState = CheckState.Unchecked;
                        item.Checked = false;
                        break;
                    case CheckState.Indeterminate:
                        break;
                }
            }
            else
            {
                // Undoes the decrement, since the item keeps its Checked state.
                numberOfCheckedColumn = 1;
                DisplayMessageForContextMenu();
            }
            
            var IsChecked = item.Checked;
            // This runs even when the toggle was refused, in which case it sets the column visible
            // again.
            OfmElementTable.Cols[item.Name].Visible = IsChecked;

            if (item == IdentifierColumnMenuItem)
            {
                Settings.Default.ShowIdentifiersColumn = IsChecked;
            }
            else if (item == DirectionColumnMenuItem)
            {
                Settings.Default.ShowDirectionColumn = IsChecked;
            }
            else if (item == StatusColumnMenuItem)
            {
                Settings.Default.ShowStatusColumn = IsChecked;
            }
            else if (item == WavelengthColumnMenuItem)
            {
                Settings.Default.ShowWavelengthColumn = IsChecked;
            }
            else if (item == ResultColumnMenuItem)
            {
                Settings.Default.ShowResultsColumn = IsChecked;
            }
            // Saves every click, so the choice survives a restart through the Show*Column settings
            // read in the constructor.
            Settings.Default.Save();
        }

        /// <summary>
        /// Warning shown when the user tries to hide the last checked fixed column.
        /// </summary>
        internal void DisplayMessageForContextMenu()
        {
            MessageBox.Show(Resources.Message_DisplayFixedColumn, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private static void ChangeElementTypeMenuItem_Click(object sender, EventArgs e)
        {
            ElementTableOperations.ChangeElementType();
        }

        /// <summary>
        /// Adds to the strip without clearing it, unlike GetFixedColumnHeaderMenu, so whatever the
        /// strip already holds stays. The submenu is emptied and refilled on each call.
        /// </summary>
        internal void GetElementColumnMenu()
        {
            viewMenuItem.DropDownItems.Clear();
            ContextMenuStrip.Items.Add(viewMenuItem);
            // The separator and change-element-type command appear only when restricted functions
            // are not hidden.
            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
            {
                ContextMenuStrip.Items.Add(toolStripSeparator);
                ContextMenuStrip.Items.Add(changeElementTypeMenuItem);
            }

            // Adding ElementColumnMenuItem here moves it out of the header menu if it was there.
            viewMenuItem.DropDownItems.Add(ElementColumnMenuItem);
            viewMenuItem.DropDownItems.Add(GroupColumnMenuItem);
            viewMenuItem.DropDownItems.Add(PositionColumnMenuItem);
            viewMenuItem.DropDownItems.Add(ElementLossMenuItem);
            viewMenuItem.DropDownItems.Add(ReflectanceMenuItem);
            GetElementColumnMenuStatus();
        }

        /// <summary>
        /// Re-enables the change-element-type command on every GetElementColumnMenu call.
        /// </summary>
        internal void GetElementColumnMenuStatus()
        {
            changeElementTypeMenuItem.Enabled = true;
        }
    }
}
