namespace Ralsanex.Cfw
{
	/// <summary>
	/// A component that runs in a context.
	/// </summary>
	public interface IRunnableComponent : IComponent
	{
		RunnableComponentStatus Execute(IContext context, IRunnableListener listener);
	}
}
