/*
 * Instrument services model provider covering factory reset, restoring from or serializing to a
 * byte array, and rolling back a numbered test configuration.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using System;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IProtocolInstrumentServicesModelProvider : IModelProvider
    {
        IDbDirectorConfigurationLoadOperationManagerProcessor DirConfigLoadOperationMgrProcessor { get; }
        void RestoreToFactoryDefault();
        void RestoreFromDataModel(Byte[] savedTest);
        /// <summary>
        /// RestoreToFactoryDefaultService calls this with 0 after a failed restore.
        /// </summary>
        void RollBackTestConfiguration(Int16 testNumber);
        Byte[] SerializeToDataModel();
    }    
}
