namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication {
   /// <summary>
   /// List of expert mode criterion's.
   /// </summary>
   public enum Criteria
   {
      /// <summary>
      /// Port criterion
      /// </summary>
      Port = 0,

      /// <summary>
      /// <see cref="Ethernet"/>
      /// </summary>
      Ethernet,

      /// <summary>
      /// <see cref="Pattern"/>
      /// </summary>
      Pattern,

      /// <summary>
      /// <see cref="Throughput"/>
      /// </summary>
      Throughput,

      /// <summary>
      /// <see cref="BackToBack"/>
      /// </summary>
      BackToBack,

      /// <summary>
      /// <see cref="FrameLoss"/>
      /// </summary>
      FrameLoss,

      /// <summary>
      /// <see cref="Latency"/>
      /// </summary>
      Latency,

      /// <summary>
      /// <see cref="Sdt"/>
      /// </summary>
      Sdt,
   }
}
