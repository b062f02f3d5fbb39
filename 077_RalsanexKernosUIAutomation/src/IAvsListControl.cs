/*
 * A list control whose selection can be read and set through its text, value or index, over an
 * item collection that callers can only read.
 */
namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents a list control.
    /// </summary>
   public interface IAvsListControl : IAvsControl
    {
        string Text
        {
            get;
            set;
        }
        object SelectedValue
        {
            get;
            set;
        }

        int SelectedIndex
        {
            get;
            set;
        }

        System.Collections.ObjectModel.ReadOnlyCollection<object> Items
        {
            get;
        }
    }
}
