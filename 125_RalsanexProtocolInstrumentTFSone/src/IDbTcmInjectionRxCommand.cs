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
    /// Database commands for indication objects on TCM.
    /// </summary>
    public interface IDbTcmInjectionRxCommand
    {
     /// <summary>
     /// Sets the Expected Apid object.
     /// </summary>
     /// <param name="expectedApid"> The Expected Apid object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Expected Apid Command.
     /// </returns>   
      ISerializedCommand CreateExpectedApidCommand(       ApidContainer expectedApid );
     /// <summary>
     /// Sets the Monitoring Alarm Tim object.
     /// </summary>
     /// <param name="monitoringAlarmTim"> The Monitoring Alarm Tim object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Monitoring Alarm Tim Command.
     /// </returns>   
      ISerializedCommand CreateMonitoringAlarmTimCommand(       bool monitoringAlarmTim );
     /// <summary>
     /// Sets the Monitoring Alarm Uneq object.
     /// </summary>
     /// <param name="monitoringAlarmUneq"> The Monitoring Alarm Uneq object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Monitoring Alarm Uneq Command.
     /// </returns>   
      ISerializedCommand CreateMonitoringAlarmUneqCommand(       bool monitoringAlarmUneq );
     /// <summary>
     /// Automatically copies trace message from received to expected for TIM evaluation.
     /// </summary>
     /// <returns>
     /// The serialized command for Copy Trace From Received Command.
     /// </returns>   
      ISerializedCommand CreateCopyTraceFromReceivedCommand();
    }
}
