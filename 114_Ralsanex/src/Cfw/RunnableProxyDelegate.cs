namespace Ralsanex.Cfw
{
	/// <summary>
	/// Gives the proxy to run in place of a runnable component, or null to keep it.
	/// </summary>
	public delegate IRunnableComponent RunnableProxyDelegate(IContext context, IRunnableComponent runnable,
		CfwRunnableComponent cfwRunnable, CfwComponent cfwComponent);
}
