/*
 * Two line styles, three-dimensional and plain, numbered 0 and 1.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public enum LineType
{
    Line3D,
    LinePlain
}
