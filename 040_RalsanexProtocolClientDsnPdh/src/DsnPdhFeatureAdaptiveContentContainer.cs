/*
 * Holds the mapping, position container, FEAC and FDL flags, and globalization processor as open
 * settable properties.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DsnPdhFeatureAdaptiveContentContainer : IDsnPdhAdaptiveContent
	{
		public bool IsContentValid
		{
			// Always true, whatever the properties hold, unset or null included.
			get { return true; }
		}

		public DsnPdhMapping Mapping { get; set; }
		public ITFDsnPdhPositionContainer DsnPdhPositionContainer { get; set; }
		public bool IsFeacEnabled { get; set; }
		public bool IsFdlEnabled { get; set; }
		public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; set; }
	}
}
