namespace Ralsanex.Cfw.Optical
{
	/// <summary>
	/// A module: its commands, and a lock held per context.
	/// </summary>
	public interface IModule : ICompositeComponent
	{
		ICommand Initialize { get; }

		ICommand SelfTest { get; }

		ICommand Close { get; }

		void Lock(IContext context);

		void Unlock(IContext context);

		bool IsLocked(IContext context);
	}
}
