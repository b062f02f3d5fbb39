namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Enumeration which gives the different possible state of view for a Frame section.
	/// </summary>
	public enum FrameSectionViewType
	{
		/// <summary>
		/// Represents a summary view state for the section.
		/// </summary>
		Summary,
		/// <summary>
		/// Represents a complete view state for the section.
		/// </summary>
		Complete
	}
}
