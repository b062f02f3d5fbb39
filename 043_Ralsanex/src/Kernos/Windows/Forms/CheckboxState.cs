/*
 * Twelve checkbox states, unchecked then checked then unknown, each in normal, hover, clicked and
 * disabled order, so value / 4 gives the check state and value % 4 the interaction.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms;

internal enum CheckboxState
{
    UncheckedNormal = 0,
    UncheckedHover = 1,
    UncheckedClicked = 2,
    UncheckedDisabled = 3,
    CheckedNormal = 4,
    CheckedHover = 5,
    CheckedClicked = 6,
    CheckedDisabled = 7,
    UnknownNormal = 8,
    UnknownHover = 9,
    UnknownClicked = 10,
    UnknownDisabled = 11
}
