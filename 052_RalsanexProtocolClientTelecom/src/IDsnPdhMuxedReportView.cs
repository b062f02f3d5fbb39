using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application report presenter with access to 
    /// the appropriate report view items.
    /// The view items are generated dynamically at runtime by 
    /// the forward report report item and configuration mechanism.
    /// </summary>
    /// <remarks>
    /// This is a dynamic compiler generated interface.
    /// The types of views that are generated depend on the report elements configuration in 
    /// the view model file for the test case being executed.
    /// If there is nothing in the view model file then this interface will be empty.
    /// This interface is used in Inst760x_TF5_PXI8133.DsnPdh.ClientGeneratorSource\Report\TFDSnPDhMuxedReportGenerator.cs
    /// </remarks>
    public interface IDsnPdhMuxedReportView : IApplicationViewContent
    {
        /// <summary>
        /// Gets the framing.
        /// </summary>
        /// <value>
        /// The framing.
        /// </value>
        IListViewItem Framing { get; }
    }
}
