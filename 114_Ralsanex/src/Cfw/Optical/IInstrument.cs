namespace Ralsanex.Cfw.Optical
{
	/// <summary>
	/// An instrument: its processes.
	/// </summary>
	public interface IInstrument : ICompositeComponent
	{
		IProcess Initialize { get; }

		IProcess SelfTest { get; }

		IProcess Close { get; }
	}
}
