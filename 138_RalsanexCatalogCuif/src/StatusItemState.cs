using System.Collections.Generic;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The state of a Catalog status item in the shell: whether it is visible. One state per item.
	/// </summary>
	internal class StatusItemState : IStatusItemState
	{
		private static readonly Dictionary<StatusItem, StatusItemState> states = new Dictionary<StatusItem, StatusItemState>();

		private StatusItemState()
		{
			Visible = true;
		}

		internal static StatusItemState Get(StatusItem statusItem)
		{
			StatusItemState state;
			if (!states.TryGetValue(statusItem, out state))
			{
				state = new StatusItemState();
				states.Add(statusItem, state);
			}
			return state;
		}

		public bool Visible { get; set; }
	}
}
