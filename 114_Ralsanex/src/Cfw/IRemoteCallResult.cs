namespace Ralsanex.Cfw
{
	/// <summary>
	/// The result of a remote call.
	/// </summary>
	public interface IRemoteCallResult
	{
	}
}
