/*
 * Compile-time size constants: label height 35, label width 120, button size 64.
 */
namespace Ralsanex.MiniToolbox.Views {
    internal static class IconPanelProperty {
        public const int LABEL_HEIGHT = 35;
        public const int LABEL_WIDTH = 120;
        public const int BUTTON_SIZE = 64;
    }
}
