/*
 * Input settings that give minimum and maximum character counts for a password.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public interface IPasswordStringTextInputSettings : ITextInputSettings
    {
        int MinChar { get; set; }
        int MaxChar { get; set; }
    }
}
