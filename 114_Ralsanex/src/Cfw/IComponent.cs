namespace Ralsanex.Cfw
{
	/// <summary>
	/// A component of the framework. Its state is kept per context (see <see cref="ComponentStatus"/>).
	/// </summary>
	public interface IComponent
	{
		/// <summary>The component holding this one, or null.</summary>
		IComponent Parent { get; }

		/// <summary>The framework of the component.</summary>
		IFramework Framework { get; }
	}
}
