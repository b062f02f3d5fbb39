using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Defines the external ApsView
    /// </summary>
    internal interface IApsView : IApplicationViewContent
    {
        /// <summary>
        /// The mode of the view
        /// </summary>
        Direction Mode { set; }

        /// <summary>
        /// The Rx portion
        /// </summary>
        IApsViewRx Rx { get; }

        /// <summary>
        /// The Tx portion
        /// </summary>
        IApsViewTx Tx { get; }
    }
}
