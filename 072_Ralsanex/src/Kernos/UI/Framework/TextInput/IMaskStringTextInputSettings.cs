/*
 * Input settings that add a mask pattern and a maximum character count.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public interface IMaskStringTextInputSettings : ITextInputSettings
    {
        string MaskString { get; set; }
        int MaxChar { get; set; }
    }
}
