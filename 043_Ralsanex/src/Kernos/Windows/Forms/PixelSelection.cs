/*
 * Two pixel corner choices backed by int, top-left as 0 and bottom-left as 1.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public enum PixelSelection : int
{
    TopLeft = 0x00,
    BottomLeft = 0x01
}
