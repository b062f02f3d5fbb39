using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// Restarts the main form's idle timer on each key press or mouse action, so that the auto-refresh folder is
    /// read only once the user has left the program alone for the interval set. A timer tagged "Stopped" stays
    /// stopped. No message is filtered out.
    /// </summary>
    internal sealed class MessageFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_MOUSEWHEEL = 0x020A;

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN || (m.Msg >= WM_MOUSEMOVE && m.Msg <= WM_MOUSEWHEEL))
            {
                Timer timer = FastReporterHaServices.CreateInstance().GetService<MainForm>()?.TimerIdle;
                if (timer != null && timer.Enabled && !"Stopped".Equals(timer.Tag))
                {
                    timer.Stop();
                    timer.Start();
                }
            }
            return false;
        }
    }
}
