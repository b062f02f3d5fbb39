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
    /// Database commands for injection objects on LP overheads.
    /// </summary>
    public interface IDbLpInjectionCommand
    {
     /// <summary>
     /// Sets the Alarm Type object.
     /// </summary>
     /// <param name="alarmType"> The Alarm Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Alarm Type Command.
     /// </returns>   
     ISerializedCommand CreateAlarmTypeCommand(       SdhLowPathAlarmType alarmType );
     /// <summary>
     /// Sets the Alarm Burst Type object.
     /// </summary>
     /// <param name="alarmBurstType"> The Alarm Burst Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Alarm Burst Type Command.
     /// </returns>   
     ISerializedCommand CreateAlarmBurstTypeCommand(       SdhLowPathAlarmType alarmBurstType );
     /// <summary>
     /// Sets the Manual Error Type object.
     /// </summary>
     /// <param name="manualErrorType"> The Manual Error Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Manual Error Type Command.
     /// </returns>   
     ISerializedCommand CreateManualErrorTypeCommand(       SdhLowPathErrorType manualErrorType );
     /// <summary>
     /// Sets the Automated Error Type object.
     /// </summary>
     /// <param name="automatedErrorType"> The Automated Error Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Automated Error Type Command.
     /// </returns>   
     ISerializedCommand CreateAutomatedErrorTypeCommand(       SdhLowPathErrorType automatedErrorType );
     /// <summary>
     /// Sets the Error Burst Type object.
     /// </summary>
     /// <param name="errorBurstType"> The Error Burst Type object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Error Burst Type Command.
     /// </returns>   
     ISerializedCommand CreateErrorBurstTypeCommand(       SdhLowPathErrorType errorBurstType );
     /// <summary>
     /// Sets the Trace Format object.
     /// </summary>
     /// <param name="traceFormat"> The Trace Format object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Trace Format Command.
     /// </returns>   
     ISerializedCommand CreateTraceFormatCommand(       TraceFormat traceFormat );
     /// <summary>
     /// Sets the Trace Message object.
     /// </summary>
     /// <param name="traceFormat"> The Trace Format object to be set.
	 /// </param>
	 /// <param name="traceMessage"> The Trace Message object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Trace Message Command.
     /// </returns>   
     ISerializedCommand CreateSetTraceMessageCommand(       TraceFormat traceFormat,       StringContainerT50 traceMessage );
    }
}
