namespace Ralsanex.Catalog.Cuif
{
	using System.Windows.Forms;
	using Ralsanex.Kernos;

	/// <summary>
	/// This class provides extension methods for the <see cref="Form"/> class.
	/// </summary>
	public static class FormExtensions
	{

		#region Protected and Private Members

		/// <summary>
		/// One system menu manager per form, reused on later calls for the same form.
		/// </summary>
		private static readonly WeakDictionary<Form, SystemMenuManager> managers =
			new WeakDictionary<Form, SystemMenuManager>();

		#endregion

		/// <summary>
		/// This method allows to set the state of the "Close" entry of the form system menu.
		/// </summary>
		/// <param name="form">The <see cref="Form"/> instance for which the "Close" menu entry shall
		/// be set.</param>
		/// <param name="enableState"><code>true</code> if the entry shall be enabled,
		/// <code>false</code> otherwise.</param>
		public static void SetCloseEnable(this Form form, bool enableState)
		{
			SystemMenuManager manager;
			if (!managers.TryGetValue(form, out manager))
			{
				manager = new SystemMenuManager(form, true);
				managers.Add(form, manager);
			}
			// Entries whose forms have been collected are pruned on every call.
			managers.RemoveCollectedEntries();
			manager.CloseState = enableState ?
				 SystemMenuManager.MenuItemState.DefaultEnabled :
				 SystemMenuManager.MenuItemState.DisabledAndGreyed;
		}

	}
}
