namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	/// <summary>
	/// Base of the integrated and utility application parameter interfaces. Its GUID is not in the
	/// tree.
	/// </summary>
	public interface IAppParams
	{
	}
}
