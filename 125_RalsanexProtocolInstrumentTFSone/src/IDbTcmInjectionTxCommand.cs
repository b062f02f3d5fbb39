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
    /// Database commands for injection objects on TCM.
    /// </summary>
    public interface IDbTcmInjectionTxCommand
    {
     /// <summary>
     /// Sets the Alarm Type object.
     /// </summary>
     /// <param name="alarmType"> The Alarm Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Alarm Type Command.
     /// </returns>   
     ISerializedCommand CreateAlarmTypeCommand(       TcmAlarmType alarmType );
     /// <summary>
     /// Sets the Manual Error Type object.
     /// </summary>
     /// <param name="manualErrorType"> The Manual Error Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Manual Error Type Command.
     /// </returns>   
     ISerializedCommand CreateManualErrorTypeCommand(       TcmErrorType manualErrorType );
     /// <summary>
     /// Sets the Automated Error Type object.
     /// </summary>
     /// <param name="automatedErrorType"> The Automated Error Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Automated Error Type Command.
     /// </returns>   
     ISerializedCommand CreateAutomatedErrorTypeCommand(       TcmErrorType automatedErrorType );
     /// <summary>
     /// Sets the Injected Apid object.
     /// </summary>
     /// <param name="injectedApid"> The Injected Apid object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Injected Apid Command.
     /// </returns>   
     ISerializedCommand CreateInjectedApidCommand(       ApidContainer injectedApid );
    }
}
