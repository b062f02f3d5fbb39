/*
 * Write side of IDbMsOhInjection. Single bytes and their intrusive flags are set by
 * MsOverheadByteId, the sync status, SsBits and S1Bits are set directly, and the Aps fields are
 * set in grouped calls.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsOhInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SyncStatusMessage SyncStatusMessage
        {set;}

        SsBits SsBits
        {set;}

        byte S1Bits
        {set;}

        void SetOverheadByteValue(MsOverheadByteId byteId, byte byteValue);

        /// <summary>
        /// The byteValue parameter is a bool flag, not a byte.
        /// </summary>
        void SetOverheadByteIntrusiveStatus(MsOverheadByteId byteId, bool byteValue);

        /// <summary>
        /// Takes all five linear Aps fields in one call, so a caller must supply every field even
        /// to change one.
        /// </summary>
        void SetLinearAps(ApsLinearRequest apsRequest, ApsLinearChannelId apsChannel, ApsLinearProtectedChannelId apsProtectedChannel, 
          ApsLinearArchitecture apsArchitecture, ApsLinearOperationMode apsOperationMode);

        void SetRingAps(ApsRingRequest apsRequest, ApsRingDestinationNodeId apsDestinationNodeId, ApsRingSourceNodeId apsSourceNodeId, 
          ApsRingBridgeRequest apsBridgeRequest, ApsRingOperationMode apsOperationMode);

        void RestoreOhByteDefaultValue(MsOverheadByteId byteId);

        #endregion
    }



}
