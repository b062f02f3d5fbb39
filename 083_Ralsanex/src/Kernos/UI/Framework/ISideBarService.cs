using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The main form's side bar: where its menu bar, tool bar and page folder stand, and whether the side bar
    /// takes part in keypad zone navigation. The start button, and any control added, stand in it at
    /// the top given, in side bar coordinates below its title.
    /// </summary>
    public interface ISideBarService
    {
        void EnableMenuBar(int top, int height);
        void EnableToolBar(int rows, int columns, int top, int height);
        void EnablePageFolder(int top, int height);
        void DisablePageFolder();
        void EnableStartButton(int top, StartButtonSize size, StartButtonStyle style, StartButtonTransitionMode transitionMode);
        void DisableStartButton();
        bool Enabled { get; set; }
        Size Size { get; }
        SidebarControlAttributes MenuBarAttributes { get; }
        SidebarControlAttributes ToolBarAttributes { get; }
        SidebarControlAttributes PageFolderAttributes { get; }
        /// <summary>
        /// Null while the start button is disabled.
        /// </summary>
        SidebarControlAttributes StartButtonAttributes { get; }
        IDictionary<Control, SidebarControlAttributes> ControlAttributes { get; }
        void Add(Control control, Rectangle bounds);
        void Remove(Control control);
        bool Contains(Control control);
        bool ZoneNavigationEnabled { get; set; }
        int ZoneNavigationPriority { get; set; }
    }
}
