/*
 * A control that exposes read-only caption text and a Click action.
 */
namespace Ralsanex.Kernos.UI.Automation
{
    public interface IAvsButton : IAvsControl
    {
        string Text
        {
            get;
        }

        void Click();
    }
}
