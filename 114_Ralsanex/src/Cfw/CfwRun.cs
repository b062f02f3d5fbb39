namespace Ralsanex.Cfw
{
	/// <summary>
	/// How a component or a symbol consumer runs: on the caller's thread or on the thread pool.
	/// </summary>
	public enum CfwRun
	{
		Synch,
		Asynch
	}
}
