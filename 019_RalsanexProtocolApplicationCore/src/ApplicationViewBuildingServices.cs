/*
 * Supplies view-building objects (organization and view IDs, workspace builders, view info and
 * layout objects) through one service object, so callers never construct these types themselves.
 * Almost every method is a thin factory that forwards its arguments unchanged to the matching
 * constructor. The one exception is CreateShowViewAction, which adds the IWorkContext captured at
 * construction. Overloads that omit arguments call shorter constructors, so the values of the
 * omitted settings are decided by those builder types and not here. The overloads that take a zone
 * activation manager build NavigableDeckWorkspaceBuilder, but they still return the
 * DeckWorkspaceBuilder type.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Default implementation for IApplicationViewBuildingServices
    /// </summary>
    [CoverageExcludeAttribute]
    public sealed class ApplicationViewBuildingServices : IApplicationViewBuildingServices
    {
        #region IApplicationViewBuildingServices members
        /// <summary>
        /// Kept only to pass into ShowViewAction. The private setter is assigned once, in the
        /// constructor.
        /// </summary>
        private IWorkContext WorkContext
        {
            get;
            set;
        }
        /// <summary>
        /// The work context is stored as given; it is not read until CreateShowViewAction is
        /// called.
        /// </summary>
        public ApplicationViewBuildingServices(IWorkContext workContext)
        {
            WorkContext = workContext;
        }

        #region Organization services

        /// <summary>
        /// The new ID is built under the given parent ID, so the two together form a path of IDs.
        /// </summary>
        public OrganizationID CreateOrganizationID(
            OrganizationID parent,
            string ID
            )
        {
            return new OrganizationID(parent, ID);
        }

        #endregion

        #region Deck services

        /// <summary>
        /// The ID pairs the view's type with its context, so one view type can be given several IDs
        /// by varying the context.
        /// </summary>
        public ViewID CreateViewID(
            System.Type viewType,
            ViewContext context
            )
        {
            return new ViewID(viewType, context);
        }

        /// <summary>
        /// This is the fullest plain deck overload; every argument is forwarded to the constructor
        /// in the same order.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            object viewTag,
            BorderStyle borderStyle)
        {
            return new DeckWorkspaceBuilder(ID, keepAlive, rememberSelectedView, viewTag, borderStyle);
        }

        /// <summary>
        /// Same as the fullest plain deck overload but without a border style, which is left to the
        /// builder's constructor.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            object viewTag)
        {
            return new DeckWorkspaceBuilder(ID, keepAlive, rememberSelectedView, viewTag);
        }

        /// <summary>
        /// Also drops the view tag; the builder's constructor decides what tag value is used.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView)
        {
            return new DeckWorkspaceBuilder(ID, keepAlive, rememberSelectedView);
        }

        /// <summary>
        /// Only the ID and keep-alive flag are given; remembering the selected view is left to the
        /// builder.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            bool keepAlive)
        {
            return new DeckWorkspaceBuilder(ID, keepAlive);
        }

        /// <summary>
        /// Supplying a zone activation manager switches the product to
        /// NavigableDeckWorkspaceBuilder, so the deck takes part in zone activation at the given
        /// priority.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager, 
            int zonePriority
            )
        {
            return new NavigableDeckWorkspaceBuilder(ID, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Navigable counterpart of the fullest plain deck overload: the zone manager and priority
        /// come after the ID, and the remaining arguments follow in the plain overload's order.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager, 
            int zonePriority,
            bool keepAlive,
            bool rememberSelectedView,
            object viewTag,
            BorderStyle borderStyle)
        {
            return new NavigableDeckWorkspaceBuilder(ID, zoneActivationManager, zonePriority, keepAlive, rememberSelectedView, viewTag, borderStyle);
        }

        /// <summary>
        /// Navigable deck without a border style.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager, 
            int zonePriority,
            bool keepAlive,
            bool rememberSelectedView,
            object viewTag)
        {
            return new NavigableDeckWorkspaceBuilder(ID, zoneActivationManager, zonePriority, keepAlive, rememberSelectedView, viewTag);
        }

        /// <summary>
        /// Navigable deck without a view tag or border style.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager, 
            int zonePriority,
            bool keepAlive,
            bool rememberSelectedView)
        {
            return new NavigableDeckWorkspaceBuilder(ID, zoneActivationManager, zonePriority, keepAlive, rememberSelectedView);
        }

        /// <summary>
        /// The shortest navigable overload that still sets keep-alive; the other settings come from
        /// the NavigableDeckWorkspaceBuilder constructor.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager, 
            int zonePriority,
            bool keepAlive)
        {
            return new NavigableDeckWorkspaceBuilder(ID, zoneActivationManager, zonePriority, keepAlive);
        }

        /// <summary>
        /// Only the ID is given, so this returns a plain, non-navigable DeckWorkspaceBuilder with
        /// every other setting left to its constructor.
        /// </summary>
        public DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(
            ViewID ID)
        {
            return new DeckWorkspaceBuilder(ID);
        }

        #endregion

        #region Zone services

        /// <summary>
        /// A zone workspace takes a ZoneLayout instead of a remembered-view flag. The layout can
        /// come from CreateFixedSizeFreeFormZoneLayout.
        /// </summary>
        public ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            ZoneLayout layout,
            object viewTag,
            BorderStyle borderStyle
            )
        {
            return new ZoneWorkspaceBuilder(
                ID, 
                keepAlive, 
                layout,
                viewTag,
                borderStyle);
        }        

        /// <summary>
        /// Zone workspace without a border style.
        /// </summary>
        public ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            ZoneLayout layout,
            object viewTag
            )
        {
            return new ZoneWorkspaceBuilder(
                ID, 
                keepAlive, 
                layout,
                viewTag);
        }        

        /// <summary>
        /// Zone workspace without a view tag or border style.
        /// </summary>
        public ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            ZoneLayout layout
            )
        {
            return new ZoneWorkspaceBuilder(
                ID, 
                keepAlive, 
                layout);
        }        

        /// <summary>
        /// Zone workspace whose layout is left to the ZoneWorkspaceBuilder constructor.
        /// </summary>
        public ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(
            ViewID ID,
            bool keepAlive
            )
        {
            return new ZoneWorkspaceBuilder(
                ID, 
                keepAlive);
        }        

        /// <summary>
        /// Only the ID is given; keep-alive and layout come from the builder's constructor.
        /// </summary>
        public ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(
            ViewID ID)
        {
            return new ZoneWorkspaceBuilder(ID);
        }        

        #endregion  

        #region TabView services

        /// <summary>
        /// This overload names the return type with its full namespace and is the only
        /// CreateTabViewInfo overload that takes an enabled flag.
        /// </summary>
        public Ralsanex.Kernos.UI.Framework.TabViewInfo CreateTabViewInfo(
            string title,
            string description,
            bool enabled,
            int priorityOrder)
        {
            return new Ralsanex.Kernos.UI.Framework.TabViewInfo
                (
                title, 
                description, 
                enabled, 
                priorityOrder);
        }

        #endregion TabView services


        #region ViewWorkspace services

        /// <summary>
        /// This is the only factory here that uses the stored WorkContext. The action is bound to
        /// that context together with the target view ID.
        /// </summary>
        public ShowViewAction CreateShowViewAction(ViewID id)
        {
            return new ShowViewAction(
                this.WorkContext,
                id
                );
        }        
        
        /// <summary>
        /// The object is created as ViewInfo but returned through the IViewInfo interface.
        /// </summary>
        public IViewInfo CreateViewInfo()
        {
            return new ViewInfo();
        }

        /// <summary>
        /// The zone is named by a string, which ties the view to a zone of that name.
        /// </summary>
        public ZoneViewInfo CreateZoneViewInfo(string zone)
        {
            return new ZoneViewInfo(zone);
        }

        /// <summary>
        /// A new layout object is returned on each call, so separate workspaces do not share one
        /// instance.
        /// </summary>
        public FixedSizeFreeFormZoneLayout CreateFixedSizeFreeFormZoneLayout()
        {
            return new FixedSizeFreeFormZoneLayout();
        }

        #endregion ViewWorkspace services

        #region PageFolder services
        /// <summary>
        /// Page folders take a position (top), a height and a caption text in addition to the ID.
        /// </summary>
        public PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(
            ViewID ID,
            int top,
            int height,
            string text)
        {
            return new PageFolderWorkspaceBuilder(
                ID,
                top,
                height,
                text);
        }

        /// <summary>
        /// Same as the basic page folder overload plus the keep-alive flag.
        /// </summary>
        public PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(
            ViewID ID,
            int top,
            int height,
            string text,
            bool keepAlive)
        {
            return new PageFolderWorkspaceBuilder(
                ID,
                top,
                height,
                text,
                keepAlive);
        }

        /// <summary>
        /// Adds the remembered-view flag after keep-alive.
        /// </summary>
        public PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(
            ViewID ID,
            int top,
            int height,
            string text, 
            bool keepAlive, 
            bool rememberSelectedView)
        {
            return new PageFolderWorkspaceBuilder(
                ID,
                top,
                height,
                text,
                keepAlive,
                rememberSelectedView);
        }

        /// <summary>
        /// The fullest page folder overload; all seven arguments are forwarded in order.
        /// </summary>
        public PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(
            ViewID ID,
            int top,
            int height,
            string text, 
            bool keepAlive, 
            bool rememberSelectedView, 
            object viewTag)
        {
            return new PageFolderWorkspaceBuilder(
                ID,
                top,
                height,
                text,
                keepAlive,
                rememberSelectedView,
                viewTag
                );
        }

        /// <summary>
        /// Title, description, enabled state and priority are left to the PageFolderViewInfo
        /// constructor.
        /// </summary>
        public PageFolderViewInfo CreatePageFolderViewInfo()
        {
            return new PageFolderViewInfo();
        }

        /// <summary>
        /// Only the title and description are set; the priority order comes from the constructor.
        /// </summary>
        public PageFolderViewInfo CreatePageFolderViewInfo(
            string title,
            string description)
        {
            return new PageFolderViewInfo
                (
                title,
                description);
        }

        /// <summary>
        /// Sets title, description and priority order; the enabled state comes from the
        /// constructor.
        /// </summary>
        public PageFolderViewInfo CreatePageFolderViewInfo(
            string title,
            string description,
            int priorityOrder)
        {
            return new PageFolderViewInfo
                (
                title,
                description,
                priorityOrder);
        }

        /// <summary>
        /// The only page folder view info overload that sets the enabled state explicitly.
        /// </summary>
        public PageFolderViewInfo CreatePageFolderViewInfo(
            string title,
            string description,
            bool enabled,
            int priorityOrder)
        {
            return new PageFolderViewInfo
                (
                title,
                description,
                enabled,
                priorityOrder);
        }

        #endregion

        #region TabView services

        /// <summary>
        /// Only the ID is given; every tab setting comes from the TabWorkspaceBuilder constructor.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID)
        {
            return new TabWorkspaceBuilder(ID);
        }

        /// <summary>
        /// Adds the keep-alive flag.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive)
        {
            return new TabWorkspaceBuilder(ID, keepAlive);
        }

        /// <summary>
        /// Adds the remembered-view flag after keep-alive.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView)
        {
            return new TabWorkspaceBuilder(ID, keepAlive, rememberSelectedView);
        }

        /// <summary>
        /// Adds the tab bar position and a view tag; the tab style is left to the builder.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            TabBarPosition barPosition,
            object viewTag)
        {
            return new TabWorkspaceBuilder(ID, keepAlive, rememberSelectedView, barPosition, viewTag);
        }

        /// <summary>
        /// Sets the tab style between the bar position and the view tag.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            TabBarPosition barPosition,
            TabBarStyle tabStyle,
            object viewTag)
        {
            return new TabWorkspaceBuilder(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag);
        }

        /// <summary>
        /// Adds a border style as the last argument.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            TabBarPosition barPosition,
            TabBarStyle tabStyle,
            object viewTag,
            BorderStyle borderStyle
            )
        {
            return new TabWorkspaceBuilder(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, borderStyle);
        }

        /// <summary>
        /// The fullest tab overload, which puts the tab bar under the zone activation manager at
        /// the given integer priority.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            TabBarPosition barPosition,
            TabBarStyle tabStyle,
            object viewTag,
            BorderStyle borderStyle,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager, 
            int zonePriority
            )
        {
            return new TabWorkspaceBuilder(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, borderStyle, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// The tab bar's zone priority given as its stop in the keypad navigation.
        /// </summary>
        public TabWorkspaceBuilder CreateTabWorkspaceBuilder(
            ViewID ID,
            bool keepAlive,
            bool rememberSelectedView,
            TabBarPosition barPosition,
            TabBarStyle tabStyle,
            object viewTag,
            BorderStyle borderStyle,
            Ralsanex.Kernos.Windows.Controls.IZoneActivationManager zoneActivationManager,
            TabPageRelativeNavigationTabStop tabStop
            )
        {
            // The enum value is cast to int and passed as the zone priority to the integer
            // overload, so the tab stop's numeric value sets the order in keypad navigation.
            return CreateTabWorkspaceBuilder(ID, keepAlive, rememberSelectedView, barPosition, tabStyle, viewTag, borderStyle, zoneActivationManager, (int)tabStop);
        }
            

        /// <summary>
        /// Returns an empty TabViewInfo whose fields are set by its constructor.
        /// </summary>
        public TabViewInfo CreateTabViewInfo()
        {
            return new TabViewInfo();
        }

        /// <summary>
        /// Sets title, description and priority order; unlike the overload in the first TabView
        /// region, this one takes no enabled flag.
        /// </summary>
        public TabViewInfo CreateTabViewInfo(
            string title,
            string description,
            int priorityOrder)
        {
            return new TabViewInfo
                (
                title, 
                description, 
                priorityOrder);
        }

        #endregion TabView services

        #endregion IApplicationViewBuildingServices members
    }
}
