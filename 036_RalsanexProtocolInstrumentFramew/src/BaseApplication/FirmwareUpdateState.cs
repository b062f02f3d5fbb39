namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Firmware Update state
   /// </summary>
   public enum FirmwareUpdateState
   {
       /// <summary>Firmware Update is not in progress.</summary>
       Inactive,
       /// <summary>Firmware Update is still in progress.</summary>
       InProgress,
       /// <summary>Firmware Update is Completed successfully.</summary>
       Completed,
       /// <summary>Firmware Update could not be loaded due to a communication errors.</summary>
       CommunicationTimeout,
       /// <summary>Firmware Update could not be loaded due to a hardware failure.</summary>
       HardwareFailure,
       /// <summary>Firmware Update could not be loaded due to missing file.</summary>
       MissingFileFailure,
       /// <summary>Firmware Update was aborted.</summary>
       Aborted
   }
}
