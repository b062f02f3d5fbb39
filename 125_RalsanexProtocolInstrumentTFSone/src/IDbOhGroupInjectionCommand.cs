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
    /// Database commands for overhead group objects.
    /// </summary>
    public interface IDbOhGroupInjectionCommand
    {
     /// <summary>
     /// Resets the Intrusive Status for all Overhead bytes.
     /// </summary>
     /// <returns>
     /// The serialized command for Reset All Byte Intrusive Status Command.
     /// </returns>   
      ISerializedCommand CreateResetAllByteIntrusiveStatusCommand();
     /// <summary>
     /// Restores the default value for all the overhead bytes.
     /// </summary>
     /// <returns>
     /// The serialized command for Reset All Oh Byte Values To Default Command.
     /// </returns>   
      ISerializedCommand CreateResetAllOhByteValuesToDefaultCommand();
    }
}
