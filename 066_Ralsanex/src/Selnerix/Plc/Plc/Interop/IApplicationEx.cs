namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	/// <summary>
	/// Base of the integrated and utility application interfaces, which declare their members
	/// themselves. Its GUID is not in the tree.
	/// </summary>
	public interface IApplicationEx
	{
	}
}
