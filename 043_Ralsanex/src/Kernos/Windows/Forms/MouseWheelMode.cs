namespace Ralsanex.Kernos.Windows.Forms;

/// <summary>
/// None is 0, so an unset field means the wheel is ignored.
/// </summary>
public enum MouseWheelMode
{
    None,
    Scroll,
    ChangeSelection,
    /// <summary>The wheel scrolls as many items per notch as the system's mouse wheel setting.</summary>
    Mouse
}
