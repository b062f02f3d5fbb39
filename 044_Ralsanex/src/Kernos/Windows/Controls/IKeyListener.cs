using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A control that handles some keys itself while it is the navigation stop.
    /// </summary>
    public interface IKeyListener
    {
        bool IsKeyHandled(Keys key);

        void ProcessKey(Keys key);
    }
}
