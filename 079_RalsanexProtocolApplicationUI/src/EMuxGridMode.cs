namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Class that represents the mode status for a MuxGrid.
	/// </summary>
	public enum EMuxGridMode
	{
		/// <summary>
		/// Mode in which the MuxGrid elements are in the normal state.
		/// </summary>
		Normal,
		/// <summary>
		/// Mode in which the MuxGrid elements are in the View only.
		/// </summary>
		ViewOnly
	}
}
