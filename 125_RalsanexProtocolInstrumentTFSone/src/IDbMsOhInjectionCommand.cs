using System;


using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using DbClientServices = Ralsanex.Protocol.Instrument.Database; 
using TestSetupClientServices = Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup; 
 
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using DbExtendedTypes = Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes; 
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
 

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Database commands for overhead objects on MS overheads.
    /// </summary>
    public interface IDbMsOhInjectionCommand
    {
     /// <summary>
     /// Sets the Sync Status Message object.
     /// </summary>
     /// <param name="syncStatusMessage"> The Sync Status Message object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Sync Status Message Command.
     /// </returns>   
     ISerializedCommand CreateSyncStatusMessageCommand(       SyncStatusMessage syncStatusMessage );
     /// <summary>
     /// Sets the Ss Bits object.
     /// </summary>
     /// <param name="ssBits"> The Ss Bits object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Ss Bits Command.
     /// </returns>   
     ISerializedCommand CreateSsBitsCommand(       SsBits ssBits );
     /// <summary>
     /// Sets the S1 Bits object.
     /// </summary>
     /// <param name="s1Bits"> The S1 Bits object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for S1 Bits Command.
     /// </returns>   
     ISerializedCommand CreateS1BitsCommand(       byte s1Bits );
     /// <summary>
     /// Sets the value of a MS overhead byte.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh MultiSection overhead byte.
	 /// </param>
	 /// <param name="byteValue"> The byte value object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Overhead Byte Value Command.
     /// </returns>   
      ISerializedCommand CreateSetOverheadByteValueCommand(       MsOverheadByteId byteId,       byte byteValue );
     /// <summary>
     /// Sets the overhead byte is intrusive.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh MultiSection overhead byte.
	 /// </param>
	 /// <param name="byteValue"> The byte value object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Overhead Byte Intrusive Status Command.
     /// </returns>   
      ISerializedCommand CreateSetOverheadByteIntrusiveStatusCommand(       MsOverheadByteId byteId,       bool byteValue );
     /// <summary>
     /// Sets the APS bytes for Linear.
     /// </summary>
     /// <param name="apsRequest"> The Aps Request object to be set.
	 /// </param>
	 /// <param name="apsChannel"> The Aps Channel Id container to be set.
	 /// </param>
	 /// <param name="apsProtectedChannel"> The Aps Protected Channel Id container to be set.
	 /// </param>
	 /// <param name="apsArchitecture"> The Aps Architecture object to be set.
	 /// </param>
	 /// <param name="apsOperationMode"> The Aps Operation Mode object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Linear Aps Command.
     /// </returns>   
      ISerializedCommand CreateSetLinearApsCommand(       ApsLinearRequest apsRequest,       ApsLinearChannelId apsChannel,       ApsLinearProtectedChannelId apsProtectedChannel,       ApsLinearArchitecture apsArchitecture,       ApsLinearOperationMode apsOperationMode );
     /// <summary>
     /// Sets the APS bytes for Ring.
     /// </summary>
     /// <param name="apsRequest"> The Aps Request object to be set.
	 /// </param>
	 /// <param name="apsDestinationNodeId"> The Aps Destination Node Id object to be set.
	 /// </param>
	 /// <param name="apsSourceNodeId"> The Aps Source Node Id object to be set.
	 /// </param>
	 /// <param name="apsBridgeRequest"> The Aps Bridge Request object to be set.
	 /// </param>
	 /// <param name="apsOperationMode"> The Aps Operation Mode object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Ring Aps Command.
     /// </returns>   
      ISerializedCommand CreateSetRingApsCommand(       ApsRingRequest apsRequest,       ApsRingDestinationNodeId apsDestinationNodeId,       ApsRingSourceNodeId apsSourceNodeId,       ApsRingBridgeRequest apsBridgeRequest,       ApsRingOperationMode apsOperationMode );
     /// <summary>
     /// Restores the default value of a MS overhead byte.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh MultiSection overhead byte.
	 /// </param>
     /// <returns>
     /// The serialized command for Restore OH Byte Default Value Command.
     /// </returns>   
      ISerializedCommand CreateRestoreOhByteDefaultValueCommand(       MsOverheadByteId byteId );
    }
}
