namespace Ralsanex.Kernos.UI.Framework.Controls
{
    using System;

    /// <summary>
    /// The control-creating members of the framework's controls factory that CuifControlFactory forwards to. 083's
    /// IFrameworkControlsFactory declares none: its main form builds its own menu, tool bar, title bar and battery
    /// indicator and never asks the factory for them, so nothing reaches these members; each refuses plainly.
    /// </summary>
    public static class FrameworkControlsFactoryExtensions
    {
        public static IToolBarPanel CreateToolBarPanel(this IFrameworkControlsFactory factory, int gridRows, int gridColumn) { throw NotBuilt(); }

        public static ISidePanel CreateSidePanel(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static ITabBar CreateTabBar(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static ITabButton CreateTabButton(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IMenuBar CreateMenuBar(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IMenuItem CreateMenuItem(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IPageFolder CreatePageFolder(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IPageFolderItem CreatePageFolderItem(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static ITitleBar CreateTitleBar(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IToolBarItem CreateToolBarItem(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IToolBarItem CreateStartButtonToolBarItem(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IBatteryIndicator CreateTitleBarBatteryIndicator(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        public static IBatteryIndicator CreateBatteryIndicator(this IFrameworkControlsFactory factory) { throw NotBuilt(); }

        private static Exception NotBuilt()
        {
            return new NotSupportedException("The main form of this framework builds its controls itself.");
        }
    }
}
