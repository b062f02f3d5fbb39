/*
 * Four directions: right, left, up and down, with default values 0 to 3.
 */
#region Using

using Ralsanex.FastReporter.OLMPlug.Classes.UI.Controls;

#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;

public enum CellSelection
{
    Right,
    Left,
    Up,
    Down
}
