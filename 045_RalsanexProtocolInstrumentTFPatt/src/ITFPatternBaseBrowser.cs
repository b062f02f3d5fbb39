namespace Ralsanex.Protocol.Instrument.TFPatternTypes
{
   /// <summary>
   /// Common interface of the Tx and Rx pattern browsers.
   /// </summary>
   public interface ITFPatternBaseBrowser
   {
      /// <summary>
      /// Hands the test application position (connector, HO, LO, DSn/PDH elements) to the pattern.
      /// </summary>
      void UpdateTestAppPosition(Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.PositionContainer positionContainer);
   }
}
