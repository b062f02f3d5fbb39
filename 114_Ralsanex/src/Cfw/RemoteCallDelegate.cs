namespace Ralsanex.Cfw
{
	/// <summary>
	/// The method a remote call's action names.
	/// </summary>
	public delegate void RemoteCallDelegate(IContext context, RemoteCallData callData);
}
