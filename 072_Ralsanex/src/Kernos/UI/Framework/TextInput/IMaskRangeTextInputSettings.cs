/*
 * Input settings that add a mask pattern plus minimum and maximum values kept as strings.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public interface IMaskRangeTextInputSettings : ITextInputSettings
    {
        string MaskString { get; set; }
        string MaxValue { get; set; }
        string MinValue { get; set; }
    }
}
