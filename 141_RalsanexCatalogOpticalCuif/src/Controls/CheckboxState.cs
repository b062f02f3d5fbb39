/*
 * Twelve checkbox visual states: checked, unchecked and unknown, each combined with normal, hover,
 * clicked and disabled.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    internal enum CheckboxState
    {
        UncheckedNormal,
        UncheckedHover,
        UncheckedClicked,
        UncheckedDisabled,
        CheckedNormal,
        CheckedHover,
        CheckedClicked,
        CheckedDisabled,
        UnknownNormal,
        UnknownHover,
        UnknownClicked,
        UnknownDisabled
    }
}
