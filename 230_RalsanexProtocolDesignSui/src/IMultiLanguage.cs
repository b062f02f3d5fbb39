namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Interface for forms and controls that load their translated strings.
	/// </summary>
	public interface IMultiLanguage
	{
		/// <summary>
		/// Load the translated strings.
		/// </summary>
		void LoadStrings();
	}
}
