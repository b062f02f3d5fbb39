/*
 * View contract for an input dialog's edit box: title and text, presets to offer, events for key
 * presses and preset picks, and selection and focus control.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public interface IEditionControl
    {
        string TitleLabelText { get; set; }
        string Text { get; set; }
        ITextInputPresets Presets { set; }
        event EditionControlSpecialKeyPress SpecialKeyPress;
        event EditionControlNormalKeyPress NormalKeyPress;
        event EditionControlPresetEntrySelection PresetEntrySelection;

        void SetSelectionState(int selectionStart, int selectionLenght);
        void SetFocus();
        void SetFocusOnPresetsButton();
    }
}
