/*
 * A list of preset entries that also carries a column count and a button caption.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Collections.Generic;

    public interface ITextInputPresets : IList<ITextInputPreset>
    {
        int ColumnCount { get; set; }
        string ButtonText { get; set; }
    }
}
