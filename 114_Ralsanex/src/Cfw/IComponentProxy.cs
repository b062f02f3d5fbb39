namespace Ralsanex.Cfw
{
	/// <summary>
	/// A component standing in front of another one.
	/// </summary>
	public interface IComponentProxy
	{
		/// <summary>The component at the end of the proxy chain.</summary>
		IComponent RootComponent { get; }
	}
}
