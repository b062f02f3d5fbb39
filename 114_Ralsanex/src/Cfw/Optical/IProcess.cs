namespace Ralsanex.Cfw.Optical
{
	/// <summary>
	/// A runnable process of an instrument.
	/// </summary>
	public interface IProcess : IRunnableComponent
	{
	}
}
