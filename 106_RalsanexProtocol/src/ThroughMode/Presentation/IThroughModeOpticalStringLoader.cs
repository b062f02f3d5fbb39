/*
 * Adds power level, frequency and LOS label strings to the base string loader.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	public interface IThroughModeOpticalStringLoader : IStringLoader
	{
        string PowerLevel {get; }
		string Frequency { get; }
        string LOS { get; }
	}
}
