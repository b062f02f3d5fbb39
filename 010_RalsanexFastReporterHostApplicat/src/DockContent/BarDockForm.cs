using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// A window whose content is docked on a bar of the main form: the bar it belongs to.
    /// </summary>
    internal class BarDockForm<T> : Form where T : class
    {
        internal T DotNetBarDockForm { get; set; }
    }
}
