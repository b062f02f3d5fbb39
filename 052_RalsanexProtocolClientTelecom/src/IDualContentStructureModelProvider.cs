using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides view with access to model properties for whole test case.
    /// Supports model property name and description globalization.
    /// </summary>
    public interface IDualContentStructureModelProvider : IStructureModelProvider
    {
        /// <summary>
        /// Gets the Primary Content Rx model idenfier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        IModelID PrimaryContentRxId { get; }
        /// <summary>
        /// Gets the Primary Content Tx model idenfier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        IModelID PrimaryContentTxId { get; }

        /// <summary>
        /// Gets the Secondary Content Rx model idenfier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        IModelID SecondaryContentRxId { get; }
        
        /// <summary>
        /// Gets the Secondary Content Tx model idenfier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        IModelID SecondaryContentTxId { get; }

    }
}
