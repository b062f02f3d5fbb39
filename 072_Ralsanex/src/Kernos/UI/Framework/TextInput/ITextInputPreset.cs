/*
 * One preset entry, holding the text value it supplies.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public interface ITextInputPreset
    {
        string StringValue { get; set; }
    }
}
