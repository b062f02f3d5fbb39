using System.Collections.Generic;

namespace Ralsanex.Cfw
{
	/// <summary>
	/// The configuration of a component, as named elements.
	/// </summary>
	public interface IConfig
	{
		IDictionary<string, object> ConfigElements { get; }
	}
}
