/*
 * Factory for building application views. It creates organization and view IDs, view info,
 * builders for deck, zone, page folder and tab workspaces, and an action that shows a view by ID.
 * Most builder families come as overload ladders, where each shorter overload drops trailing
 * options such as border style, viewTag or rememberSelectedView. Deck and tab builders can also
 * join a zone activation manager.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.Core {
    public interface IApplicationViewBuildingServices {
        /// <summary>
        /// Creates a child organization ID under parent from a string ID; the report building
        /// services declare the same signature.
        /// </summary>
        OrganizationID CreateOrganizationID(OrganizationID parent, string ID);
        /// <summary>
        /// Combines a view type with a ViewContext; the resulting ID is what the workspace builders
        /// and CreateShowViewAction take.
        /// </summary>
        ViewID CreateViewID(Type viewType, ViewContext context);
        IViewInfo CreateViewInfo();

        /// <summary>
        /// Fullest deck overload without a zone manager. The next four overloads drop the border
        /// style, viewTag, rememberSelectedView and keepAlive from the end, one at a time.
        /// </summary>
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, object viewTag, System.Windows.Forms.BorderStyle borderStyle);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, object viewTag);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, bool keepAlive);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID);
        /// <summary>
        /// Zone-aware deck overloads put an IZoneActivationManager and an int zonePriority right
        /// after the ID, followed by the same trailing options.
        /// </summary>
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, bool rememberSelectedView, object viewTag, System.Windows.Forms.BorderStyle borderStyle);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, bool rememberSelectedView, object viewTag);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive, bool rememberSelectedView);
        DeckWorkspaceBuilder CreateDeckWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, bool keepAlive);

        /// <summary>
        /// Zone builders take a ZoneLayout as the third argument, and the overloads shrink from
        /// border style down to the ID alone.
        /// </summary>
        ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(ViewID ID, bool keepAlive, ZoneLayout layout, object viewTag, System.Windows.Forms.BorderStyle borderStyle);
        ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(ViewID ID, bool keepAlive, ZoneLayout layout, object viewTag);
        ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(ViewID ID, bool keepAlive, ZoneLayout layout);
        ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(ViewID ID, bool keepAlive);
        ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(ViewID ID);
        ZoneViewInfo CreateZoneViewInfo(String zone);
        FixedSizeFreeFormZoneLayout CreateFixedSizeFreeFormZoneLayout();

        /// <summary>
        /// Every page folder builder needs top, height and text; longer overloads add keepAlive,
        /// rememberSelectedView and viewTag in that order.
        /// </summary>
        PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text);
        PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive);
        PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive, bool rememberSelectedView);
        PageFolderWorkspaceBuilder CreatePageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive, bool rememberSelectedView, object viewTag);

        /// <summary>
        /// Page folder and tab view info follow the same overload pattern: title and description,
        /// an int priorityOrder, and optionally an enabled flag before it.
        /// </summary>
        PageFolderViewInfo CreatePageFolderViewInfo();
        PageFolderViewInfo CreatePageFolderViewInfo(string title, string description);
        PageFolderViewInfo CreatePageFolderViewInfo(string title, string description, int priorityOrder);
        PageFolderViewInfo CreatePageFolderViewInfo(string title, string description, bool enabled, int priorityOrder);

        /// <summary>
        /// Tab builder overloads grow from the ID through barPosition, tabStyle, viewTag and border
        /// style.
        /// </summary>
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID);
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive);
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView);
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, object viewTag);
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, Kernos.UI.Framework.Controls.TabBarStyle tabStyle, object viewTag);
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, Kernos.UI.Framework.Controls.TabBarStyle tabStyle, object viewTag, System.Windows.Forms.BorderStyle borderStyle);
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, Kernos.UI.Framework.Controls.TabBarStyle tabStyle, object viewTag, System.Windows.Forms.BorderStyle borderStyle, IZoneActivationManager zoneActivationManager, int zonePriority);
        /// <summary>
        /// The two longest tab overloads differ only in their last parameter: zonePriority there, a
        /// TabPageRelativeNavigationTabStop here.
        /// </summary>
        TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, TabBarPosition barPosition, Kernos.UI.Framework.Controls.TabBarStyle tabStyle, object viewTag, System.Windows.Forms.BorderStyle borderStyle, IZoneActivationManager zoneActivationManager, TabPageRelativeNavigationTabStop tabStop);

        TabViewInfo CreateTabViewInfo();
        TabViewInfo CreateTabViewInfo(string title, string description, int priorityOrder);
        TabViewInfo CreateTabViewInfo(string title, string description, bool enabled, int priorityOrder);

        ShowViewAction CreateShowViewAction(ViewID id);
    }
}
