namespace Ralsanex.Cfw.Optical
{
	/// <summary>
	/// A runnable command of a module.
	/// </summary>
	public interface ICommand : IRunnableComponent
	{
	}
}
