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
    /// Database commands for indication objects on LP overheads.
    /// </summary>
    public interface IDbLpInjectionRxCommand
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
     /// Sets the Tim Monitoring Status object.
     /// </summary>
     /// <param name="timMonitoringStatus"> The Tim Monitoring Status object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Tim Monitoring Status Command.
     /// </returns>   
      ISerializedCommand CreateTimMonitoringStatusCommand(       bool timMonitoringStatus );
     /// <summary>
     /// Sets the SdhLowPath's Expected Path Signal Label object.
     /// </summary>
     /// <param name="expectedPathSignalLabel"> The Expected Path Signal Label object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Expected Path Signal Label Command.
     /// </returns>   
      ISerializedCommand CreateExpectedPathSignalLabelCommand(       VtSignalLabel expectedPathSignalLabel );
     /// <summary>
     /// Sets the Plm Monitoring Status object.
     /// </summary>
     /// <param name="plmMonitoringStatus"> The Plm Monitoring Status object to be set.
	 /// </param>
     /// <returns>
     /// The serialized command for Plm Monitoring Status Command.
     /// </returns>   
      ISerializedCommand CreatePlmMonitoringStatusCommand(       bool plmMonitoringStatus );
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
