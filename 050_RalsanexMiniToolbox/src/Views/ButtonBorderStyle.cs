/*
 * Three border styles, numbered 0 to 2; the default value is Normal.
 */
namespace Ralsanex.MiniToolbox.Views {
    public enum ButtonBorderStyle {
        Normal = 0,
        Solid = 1,
        SolidDouble = 2,
    }
}
