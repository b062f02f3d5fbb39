namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The main form's side bar: where its menu bar, tool bar and page folder stand, and whether the side bar
    /// takes part in keypad zone navigation.
    /// </summary>
    public interface ISideBarService
    {
        void EnableMenuBar(int top, int height);
        void EnableToolBar(int rows, int columns, int top, int height);
        void EnablePageFolder(int top, int height);
        bool ZoneNavigationEnabled { get; set; }
        int ZoneNavigationPriority { get; set; }
    }
}
