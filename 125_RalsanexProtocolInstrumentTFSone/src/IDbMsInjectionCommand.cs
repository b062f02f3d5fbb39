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
    /// Database commands for injection objects on MS overheads.
    /// </summary>
    public interface IDbMsInjectionCommand
    {
     /// <summary>
     /// Sets the Alarm Type object.
     /// </summary>
     /// <param name="alarmType"> The Alarm Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Alarm Type Command.
     /// </returns>   
     ISerializedCommand CreateAlarmTypeCommand(       SdhMsLayerAlarmType alarmType );
     /// <summary>
     /// Sets the Alarm Burst Type object.
     /// </summary>
     /// <param name="alarmBurstType"> The Alarm Burst Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Alarm Burst Type Command.
     /// </returns>   
     ISerializedCommand CreateAlarmBurstTypeCommand(       SdhMsLayerAlarmType alarmBurstType );
     /// <summary>
     /// Sets the Manual Error Type object.
     /// </summary>
     /// <param name="manualErrorType"> The Manual Error Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Manual Error Type Command.
     /// </returns>   
     ISerializedCommand CreateManualErrorTypeCommand(       SdhMsLayerErrorType manualErrorType );
     /// <summary>
     /// Sets the Automated Error Type object.
     /// </summary>
     /// <param name="automatedErrorType"> The Automated Error Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Automated Error Type Command.
     /// </returns>   
     ISerializedCommand CreateAutomatedErrorTypeCommand(       SdhMsLayerErrorType automatedErrorType );
     /// <summary>
     /// Sets the Error Burst Type object.
     /// </summary>
     /// <param name="errorBurstType"> The Error Burst Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Error Burst Type Command.
     /// </returns>   
     ISerializedCommand CreateErrorBurstTypeCommand(       SdhMsLayerErrorType errorBurstType );
    }
}
