namespace Ralsanex.Kernos.UI.Framework
{

    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Framework.Core;

    /// <summary>
    /// Builds a tabbed workspace that supports zone navigation
    /// </summary>
    public sealed class NavigableTabWorkspaceBuilder : TabWorkspaceBuilder
    {
        /// <summary>
        /// Contains the priority of the workspace navigation zone, that encloses the tab pages
        /// </summary>
        private int m_pageZonePriority;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigableTabWorkspaceBuilder"/> class
        /// </summary>
        /// <param name="ID">Identifier of the tabbed workspace</param>
        /// <param name="zoneActivationManager">Reference to the zone activation manager, the tabbed workspace will belong to</param>
        /// <param name="tabBarZonePriority">Specifies the priority of the workspace navigation zone that encloses the tab handles. The workspace navigation zone for the tab handles is not accessible to the user!</param>
        /// <param name="pageZonePriority">Specifies the priority of the workspace navigation zone that encloses the tab pages</param>
        /// <param name="keepAlive">Specifies if the tab pages are to be kept alive if the tab page has not the user input focus</param>
        /// <param name="rememberSelectedView">Specifies if the tab bar will remember the selected tab page</param>
        /// <param name="barPosition">Specifies the position of the tab bar within the tabbed workspace area</param>
        /// <param name="tabStyle">Specifies the style of the tab bar</param>
        /// <param name="viewTag">The viewtag object</param>
        public NavigableTabWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int tabBarZonePriority, int pageZonePriority, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, TabBarStyle tabStyle, object viewTag) : this(ID, zoneActivationManager, tabBarZonePriority, pageZonePriority, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, BorderStyle.FixedSingle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigableTabWorkspaceBuilder"/> class
        /// </summary>
        /// <param name="ID">Identifier of the tabbed workspace</param>
        /// <param name="zoneActivationManager">Reference to the zone activation manager, the tabbed workspace will belong to</param>
        /// <param name="tabBarZonePriority">Specifies the priority of the workspace navigation zone that encloses the tab handles. The workspace navigation zone for the tab handles is not accessible to the user!</param>
        /// <param name="pageZonePriority">Specifies the priority of the workspace navigation zone that encloses the tab pages</param>
        /// <param name="keepAlive">Specifies if the tab pages are to be kept alive if the tab page has not the user input focus</param>
        /// <param name="rememberSelectedView">Specifies if the tab bar will remember the selected tab page</param>
        /// <param name="barPosition">Specifies the position of the tab bar within the tabbed workspace area</param>
        /// <param name="tabStyle">Specifies the style of the tab bar</param>
        /// <param name="viewTag">The view tag</param>
        /// <param name="borderStyle">Specifies the border style</param>
        public NavigableTabWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int tabBarZonePriority, int pageZonePriority, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, TabBarStyle tabStyle, object viewTag, BorderStyle borderStyle) : this(ID, zoneActivationManager, tabBarZonePriority, pageZonePriority, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, borderStyle, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigableTabWorkspaceBuilder"/> class
        /// </summary>
        /// <param name="ID">Identifier of the tabbed workspace</param>
        /// <param name="zoneActivationManager">Reference to the zone activation manager, the tabbed workspace will belong to</param>
        /// <param name="tabBarZonePriority">Specifies the priority of the workspace navigation zone that encloses the tab handles. The workspace navigation zone for the tab handles is not accessible to the user!</param>
        /// <param name="pageZonePriority">Specifies the priority of the workspace navigation zone that encloses the tab pages</param>
        /// <param name="keepAlive">Specifies if the tab pages are to be kept alive if the tab page has not the user input focus</param>
        /// <param name="rememberSelectedView">Specifies if the tab bar will remember the selected tab page</param>
        /// <param name="barPosition">Specifies the position of the tab bar within the tabbed workspace area</param>
        /// <param name="tabStyle">Specifies the style of the tab bar</param>
        /// <param name="viewTag">The view tag</param>
        /// <param name="borderStyle">Specifies the border style</param>
        /// <param name="autoSelectTabOnKeypadNavigation">True to automatically select a tab that has gained the zone input focus on keypad navigation</param>
        public NavigableTabWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int tabBarZonePriority, int pageZonePriority, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, TabBarStyle tabStyle, object viewTag, BorderStyle borderStyle, bool autoSelectTabOnKeypadNavigation) : base(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, borderStyle, zoneActivationManager, tabBarZonePriority)
        {
            // The page zone priority is stored here and the keypad auto-select flag set on the base
            // builder. The ID, the tab options, the zone activation manager and the tab bar zone
            // priority are handed to the base builder.
            m_pageZonePriority = pageZonePriority;
            AutoSelectTabOnKeypadNavigation = autoSelectTabOnKeypadNavigation;
        }

        /// <summary>
        /// Specifies the priority of tab page workspace zone, within the tab workspace
        /// </summary>
        public int PageZonePriority
        {
            // A change made here takes effect only for workspaces created after it. Each
            // CreateView call reads the current value at that moment.
            get
            {
                return m_pageZonePriority;
            }
            set
            {
                m_pageZonePriority = value;
            }
        }

        /// <summary>
        /// Creates a view instance.
        /// </summary>
        /// <remarks>This method creates a view instance without descendant content.</remarks>
        /// <returns>The created view instance.</returns>
        public override T CreateView<T>()
        {
            // The tab bar zone uses ZoneNavigationPriority from the base builder, and the page
            // zone uses m_pageZonePriority. The two zones get separate priorities so the pages can
            // be reached by zone navigation while the tab handle zone stays out of the user's
            // reach.
            TabWorkspace iWorkspace = new TabWorkspace(this, ZoneActivationManager, ZoneNavigationPriority, m_pageZonePriority, AutoSelectTabOnKeypadNavigation);
            // Zone navigation is switched on before OnCreateView runs, so the view is created with
            // navigation already enabled.
            iWorkspace.ZoneNavigationEnabled = true;
            iWorkspace.OnCreateView(this.ViewID, ViewTag);
            // The "as" cast gives null instead of throwing when T cannot hold a TabWorkspace. The
            // check below turns that null into an InvalidCastException that names both types.
            T iView = iWorkspace as T;
            if (iView == null)
            {
                // The message uses full type names. For example, asking for an unrelated view type
                // produces "Cannot cast from <TabWorkspace full name> to <requested full name>".
                string strError = string.Format("Cannot cast from {0} to {1}", typeof(TabWorkspace).FullName, typeof(T).FullName);
                Exception iE = new InvalidCastException(strError);
                Guard.Throw(iE);
            }
            return iView;
        }
    }
}
