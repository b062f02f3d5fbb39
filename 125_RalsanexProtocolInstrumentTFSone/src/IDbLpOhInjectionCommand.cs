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
    /// Database commands for overhead objects on LP overheads.
    /// </summary>
    public interface IDbLpOhInjectionCommand
    {
     /// <summary>
     /// Sets the SdhLowPath's Path Signal Label object.
     /// </summary>
     /// <param name="pathSignalLabel"> The Path Signal Label object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Path Signal Label Command.
     /// </returns>   
      ISerializedCommand CreatePathSignalLabelCommand(       VtSignalLabel pathSignalLabel );
     /// <summary>
     /// Sets the value of a LP overhead byte.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh LoPath overhead byte.
	 /// </param>
	 /// <param name="byteValue"> The byte value object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Overhead Byte Value Command.
     /// </returns>   
      ISerializedCommand CreateSetOverheadByteValueCommand(       LowPathOverheadByteId byteId,       byte byteValue );
     /// <summary>
     /// Restores the default value of a LP overhead byte.
     /// </summary>
     /// <param name="byteId"> The identifier of the TunerFrame Sonet/Sdh LoPath overhead byte.
	 /// </param>
     /// <returns>
     /// The serialized command for Restore OH Byte Default Value Command.
     /// </returns>   
      ISerializedCommand CreateRestoreOhByteDefaultValueCommand(       LowPathOverheadByteId byteId );
    }
}
