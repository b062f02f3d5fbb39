/*
 * Delegate types for an edition control's key presses, each carrying the current selection, and
 * for picking a preset value.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Windows.Forms;

    public delegate void EditionControlSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght);
    public delegate void EditionControlNormalKeyPress(char character, int selectionStart, int selectionLenght);
    public delegate void EditionControlPresetEntrySelection(string value);    
}
