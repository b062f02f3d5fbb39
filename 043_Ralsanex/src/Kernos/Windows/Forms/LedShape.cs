/*
 * Two LED shapes, elliptical and rectangular, as consecutive values from 0.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public enum LedShape
{
    LedElliptical,
    LedRectangular
}
