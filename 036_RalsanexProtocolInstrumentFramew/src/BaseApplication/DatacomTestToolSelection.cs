namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Mapped to see where it can be mapped in the end
   /// </summary>
   public enum DatacomTestToolSelection
   {
      /// <summary>
      /// No Datacom test tool selected 
      /// </summary>
      None,
      /// <summary>
      /// Ping tool
      /// </summary>
      Ping,
      /// <summary>
      /// TraceRoute tool
      /// </summary>
      TraceRoute
   }
}
