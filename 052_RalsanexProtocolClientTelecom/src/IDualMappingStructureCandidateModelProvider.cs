using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides view with access to model properties for whole test case.
    /// Supports model property name and description globalization.
    /// </summary>
    /// <remarks>This is a dynamic compiler generated interface.</remarks>
    /// <typeparam name="TPrimaryMappingCtrl">The type of Primary Mapping Ctrl.</typeparam>
    /// <typeparam name="TSecondaryMapping">The type of secondary mapping.</typeparam>
    public interface IDualMappingStructureCandidateModelProvider<TPrimaryMappingCtrl, TSecondaryMapping> : IStructureCandidateModelProvider
    {
        /// <summary>
        /// Gets the Primary Content model idenfier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        IModelID PrimaryContentId { get; set; }

        /// <summary>
        /// Gets the Primary Content operation.
        /// </summary>
        /// <value>
        /// The Primary Content operation.
        /// </value>
        TPrimaryMappingCtrl PrimaryContentOperation { get; set; }
        
        /// <summary>
        /// Gets the Secondary Content model idenfier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        IModelID SecondaryContentId { get; set; }

        /// <summary>
        /// Gets the Secondary Content operation.
        /// </summary>
        /// <value>
        /// The Secondary Content operation.
        /// </value>
        TSecondaryMapping SecondaryContentOperation { get; set; }

    }
}
