/*
 * A control whose text can be both read and written.
 */
namespace Ralsanex.Kernos.UI.Automation
{
     public interface IAvsTextBox : IAvsControl
    {
        string Text
        {
            get;
            set;
        }
    }
}
