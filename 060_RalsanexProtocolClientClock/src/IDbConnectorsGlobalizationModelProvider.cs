/*
 * Extends the model provider contract with one read-only InterfaceCapabilities value.
 */
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IDbConnectorsGlobalizationModelProvider : IModelProvider
    {
        /// <summary>
        /// Get-only here, so code that holds only this interface can read the capabilities object
        /// but cannot replace it.
        /// </summary>
        IInterfaceCapabilities InterfaceCapabilities { get; }
    }
}
