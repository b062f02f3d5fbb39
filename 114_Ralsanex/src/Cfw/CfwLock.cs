namespace Ralsanex.Cfw
{
	/// <summary>
	/// The lock a runnable component takes on its parent while it runs.
	/// </summary>
	public enum CfwLock
	{
		NoLock
	}
}
