namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Enumeration which indicates the state of a Frame section.
	/// </summary>
	public enum FrameSectionState
	{
		/// <summary>
		/// Represents the read only state, the user can not expand the section.
		/// </summary>
		ReadOnly,
		/// <summary>
		/// Represents the expandable state, the user can manually expand the section.
		/// </summary>
		Expandable
	}
}
