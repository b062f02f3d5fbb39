using System;
using System.Windows.Forms;

namespace Ralsanex.Cfw.UI
{
	/// <summary>
	/// A UI window over a Windows Forms control.
	/// </summary>
	public class ControlUIWindow : IUIWindow
	{
		private readonly Control control;

		public ControlUIWindow(Control control)
		{
			if (control == null) { throw new ArgumentNullException("control"); }
			this.control = control;
		}

		public Control GetControl()
		{
			return control;
		}

		public bool InvokeRequired
		{
			get { return control.InvokeRequired; }
		}

		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			return control.BeginInvoke(method, args);
		}

		public object EndInvoke(IAsyncResult result)
		{
			return control.EndInvoke(result);
		}

		public object Invoke(Delegate method, object[] args)
		{
			return control.Invoke(method, args);
		}

		public object Invoke(Delegate method)
		{
			return control.Invoke(method);
		}
	}
}
