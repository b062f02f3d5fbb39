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
    /// Database commands for indication objects on RS overheads.
    /// </summary>
    public interface IDbRsInjectionRxCommand
    {
     /// <summary>
     /// Sets the Expected Trace Format object.
     /// </summary>
     /// <param name="expectedTraceFormat"> The Expected Trace Format object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Expected Trace Format Command.
     /// </returns>   
      ISerializedCommand CreateExpectedTraceFormatCommand(       TraceFormat expectedTraceFormat );
     /// <summary>
     /// Sets if it's necessary in the evaluation of the TIM to take into acount this trace message.
     /// </summary>
     /// <param name="enableTim"> The Enable TIM evaluation object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Enable Tim Command.
     /// </returns>   
      ISerializedCommand CreateEnableTimCommand(       bool enableTim );
     /// <summary>
     /// Sets the Expected Trace Message object.
     /// </summary>
     /// <param name="traceFormat"> The Trace Format object to be set.
	 /// </param>
	 /// <param name="expectedTraceMessage"> The Expected Trace Message object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Set Expected Trace Message Command.
     /// </returns>   
      ISerializedCommand CreateSetExpectedTraceMessageCommand(       TraceFormat traceFormat,       StringContainerT50 expectedTraceMessage );
     /// <summary>
     /// Automatically copies trace message from received to expected for TIM evaluation.
     /// </summary>
     /// <returns>
     /// The serialized command for Copy Trace From Received Command.
     /// </returns>   
      ISerializedCommand CreateCopyTraceFromReceivedCommand();
    }
}
