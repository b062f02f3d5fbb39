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
    /// Database commands for indication objects on MS overheads.
    /// </summary>
    public interface IDbMsOhInjectionRxCommand
    {
     /// <summary>
     /// Sets the Aps Switching Mode object for indication.
     /// </summary>
     /// <param name="apsSwitchingMode"> The Aps Switching Mode object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Aps Switching Mode Command.
     /// </returns>   
     ISerializedCommand CreateApsSwitchingModeCommand(       ApsSwitchingMode apsSwitchingMode );
    }
}
