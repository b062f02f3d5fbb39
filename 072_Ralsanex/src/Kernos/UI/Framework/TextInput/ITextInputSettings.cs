/*
 * Base settings for any input: a caption for the value and its presets.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public interface ITextInputSettings
    {
        string TextInputValueCaption { get; set; }
        ITextInputPresets Presets { get; set; }
    }
}
