/*
 * A control whose only addition is read-only caption text.
 */
namespace Ralsanex.Kernos.UI.Automation
{
   public interface IAvsLabel : IAvsControl
    {
        string Text
        {
            get;
        }
    }
}
