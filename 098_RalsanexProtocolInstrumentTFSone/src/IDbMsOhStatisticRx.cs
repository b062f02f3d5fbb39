/*
 * Received Ms overhead as read-only IDbData values: the raw byte per MsOverheadByteId, then typed
 * fields matching the sync status, SsBits, linear and ring Aps fields and S1Bits of the injection
 * side. Unlike IDbMsOhInjection, it has no ApsSwitchingMode, defaults or intrusive flags.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsOhStatisticRx : IDbObject
    {
        #region Instance Members

        /// <summary>
        /// Uses the same key type as the injection side, but the values carry no range check.
        /// </summary>
        IDictionary<MsOverheadByteId, IDbData<byte>> OverheadByteValues
        {get;}

        IDbData<SyncStatusMessage> SyncStatusMessage
        {get;}

        IDbData<SsBits> SsBits
        {get;}

        IDbData<ApsLinearRequest> ApsLinearRequest
        {get;}

        IDbData<ApsRingRequest> ApsRingRequest
        {get;}

        IDbData<ApsLinearChannelId> ApsLinearChannelId
        {get;}

        IDbData<ApsLinearProtectedChannelId> ApsLinearProtectedChannelId
        {get;}

        IDbData<ApsRingSourceNodeId> ApsRingSourceNodeId
        {get;}

        IDbData<ApsRingDestinationNodeId> ApsRingDestinationNodeId
        {get;}

        IDbData<ApsLinearArchitecture> ApsLinearArchitecture
        {get;}

        IDbData<ApsRingBridgeRequest> ApsRingBridgeRequest
        {get;}

        IDbData<ApsLinearOperationMode> ApsLinearOperationMode
        {get;}

        IDbData<ApsRingOperationMode> ApsRingOperationMode
        {get;}

        /// <summary>
        /// S1Bits is a plain byte, while SsBits and SyncStatusMessage are typed.
        /// </summary>
        IDbData<byte> S1Bits
        {get;}

        #endregion
    }


}
