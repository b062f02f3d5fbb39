/*
 * A control with read-only caption text and a checked state that can be read and set.
 */
namespace Ralsanex.Kernos.UI.Automation
{
    public interface IAvsToggleControl : IAvsControl
    {
        string Text
        {
            get;
        }

        bool Checked
        {
            get;
            set;
        }
    }
}
