using System;
using System.Windows.Forms;

namespace Ralsanex.Common.UI.Controls.NestedControls
{
  public class NestedTableLayoutPanel : TableLayoutPanel
  {
    protected override void OnSizeChanged(EventArgs e)
    {
      //recreate handle so the BeginInvoke doesn't throw any exceptions
      var recreate = this.Handle;

      if (this.IsHandleCreated)
      {
        // Base handling, and so the SizeChanged event, runs later from the message queue.
        this.BeginInvoke(new MethodInvoker(() =>
        {
          base.OnSizeChanged(e);
        }));
      }
    }
  }
}
