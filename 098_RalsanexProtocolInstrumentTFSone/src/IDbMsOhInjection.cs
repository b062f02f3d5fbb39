/*
 * Ms overhead injection state. Raw bytes are held per MsOverheadByteId as a range-checked value, a
 * fixed default and an intrusive flag. The sync status, SsBits, S1Bits and the linear and ring Aps
 * fields are exposed as typed selections, and IDbMsOhInjectionCtrl carries the matching setters
 * and calls.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsOhInjection : IDbObject
    {
        #region Instance Members

        IDictionary<MsOverheadByteId, IDbDataValidRange<byte>> OverheadByteValues
        {get;}

        IDictionary<MsOverheadByteId, byte> OverheadByteDefaultValues
        {get;}

        /// <summary>
        /// Per-byte flag, set one byte at a time through
        /// IDbMsOhInjectionCtrl.SetOverheadByteIntrusiveStatus.
        /// </summary>
        IDictionary<MsOverheadByteId, IDbData<bool>> OverheadByteIntrusiveStatuses
        {get;}

        /// <summary>
        /// A single summary flag for the whole set of bytes, separate from the per-byte defaults.
        /// </summary>
        IDbData<bool> AllOverheadBytesAtTheirDefaultValue
        {get;}

        IDbDataValidList<SyncStatusMessage> SyncStatusMessage
        {get;}

        IDbDataValidList<SsBits> SsBits
        {get;}

        /// <summary>
        /// IDbMsOhInjectionRx also has ApsSwitchingMode, but IDbMsOhInjectionCtrl has no setter for
        /// it.
        /// </summary>
        IDbDataValidList<ApsSwitchingMode> ApsSwitchingMode
        {get;}

        /// <summary>
        /// IDbMsOhInjectionCtrl sets the linear Aps fields only together through SetLinearAps, and
        /// the ring fields only through SetRingAps.
        /// </summary>
        IDbDataValidList<ApsLinearRequest> ApsLinearRequest
        {get;}

        IDbDataValidList<ApsRingRequest> ApsRingRequest
        {get;}

        IDbDataValidList<ApsLinearChannelId> ApsLinearChannelId
        {get;}

        IDbDataValidList<ApsLinearProtectedChannelId> ApsLinearProtectedChannelId
        {get;}

        IDbDataValidList<ApsRingSourceNodeId> ApsRingSourceNodeId
        {get;}

        IDbDataValidList<ApsRingDestinationNodeId> ApsRingDestinationNodeId
        {get;}

        IDbDataValidList<ApsLinearArchitecture> ApsLinearArchitecture
        {get;}

        IDbDataValidList<ApsRingBridgeRequest> ApsRingBridgeRequest
        {get;}

        IDbDataValidList<ApsLinearOperationMode> ApsLinearOperationMode
        {get;}

        IDbDataValidList<ApsRingOperationMode> ApsRingOperationMode
        {get;}

        IDbDataValidRange<byte> S1Bits
        {get;}

        #endregion
    }


}
