/*
 * Adds a single Frequency label string to the base string loader.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	public interface IThroughModeElectricalRJ45StringLoader : IStringLoader
	{
		string Frequency { get; }
	}
}
