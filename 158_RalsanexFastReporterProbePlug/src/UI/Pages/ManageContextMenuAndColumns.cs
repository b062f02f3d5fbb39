/*
 * Drives one shared right-click menu that lets the user show or hide the zone columns (A to D and
 * Ferrule) and the zone status columns of result grids. Grids register their column ranges through
 * SetZoneColumnInformation. That method files each ZoneColumnInformation under its zone name in a
 * static dictionary and lazily creates the shared instance behind ContextMenu and
 * ToolStripMenuItems. Before the menu opens, its check marks and enabled states are refreshed from
 * ProbePlugSetting and the static device flags. A click toggles the item, writes and saves the
 * setting, pushes the new visibility into every registered entry for that zone and raises
 * ZoneVisibilityChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Probe;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ProbePlug.Classes;
using System.Windows.Forms;
using static Ralsanex.FastReporter.ProbePlug.Classes.ProbeFileProcessing;
using ProbePlugSetting = Ralsanex.FastReporter.ProbePlug.Classes.ProbeFileProcessing.ProbePlugSetting;
using System.ComponentModel;
using Ralsanex.FastReporter.ProbePlug.Properties;

namespace Ralsanex.FastReporter.ProbePlug.UI.Pages
{
    /// <summary>
    /// The static members all work through one lazily created instance; the public constructor
    /// builds a separate strip, but its Opening handler still acts on the shared instance.
    /// </summary>
    public sealed class ManageContextMenuAndColumns
    {
        /// <summary>
        /// Shared instance, created on first use by SetZoneColumnInformation, ContextMenu or
        /// ToolStripMenuItems; the Opening handler, ShowZoneStatusVisible and AddMenuItems act on
        /// it rather than on this.
        /// </summary>
        static ManageContextMenuAndColumns firstContextMenu;
        readonly System.Windows.Forms.ContextMenuStrip resultContextMenu = new System.Windows.Forms.ContextMenuStrip();

        readonly System.Windows.Forms.ToolStripMenuItem showZoneStatusMenuItem = new ToolStripMenuItem(Resources.ShowZoneStatus);
        readonly System.Windows.Forms.ToolStripMenuItem showZoneAMenuItem = new ToolStripMenuItem(Resources.ShowZoneA);
        readonly System.Windows.Forms.ToolStripMenuItem showZoneBMenuItem = new ToolStripMenuItem(Resources.ShowZoneB);
        readonly System.Windows.Forms.ToolStripMenuItem showZoneCMenuItem = new ToolStripMenuItem(Resources.ShowZoneC);
        readonly System.Windows.Forms.ToolStripMenuItem showZoneDMenuItem = new ToolStripMenuItem(Resources.ShowZoneD);
        readonly System.Windows.Forms.ToolStripMenuItem showZoneFerruleMenuItem = new ToolStripMenuItem(Resources.ShowZoneFerrule);

        bool showZoneStatus;
        bool showZoneA = true;
        bool showZoneB = true;
        bool showZoneC = true;
        bool showZoneD = true;
        bool showZoneFerrule = true;

        /// <summary>
        /// The same six items in menu order, kept so they can be put back into resultContextMenu
        /// after it has been emptied, and handed out by ToolStripMenuItems.
        /// </summary>
        readonly List<ToolStripItem> listOfMenuItem = new List<ToolStripItem>();
        /// <summary>
        /// Count of checked zone items (A to D and Ferrule, never the status item); the click
        /// handler uses it to keep at least one zone column shown.
        /// </summary>
        int numberOfCheckedColumn = 0;
        /// <summary>
        /// Maps a zone name such as "A: Core" to every registered column range for that zone,
        /// across all grids; it is static, and no member here removes entries.
        /// </summary>
        internal static Dictionary<string, List<ZoneColumnInformation>> ZoneInFormationList { get; set; } = new Dictionary<string, List<ZoneColumnInformation>>();
        /// <summary>
        /// Set outside this class; when true, the D item is disabled and zone D is left out of the
        /// checked count when the menu opens.
        /// </summary>
        internal static bool IsFip500MultiFiber { get; set; } = false;
        /// <summary>
        /// Set outside this class; when false, the Ferrule item is disabled and Ferrule is left out
        /// of the checked count when the menu opens.
        /// </summary>
        internal static bool IsFerruleActive { get; set; } = false;

        /// <summary>
        /// Raised after every item click, with the clicked menu item as sender, once settings and
        /// registered column entries have been updated.
        /// </summary>
        public static event EventHandler ZoneVisibilityChanged;


        /// <summary>
        /// All six items share one Click handler, which tells them apart by reference and by Name.
        /// </summary>
        public ManageContextMenuAndColumns()
        {
            InitializedContextMenu();
            showZoneStatusMenuItem.Click += showZoneStatusMenuItem_Click;
            showZoneAMenuItem.Click += showZoneStatusMenuItem_Click;
            showZoneBMenuItem.Click += showZoneStatusMenuItem_Click;
            showZoneCMenuItem.Click += showZoneStatusMenuItem_Click;
            showZoneDMenuItem.Click += showZoneStatusMenuItem_Click;
            showZoneFerruleMenuItem.Click += showZoneStatusMenuItem_Click;
            resultContextMenu.Opening += resultContextMenu_Opening;
        }

        public void InitializedContextMenu()
        {
            // These names are the labels ManageZoneInformation switches on, so they must match its
            // case strings.
            showZoneStatusMenuItem.Name = "ShowZoneStatus";
            showZoneAMenuItem.Name = "ShowZoneA";
            showZoneBMenuItem.Name = "ShowZoneB";
            showZoneCMenuItem.Name = "ShowZoneC";
            showZoneDMenuItem.Name = "ShowZoneD";
            showZoneFerruleMenuItem.Name = "ShowZoneFerrule";


            // Each item's check mark comes from the saved settings; the status item is shown and
            // checked but not counted in numberOfCheckedColumn.
            showZoneStatus = ProbePlugSetting.ShowZoneStatus;
            showZoneStatusMenuItem.Checked = showZoneStatus;
            resultContextMenu.Items.Add(showZoneStatusMenuItem);
            listOfMenuItem.Add(showZoneStatusMenuItem);

            showZoneA = ProbePlugSetting.ShowZoneA;
            showZoneAMenuItem.Checked = showZoneA;
            resultContextMenu.Items.Add(showZoneAMenuItem);
            listOfMenuItem.Add(showZoneAMenuItem);
            numberOfCheckedColumn += showZoneA ? 1 : 0;


            showZoneB = ProbePlugSetting.ShowZoneB;
            showZoneBMenuItem.Checked = showZoneB;
            resultContextMenu.Items.Add(showZoneBMenuItem);
            listOfMenuItem.Add(showZoneBMenuItem);
            numberOfCheckedColumn += showZoneB ? 1 : 0;

            showZoneC = ProbePlugSetting.ShowZoneC;
            showZoneCMenuItem.Checked = showZoneC;
            resultContextMenu.Items.Add(showZoneCMenuItem);
            listOfMenuItem.Add(showZoneCMenuItem);
            numberOfCheckedColumn += showZoneC ? 1 : 0;

            showZoneD = ProbePlugSetting.ShowZoneD;
            showZoneDMenuItem.Checked = showZoneD;
            resultContextMenu.Items.Add(showZoneDMenuItem);
            listOfMenuItem.Add(showZoneDMenuItem);
            numberOfCheckedColumn += showZoneD ? 1 : 0;

            showZoneFerrule = ProbePlugSetting.ShowZoneFerrule;
            showZoneFerruleMenuItem.Checked = showZoneFerrule;
            resultContextMenu.Items.Add(showZoneFerruleMenuItem);
            listOfMenuItem.Add(showZoneFerruleMenuItem);
            numberOfCheckedColumn += showZoneFerrule ? 1 : 0;

        }

        /// <summary>
        /// Recounts checked zones from the settings each time the menu opens, so setting changes
        /// made through other paths are picked up. D counts only when the device is not a Fip500
        /// multi-fiber, and Ferrule only while a ferrule is active, because those items are
        /// disabled otherwise. For example, A and D checked on a multi-fiber device give a count of
        /// 1, so A cannot then be unchecked.
        /// </summary>
        void resultContextMenu_Opening(object sender, CancelEventArgs e)
        {
            numberOfCheckedColumn = 0;

            numberOfCheckedColumn += ProbePlugSetting.ShowZoneA ? 1 : 0;
            numberOfCheckedColumn += ProbePlugSetting.ShowZoneB ? 1 : 0;
            numberOfCheckedColumn += ProbePlugSetting.ShowZoneC ? 1 : 0;
            numberOfCheckedColumn += (ProbePlugSetting.ShowZoneD && !IsFip500MultiFiber) ? 1 : 0;
            numberOfCheckedColumn += (ProbePlugSetting.ShowZoneFerrule && IsFerruleActive) ? 1 : 0;

            showZoneStatusMenuItem.Checked = ProbePlugSetting.ShowZoneStatus;
            showZoneAMenuItem.Checked = ProbePlugSetting.ShowZoneA;
            showZoneBMenuItem.Checked = ProbePlugSetting.ShowZoneB;
            showZoneCMenuItem.Checked = ProbePlugSetting.ShowZoneC;
            showZoneDMenuItem.Checked = ProbePlugSetting.ShowZoneD;
            showZoneFerruleMenuItem.Checked = ProbePlugSetting.ShowZoneFerrule;

            // Zone D not active for Fip500 MultiFiber
            showZoneDMenuItem.Enabled = !IsFip500MultiFiber;

            showZoneFerruleMenuItem.Enabled = IsFerruleActive;
            // Puts the items back if the shared strip was emptied, before it is shown.
            AddMenuItems();

            // The status item is hidden when the menu opens over a ProbeThresholdPage and shown
            // for any other source control.
            if (((ContextMenuStrip)sender).SourceControl is ProbeThresholdPage)
            {
                firstContextMenu.ShowZoneStatusVisible(false);
            }
            else
            {
                firstContextMenu.ShowZoneStatusVisible(true);
            }
        }


        /// <summary>
        /// The items are created without CheckOnClick, so they do not check themselves and this
        /// handler toggles them. For a zone item the count is first adjusted as if the toggle
        /// happened: +1 when checking, -1 when unchecking.
        /// </summary>
        void showZoneStatusMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            if (!menuItem.Equals(showZoneStatusMenuItem))
            {
                numberOfCheckedColumn += (menuItem.CheckState == CheckState.Unchecked) ? 1 : -1;
            }

            // If the toggle would leave no zone checked, it is refused and the count is reset to
            // 1. Example: only A is checked, so the count is 1; clicking A makes it 0, so A stays
            // checked and the count goes back to 1. The status item toggles regardless of the
            // count.
            if ((numberOfCheckedColumn > 0) || (menuItem.Equals(showZoneStatusMenuItem)))
            {
                // No Indeterminate case exists, so an item in that state keeps it.
                switch (menuItem.CheckState)
                {
                    case CheckState.Checked:
                        {
                            menuItem.CheckState = CheckState.Unchecked;
                            menuItem.Checked = false;
                        }
                        break;
                    case CheckState.Unchecked:
                        {
                            menuItem.CheckState = CheckState.Checked;
                            menuItem.Checked = true;
                        }
                        break;
                }
            }
            else {
                numberOfCheckedColumn = 1;
            }
            // Runs even when the toggle was refused, then saving the unchanged state again and
            // still raising the event.
            ManageZoneInformation(menuItem.Name, menuItem.Checked);
            if (ZoneVisibilityChanged != null)
            {
                ZoneVisibilityChanged(sender, e);
            }

        }

        /// <summary>
        /// Writes the state to the matching setting, saves the settings and applies the state to
        /// registered columns. The status item sets ZoneStatusVisibility on every entry of every
        /// zone. A zone item sets ZoneVisibility only on the entries under its own key, if any are
        /// registered. An unknown name changes nothing but still triggers a save.
        /// </summary>
        internal static void ManageZoneInformation(string menuName, bool state)
        {
            List<ZoneColumnInformation> tempZoneInformation = null;
            bool isZone = true;
            switch (menuName)
            {
                case "ShowZoneStatus":
                    {
                        ProbePlugSetting.ShowZoneStatus = state;
                        foreach (string zinfo in ZoneInFormationList.Keys)
                        {
                            tempZoneInformation = ZoneInFormationList[zinfo];
                            foreach (ZoneColumnInformation zinformation in tempZoneInformation)
                            {
                                zinformation.ZoneStatusVisibility = state;
                            }
                        }
                        isZone = false;
                    }



                    break;
                case "ShowZoneA":
                    ProbePlugSetting.ShowZoneA = state;
                    if (ZoneInFormationList.ContainsKey("A: Core"))
                    {
                        tempZoneInformation = ZoneInFormationList["A: Core"];
                    }
                    break;

                case "ShowZoneB":
                    ProbePlugSetting.ShowZoneB = state;
                    if (ZoneInFormationList.ContainsKey("B: Cladding"))
                    {
                        tempZoneInformation = ZoneInFormationList["B: Cladding"];
                    }
                    break;

                case "ShowZoneC":
                    ProbePlugSetting.ShowZoneC = state;
                    if (ZoneInFormationList.ContainsKey("C: Adhesive"))
                    {
                        tempZoneInformation = ZoneInFormationList["C: Adhesive"];
                    }
                    break;

                case "ShowZoneD":
                    ProbePlugSetting.ShowZoneD = state;
                    if (ZoneInFormationList.ContainsKey("D: Contact"))
                    {
                        tempZoneInformation = ZoneInFormationList["D: Contact"];
                    }
                    break;

                case "ShowZoneFerrule":
                    ProbePlugSetting.ShowZoneFerrule = state;
                    if (ZoneInFormationList.ContainsKey("Ferrule"))
                    {
                        tempZoneInformation = ZoneInFormationList["Ferrule"];
                    }
                    break;

                default:
                    isZone = false;
                    break;

            }

            // Reached on every call, including for unknown names and for zones with no registered
            // columns.
            ProbePlugSetting.Save();
            if ((isZone) && (tempZoneInformation != null))
            {
                foreach (ZoneColumnInformation zinformation in tempZoneInformation)
                {
                    zinformation.ZoneVisibility = state;
                }
            }

        }

        /// <summary>
        /// Acts on the shared instance, whichever instance it is called on.
        /// </summary>
        public void ShowZoneStatusVisible(bool state)
        {
            firstContextMenu.showZoneStatusMenuItem.Visible = state;
        }

        /// <summary>
        /// Appends to the list for that zone name and creates the list on first use; registering
        /// the same entry twice stores it twice.
        /// </summary>
        void AddZoneInformation(string zoneName, ZoneColumnInformation zoneInformation)
        {
            List<ZoneColumnInformation> zoneInformationList;
            if (ZoneInFormationList.ContainsKey(zoneName))
            {
                zoneInformationList = ZoneInFormationList[zoneName];
                zoneInformationList.Add(zoneInformation);
            }
            else
            {
                zoneInformationList = new List<ZoneColumnInformation>();
                zoneInformationList.Add(zoneInformation);
                ZoneInFormationList.Add(zoneName, zoneInformationList);
            }
        }
        /// <summary>
        /// A ToolStripItem belongs to one strip at a time, so handing the items to another strip
        /// empties this one; this refills it from listOfMenuItem.
        /// </summary>
        void AddMenuItems()
        {
            if (firstContextMenu.resultContextMenu.Items.Count == 0)
            {
                firstContextMenu.resultContextMenu.Items.AddRange(firstContextMenu.listOfMenuItem.ToArray());
            }
        }

        /// <summary>
        /// Builds the record for one zone's column range in a grid, taking its visibility from the
        /// zone's setting and its status visibility from ShowZoneStatus, then registers it. A name
        /// outside the five known zones starts hidden, and no zone item reaches it, though the
        /// status item still does.
        /// </summary>
        internal static ZoneColumnInformation SetZoneColumnInformation(C1FlexGrid pGrid, string zoneName, int zoneStarColumn, int zoneEndColumn, bool zoneStatusColumnPresent)
        {
            bool zoneStatus = ProbePlugSetting.ShowZoneStatus;
            bool zoneVisibility = false;
            switch (zoneName)
            {
                case "A: Core":
                    {
                        zoneVisibility = ProbePlugSetting.ShowZoneA;
                    }
                    break;
                case "B: Cladding":
                    {
                        zoneVisibility = ProbePlugSetting.ShowZoneB;
                    }
                    break;
                case "C: Adhesive":
                    {
                        zoneVisibility = ProbePlugSetting.ShowZoneC;
                    }
                    break;
                case "D: Contact":
                    {
                        zoneVisibility = ProbePlugSetting.ShowZoneD;
                    }
                    break;
                case "Ferrule":
                    {
                        zoneVisibility = ProbePlugSetting.ShowZoneFerrule;
                    }
                    break;
            }


            ZoneColumnInformation zoneInformation = new ZoneColumnInformation(pGrid, zoneName, zoneStarColumn, zoneEndColumn, zoneVisibility, zoneStatusColumnPresent);
            //Cannot find a proper observer to ZoneStatus config. of other object that want to use this context menu. that's why this hack.
            zoneInformation.ZoneStatusVisibility = zoneStatus;
            // Created here too, so grids that register before the menu is requested use the same
            // instance.
            if (firstContextMenu == null)
            {
                firstContextMenu = new ManageContextMenuAndColumns();
            }
            firstContextMenu.AddZoneInformation(zoneInformation.ZoneName, zoneInformation);
            return zoneInformation;
        }

        /// <summary>
        /// Re-adds the items first, so an emptied strip gets them back before it is returned.
        /// </summary>
        public static ContextMenuStrip ContextMenu
        {
            get
            {
                if (firstContextMenu == null)
                {
                    firstContextMenu = new ManageContextMenuAndColumns();
                }
                firstContextMenu.AddMenuItems();
                return firstContextMenu.resultContextMenu;
            }
        }
        /// <summary>
        /// The array is new, but it holds the same item objects, so adding them to another strip
        /// moves them out of the shared strip until AddMenuItems restores them.
        /// </summary>
        public static ToolStripItem[] ToolStripMenuItems
        {
            get
            {
                if (firstContextMenu == null)
                {
                    firstContextMenu = new ManageContextMenuAndColumns();
                }

                return firstContextMenu.listOfMenuItem.ToArray();
            }
        }
    }
}
