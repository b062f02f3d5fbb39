namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	/// <summary>
	/// The translated controls of a dialog (its XControls); nothing in the tree calls a member of
	/// it, and its GUID is not in the tree.
	/// </summary>
	public interface XTranslationCollection
	{
	}
}
