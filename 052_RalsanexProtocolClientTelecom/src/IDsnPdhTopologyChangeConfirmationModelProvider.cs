using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides view with access to model properties for whole test case.
    /// Supports model property name and description globalization.
    /// </summary>
    /// <remarks>
    /// This is the dynamic compiler generated interface
    /// Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Client\TFDsnPdhBertConfirmationModelProviderGenerator.cs
    /// </remarks>
    public interface IDsnPdhTopologyChangeConfirmationModelProvider : ISingleContentStructureModelProvider
    {
        /// <summary>
        /// Gets the  layer and mapping globalization processor.
        /// </summary>
        /// <value>
        /// The  layer and mapping globalization processor.
        /// </value>
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
