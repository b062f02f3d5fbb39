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
    /// Database commands used to set the SONET/SDH configuration settings (config that is not SIGNAL LEVEL
    /// dependent and is the same for all the LO/HO subsystems).
    /// </summary>
    public interface IDbSonetSdhPersistentSettingsCommand
    {
     /// <summary>
     /// Sets the Hop Background Traffic object.
     /// </summary>
     /// <param name="hopBackgroundTraffic"> the Hop Background Traffic object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Hop Background Traffic Command.
     /// </returns>   
      ISerializedCommand CreateHopBackgroundTrafficCommand(       SdhBackgroundTraffic hopBackgroundTraffic );
     /// <summary>
     /// Sets the Lop Background Traffic object.
     /// </summary>
     /// <param name="lopBackgroundTraffic"> the Lop Background Traffic object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Lop Background Traffic Command.
     /// </returns>   
      ISerializedCommand CreateLopBackgroundTrafficCommand(       SdhBackgroundTraffic lopBackgroundTraffic );
     /// <summary>
     /// Sets the Sts-1 Stuff Column Bulk Overwrite status object.
     /// </summary>
     /// <param name="sts1StuffColumnBulkOverwrite"> true if Sts-1 Stuff Column Bulk Overwrite, false otherwise.
	 /// </param>
     /// <returns>
     /// The serialized command for Sts1 Stuff Column Bulk Overwrite Command.
     /// </returns>   
      ISerializedCommand CreateSts1StuffColumnBulkOverwriteCommand(       bool sts1StuffColumnBulkOverwrite );
     /// <summary>
     /// Sets the Stm-64 Rei Computation Method object.
     /// </summary>
     /// <param name="stm64ReiComputationMethod"> the Stm-64 Rei Computation Method object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Stm64 Rei Computation Method Command.
     /// </returns>   
      ISerializedCommand CreateStm64ReiComputationMethodCommand(       Stm64ReiComputationMethod stm64ReiComputationMethod );
    }
}
