using System;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Ensures that size changed events are handled and then propagated.
	/// </summary>
	internal class ResizeCustomPanel : Panel
	{
		override protected void OnSizeChanged(EventArgs e)
		{
			// Reading Handle forces the handle to exist, so the InvokeRequired check below is made
			// against a real window.
			IntPtr dummy = Handle; /* Ensure handle is created before checking
		because there are some weird cases in usercontrols that InvokeRequired returns false when there is no handle created*/
			if(IsHandleCreated && InvokeRequired)
			{
				// Queues the base handler onto the thread that owns the handle instead of running
				// it on the calling thread.
				BeginInvoke(new MethodInvoker(() => base.OnSizeChanged(e)));
			}
			else
			{
				base.OnSizeChanged(e);
			}
		}
	}


}
