using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Panel of the main window that hosts views. _innerBounds is the area inside its Padding,
    /// where derived panels place their content; BeginUpdate and EndUpdate bracket a batch of
    /// changes with one layout at the end.
    /// </summary>
    public class WorkspacePanel : Panel
    {
        protected Rectangle _innerBounds;

        public WorkspacePanel()
        {
            _innerBounds = DisplayRectangle;
        }

        public virtual void BeginUpdate()
        {
            SuspendLayout();
        }

        public virtual void EndUpdate()
        {
            ResumeLayout(true);
        }

        protected override void OnResize(EventArgs e)
        {
            _innerBounds = DisplayRectangle;
            base.OnResize(e);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            _innerBounds = DisplayRectangle;
            base.OnPaddingChanged(e);
        }
    }
}
