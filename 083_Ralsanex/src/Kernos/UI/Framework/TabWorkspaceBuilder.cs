using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Builder of a tab workspace: where its tab bar stands and how it is drawn, and the zone
    /// activation manager and priority of the tab bar.
    /// </summary>
    public class TabWorkspaceBuilder : SingleViewWorkspaceBuilder
    {
        private readonly TabBarPosition m_barPosition;
        private readonly TabBarStyle m_tabStyle;

        public TabWorkspaceBuilder(ViewID ID)
            : this(ID, false)
        {
        }

        public TabWorkspaceBuilder(ViewID ID, bool keepAlive)
            : this(ID, keepAlive, false)
        {
        }

        /// <summary>
        /// A tab bar on top, drawn in the normal style, with no view tag.
        /// </summary>
        public TabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView)
            : this(ID, keepAlive, rememberSelectedView, TabBarPosition.Top, null)
        {
        }

        public TabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, object viewTag)
            : this(ID, keepAlive, rememberSelectedView, barPosition, TabBarStyle.Normal, viewTag)
        {
        }

        public TabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, TabBarStyle tabStyle, object viewTag)
            : this(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, BorderStyle.FixedSingle)
        {
        }

        public TabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, TabBarStyle tabStyle, object viewTag,
                                   BorderStyle borderStyle)
            : this(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, borderStyle, null, 0)
        {
        }

        public TabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, TabBarStyle tabStyle, object viewTag,
                                   BorderStyle borderStyle, IZoneActivationManager zoneActivationManager, int tabBarZonePriority)
            : base(ID, keepAlive, rememberSelectedView, viewTag, borderStyle)
        {
            m_barPosition = barPosition;
            m_tabStyle = tabStyle;
            ZoneActivationManager = zoneActivationManager;
            ZoneNavigationPriority = tabBarZonePriority;
        }

        public TabBarPosition BarPosition
        {
            get { return m_barPosition; }
        }

        public TabBarStyle TabStyle
        {
            get { return m_tabStyle; }
        }

        public IZoneActivationManager ZoneActivationManager { get; set; }

        public int ZoneNavigationPriority { get; set; }

        public bool AutoSelectTabOnKeypadNavigation { get; set; }

        public override T CreateView<T>()
        {
            TabWorkspace workspace = new TabWorkspace(this, ZoneActivationManager, ZoneNavigationPriority, ZoneNavigationPriority, AutoSelectTabOnKeypadNavigation);
            workspace.ZoneNavigationEnabled = ZoneActivationManager != null;
            workspace.OnCreateView(ViewID, ViewTag);
            T view = workspace as T;
            if (view == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Cannot cast from {0} to {1}", typeof(TabWorkspace).FullName, typeof(T).FullName)));
            }
            return view;
        }
    }
}
