using System.Windows.Forms;

namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// The results area of the fiber test tab. MainFormFiberTest paints the length, CD and PMD
    /// results on it in its Paint handler and copies the remaining-time strip onto it between
    /// repaints.
    /// </summary>
    public class FiberTestControl : Panel
    {
    }
}
