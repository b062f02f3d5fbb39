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
    /// Database commands for configuration coupled objects on TCM.
    /// </summary>
    public interface IDbTcmConfigurationCoupledCommand
    {
     /// <summary>
     /// Sets the Tcm Enable object.
     /// </summary>
     /// <param name="tcmEnable"> The Tcm Enable object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Tcm Enable Command.
     /// </returns>   
      ISerializedCommand CreateTcmEnableCommand(       bool tcmEnable );
     /// <summary>
     /// Sets the If TCM is managed object.
     /// </summary>
     /// <param name="supported"> The If TCM is managed object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Supported Command.
     /// </returns>   
      ISerializedCommand CreateSupportedCommand(       bool supported );
    }
}
