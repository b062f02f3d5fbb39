/*
 * Gives access to the main form's Windows Forms status strip.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IStatusStripService
    {
        StatusStrip MainFormStatusStrip { get; }
    }
}
