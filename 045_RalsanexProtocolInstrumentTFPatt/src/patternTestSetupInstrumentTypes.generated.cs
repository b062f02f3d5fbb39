using System.Collections.Generic;


namespace Ralsanex.Protocol.Instrument.TFPatternTypes
{
   /// <summary>
   /// The Interface to the Receiver Database Pattern Configuration Lane Controller.
   /// </summary>
   public interface ITAPatternLaneControllerRx : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// ID of the Configuration of the Pattern Lane Controller.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID { get; }

      /// <summary>
      /// Operation controller of the Pattern Lane Controller Configuration.
      /// </summary>
      IDbPatternLaneControllerConfigurationCtrl ConfigurationOperation { get; }
   }

   /// <summary>
   /// The Interface to the Pattern Lane Controller.
   /// </summary>
   public interface ITAPatternLaneControllerTx : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// ID of the Configuration of the Pattern Lane Controller.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID { get; }

      /// <summary>
      /// Operation controller of the Pattern Lane Controller Configuration.
      /// </summary>
      IDbPatternLaneControllerConfigurationCtrl ConfigurationOperation { get; }
   }

   /// <summary>
   /// The Interface to the Receiver Test Analyze Pattern.
   /// </summary>
   public interface ITAPatternRx : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// ID of the Pattern Configuration.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID { get; }

      /// <summary>
      /// ID of the Pattern Statistic.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID StatisticID { get; }

      /// <summary>
      /// ID of the Pattern Threshold Group Injection.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ThresholdInjectionID { get; }

      /// <summary>
      /// ID of the Pattern Threshold Group Statistic.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ThresholdStatisticID { get; }

      /// <summary>
      /// ID of the Epms Statistic G821 for the application Near end.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID EpmsStatisticG821NearID { get; }

      /// <summary>
      /// ID of the Epms Statistic M2100 OOSM for the application Near end.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID EpmsStatisticM2100OosmNearID { get; }

      /// <summary>
      /// ID of the Signal Auto Detect Statistic.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID SignalAutoDetectStatisticID { get; }

      /// <summary>
      /// Operation controller of the Pattern Configuration.
      /// </summary>
      IDbPatternConfigurationRxCtrl ConfigurationOperation { get; }

      /// <summary>
      /// Operation controller of the Pattern Threshold Injection.
      /// </summary>
      IDbPatternThresholdInjectionCtrl ThresholdInjectionOperation { get; }
   }

   /// <summary>
   /// The Interface to the Test Analyze Pattern.
   /// </summary>
   public interface ITAPatternTx : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// ID of the Pattern Configuration.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID { get; }

      /// <summary>
      /// ID of the Pattern Injection.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID InjectionID { get; }

      /// <summary>
      /// Operation controller of the Pattern Configuration.
      /// </summary>
      IDbPatternConfigurationTxCtrl ConfigurationOperation { get; }

      /// <summary>
      /// Operation controller of the Pattern Injection.
      /// </summary>
      IDbPatternInjectionCtrl InjectionOperation { get; }
   }

   /// <summary>
   /// Top instrument interfaces for Transmitter Pattern to Browse the test setup configurations.
   /// </summary>
   public interface ITFPatternBrowserTx : ITFPatternBaseBrowser, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// Transmit Pattern Test Analyze.
      /// </summary>
      ITAPatternTx TA { get; }

      /// <summary>
      /// Transmit Pattern Test Analyze based on the lane index. Lane index start at 1.
      /// </summary>
      ITAPatternTx Lane(int laneNumber);

      /// <summary>
      /// Transmit Pattern Test Analyze list.
      /// </summary>
      System.Collections.Generic.IList<ITAPatternTx> Lanes { get; }

      /// <summary>
      /// Pattern Lane Controller Test Analyze.
      /// </summary>
      ITAPatternLaneControllerTx PatternLaneController { get; }
   }
}
