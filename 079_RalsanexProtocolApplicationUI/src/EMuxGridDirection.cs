namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Class that represents the direction status for MuxGrid node columns.
	/// </summary>
	public enum EMuxGridDirection
	{
		/// <summary>
		/// In the general education, the flow goes from left to right equivalent side.
		/// </summary>
		LeftToRight,
		/// <summary>
		/// More rarely, the flow goes from right to left.
		/// </summary>
		RightToLeft
	}
}
