using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A single-view workspace with a tab bar: one tab per registered view, ordered by the
    /// TabViewInfo priority order, and choosing a tab loads its view. A tab whose view info is
    /// disabled cannot be chosen.
    /// </summary>
    public class TabWorkspace : SingleViewWorkspace
    {
        private readonly NavigableZone m_tabBar;
        private readonly bool m_autoSelectTabOnKeypadNavigation;
        private readonly bool m_vertical;
        private const int TabWidth = 120;
        private const int VerticalTabHeight = 40;

        public TabWorkspace(TabWorkspaceBuilder workspaceBuilder, IZoneActivationManager zoneActivationManager,
                            int tabBarZonePriority, int pageZonePriority, bool autoSelectTabOnKeypadNavigation)
            : base(workspaceBuilder)
        {
            m_autoSelectTabOnKeypadNavigation = autoSelectTabOnKeypadNavigation;
            m_tabBar = new NavigableZone();
            m_tabBar.Height = 32;
            m_tabBar.Width = TabWidth;
            m_vertical = workspaceBuilder.BarPosition == TabBarPosition.Left;
            m_tabBar.Dock = m_vertical ? DockStyle.Left : workspaceBuilder.BarPosition == TabBarPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
            m_tabBar.Visible = workspaceBuilder.BarPosition != TabBarPosition.None;
            m_tabBar.ZonePriority = tabBarZonePriority;
            m_tabBar.ZoneActivationManager = zoneActivationManager;
            m_tabBar.ZoneNavigationEnabled = zoneActivationManager != null;
            Controls.Add(m_tabBar);
        }

        public override void LoadView(ViewID viewID)
        {
            base.LoadView(viewID);
            RefreshTabs();
        }

        protected override void OnShowWorkspace()
        {
            RefreshTabs();
            base.OnShowWorkspace();
        }

        /// <summary>
        /// A view registered while the workspace is shown (a page an adaptive layout adds) gets its tab.
        /// </summary>
        public override void OnAddViewID(ViewID viewID)
        {
            base.OnAddViewID(viewID);
            RefreshTabs();
        }

        /// <summary>
        /// A view removed while the workspace is shown (a page an adaptive layout drops) loses its tab.
        /// </summary>
        public override void OnRemoveViewID(ViewID viewID)
        {
            base.OnRemoveViewID(viewID);
            RefreshTabs(viewID);
        }

        /// <summary>
        /// The first tab of the tab bar.
        /// </summary>
        protected override ViewID GetDefaultViewID()
        {
            return GetTabOrder()[0];
        }

        private List<ViewID> GetTabOrder()
        {
            List<KeyValuePair<ViewID, int>> order = new List<KeyValuePair<ViewID, int>>();
            for (int i = 0; i < Controller.RegisteredViews.Count; i++)
            {
                order.Add(new KeyValuePair<ViewID, int>(Controller.RegisteredViews[i], i));
            }
            order.Sort(delegate(KeyValuePair<ViewID, int> a, KeyValuePair<ViewID, int> b)
            {
                int byPriority = PriorityOf(a.Key).CompareTo(PriorityOf(b.Key));
                return byPriority != 0 ? byPriority : a.Value.CompareTo(b.Value);
            });
            return order.ConvertAll(delegate(KeyValuePair<ViewID, int> entry) { return entry.Key; });
        }

        /// <summary>
        /// Rebuilds the tab buttons from the registered views (but the one being removed), marking the shown one.
        /// </summary>
        private void RefreshTabs(ViewID removed = null)
        {
            if (Controller == null)
            {
                return;
            }
            // The tab clicked holds the focus and is disposed below: its successor takes it over, so that the form keeps a
            // focused control (the layer buttons, among others, act on a click on their labels only while it has one).
            bool hadFocus = m_tabBar.ContainsFocus;
            Button activeTab = null;
            m_tabBar.SuspendLayout();
            foreach (Control old in new List<Control>(GetTabButtons()))
            {
                m_tabBar.Controls.Remove(old);
                old.Dispose();
            }
            int left = 0;
            foreach (ViewID viewID in GetTabOrder().FindAll(delegate(ViewID view) { return view != removed; }))
            {
                IViewInfo info = Controller.GetRegisteredViewInfo(viewID);
                TabViewInfo tabInfo = info as TabViewInfo;
                Button tab = new Button();
                tab.Text = info.Title;
                tab.Tag = viewID;
                tab.Enabled = tabInfo == null || tabInfo.Enabled;
                tab.Font = new Font(tab.Font, viewID == ActiveViewID ? FontStyle.Bold : FontStyle.Regular);
                activeTab = viewID == ActiveViewID ? tab : activeTab;
                if (m_vertical)
                {
                    tab.SetBounds(0, left, TabWidth, VerticalTabHeight);
                }
                else
                {
                    tab.SetBounds(left, 0, TabWidth, m_tabBar.Height);
                }
                tab.Click += new EventHandler(OnTabClick);
                if (m_autoSelectTabOnKeypadNavigation)
                {
                    tab.GotFocus += new EventHandler(OnTabClick);
                }
                left += m_vertical ? tab.Height : tab.Width;
                m_tabBar.Controls.Add(tab);
            }
            m_tabBar.ResumeLayout();
            if (hadFocus && activeTab != null)
            {
                activeTab.Focus();
            }
        }

        private IEnumerable<Control> GetTabButtons()
        {
            foreach (Control control in m_tabBar.Controls)
            {
                yield return control;
            }
        }

        private int PriorityOf(ViewID viewID)
        {
            TabViewInfo tabInfo = Controller.GetRegisteredViewInfo(viewID) as TabViewInfo;
            return tabInfo == null ? 0 : tabInfo.PriorityOrder;
        }

        private void OnTabClick(object sender, EventArgs e)
        {
            ViewID viewID = (ViewID)((Control)sender).Tag;
            if (viewID != ActiveViewID)
            {
                Controller.LoadView(viewID);
            }
        }
    }
}
