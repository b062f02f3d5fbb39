/*
 * Horizontal or vertical orientation, as values 0 and 1.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public enum Orientation
{
    Horizontal,
    Vertical
}
