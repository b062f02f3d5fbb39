namespace Ralsanex.Cfw.Optical
{
	/// <summary>
	/// A runnable service with its per-context status and configuration.
	/// </summary>
	public interface IService : IRunnableComponent
	{
		ComponentStatus GetStatus(IContext context);

		IConfig GetConfig(IContext context);

		void SetConfig(IContext context, IConfig config);

		IConfig CreateDefaultConfig(IContext context);
	}
}
