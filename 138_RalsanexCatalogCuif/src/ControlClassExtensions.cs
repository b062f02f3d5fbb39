namespace Ralsanex.Catalog.Cuif
{
	using System.Windows.Forms;

	/// <summary>
	/// This class provides extension methods for the <see cref="Control"/> class.
	/// </summary>
	public static class ControlClassExtensions
	{
		#region Protected and Private Members

		/// <summary>
		/// Focus is queued through BeginInvoke, so it runs on the control's thread after this call
		/// returns.
		/// </summary>
		private delegate void SetFocusDelegate(Control control);

		#endregion

		/// <summary>
		/// This method executes the <see cref="Control.Focus"/> method on the control
		/// thread.
		/// </summary>
		/// <param name="control">The control on which the focus is requested.</param>
		public static void SetFocusAsync(this Control control)
		{
			// BeginInvoke needs the control's window handle to exist; otherwise it throws
			// InvalidOperationException.
			control.BeginInvoke(new SetFocusDelegate(SetFocus), new object[] { control });
		}

		private static void SetFocus(Control control)
		{
			control.Focus();
		}
	}
}
