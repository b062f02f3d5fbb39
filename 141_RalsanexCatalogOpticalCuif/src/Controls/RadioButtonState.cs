/*
 * Six radio button visual states: checked or unchecked, each normal, clicked or disabled.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    internal enum RadioButtonState
    {
        UncheckedNormal,
        UncheckedClicked,
        UncheckedDisabled,
        CheckedNormal,
        CheckedClicked,
        CheckedDisabled,
    }
}
