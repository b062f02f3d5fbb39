/*
 * Declares the fixed view identifiers, each pairing a page or workspace type with a number. The
 * toolbox pages use numbers in the 100s and the system-info pages the 200s.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.MiniToolbox.Views;

namespace Ralsanex.MiniToolbox
{
    public static class ViewIds
    {
        /// <summary>
        /// TabWorkspace appears again under 200, so only the number tells the toolbox workspace
        /// apart from the system-info workspace.
        /// </summary>
        public static readonly ViewID ToolBoxTabView = new ViewID(typeof(TabWorkspace), 100);

        // Modules, Programs, Test Tools and EEprom pages
        public static readonly ViewID ModulesView = new ViewID(typeof(ModulesPage), 101);
        public static readonly ViewID ProgramsView = new ViewID(typeof(ProgramsPage), 102);
        public static readonly ViewID TestToolsView = new ViewID(typeof(TestToolsPage), 103);
        public static readonly ViewID EEpromView = new ViewID(typeof(EEpromPage), 104);

        // system info pages
        public static readonly ViewID SystemInfoMainView = new ViewID(typeof(TabWorkspace), 200);
        public static readonly ViewID AboutView = new ViewID(typeof(InfoAboutPage), 201);
        public static readonly ViewID PlatformView = new ViewID(typeof(InfoPlatformPage), 202);
        public static readonly ViewID ModulesInfoView = new ViewID(typeof(InfoModulesPage), 203);
    }
}
