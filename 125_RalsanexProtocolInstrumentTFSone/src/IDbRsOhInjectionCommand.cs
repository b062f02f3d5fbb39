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
    /// Database commands for overhead objects on RS overheads.
    /// </summary>
    public interface IDbRsOhInjectionCommand
    {
     /// <summary>
     /// Sets the value of a RS overhead byte.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh Regenerator overhead byte.
	 /// </param>
	 /// <param name="byteValue"> The byte value object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Overhead Byte Value Command.
     /// </returns>   
      ISerializedCommand CreateSetOverheadByteValueCommand(       RsOverheadByteId byteId,       byte byteValue );
     /// <summary>
     /// Sets the overhead byte is intrusive.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh Regenerator overhead byte.
	 /// </param>
	 /// <param name="byteValue"> The byte value object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Overhead Byte Intrusive Status Command.
     /// </returns>   
      ISerializedCommand CreateSetOverheadByteIntrusiveStatusCommand(       RsOverheadByteId byteId,       bool byteValue );
     /// <summary>
     /// Restores the default value of a RS overhead byte.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh Regenerator overhead byte.
	 /// </param>
     /// <returns>
     /// The serialized command for Restore OH Byte Default Value Command.
     /// </returns>   
      ISerializedCommand CreateRestoreOhByteDefaultValueCommand(       RsOverheadByteId byteId );
    }
}
