using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Provider for confirming a topology change across both signal structures.
	/// </summary>
	public interface ISonetSdhDsnPdhTopologyChangeConfirmationModelProvider : IDualContentStructureModelProvider
	{
		/// <summary>
		/// Provides access to the layer and the mapping globalization processor
		/// </summary>
		IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
	}
}
