namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Reason class to be populated with the requesting reason that cause a Busy signal
   /// Reason must be unique
   /// </summary>
   public interface IBusyReason
   {
      /// <summary>
      /// Reason Id to be populated, 
      /// <para/> This will serve in the future to allow end user to be informed of the appropriate reason. 
      /// <para/> This property is readonly
      /// </summary>
      string ReasonID { get; }
   }
}
