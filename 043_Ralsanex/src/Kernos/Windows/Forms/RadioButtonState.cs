/*
 * Eight radio button states, unchecked then checked, each in normal, hover, clicked and disabled
 * order, numbered 0 to 7.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms;

internal enum RadioButtonState
{
    UncheckedNormal = 0,
    UncheckedHover = 1,
    UncheckedClicked = 2,
    UncheckedDisabled = 3,
    CheckedNormal = 4,
    CheckedHover = 5,
    CheckedClicked = 6,
    CheckedDisabled = 7
}
