using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to model properties 
    /// for a test that modify structure
    /// </summary>
    /// <remarks>This is a static interface</remarks>
    public interface IDsnPdhModifyStructureModelProvider : ISingleMappingStructureCandidateModelProvider<IDbDsnPdhSetupCtrl>
    {
        /// <summary>
        /// Gets or sets the  layer and mapping globalization processor.
        /// </summary>
        /// <value>
        /// The  layer and mapping globalization processor.
        /// </value>
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; set; }
    }
}
