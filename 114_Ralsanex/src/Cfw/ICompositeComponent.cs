using System.Collections.Generic;

namespace Ralsanex.Cfw
{
	/// <summary>
	/// A component made of child components, enumerated in order.
	/// </summary>
	public interface ICompositeComponent : IComponent, IEnumerable<IComponent>
	{
	}
}
