namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The state of the Catalog's start item: one for the application, kept when the start item is replaced.
	/// </summary>
	internal class StartItemState : MenuItemState, IStartItemState
	{
		private static StartItemState instance;

		internal static StartItemState Get()
		{
			return instance ?? (instance = new StartItemState());
		}

		/// <summary>
		/// Counts the replacements of the start item.
		/// </summary>
		internal int ReplacementCount { get; private set; }

		public void NotifyItemReplaced()
		{
			ReplacementCount++;
		}
	}
}
