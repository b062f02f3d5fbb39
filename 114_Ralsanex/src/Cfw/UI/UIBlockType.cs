namespace Ralsanex.Cfw.UI
{
	/// <summary>
	/// The kind of a UI block (a timed piece of UI work a manager reports when it completes).
	/// </summary>
	public enum UIBlockType
	{
		Action,
		Wait
	}
}
