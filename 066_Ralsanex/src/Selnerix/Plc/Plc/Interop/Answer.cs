namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	/// <summary>
	/// The object an application stub gets with QueryEndSession, through which it answers. Its GUID
	/// is not in the tree.
	/// </summary>
	public interface Answer
	{
	}
}
